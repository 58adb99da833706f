/*
 * Drives a full-screen Image that fades between an opaque black colour and a transparent one, so
 * screens can be covered and revealed. The static helpers route through the Instance set in Awake
 * and do nothing when no instance exists. Each fade method activates the image, fixes a starting
 * colour and starts the DoFade coroutine. DoFade lerps the colour over the configured time,
 * deactivates the image when it ends nearly transparent, then calls the optional callback.
 * FadeBlackToClear, FadeClearToBlack and FadeOutFromCurrent stop any running fade first, so the
 * stopped fade's callback never runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBlackoutBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private float m_fadoutTime = 1;
	[SerializeField]
	private float m_fadinTime = 1;
    [SerializeField]
    private Image m_blackBackground;
    [SerializeField]
    private Color m_black = Color.black; 
    [SerializeField]
    private Color m_clear= new Color(0, 0, 0, 0) ; 
    /// <summary>
    /// Holds the most recently awakened component; the static fade helpers use it.
    /// </summary>
    public static UIBlackoutBehaviour Instance;
    public bool IsBlack
    {
        get
        {
            if(m_blackBackground== null)
                return false;
            else
            {
                // Any alpha above zero counts, so a half-finished fade still reports black.
                return m_blackBackground.color.a > 0;
            }

        }
    }

    public void ShowBlack()
    {
        if(m_blackBackground==null)
            return;
        
        m_blackBackground.gameObject.SetActive(true);
        m_blackBackground.color = m_black;
    }

    public void ShowClear()
    {
        if (m_blackBackground == null)
            return;

        // Unlike a fade, this hides the image at once and runs no callback.
        m_blackBackground.gameObject.SetActive(false);
        m_blackBackground.color = m_clear;
    }


    void Awake()
    {
        Instance = this;
    }

    public delegate void Del();

    public static void FadeIn(Del del = null, float delay = 0f)
    {
        if (Instance == null)
            return;
       Instance.FadeBlackToClear(del, delay);
    }

    public static void FadeOut(Del del = null)
    {
        if (Instance == null)
            return;
        Instance.FadeClearToBlack(del);
    }

	public static void FadeOutFromCurrent(Del del = null)
    {
        if (Instance == null)
            return;
		Instance.StopAllCoroutines();
        Instance.FadeToBlack(del);
    }

	public static void ShowBlackNoDelay()
	{
		if(Instance==null)
			return;
		Instance.ShowBlack();
	}
    void Start()
    {
        DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged +=OnGameStateChange;
    }

    void OnGameStateChange(Phoenix.PhoenixGame.GameState state)
    {
       
    }
    
    public void FadeBlackToClear(Del del = null, float delay = 0f)
    {
        if (m_blackBackground == null)
            return;

        m_blackBackground.gameObject.SetActive(true);
        // Snaps to opaque first, so the fade always starts from full black even if the screen was
        // clear.
        m_blackBackground.color = m_black;
        StopAllCoroutines();
        StartCoroutine(DoFade(m_blackBackground, m_black, m_clear, m_fadinTime, del , delay));
    }

    public void FadeClearToBlack(Del del = null)
    {
        if (m_blackBackground == null)
            return;

        m_blackBackground.gameObject.SetActive(true);
        m_blackBackground.color = m_clear;
        StopAllCoroutines();
        StartCoroutine(DoFade(m_blackBackground,m_clear,m_black, m_fadoutTime,del,0));
    }

	public void FadeToBlack(Del del = null)
	{
		if (m_blackBackground == null)
			return;
		
		m_blackBackground.gameObject.SetActive(true);
		// Starts from whatever colour the image has now, so an interrupted fade-in continues to
		// black without a jump; this method itself does not stop earlier fades.
		StartCoroutine(DoFade(m_blackBackground,m_blackBackground.color,m_black, m_fadoutTime,del,0));
	}

	/// <summary>
	/// The delay is waited out before the start time is read, so it does not shorten the fade. With
	/// fullTime 1, at 0.25 s t is 0.25 and a black-to-clear fade has alpha 0.75; a fullTime of zero
	/// or less skips the loop and jumps straight to endClr.
	/// </summary>
	IEnumerator DoFade(Image img, Color startClr, Color endClr, float fullTime, Del del = null, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        var startTime = Time.time;
        while (Time.time - startTime < fullTime)
        {
            var t = (Time.time - startTime) / fullTime;
            img.color = Color.Lerp(startClr, endClr, t);
            // Steps at most every 0.01 s, and the loop can exit between steps, so the exact end
            // colour is assigned after it.
            yield return new WaitForSeconds(0.01f);
        }

        img.color = endClr;
        // Below one 8-bit alpha step the image counts as invisible and is deactivated.
        if(img.color.a<1.0f/256.0f)
			img.gameObject.SetActive(false);
        if (del != null)
            del();
    }
}
