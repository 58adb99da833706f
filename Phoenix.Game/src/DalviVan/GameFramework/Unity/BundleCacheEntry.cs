/*
 * Cache record for one bundle, holding the loaded bundle, its download, a count of loaders using
 * it, the remaining download tries and an unload time that starts unreachable.
 */
using UnityEngine;

namespace DalviVan.GameFramework.Unity
{
    public class BundleCacheEntry
    {
        public const int MAX_DOWNLOAD_TRIES = 3;
        public int AsyncLoadersRef { get; set; }
        public AssetBundle Bundle { get; set; }
        public WWW BundleWWW { get; set; }
        public int DownloadTries { get; set; }
        public float TimeToUnload { get; set; }

        public BundleCacheEntry()
        {
            AsyncLoadersRef = 0;
            DownloadTries = MAX_DOWNLOAD_TRIES;
            TimeToUnload = float.MaxValue;
        }
    }
}
