// Stand-in for the Unity engine: WWW downloads. file:// URLs are read from disk at once; http(s) URLs are fetched with
// HttpClient in the background and polled through isDone. assetBundle opens the bundle folder or zip file named by a
// file:// URL, or the downloaded bytes as a zip archive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public sealed class WWW : IDisposable
    {
        private static readonly HttpClient s_Http = new HttpClient();

        private readonly string m_Url;
        private readonly object m_Lock = new object();
        private string m_LocalPath;
        private byte[] m_Bytes;
        private string m_Error;
        private bool m_Done;
        private AssetBundle m_AssetBundle;
        private Texture2D m_Texture;

        public WWW(string url) : this(url, (WWWForm)null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            m_Url = url;
            if (url != null && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                m_LocalPath = LocalPathOf(url);
                if (Directory.Exists(m_LocalPath))
                {
                    m_Bytes = new byte[0];
                }
                else if (File.Exists(m_LocalPath))
                {
                    m_Bytes = File.ReadAllBytes(m_LocalPath);
                }
                else
                {
                    m_Error = "Couldn't open file " + m_LocalPath;
                }
                m_Done = true;
                return;
            }
            Task.Run(() => Fetch(form));
        }

        // file:///C:/x, file:///home/x and file:////home/x all name a local path.
        private static string LocalPathOf(string url)
        {
            string p = Uri.UnescapeDataString(url.Substring("file:".Length));
            while (p.StartsWith("//", StringComparison.Ordinal)) p = p.Substring(1);
            if (p.Length >= 3 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
            return p;
        }

        private async Task Fetch(WWWForm form)
        {
            byte[] bytes = null;
            string error = null;
            try
            {
                HttpResponseMessage response;
                if (form != null) response = await s_Http.PostAsync(m_Url, new FormUrlEncodedContent(form.m_Fields)).ConfigureAwait(false);
                else response = await s_Http.GetAsync(m_Url).ConfigureAwait(false);
                using (response)
                {
                    bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            lock (m_Lock)
            {
                m_Bytes = bytes;
                m_Error = error;
                m_Done = true;
            }
        }

        public string url { get { return m_Url; } }

        public bool isDone
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Done;
                }
            }
        }

        public string error
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Error;
                }
            }
        }

        public byte[] bytes
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Bytes ?? new byte[0];
                }
            }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null && isDone && error == null)
                {
                    if (m_LocalPath != null) m_AssetBundle = AssetBundle.LoadFromFile(m_LocalPath);
                    else m_AssetBundle = AssetBundle.FromArchive(m_Url, bytes);
                }
                return m_AssetBundle;
            }
        }

        public Texture2D texture
        {
            get
            {
                // The downloaded bytes are never decoded. This stub creates one 8x8 Texture2D and
                // keeps returning it, unlike Unity, which builds the texture from the downloaded
                // image data.
                if (m_Texture == null) m_Texture = new Texture2D(8, 8);
                return m_Texture;
            }
        }

        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            // No audio data is decoded: the clip only gets a name and a load state, unlike Unity,
            // whose clip holds the downloaded samples.
            AudioClip clip = new AudioClip();
            clip.loadState = isDone && error == null ? AudioDataLoadState.Loaded : AudioDataLoadState.Loading;
            clip.name = Path.GetFileNameWithoutExtension(m_LocalPath ?? m_Url ?? string.Empty);
            return clip;
        }

        /// <summary>
        /// Does nothing in this stub, so an http fetch started by the constructor still runs to the
        /// end; Unity's Dispose aborts the download and frees its data.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
