/*
 * Collects the bundles that need updating and the download progress across them. CalcTotalSize
 * must run after BundlesToUpdate is filled: it sums the bundle sizes into TotalSize and creates
 * DownloadTries, which starts empty with room reserved for one entry per bundle.
 */
using System.Collections.Generic;
using DalviVan.GameFramework.Unity;

class CheckForUpdateResult
{
    public const int MAX_DOWNLOAD_TRIES = 3;

    public List<int> DownloadTries { get; private set; }
    public List<BundleInfo> BundlesToUpdate { get; private set; }
    public long TotalSize { get; private set; }
    public long TotalDownloaded { get; set; }

    public CheckForUpdateResult()
    {
        BundlesToUpdate = new List<BundleInfo>();
        TotalDownloaded = 0;
    }

    public void CalcTotalSize()
    {
        DownloadTries = new List<int>(BundlesToUpdate.Count);

        long totalSize = 0;
        for (int i = 0; i < BundlesToUpdate.Count; i++)
        {
            totalSize += BundlesToUpdate[i].Size;
        }

        TotalSize = totalSize;
    }
}
