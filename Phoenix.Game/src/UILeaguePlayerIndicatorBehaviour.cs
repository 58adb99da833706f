/*
 * Shows the player's current league icon and refreshes it whenever league details arrive. Start
 * subscribes to the game's league-details event and calls the handler right away, and OnDestroy
 * unsubscribes. The handler replaces the icon under the league root only when the player has a
 * league with matching data.
 */
using UnityEngine;
using System.Collections;
using DalviVan.GameFramework.Unity;
using Phoenix;
using DalviVan;
using UnityEngine.UI;

public class UILeaguePlayerIndicatorBehaviour : MonoBehaviour
{

	[SerializeField]
	private Transform m_leagueRoot;
	[SerializeField]
	private Image m_noLeaguebackground;

	private void Start()
	{
		PhoenixGame pg = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (pg == null || pg.Player == null)
		{
			return;
		}
		pg.LeagueDetailsRecived += OnLeagueDetailsRecived;
		OnLeagueDetailsRecived();
	}

	private void OnDestroy()
	{
		PhoenixGame pg = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (pg == null || pg.Player == null)
		{
			return;
		}
		pg.LeagueDetailsRecived -= OnLeagueDetailsRecived;
	}

	private void OnLeagueDetailsRecived()
	{
		PhoenixGame pg = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (pg == null || pg.Player == null)
		{
			return;
		}

		// A current league of 0 leaves the display untouched.
		if (pg.LeagueManager.CurrentLeague == 0)
		{
			return;
		}

		var leagueData = PhoenixGame.LeaguesDataManager.FindDataByID(pg.LeagueManager.CurrentLeague);
		if (leagueData == null || leagueData.ID == 0)
		{
			return;
		}

		if (m_noLeaguebackground != null)
		{
			m_noLeaguebackground.enabled = false;
		}
		StartCoroutine(LoadLeagueIcon(leagueData.IconPath));
	}

	private IEnumerator LoadLeagueIcon(AssetPath path)
	{
		// Only the first existing child is removed before the new icon prefab is created under the
		// root.
		if (m_leagueRoot.childCount > 0)
		{
			Destroy(m_leagueRoot.GetChild(0).gameObject);
		}
		var ph = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(ph.CreatePrefabCoroutine(path, m_leagueRoot, result));
	}
}
