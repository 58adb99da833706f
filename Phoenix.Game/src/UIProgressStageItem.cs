/*
 * Shows one stage of a PvP progress track: its cumulative point threshold, a progress slider, its
 * rewards (rune, gems, chest, silver and gold keys) and a collect button. Initialize picks a
 * layout. When the stage grants more than one reward kind, SetupDoubleReward points the
 * single-layout fields at the double-layout objects, and the unused layout is destroyed. It then
 * shows only rewards that have not been collected and finally destroys reward containers left
 * inactive. OnCollect checks rune storage, queues the collect command and switches the widget to
 * its cleared state without waiting for a reply.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class UIProgressStageItem : MonoBehaviour 
{
	[SerializeField]
	Text				 	m_stagePoints;

	[SerializeField]
	Slider					m_progressSlider;
	[SerializeField]
	GameObject				m_achievedBackground;
	[SerializeField]
	GameObject				m_clearedItem;

	[SerializeField]
	GameObject[]			m_silverKey;
	[SerializeField]
	Text[]					m_silverKeyCount;
	[SerializeField]
	GameObject				m_horizontalKeys;
	[SerializeField]
	GameObject				m_verticalKeys;
	[SerializeField]
	GameObject[]			m_goldKey;
	[SerializeField]
	Text[]				    m_goldKeyCount;
	[SerializeField]
	Transform				m_runeSpot;
	[SerializeField]
	GameObject			    m_chestItem;
	[SerializeField]
	GameObject			    m_gemItem;


	[SerializeField]
	GameObject				m_doubleClearedItem;
	[SerializeField]
	GameObject[]			m_doubleSilverKey;
	[SerializeField]
	Text[]					m_doubleSilverKeyCount;
	[SerializeField]
	GameObject				m_doubleHorizontalKeys;
	[SerializeField]
	GameObject				m_doubleVerticalKeys;
	[SerializeField]
	GameObject[]			m_doubleGoldKey;
	[SerializeField]
	Text[]				    m_doubleGoldKeyCount;
	[SerializeField]
	Transform				m_doubleRuneSpot;
	[SerializeField]
	GameObject			    m_doubleChestItem;
	[SerializeField]
	GameObject			    m_doubleGemItem;

	[SerializeField]
	GameObject				m_items;
	[SerializeField]
	GameObject				m_doubleItems;

    [SerializeField]
    Button                  m_collectButton;

    [SerializeField]
    GameObject              m_leaguesMarkerPrefab;

	/// <summary>
	/// After Initialize this returns the rune spot of whichever layout was chosen.
	/// </summary>
	public Transform RuneSpot { get { return m_runeSpot; } }

	/// <summary>
	/// Kept for OnCollect and for the leagues-marker check.
	/// </summary>
	PvPProgressStageData	m_stageData;

	/// <summary>
	/// Counts reward kinds, with silver and gold keys together counting as one. Example: a rune
	/// plus keys gives 2, so the layout is double. Gems alone give 1, so it is single.
	/// </summary>
	bool IsDoubleReward(PvPProgressStageData stageData)
	{
		int counter = 0;

		if(stageData.RuneId != 0)
		{
			counter++;
		}
		if(stageData.GemAmount > 0)
		{
			counter++;
		}
		if(stageData.ChestId > 0)
		{
			counter++;
		}
		if(stageData.SilverKey > 0 || stageData.GoldKey > 0)
		{
			counter++;
		}

		return counter > 1;
	}

	/// <summary>
	/// From here on every reward field refers to the double layout. The slider, background, stage
	/// text and collect button are shared and are not swapped.
	/// </summary>
	void SetupDoubleReward()
	{
		m_clearedItem				= m_doubleClearedItem;
		m_silverKey					= m_doubleSilverKey;
		m_silverKeyCount			= m_doubleSilverKeyCount;
		m_horizontalKeys			= m_doubleHorizontalKeys;
		m_verticalKeys				= m_doubleVerticalKeys;
		m_goldKey					= m_doubleGoldKey;
		m_goldKeyCount				= m_doubleGoldKeyCount;
		m_runeSpot					= m_doubleRuneSpot;
		m_chestItem					= m_doubleChestItem;
		m_gemItem					= m_doubleGemItem;

		if(m_items != null)
			m_items.SetActive(false);
		
		if(m_doubleItems != null)
			m_doubleItems.SetActive(true);
	}

	/// <summary>
	/// Runs last in Initialize. Destroyed objects compare equal to null in Unity, so the null
	/// checks in HideAllRewards skip them afterwards.
	/// </summary>
	void ClearInactiveItems()
	{
		if(!m_horizontalKeys.activeSelf)
			Destroy(m_horizontalKeys);
		
		if(!m_verticalKeys.activeSelf)
			Destroy(m_verticalKeys);
		
		if(!m_runeSpot.gameObject.activeSelf)
			Destroy(m_runeSpot.gameObject);
		
		if(!m_chestItem.activeSelf)
			Destroy(m_chestItem);
		
		if(!m_gemItem.activeSelf)
			Destroy(m_gemItem);
	}

	public void Initialize(PvPProgressStageData stageData, int lastPoints, int playerPoints)
	{
		m_stageData = stageData;

		// lastPoints is the threshold of the previous stages. Example: lastPoints 300 and
		// StagePoints 200 give 500.
		int stagePoints = stageData.StagePoints + lastPoints;

		if(m_stagePoints != null)
			m_stagePoints.text = stagePoints.ToString();

		if(IsDoubleReward(stageData))
		{
			SetupDoubleReward();
			Destroy(m_items);
		}
		else
		{
			Destroy(m_doubleItems);
		}

        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if( m_achievedBackground != null )
		{
			// A reached stage shows a full bar (0..1 at 1). Otherwise the bar runs from lastPoints
			// to stagePoints. Example: 300..500 with 350 points shows 50 of 200, while 250 points
			// hides the slider through SetSlider.
			if( playerPoints >= stagePoints )
			{
				m_achievedBackground.SetActive( true );
				SetSlider( 0, 1, 1 );
			}
			else
			{
				SetSlider( lastPoints, stagePoints, playerPoints );
				m_achievedBackground.SetActive( false );
			}
		}

        bool isPvPRewardCollected = game.Player.PvPManager.IsRewardCollected(stageData.ID);

		// Everything is hidden first, so only rewards this stage grants, and only while
		// uncollected, get enabled below.
		HideAllRewards();

		if(!isPvPRewardCollected)
		{
			if( m_runeSpot != null && stageData.RuneId != 0 )
			{
				m_runeSpot.gameObject.SetActive( true );	
			}

			if( stageData.GemAmount > 0 && m_gemItem != null )
			{
                m_gemItem.SetActive( true );
				
                Text[] textComponents = m_gemItem.GetComponentsInChildren<Text>(true);
				if( textComponents != null )
				{
					textComponents[0].text = stageData.GemAmount.ToString();
				}
			}

			if( stageData.ChestId > 0 && m_chestItem != null )
			{
				m_chestItem.SetActive( true );
			}

			// Both key kinds use the horizontal group and one kind uses the vertical group.
			// SetKeys hides the key icons of a kind whose count is zero.
			if( stageData.SilverKey > 0 || stageData.GoldKey > 0 )
			{
				SetKeys( stageData.SilverKey, m_silverKey, m_silverKeyCount );
				SetKeys( stageData.GoldKey, m_goldKey, m_goldKeyCount );

				if( stageData.SilverKey > 0 && stageData.GoldKey > 0 )
				{
					if(m_horizontalKeys != null)
						m_horizontalKeys.SetActive( true );

					if(m_verticalKeys != null)
						m_verticalKeys.SetActive( false );
				}
				else
				{	
					if(m_verticalKeys != null)
						m_verticalKeys.SetActive( true );

					if(m_horizontalKeys != null)
						m_horizontalKeys.SetActive( false );
				}
			}
		}

		if(m_collectButton != null)
        {
			// The button shows only when the reward is uncollected and the player's points have
			// reached the threshold.
			m_collectButton.gameObject.SetActive (!isPvPRewardCollected && !(playerPoints < stagePoints));
        }

		if (m_clearedItem != null) 
        {
			m_clearedItem.SetActive(isPvPRewardCollected);
		}

        // The marker goes under the first child, only on the stage that unlocks leagues and only
        // while leagues are still locked or no PvPManager exists.
        if (m_leaguesMarkerPrefab != null && transform.childCount > 0 && m_stageData.ID == PhoenixGame.CurrentGameData.StageToUnlockLeagues &&
            (game.Player.PvPManager == null || !game.Player.PvPManager.AreLeaguesUnlocked()))
        {
            var marker = GameObject.Instantiate(m_leaguesMarkerPrefab);
            marker.transform.SetParent(transform.GetChild(0), false);
        }

		ClearInactiveItems();
	}

	void HideAllRewards()
	{
		if(m_chestItem != null)
		{
			m_chestItem.SetActive( false );
		}

		if(m_gemItem != null)
		{
			m_gemItem.SetActive( false );
		}

		if(m_runeSpot != null)
		{
			m_runeSpot.gameObject.SetActive( false );	
		}

		if(m_horizontalKeys != null)
		{
			m_horizontalKeys.SetActive( false );	
		}

		if(m_verticalKeys != null)
		{
			m_verticalKeys.SetActive( false );	
		}
	}

	public void OnCollect()
	{
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Stages that grant a rune or a chest are blocked when rune storage is full. A popup is
        // queued and nothing is collected.
        if (m_stageData.RuneId != 0 || (m_stageData.ChestId > 0 && m_chestItem != null))
        {
            int maxRuneInventorySize = game.GetRuneStorage();
            if (game.Player.GetRunesInStorage() >= maxRuneInventorySize)
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp maxStorageReached true true");
                return;
            }
        }

        int stageNumber = m_stageData.ID;
		// The UI switches to cleared immediately after queuing, not after the command is
		// processed.
		game.CommandsManager.QueueCommandLine("g_collectPvpReward " + stageNumber);

        if (m_collectButton != null)
        {
            m_collectButton.gameObject.SetActive(false);
        }

        if (m_clearedItem != null) 
        {
			m_clearedItem.SetActive(true);
		}

		HideAllRewards();
	}

	/// <summary>
	/// Walks keyObject and relies on keyCount having an entry for each element of it.
	/// </summary>
	void SetKeys(int keys, GameObject[] keyObject, Text[] keyCount)
	{
		for(int i = 0; i < keyObject.Length; i++ )
		{
			keyCount[i].text = keys.ToString();
			keyObject[i].SetActive( keys > 0 );
		}
	}

	void SetSlider(int min, int max, int value)
	{
		if(m_progressSlider == null)
			return;

		// A value below the bar's start hides the slider instead of showing an empty bar.
		if(value < min)
		{
			m_progressSlider.gameObject.SetActive(false);
			return;
		}

		m_progressSlider.minValue = min;
		m_progressSlider.maxValue = max;
		m_progressSlider.value = value;
		m_progressSlider.gameObject.SetActive(true);
	}
}
