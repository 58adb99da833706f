/*
 * Drives the speed-up button of a building's context menu. Each frame it shows the price for
 * finishing the actor's current action. A click queues the acceleration command, plays the
 * gem-flight and price-text effect when the player can pay, and plays a click sound.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UICircularContextMenuAccelerateBehaviour : MonoBehaviour 
{
	[SerializeField] private Text m_price;
	[SerializeField] private GameObject m_uiGemsPrefab;
	[SerializeField] private GameObject m_resourceAnimTextPrefab;
	[SerializeField] private int m_gemsCount = 10;
	[SerializeField] private float m_gemsInterval = 0.06f;
	[SerializeField] private float m_gemsTravelTime = 1.0f;
	[SerializeField] private float m_resAnimTextDuration = 3.0f;
	[SerializeField] private AudioClip m_clickSound;
	
	private Button m_button;
	private PhoenixActor m_actor;

	public void Initialize(PhoenixActor actor, BuildingEntityData bed)
	{
		m_button = GetComponent<Button>();
		// Clearing first keeps a repeated Initialize from stacking click handlers.
		m_button.onClick.RemoveAllListeners();
		m_button.onClick.AddListener(() => OnClickCommand());

		m_actor = actor;
	}
	
	private void UpdateGems()
	{
		if (m_price == null || m_actor == null)
		{
			return;
		}
		
		int price = PhoenixGame.GetPriceForAccelerationInSeconds(m_actor.GetTimeLeftToCompleteCurrentActionInSecond());
		
		// A zero price shows the localized free label instead of 0.
		if (price == 0)
		{
			m_price.text = LocalizationKit.Loc._(TermsConst.UI_ForFree);
			return;
		}

		m_price.text = price.ToString();
	}

	private void OnClickCommand()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		
		if (game == null)
		{
			return;
		}

		// The command is queued when there is a price or more than one second left, so a free
		// speed-up still goes through.
		if (PhoenixGame.GetPriceForAccelerationInSeconds(m_actor.GetTimeLeftToCompleteCurrentActionInSecond()) > 0 ||
			m_actor.GetTimeLeftToCompleteCurrentActionInSecond() > 1)
		{
			game.CommandsManager.QueueCommandLine("g_accelerateActionOnSelection");
		}

		int price = PhoenixGame.GetPriceForAccelerationInSeconds(m_actor.GetTimeLeftToCompleteCurrentActionInSecond());
		
		if (price > 0 &&
			game.Player.ResourceManager.CheckResources(price, 0, 0, 0, 0) &&
			m_uiGemsPrefab != null &&
			m_actor != null &&
			m_actor.UnityIntegrationData != null)
		{
			GameObject tempObject = new GameObject();
			tempObject.transform.position = (m_actor.UnityIntegrationData as GameObject).transform.position;
			// The gem count is capped at the price, so a price of 4 flies 4 gems, not 10.
			tempObject.AddComponent<PlayCollectAnimationTempObjectBehaviour>().Initialize(m_uiGemsPrefab, m_resourceAnimTextPrefab,
				Mathf.Min(m_gemsCount, price), price, m_gemsInterval, m_gemsTravelTime, m_resAnimTextDuration, "UIStoneTarget", true);
			// The temp object outlives the longer of the text and the whole gem stream. With the
			// defaults, 1 + 0.06 × 10 = 1.6 s against 3 s, so it lasts 3 s.
			Destroy(tempObject, Mathf.Max(m_resAnimTextDuration, m_gemsTravelTime + m_gemsInterval * m_gemsCount));
		}
		
		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound);
		}
		
	}

	private void Update()
	{
		UpdateGems();
	}
}
