using UnityEngine;
using System;
using System.Collections;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using LocalizationKit;

/// <summary>
/// News pop up window behaviour, it download news and shows it when resources are ready to show.
/// </summary>
public class UIWhatsNewPopUpBehaviour : UIPopUpWindowBehaviour
{

	[SerializeField]
	private Transform m_newsPrefabRoot;

	[SerializeField]
	private GameObject m_loadingObject;

	private NewsData m_newsData;
	
    /// <summary>
    /// Initialize popup with specific data and reset is state for reusage.
    /// </summary>
    /// <param name="popUpManager">Popup manager which is using this popup</param>
    /// <param name="popUpInitParams">Data id of news</param>
    /// <param name="popupName">Name of the popup</param>
    /// <returns>True if there are news to show</returns>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);
		
		SetBackgroundEnabled(false);
		SetTitleBarEnabled(false);
		SetBackButtonEnabled(false);
		SetCloseButtonEnabled(false);

		// Try to setup news
		int result = -1;
		// The first parameter must be a news id; a missing number or -1 means no popup is shown.
		if (!int.TryParse(popUpInitParams[0], out result)
		    || result == -1)
		{
			PhoenixLog.LogError("Invalid params!");
			return false;
		}

		// The loading indicator stays on until the prefab is placed, and stays on if loading
		// fails.
		m_loadingObject.SetActive(true);

		return SetupNews(result);
	}

	// SetupNews()
	private bool SetupNews(int id)
	{
		m_newsData = PhoenixGame.NewsDataManager.FindDataByID(id);
		// News with no bundle or asset name cannot be loaded, so the popup reports nothing to
		// show.
		if (m_newsData == null ||
		    m_newsData.BundleName == null ||
		    m_newsData.AssetName == null)
		{
			return false;
		}
		
		// Returns true once the download starts, before it is known whether the download succeeds.
		StartCoroutine(LoadPrefabCoroutine(
			m_newsData.BundleName,
			m_newsData.AssetName));
		
		return true;
	}
	
    /// <summary>
    /// Download news prefab and show it in this popup.
    /// </summary>
    /// <param name="prefabName">Bundle of the news</param>
    /// <param name="assetName">Asset name</param>
    /// <returns></returns>
	IEnumerator LoadPrefabCoroutine(string prefabName, string assetName)
	{
		// The bundle file name is the bundle name plus ".unity3d_" and the build's MULTIAPK
		// suffix; it sits beside the news table (the folder of the news data URL setting).
		string newsDataUrl = GameBase.GameSettings.GetString(SettingsKey.NEWS_DATA_URL, "http://cdn.example/NewsBundles/Android/NewsData.db.json");
		string PREFAB_DATA_URL = Uri.EscapeUriString(newsDataUrl.Substring(0, newsDataUrl.LastIndexOf('/') + 1) + prefabName + ".unity3d_" + GameVersion.MULTIAPK); 
		
		using (WWW prefabWWW = new WWW(Uri.EscapeUriString(PREFAB_DATA_URL)))
		{
			yield return prefabWWW;
			
			if (!string.IsNullOrEmpty(prefabWWW.error))
			{
				Debug.LogError(PREFAB_DATA_URL);
				Debug.LogError(prefabWWW.error);
			}
			else if (prefabWWW.assetBundle != null)
			{
				Debug.Log(prefabWWW.assetBundle);
				// The asset is checked for null before Instantiate, so a missing asset reaches the
				// error log.
				GameObject loadedAsset = prefabWWW.assetBundle.LoadAsset<GameObject>(assetName);
				if (loadedAsset != null)
				{
					loadedAsset = (GameObject)Instantiate(loadedAsset);
					m_loadingObject.SetActive(false);
					// false keeps the prefab's local layout instead of its world position.
					loadedAsset.transform.SetParent(m_newsPrefabRoot, false);
				}
				else
				{
					Debug.LogError("No main in prefab");
				}
				
				// Unload the WWW assets
				prefabWWW.assetBundle.Unload(false);
			}
			
			prefabWWW.Dispose();
			
			// A full collection is forced after each download to free the bundle memory.
			GC.Collect();
		}
	}
}
