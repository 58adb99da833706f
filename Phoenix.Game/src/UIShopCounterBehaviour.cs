/*
 * Shows, as a badge, the number of shop items the player can currently get. The number is
 * refreshed when the behaviour is enabled, when a map loads and when a building actor is created.
 * The last shown count is cached, so the text, the animator trigger and the badge visibility only
 * change when the number actually changes. Handlers are subscribed in OnEnable and removed in
 * OnDisable on the game instance.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIShopCounterBehaviour : MonoBehaviour
{
    [SerializeField] private Text m_counter;
    [SerializeField] private Animator m_anim;
    private Image m_counterImage;
    /// <summary>
    /// Starts at -1 so the first refresh updates the display for any non-negative count.
    /// </summary>
    private int m_lastCount = -1;

    private void UpdateCounter()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || m_counter == null || game.Player == null)
        {
            return;
        }

        int count = game.Player.CountShopItemsAvailable();
        if (count == m_lastCount)
        {
            return;
        }

        if (m_anim != null)
        {
            // Fires only on a real change, so re-entering the map with the same count does not
            // replay the animation.
            m_anim.SetTrigger("Animation");
        }

        m_counter.text = count.ToString();
        m_lastCount = count;
        // A count of 0 hides both the number and the badge image.
        ShowIndicator(count > 0);
    }

    private void ShowIndicator(bool show)
    {
        m_counter.gameObject.SetActive(show);
        if (m_counterImage != null)
        {
            m_counterImage.enabled = show;
        }
    }

    private void OnActorCreated(PhoenixActor actor, bool asUpgrade)
    {
        // Only new buildings can change the available count here, so other actor types are
        // ignored.
        if (actor.ActorType != PhoenixActorType.Building)
        {
            return;
        }

        UpdateCounter();
    }

    private void OnMapLoaded()
    {
        UpdateCounter();
    }

    private void OnEnable()
    {
        if (m_counter == null)
        {
            m_counter = GetComponentInChildren<Text>();
        }

        if (m_anim == null)
        {
            m_anim = GetComponent<Animator>();
        }

        if (m_counterImage == null)
        {
            m_counterImage = GetComponent<Image>();
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        // If the game instance is missing at enable time nothing is subscribed, and that is not
        // retried until the next enable.
        game.MapLoaded += OnMapLoaded;
        game.ActorCreated += OnActorCreated;
        UpdateCounter();
    }

    private void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        game.ActorCreated -= OnActorCreated;
        game.MapLoaded -= OnMapLoaded;
    }
}
