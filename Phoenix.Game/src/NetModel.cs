using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// These classes approximate the data that's in the engineconfig xml files contained in the ios/android project files
/// </summary>
class HostInfo
{
    public string Host { get; set; }
    public int Port { get; set; }

    public HostInfo()
    {
    }

    public HostInfo( string url )
    {
        // Empty parts are dropped, so "host::80" still yields host and port, while any IPv6 text
        // with extra colons keeps only the first two parts.
        var p = url.Trim().Split( new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries );

        // Without a colon the object stays with a null Host and port 0.
        if ( p.Length < 2 )
            return;

        Host = p[0];

        int port = 0;
        // A non-numeric port leaves port as 0 instead of throwing.
        Int32.TryParse( p[1], out port );
        Port = port;
    }

}

class ServerInfo
{
    public List<HostInfo> GatewayHosts { get; set; }

    public ServerInfo()
    {
        GatewayHosts = new List<HostInfo>();
    }
}
