/*
 * Drives the adventure map screen as a state machine stepped once per frame. m_progress rises by
 * deltaTime times m_fadeSpeed, and each state uses it to fade an overlay or move the map camera
 * along Z, switching state when it reaches its end. Start begins with an intro zoom. ChooseChapter
 * starts a fade from the map into a chapter, or, for a negative chapter, back out. StartChapter
 * jumps straight to the chapter view; the popup's DisplayChapter runs midway through each
 * transition, while the overlay covers the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

internal class AdventureAnimation : MonoBehaviour 
{
	[SerializeField]
	private	float m_minCameraZ = -1300.0f;
	[SerializeField]
	private	float m_maxCameraZ = -940.0f;
	[SerializeField]
	private	float m_fadeSpeed = 1.0f;
	[SerializeField]
	private Camera m_mapCamera;
	[SerializeField]
	private UnityEngine.UI.ScrollRect m_adventureScrollRect;
	[SerializeField]
	private UnityEngine.UI.ScrollRect m_chapterScrollRect;
	[SerializeField]
	private RectTransform[] m_chapterRoots;
	[SerializeField]
	private Image m_adventureFade;
	[SerializeField]
	private Image m_chapterFade;
	[SerializeField]
	private UIAdventurePopUpBehaviour m_adventurePopup;
	[SerializeField]
	private	float m_initialMaxOffset = -200;
	[SerializeField]
	private	float m_initialAlphaMod = 0.5f;
	[SerializeField]
	private	float m_initialFadeDuration = 1.0f;
	[SerializeField]
	private AnimationCurve m_initialAnimationCurve;

	/// <summary>
	/// Normalized time in the current state; with m_fadeSpeed 1, a fade takes about one second.
	/// </summary>
	private float m_progress = 1.0f;
	private int m_chosenChapter = -1;
	[SerializeField]
	private	float m_startCameraZ = -1600;
	private Vector2 m_startScrollRectPosition = Vector2.zero;
	private Color m_fadeColor = Color.white;

	private AdventureAnimationState m_state;

	public Camera MapCamera { get { return m_mapCamera; } }

	// Use this for initialization
	void Start () 
	{
		// Replaces the serialized popup with the one on this object.
		m_adventurePopup = GetComponent<UIAdventurePopUpBehaviour>();
		m_state = AdventureAnimationState.AdventureBegin;
		m_progress = 0.0f;
	}

	public void ChooseChapter(int chapter)
	{
		// A non-negative chapter is accepted only from the idle map, and a negative one only from
		// the idle chapter view; all other calls are ignored.
		if (m_state == AdventureAnimationState.AdventureIdle && chapter >= 0)
		{
			m_progress = 0.0f;
			m_chosenChapter = chapter;
			m_state = AdventureAnimationState.AdventureFadeOut;

			// Scrolling is frozen, and the start camera Z and scroll position are saved so the
			// Lerps in Update begin where the player left off.
			m_adventureScrollRect.enabled = false;
			m_startCameraZ = m_mapCamera.transform.localPosition.z;
			m_startScrollRectPosition = m_adventureScrollRect.content.anchoredPosition;
		}
		if (m_state == AdventureAnimationState.ChapterIdle && chapter < 0)
		{
			m_progress = 0.0f;
			m_chosenChapter = chapter;
			m_startCameraZ = m_mapCamera.transform.localPosition.z;
			m_state = AdventureAnimationState.ChapterFadeOut;
			m_adventureScrollRect.enabled = true;
		}
	}

	public void StartChapter()
	{
		// Skips the fade and clears the chapter overlay at once.
		m_state = AdventureAnimationState.ChapterIdle;
		m_fadeColor.a = 0.0f;
		m_chapterFade.color = m_fadeColor;
	}

	// Update is called once per frame
	void Update () 
	{
		m_progress += Time.deltaTime * m_fadeSpeed;
		switch (m_state)
		{
			case AdventureAnimationState.AdventureFadeOut:
				m_fadeColor.a = m_progress;
				m_adventureFade.color = m_fadeColor;

				// Mathf.Lerp and Vector2.Lerp clamp their factor, so if m_progress overshoots 1 on
				// the last frame, the camera and content still stop at their targets.
				m_mapCamera.transform.localPosition = Vector3.forward * Mathf.Lerp(m_startCameraZ, m_maxCameraZ, m_progress);
				m_adventureScrollRect.content.anchoredPosition = Vector2.Lerp (m_startScrollRectPosition, m_chapterRoots[m_chosenChapter].anchoredPosition, m_progress);

				if (m_progress >= 1.0f)
				{
					m_adventurePopup.DisplayChapter(m_chosenChapter);

					m_progress = 0.0f;
					m_state = AdventureAnimationState.ChapterFadeIn;
				}
				break;
			case AdventureAnimationState.ChapterFadeIn:
				m_fadeColor.a = 1.0f - m_progress;
				m_chapterFade.color = m_fadeColor;
				if (m_progress >= 1.0f)
				{
					m_progress = 0.0f;
					m_state = AdventureAnimationState.ChapterIdle;
				}
				break;
			case AdventureAnimationState.ChapterFadeOut:
				m_fadeColor.a = m_progress;
				m_chapterFade.color = m_fadeColor;
				if (m_progress >= 1.0f)
				{
					m_adventurePopup.DisplayChapter(m_chosenChapter);

					m_progress = 0.0f;
					m_state = AdventureAnimationState.AdventureFadeIn;
				}
				break;
			case AdventureAnimationState.AdventureFadeIn:
				m_fadeColor.a = 1.0f - m_progress;
				m_adventureFade.color = m_fadeColor;

				m_mapCamera.transform.localPosition = Vector3.forward * Mathf.Lerp(m_startCameraZ, m_minCameraZ, m_progress);

				if (m_progress >= 1.0f)
				{
					m_progress = 0.0f;
					m_state = AdventureAnimationState.AdventureIdle;
				}
				break;
			case AdventureAnimationState.AdventureBegin:
				// Starts at m_initialAlphaMod opacity and falls to 0, e.g. 0.5 at progress 0 and
				// 0.25 at 0.5; this state ends at m_initialFadeDuration instead of 1.
				m_fadeColor.a = Mathf.Clamp01((1.0f - m_progress) * m_initialAlphaMod);
				m_adventureFade.color = m_fadeColor;
				m_mapCamera.transform.localPosition = Vector3.forward * Mathf.Lerp(m_startCameraZ, m_startCameraZ + m_initialMaxOffset, m_initialAnimationCurve.Evaluate(m_progress));

				if (m_progress >= m_initialFadeDuration)
				{
					m_progress = 0.0f;
					m_state = AdventureAnimationState.AdventureIdle;
				}
				break;
		}
	}

	/// <summary>
	/// No bounds check, so id must be a valid index into m_chapterRoots.
	/// </summary>
	public RectTransform GetChapterRoot(int id)
	{
		return m_chapterRoots[id];
	}
}
