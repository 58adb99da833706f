using UnityEngine;

using System.IO;

using PhoenixLib.Encryption;
using PhoenixLib.Networking;
using PhoenixLib.Unity;
using PhoenixLib.Serialization;
using PhoenixLib.DotNetFramework;
using Phoenix.Communication;
using Phoenix.Communication.Monetization;
using Phoenix.Communication.Encoding;
using P31RestKit.Networking;
using P31RestKit.Networking.Web;
using P31RestKit;

#if P31Debug
using Phoenix.Debug;
#endif

using ProtoBuf;
using Path = System.IO.Path;
#pragma warning disable 541

#pragma warning disable 219
#pragma warning disable 162
#pragma warning disable 168
public enum NetworkMessageState
{
    None,
    Disconnected,
    Reconnecting,
    WrongClient,
}
