/*
 * Marks a scene object for the tutorial engine under a string ID, registering on Start and
 * unregistering on destroy. Objects flagged as hidden by default are deactivated when first
 * registered, and focus mode moves the object to a dedicated layer and back.
 */
using UnityEngine;

[AddComponentMenu("GardeTia/Tutorial/TutorialObject")]
[DisallowMultipleComponent]
public class TutorialObject : MonoBehaviour
{
	[SerializeField]
	private string m_tutorialUniqueId;

	public string TutorialID
	{
		get { return m_tutorialUniqueId; }
		set { m_tutorialUniqueId = value; }
	}

	[SerializeField]
	private bool	m_isVisibleByDefault = true;
	private int		m_originalLayer;
	private bool	m_initialized;

	public bool IsTutorialOnly { get; set; }

	public bool IsVisibleByDefault
	{
		get { return m_isVisibleByDefault; }
		set { m_isVisibleByDefault = value; }
	}

	private void Start()
	{
		if(TutorialEngine.Instance == null)
		{
			return;
		}

		m_originalLayer = gameObject.layer;

		TutorialEngine.Instance.RegisterTutorialObject(m_tutorialUniqueId, this);

		// m_initialized stops a second hide when Initialize already ran before Start.
		if(!m_isVisibleByDefault && !m_initialized)
		{
			Hide();
		}

		m_initialized = true;
	}

	private void OnDestroy()
	{

		// This is skipped when there is no engine, so Cleanup overrides do not run then.
		if(TutorialEngine.Instance == null)
		{
			return;
		}

		TutorialEngine.Instance.UnregisterTutorialObject(m_tutorialUniqueId);
		Cleanup();
	}

	protected virtual void Cleanup(){}

	public void Initialize()
	{
		TutorialEngine.Instance.RegisterTutorialObject(m_tutorialUniqueId, this);

		if(!m_isVisibleByDefault)
		{
			Hide();
		}

		m_initialized = true;
	}

	public void SetFocus(bool setFocus)
	{
		if(setFocus)
		{
			// Move to the focus layer since that layer shows within the "colored image mask"
			gameObject.layer = 12;
		}
		else
		{
			// This restores the layer captured in Start; if Start never reached that point, the
			// layer falls back to 0.
			gameObject.layer = m_originalLayer;
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
