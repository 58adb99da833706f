using System.Collections;
using System.IO;
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

/// <summary>
/// Launcher component (GameObject "Launcher"). It keeps the asset bundles in a local folder; the
/// bundles still to fetch are listed in an update check (CheckForUpdateResult). Tutorial bundles
/// come first; the others wait until the game asks for them with FinishDownloadingAssets.
/// </summary>
public class LauncherBehaviour : MonoBehaviour
{
    private CheckForUpdateResult m_updateResult = new CheckForUpdateResult();
    private bool m_downloadingNonTutorialAssets = false;

    /// <summary>
    /// The local bundle folder, ending with a separator: callers append Name + ".unity3d".
    /// </summary>
    public static string GetAssetBundlesPath()
    {
        return Application.persistentDataPath + "/AssetBundles/";
    }

    /// <summary>
    /// Opens the game's store page, so an outdated client can be updated.
    /// </summary>
    public static void OpenStore(bool quitGame)
    {
        string storePage = "";
#if UNITY_IOS
        storePage = Config.Current.hs_iosReviewUrl;
#elif UNITY_ANDROID
        storePage = Config.Current.hs_androidReviewUrl;
#endif
        if (!string.IsNullOrEmpty(storePage))
        {
            Application.OpenURL(storePage);
        }

        if (quitGame)
        {
            Application.Quit();
        }
    }

    public bool AreAllAssetsDownloaded
    {
        get { return GetBundlesLeftToProcessNum() == 0; }
    }

    /// <summary>
    /// Starts downloading the bundles that are not needed by the tutorial.
    /// </summary>
    public void FinishDownloadingAssets()
    {
        if (m_downloadingNonTutorialAssets)
            return;

        m_downloadingNonTutorialAssets = true;
        StartCoroutine(DownloadBundles(false));
    }

    public int GetBundlesLeftToProcessNum()
    {
        int left = 0;
        for (int i = 0; i < m_updateResult.BundlesToUpdate.Count; i++)
        {
            if (!m_updateResult.BundlesToUpdate[i].IsDownloaded)
                left++;
        }
        return left;
    }

    /// <summary>
    /// Downloads, one after the other, the listed bundles of one kind (tutorial or not) into the
    /// bundle folder. A bundle is tried up to MAX_DOWNLOAD_TRIES times; one that still fails stays
    /// left to process.
    /// </summary>
    private IEnumerator DownloadBundles(bool tutorialBundles)
    {
        Directory.CreateDirectory(GetAssetBundlesPath());

        for (int i = 0; i < m_updateResult.BundlesToUpdate.Count; i++)
        {
            BundleInfo bundle = m_updateResult.BundlesToUpdate[i];
            if (bundle.IsDownloaded || bundle.IsTutorialBundle != tutorialBundles)
                continue;

            for (int tries = 0; tries < CheckForUpdateResult.MAX_DOWNLOAD_TRIES && !bundle.IsDownloaded; tries++)
            {
                WWW www = new WWW(bundle.Url);
                yield return www;

                if (string.IsNullOrEmpty(www.error))
                {
                    File.WriteAllBytes(GetAssetBundlesPath() + bundle.Name + ".unity3d", www.bytes);
                    bundle.IsDownloaded = true;
                    m_updateResult.TotalDownloaded += bundle.Size;
                }
            }
        }
    }
}
