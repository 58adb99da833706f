using UnityEngine;

using System.IO;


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
