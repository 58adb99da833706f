/*
 * Fetches the game's server addresses at startup and offers two HTTP request helpers. Initialize
 * stores the config and starts a coroutine on the owner behaviour. That coroutine downloads a
 * newline-separated host list from MainServerUrl plus "tosters.txt", making up to five attempts.
 * It then asks each listed host, in order, for gateway, toster and chat server lists for this
 * game, platform and build. The static lists, the Initialized flag and InitializationError are the
 * state this coroutine shares with callers, and Initialized becomes true only when one host
 * returns all three lists non-empty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;


namespace DalviVan.MultiplatformSDK
{
    public static class ServerRequests
    {
        /// <summary>
        /// MainServerUrl is joined to "tosters.txt" with no separator added, and OwnerBehaviour
        /// runs every coroutine this class starts.
        /// </summary>
        public interface IServerRequestsConfig
        {
            string MainServerUrl { get; }
            MonoBehaviour OwnerBehaviour { get; }
            string GameId { get; }
            string Platform { get; }
            string BuildVersion { get; }
        }

        public class HostInfo
        {
            public string Host { get; set; }
            public int Port { get; set; }
            public string HostAndPort
            {
                get { return this.Host + ":" + this.Port; }
            }

            /// <summary>
            /// The constructor is private, so instances come only from FromString.
            /// </summary>
            private HostInfo() { }

            public static HostInfo FromString(string url)
            {
                string[] parts = url.Trim().Split(new char[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    return null;
                if (parts[0].Equals("ws", StringComparison.InvariantCultureIgnoreCase) ||
                    parts[0].Equals("wss", StringComparison.InvariantCultureIgnoreCase) ||
                    parts[0].Equals("http", StringComparison.InvariantCultureIgnoreCase) ||
                    parts[0].Equals("https", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (parts.Length < 3)
                        return null;
                    parts[0] = parts[0] + ":" + parts[1];
                    parts[1] = parts[2];
                    // Only a single trailing slash is removed; anything else after the port makes
                    // TryParse fail and leaves Port at 0.
                    if (parts[1].EndsWith("/"))
                        parts[1] = parts[1].Remove(parts[1].Length - 1);
                }
                int port = 0;
                int.TryParse(parts[1], out port);
                return new HostInfo()
                {
                    Host = parts[0],
                    Port = port,
                };
            }

            public override string ToString()
            {
                return this.HostAndPort;
            }
        }

        public class ChatServerInfo
        {
            public  HostInfo Host { get; private set; }

            public string Domain { get; private set; }

            public string MucHost { get; private set; }

            /// <summary>
            /// Expects "host|domain|muchost" with each piece trimmed. Fewer than three non-empty
            /// pieces logs and returns null. Host can still be null when the first piece has no
            /// port, because the HostInfo result is not checked.
            /// </summary>
            public static ChatServerInfo FromString(string info)
            {
                string[] parts = info.Trim().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3)
                {
                    DalviVanLog.Log("Invalid chat server info obtained");
                    return null;
                }
                return new ChatServerInfo()
                    {
                        Host = HostInfo.FromString(parts[0].Trim()),
                        Domain = parts[1].Trim(),
                        MucHost = parts[2].Trim()
                    };
            }

            public override string ToString()
            {
                return string.Format("Host: {0} Domain: {1} MucHost: {2}", Host, Domain, MucHost);
            }
        }
        //-------------------------------------------------
        public static List<HostInfo> GatewayHosts { get; private set; }
        //-------------------------------------------------
        public static List<HostInfo> TosterServers { get; private set; }
        //-------------------------------------------------
        public static List<ChatServerInfo> ChatServers { get; private set; }
        //-------------------------------------------------
        public static event Action<string, int> InitializationError;
        /// <summary>
        /// Set only by GetVersionSpecificServers after all three lists are non-empty.
        /// </summary>
        public static bool Initialized { get; private set; }

        //-------------------------------------------------
        private const int DEFAULT_TIMEOUT = 5000;

        /// <summary>
        /// Total attempts at downloading tosters.txt, counting the first one.
        /// </summary>
        private const int SERVER_LIST_RETRIES = 5;

        /// <summary>
        /// Assigned by Initialize before any coroutine starts, and read by both server-list
        /// coroutines.
        /// </summary>
        private static IServerRequestsConfig m_config;
        //-------------------------------------------------
        public static void Initialize(IServerRequestsConfig config)
        {
            if (!Initialized)
            {
                m_config = config;
                m_config.OwnerBehaviour.StartCoroutine(GetServersLists());
            }
        }
        //-------------------------------------------------
        public static bool HttpSyncRequest(string URL, string header, string body, out string response, string method = "POST")
        {
            response = "";
            DalviVanLog.Log("URL: " + URL);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.Timeout = DEFAULT_TIMEOUT;
            request.Method = method;
            request.KeepAlive = false;
            // HTTP/1.0 with KeepAlive off, so every call opens a new connection.
            request.ProtocolVersion = System.Net.HttpVersion.Version10;

            request.ContentType = "application/json";
            // Can now add the required header for this game
            if (!string.IsNullOrEmpty(header))
            {
                // WebHeaderCollection.Add(string) takes one "Name: value" line, so header must be
                // in that form.
                request.Headers.Add(header);
            }

            try
            {
                //only need to write the body if we are doing a POST and not GET since GET doesn't have any body
                if (method == "POST")
                {
                    //Obtain the UTF8 encoding of the message
                    byte[] byteData = UTF8Encoding.UTF8.GetBytes(body);
                    // Uses the byte count rather than the string length, because a UTF-8 character
                    // can take several bytes.
                    request.ContentLength = byteData.Length;

                    //open the stream and write the message
                    using (Stream postStream = request.GetRequestStream())
                    {
                        postStream.Write(byteData, 0, byteData.Length);
                        postStream.Close();
                    }
                }

                string responseString = "";
                HttpStatusCode statusCode = HttpStatusCode.OK;

                //attempt to receive/process the response
                using (WebResponse webResponse = request.GetResponse())
                {
                    // GetResponse throws WebException for error statuses, which the catch handles.
                    // This check only filters responses that came back without throwing but are
                    // not 200, such as 204.
                    statusCode = ((HttpWebResponse)webResponse).StatusCode;
                    //this means there is an error
                    if (!statusCode.Equals(HttpStatusCode.OK))
                    {
                        DalviVanLog.Log("Error on HttpRequest response: " + statusCode.ToString());
                        return false;
                    }
                    //everything else is just normal response processing
                    using (Stream responseStream = webResponse.GetResponseStream())
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        responseString = reader.ReadToEnd();
                    }
                }

                DalviVanLog.Log("HttpRequest response:" + statusCode.ToString());
                response = responseString;

                return true;

            }
            catch (Exception e)
            {
                //some kind of network error has occurred
                DalviVanLog.Log("Error on HttpRequest:" + e.ToString());
                return false;
            }
        }
        //-------------------------------------------------
        public static System.Collections.IEnumerator HttpAsyncRequest(string url, Action<string> callback)
        {
            using (WWW request = new WWW(url))
            {
                yield return request;
                if (!string.IsNullOrEmpty(request.error))
                {
                    DalviVanLog.Log("Failed request to {0} with error: {1}", url, request.error);
                    callback(null);
                }
                else
                {
                    DalviVanLog.Log("Request to {0} returned: {1}", url, request.text);
                    callback(request.text);
                }
            }
        }
        //-------------------------------------------------
        private static System.Collections.IEnumerator GetServersLists()
        {
            // Attempts are numbered from 1 in InitializationError. Attempts 1 to 4 that fail raise
            // it with a null message and then wait 3 seconds. A failed fifth attempt raises it
            // with a message and stops.
            string tostersUrl = m_config.MainServerUrl + "tosters.txt";
            int currTry = 0;
            while (currTry < SERVER_LIST_RETRIES)
            {
                using (WWW tostersWWW = new WWW(tostersUrl))
                {
                    yield return tostersWWW;
                    if (string.IsNullOrEmpty(tostersWWW.error))
                    {
                        DalviVanLog.Log(tostersWWW.text);
                        // Each non-empty line is one toster host.
                        string[] list = tostersWWW.text.Trim().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        // Yielding the nested coroutine waits until every host has been tried or
                        // one has succeeded, and only then checks Initialized.
                        yield return m_config.OwnerBehaviour.StartCoroutine(GetVersionSpecificServers(list));
                        if (!Initialized)
                        {
                            DalviVanLog.Log("Tosters error: didn't get any gateway from all tosters");
                            if (InitializationError != null)
                                InitializationError("Unable to fetch gateway details.", currTry + 1);
                        }
                        // A successful download ends the retry loop even when no host supplied
                        // lists. That case raises InitializationError once and does not fetch
                        // tosters.txt again.
                        break;
                    }
                    else
                    {
                        if (currTry + 1 == SERVER_LIST_RETRIES)
                        {
                            DalviVanLog.Log(tostersWWW.error);
                            if (InitializationError != null)
                                InitializationError("Unable to fetch server details from CDN", currTry + 1);
                            break;
                        }
                        else
                        {
                            if(InitializationError != null)
                                InitializationError(null, currTry + 1);
                            yield return new WaitForSeconds(3);
                        }
                    }
                }

                currTry++;
            }
        }
        //-------------------------------------------------
        private static System.Collections.IEnumerator GetVersionSpecificServers(string[] tostersHosts)
        {
            // Tries hosts in order and stops at the first one that yields all three lists. The
            // array entries are rewritten in place.
            for (int i = 0; i < tostersHosts.Length; ++i)
            {
                if (!tostersHosts[i].StartsWith("http://") && !tostersHosts[i].StartsWith("https://"))
                    tostersHosts[i] = "http://" + tostersHosts[i];
                if (!tostersHosts[i].EndsWith("/"))
                    tostersHosts[i] += "/";
                Uri baseUri = new Uri(tostersHosts[i]);
                Uri tosterQueryUri = new Uri(baseUri, string.Format("api/gateways/{0}/{1}/{2}", m_config.GameId, m_config.Platform, m_config.BuildVersion));
                using (WWW listsWWW = new WWW(tosterQueryUri.AbsoluteUri))
                {
                    yield return listsWWW;
                    if (string.IsNullOrEmpty(listsWWW.error))
                    {
                        try
                        {
                            // The body must be a JSON object of string values. Keys other than the
                            // three below are ignored, and each value is a comma-separated list.
                            Dictionary<string, string> list = JsonConvert.DeserializeObject<Dictionary<string, string>>(listsWWW.text);
                            foreach (var pair in list)
                            {
                                switch (pair.Key)
                                {
                                    case "gateways":
                                        GatewayHosts = ParseHostInfoList(pair.Value);
                                        break;
                                    case "tosters":
                                        TosterServers = ParseHostInfoList(pair.Value);
                                        break;
                                    case "chats":
                                        ChatServers = ParseChatServerInfoList(pair.Value);
                                        break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A malformed body is only logged, and the check below still runs.
                            DalviVanLog.Log("Failed to read servers list. ERROR: " + e);
                        }

                        // The lists are static and are not cleared between hosts. A list filled by
                        // an earlier host stays if a later host omits that key, and it counts
                        // toward this check.
                        if ((GatewayHosts?.Count ?? 0) == 0 || (TosterServers?.Count ?? 0) == 0 || (ChatServers?.Count ?? 0) == 0)
                        {
                            DalviVanLog.Log("Toster (" + tosterQueryUri.AbsoluteUri + ") responded with an empty list of gateways");
                            // Moves on to the next host. If none succeeds, Initialized stays false
                            // and GetServersLists reports the failure.
                            continue;
                        }
                        else
                        {
                            Initialized = true;
                            break;
                        }
                    }
                    else
                    {
                        // A network or HTTP error also moves on to the next host.
                        DalviVanLog.Log("Toster returned error: " + listsWWW.error);
                    }
                }
            }
        }
        //-------------------------------------------------
        private static List<ChatServerInfo> ParseChatServerInfoList(string rawList)
        {
            // Entries are comma-separated. Any entry ChatServerInfo.FromString rejects is dropped
            // silently, so the result can be empty.
            List<ChatServerInfo> infos = new List<ChatServerInfo>();
            string[] lines = rawList.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                ChatServerInfo info = ChatServerInfo.FromString(line);
                if (info != null)
                    infos.Add(info);
            }
            return infos;
        }
        //-------------------------------------------------
        private static List<HostInfo> ParseHostInfoList(string rawList)
        {
            // Comma-separated like the chat list. Entries without a usable host and port are
            // dropped, which can leave the list empty and fail the three-list check.
            List<HostInfo> hosts = new List<HostInfo>();
            string[] lines = rawList.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                HostInfo hostInfo = HostInfo.FromString(line);
                if (hostInfo != null)
                    hosts.Add(hostInfo);
            }
            return hosts;
        }
        //-------------------------------------------------
    }
}
