// Stand-in for the Unity engine: AsyncOperation, Resources, AssetBundle, TextAsset.
// Resources are files under <Application.dataPath>/Resources, found by path without extension. An asset bundle is a
// folder or a zip archive (a bundle file, also as downloaded bytes); its assets are the files inside, named by their
// lowercased relative path.
// Files load as TextAsset, except images (Texture2D placeholder) and sounds (AudioClip placeholder). Prefabs have no
// file form here: EngineLoop.ResourceProvider / EngineLoop.BundleAssetProvider may build them (GameObjects made while
// EngineLoop.CreatingAssets is true stay out of the scene).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;

        /// <summary>
        /// In Unity isDone is public; here it is internal.
        /// </summary>
        internal bool isDone { get { return m_IsDone; } }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Asset; } }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Asset; } }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes ?? new byte[0];
        }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    internal static class AssetFiles
    {
        private static readonly string[] s_ImageExtensions = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif", ".exr" };
        private static readonly string[] s_SoundExtensions = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

        internal static bool HasExtension(string file, string[] list)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            return Array.IndexOf(list, ext) >= 0;
        }

        // Makes the asset for a file (by its name's extension), or null when it cannot give the requested type.
        internal static Object Load(string fileName, Func<byte[]> read, Type type)
        {
            if (type == null) type = typeof(Object);
            string assetName = Path.GetFileNameWithoutExtension(fileName);
            Object asset = null;
            if (HasExtension(fileName, s_ImageExtensions) && (type.IsAssignableFrom(typeof(Texture2D))))
            {
                asset = new Texture2D(2, 2);
            }
            else if (HasExtension(fileName, s_SoundExtensions) && type.IsAssignableFrom(typeof(AudioClip)))
            {
                AudioClip clip = new AudioClip();
                clip.loadState = AudioDataLoadState.Loaded;
                asset = clip;
            }
            else if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                asset = new TextAsset(read());
            }
            if (asset != null) asset.name = assetName;
            return asset;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        private static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        private static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string full = Path.Combine(Root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            }
            return null;
        }

        private static Object LoadInternal(string path, Type type)
        {
            if (type == null) type = typeof(Object);
            string key = type.FullName + "|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
            Object asset = null;
            Func<string, Type, Object> provider = EngineLoop.ResourceProvider;
            if (provider != null) asset = MarkAsset(provider, path, type);
            if (asset == null)
            {
                string file = FindFile(path);
                if (file != null) asset = AssetFiles.Load(file, () => File.ReadAllBytes(file), type);
            }
            if (asset != null && !type.IsInstanceOfType(asset)) asset = null;
            if (asset != null) s_Cache[key] = asset;
            return asset;
        }

        internal static Object MarkAsset(Func<string, Type, Object> provider, string path, Type type)
        {
            bool was = EngineLoop.CreatingAssets;
            EngineLoop.CreatingAssets = true;
            try
            {
                return provider(path, type);
            }
            finally
            {
                EngineLoop.CreatingAssets = was;
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            return LoadInternal(path, typeof(T)) as T;
        }

        /// <summary>
        /// Unity loads in the background, but here the load runs at once on the calling thread. The
        /// request is already done when returned.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = LoadInternal(path, type);
            request.m_IsDone = true;
            return request;
        }

        /// <summary>
        /// In this stub this frees nothing and gives an operation that is already done, unlike
        /// Unity, which unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.m_IsDone = true;
            return op;
        }
    }

    public sealed class AssetBundle : Object
    {
        private readonly string m_Location;
        private readonly Dictionary<string, string> m_Files;
        private readonly Dictionary<string, byte[]> m_Entries;
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        private AssetBundle(string location, Dictionary<string, string> files, Dictionary<string, byte[]> entries)
        {
            m_Location = location;
            m_Files = files;
            m_Entries = entries;
            name = Path.GetFileName(location.TrimEnd('/', '\\'));
        }

        private static AssetBundle FromFolder(string folder)
        {
            folder = Path.GetFullPath(folder);
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                files[Path.GetRelativePath(folder, f).Replace('\\', '/').ToLowerInvariant()] = f;
            }
            return new AssetBundle(folder, files, null);
        }

        internal static AssetBundle FromArchive(string location, byte[] data)
        {
            try
            {
                Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/", StringComparison.Ordinal)) continue;
                        using (Stream s = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            entries[e.FullName.Replace('\\', '/').ToLowerInvariant()] = ms.ToArray();
                        }
                    }
                }
                return new AssetBundle(location, null, entries);
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        // The bundle at path: a folder, a zip file, or a folder named like path without its extension; null when none.
        public static AssetBundle LoadFromFile(string path)
        {
            AssetBundle bundle = null;
            if (!string.IsNullOrEmpty(path))
            {
                string ext = Path.GetExtension(path);
                string bare = ext.Length > 0 ? path.Substring(0, path.Length - ext.Length) : null;
                if (Directory.Exists(path)) bundle = FromFolder(path);
                else if (File.Exists(path)) bundle = FromArchive(Path.GetFullPath(path), File.ReadAllBytes(path));
                else if (bare != null && Directory.Exists(bare)) bundle = FromFolder(bare);
            }
            if (bundle == null) Debug.LogError("Unable to open archive file: " + path);
            return bundle;
        }

        private IEnumerable<string> Names()
        {
            return m_Files != null ? (IEnumerable<string>)m_Files.Keys : m_Entries.Keys;
        }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>(Names());
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }

        // Matches the relative path or the file name, with or without extension, ignoring case.
        private string FindName(string assetName)
        {
            if (string.IsNullOrEmpty(assetName)) return null;
            string wanted = assetName.Replace('\\', '/').ToLowerInvariant();
            foreach (string rel in Names())
            {
                string relNoExt = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                string file = Path.GetFileName(rel);
                string fileNoExt = Path.GetFileNameWithoutExtension(rel);
                if (wanted == rel || wanted == relNoExt || wanted == file || wanted == fileNoExt) return rel;
            }
            return null;
        }

        private Object LoadInternal(string assetName, Type type)
        {
            if (m_Destroyed) return null;
            string key = type.FullName + "|" + (assetName ?? string.Empty).ToLowerInvariant();
            Object cached;
            if (m_Loaded.TryGetValue(key, out cached) && cached != null) return cached;
            Object asset = null;
            Func<string, string, Type, Object> provider = EngineLoop.BundleAssetProvider;
            if (provider != null)
            {
                string location = m_Location;
                asset = Resources.MarkAsset((n, t) => provider(location, n, t), assetName, type);
            }
            if (asset == null)
            {
                string rel = FindName(assetName);
                if (rel != null)
                {
                    Func<byte[]> read;
                    if (m_Files != null)
                    {
                        string file = m_Files[rel];
                        read = () => File.ReadAllBytes(file);
                    }
                    else
                    {
                        byte[] data = m_Entries[rel];
                        read = () => data;
                    }
                    asset = AssetFiles.Load(rel, read, type);
                }
            }
            if (asset != null && !type.IsInstanceOfType(asset)) asset = null;
            if (asset != null) m_Loaded[key] = asset;
            return asset;
        }

        public Object LoadAsset(string name) { return LoadInternal(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadInternal(name, typeof(T)) as T; }

        /// <summary>
        /// As with Resources.LoadAsync, the asset is loaded synchronously here rather than in the
        /// background as in Unity. The request comes back already done.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name)
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.m_Asset = LoadInternal(name, typeof(Object));
            request.m_IsDone = true;
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_Loaded.Values) EngineLoop.DestroyNow(o);
            }
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
}
