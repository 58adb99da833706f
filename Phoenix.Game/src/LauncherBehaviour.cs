using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using DalviVan.GameFramework;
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
    /// The game scene's build index; the launcher is scene 0.
    /// </summary>
    public const int GAME_SCENE = 1;

    /// <summary>
    /// Seconds the launcher, back at scene 0 after a maintenance notice (PhoenixGame.Net_Maintenance), waits before it
    /// loads the game scene again, whose connection then tries the server again: the network's reconnect delay.
    /// </summary>
    private const float MAINTENANCE_RETRY_SECONDS = 5f;

    /// <summary>
    /// Set by a maintenance notice, read by the launcher of the scene 0 the game is sent back to (the game scene's
    /// shutdown resets the network state).
    /// </summary>
    private static bool s_maintenanceNotice;

    /// <summary>
    /// Sets the settings store first: VersionBehaviour, awoken after this on the same object,
    /// writes the build into it. The launcher stays on through the game scene, which asks it
    /// about pending downloads.
    /// </summary>
    void Awake()
    {
        GameBase.GameSettings = new PhoenixGameSettings();
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Takes the version VersionBehaviour stored, lists the bundles of the local bundle folder
    /// (all downloaded, kept loaded), makes the file system over them and loads the game scene (after a
    /// maintenance notice, a while later).
    /// </summary>
    void Start()
    {
        IGameSettings settings = GameBase.GameSettings;
        GameVersion.VERSION = settings.GetString(SettingsKey.VERSION, GameVersion.VERSION);
        GameVersion.BUILD = settings.GetInt(SettingsKey.BUILD, GameVersion.BUILD);
        GameVersion.PLATFORM = settings.GetString(SettingsKey.PLATFORM, GameVersion.PLATFORM);
        GameVersion.MULTIAPK = settings.GetString(SettingsKey.MULTIAPK, GameVersion.MULTIAPK);

        List<BundleInfo> bundles = new List<BundleInfo>();
        Dictionary<string, BundleCacheEntry> bundleCache = new Dictionary<string, BundleCacheEntry>();
        string bundlesPath = GetAssetBundlesPath();
        if (Directory.Exists(bundlesPath))
        {
            foreach (string entry in Directory.GetFileSystemEntries(bundlesPath))
            {
                string name = Path.GetFileNameWithoutExtension(entry);
                bundles.Add(new BundleInfo { Name = name, IsDownloaded = true });
                AssetBundle bundle = AssetBundle.LoadFromFile(entry);
                if (bundle != null)
                    bundleCache[name] = new BundleCacheEntry { Bundle = bundle };
            }
        }
        settings.SetString(SettingsKey.BUNDLE_INFO, JsonConvert.SerializeObject(bundles));
        GameBase.FileSystem = new FileSystem(bundleCache);

        SceneManager.sceneLoaded += OnSceneLoaded;
        NetworkManager.Singleton.Maintenance += OnMaintenance;
        if (s_maintenanceNotice)
            StartCoroutine(LoadGameSceneLater());
        else
            LoadGameScene();
    }

    /// <summary>
    /// Waits in real time: the game paused itself (timeScale 0) when its connection dropped.
    /// </summary>
    private IEnumerator LoadGameSceneLater()
    {
        float end = Time.realtimeSinceStartup + MAINTENANCE_RETRY_SECONDS;
        while (Time.realtimeSinceStartup < end)
            yield return null;
        LoadGameScene();
    }

    private void LoadGameScene()
    {
        s_maintenanceNotice = false;
        SceneManager.LoadScene(GAME_SCENE);
    }

    /// <summary>
    /// The server's maintenance notice, heard once by this launcher (the next one, in the scene 0 it sends the game
    /// back to, hears the next notice).
    /// </summary>
    private void OnMaintenance(uint minutesToEnd)
    {
        NetworkManager.Singleton.Maintenance -= OnMaintenance;
        s_maintenanceNotice = true;
        Debug.Log("Server maintenance: about " + minutesToEnd + " minutes to go. Connecting again in " + MAINTENANCE_RETRY_SECONDS + " s.");
    }

    /// <summary>
    /// Runs after the game scene's Awake (game data loaded) and before its Start, so the
    /// connection is under way before UIBehaviour.Start asks for a reconnect. The server chosen
    /// in the player list wins over the game data's.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex != GAME_SCENE)
            return;

        SceneManager.sceneLoaded -= OnSceneLoaded;
        string host = GameBase.GameSettings.GetString(SettingsKey.PHOENIX_SERVER_HOST, PhoenixGame.CurrentGameData.ServerUrl);
        int port = GameBase.GameSettings.GetInt(SettingsKey.PHOENIX_SERVER_PORT, PhoenixGame.CurrentGameData.ServerPort);
        NetworkManager.Singleton.ConnectToServer(host, port);
    }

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
