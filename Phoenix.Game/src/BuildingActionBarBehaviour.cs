using System.Collections;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class used for interacting with the building action bar
/// </summary>
public class BuildingActionBarBehaviour : MonoBehaviour
{
    [SerializeField]
    private Slider m_slider;

    [SerializeField]
    private Text m_textValue;

    [SerializeField]
    private Text m_actionName;

    [SerializeField]
    private Transform m_actionIconContainer;

    private bool m_initialized; // was the icon set?
    private bool m_loading; // is an icon load running?
    private AssetPath m_iconPath;

    /// <summary>
    /// Sets the action bar value (0 - 1)
    /// and shows the percentage in the action bar
    /// </summary>
    public void SetValue(float percentage, int timeLeft = -99)
    {
        if (m_slider == null)
        {
            return;
        }

        // Range is forced to 0-1 on every call, so callers must pass a fraction, not 0-100.
        m_slider.minValue = 0.0f;
        m_slider.maxValue = 1.0f;
        m_slider.value = percentage;

        if (m_textValue == null)
        {
            return;
        }

        // -99 is the default meaning "no time given", so pass -99 to get a percentage and any
        // other value to get time left.
        if (timeLeft == -99)
        {
            // Rounds up, so 0.001 shows as 1% and only exactly 0 shows 0%.
            m_textValue.text = Mathf.CeilToInt(percentage * 100.0f) + "%";
        }
        else
        {
            string txt = UIBehaviour.GetTimeString(timeLeft).ToString();
            m_textValue.text = txt;
        }
    }

    public void SetActionName(string name)
    {
        if (m_actionName == null)
        {
            return;
        }

        m_actionName.text = name;
    }

    /// <summary>
    /// Removes the current action icon (only used when replacing to another one)
    /// </summary>
    public void RemoveActionIcon()
    {
        var childCount = this.m_actionIconContainer.childCount;
        // Destroy is deferred to the end of the frame, so childCount and GetChild stay valid
        // during this loop.
        for (var i = 0; i < childCount; i++)
        {
            Destroy(m_actionIconContainer.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Sets (or replaces) the action icon to given icon
    /// </summary>
    /// <param name="replace">if true, will remove previous icon (if any)</param>
    public void SetActionIcon(GameObject iconPrefab, bool replace = false)
    {
        if (m_actionIconContainer == null)
        {
            return;
        }

        if (replace)
        {
            RemoveActionIcon();
        }
        else if (m_actionIconContainer.childCount > 0)
        {
            return; // already has one
        }

        var icon = (GameObject)Instantiate(iconPrefab, Vector3.zero, Quaternion.identity);
        icon.transform.SetParent(m_actionIconContainer, false);

        var tf = icon.GetComponent<RectTransform>();
        if (tf != null)
        {
            tf.anchorMin = Vector2.zero;
            tf.anchorMax = Vector2.one;
            // Insets the icon from the container edges; the coroutine path uses zero offsets
            // instead.
            tf.offsetMin = new Vector2(10.0f, -10.0f);
            tf.offsetMax = new Vector2(-15.0f, 10.0f);
        }
    }

    /// <summary>
    /// Sets (or replaces) the action icon to given icon asynchronously
    /// </summary>
    /// <param name="replace">if true, will remove previous icon (if any)</param>
    public void SetActionIcon(AssetPath iconPath, bool replace = false)
    {
        if (m_actionIconContainer == null)
        {
            return;
        }

        // A different path always clears the old icon, even when replace is false.
        if (replace || m_iconPath != iconPath)
        {
            RemoveActionIcon();
        }
        else if (m_actionIconContainer.childCount > 0 || m_loading || !m_initialized)
        {
            return; // already has one, or it is still loading
        }

        this.m_iconPath = iconPath;
        // Loading happens in Update, so the icon appears on a later frame, and only once per path
        // set.
        m_initialized = false;
    }

    private void Update()
    {
        // Both setters share the container, so a sync icon added while a load is running can end
        // up next to the async one.
        if (!m_initialized && m_iconPath != null && m_actionIconContainer != null)
        {
            m_loading = true;
            StartCoroutine(SetActionIconCoroutine(m_iconPath, m_actionIconContainer));
            // Set right after the coroutine starts, so a failed load is not retried until the path
            // is set again.
            m_initialized = true;
        }
    }

    private void OnDisable()
    {
        // Coroutines stop when disabled, so a running load starts again when enabled.
        if (m_loading)
        {
            m_loading = false;
            m_initialized = false;
        }
    }

    private void OnDestroy()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
            game.GlobalGameStateChanged -= OnGlobalGameStateChanged;
        }
    }

    private void OnGlobalGameStateChanged(PhoenixGame.GameState state)
    {
        // Hides the bar outside EditMode; Update no longer runs while hidden, so icon loads wait
        // until it is shown.
        gameObject.SetActive(state == PhoenixGame.GameState.EditMode);
    }

    private IEnumerator SetActionIconCoroutine(AssetPath iconPath, Transform parent)
    {
        var gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(iconPath, m_actionIconContainer, result));
        m_loading = false;
        var icon = result.asset;
        if (icon == null)
        {
            yield break;
        }

        var tf = icon.GetComponent<RectTransform>();
        if (tf != null)
        {
            tf.anchorMin = Vector2.zero;
            tf.anchorMax = Vector2.one;
            tf.offsetMin = Vector2.zero;
            tf.offsetMax = Vector2.zero;
        }
    }

    private void Start()
    {
        if (m_slider == null)
        {
            m_slider = GetComponent<Slider>();
        }

        if (m_textValue == null)
        {
            m_textValue = GetComponentInChildren<Text>();
        }

        // Subscribed in Start and removed in OnDestroy, so the handler lives as long as this
        // component.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged += OnGlobalGameStateChanged;
    }
}
