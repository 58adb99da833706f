/*
 * Keeps a RectTransform's width equal to its height times the screen's aspect ratio. It recomputes
 * in edit mode as well as play mode, but only when the screen size changes. Each change forces an
 * immediate layout rebuild and asks UIBehaviour.Instance to rescale.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UICanvasAspectFixBehaviour: MonoBehaviour
{
    private RectTransform m_rectTransform;
    Vector2 m_originalSize = Vector2.zero;
    private int m_lastWidth;
    private int m_lastHeight;

    void Start()
    {
		if(m_rectTransform == null)
			m_rectTransform = gameObject.GetComponent<RectTransform>();

        m_originalSize = m_rectTransform.sizeDelta;
        FixAspect();
    }

    void Update()
    {
        FixAspect();
    }

    void FixAspect()
    {
        // m_lastWidth and m_lastHeight start at zero, so the first call always runs; a zero height
        // is skipped to avoid dividing by zero.
        if ((Screen.width == m_lastWidth && Screen.height == m_lastHeight) || m_rectTransform == null || Screen.height == 0)
            return;

        m_lastWidth = Screen.width;
        m_lastHeight = Screen.height;

        var size = m_rectTransform.sizeDelta;
        // A 1080-high rect on a 2436x1125 screen becomes about 2339 wide.
        size.x = size.y * ((float)m_lastWidth / (float)m_lastHeight);
        m_rectTransform.sizeDelta = size;
        LayoutRebuilder.ForceRebuildLayoutImmediate(m_rectTransform);

		if(UIBehaviour.Instance!=null)
			UIBehaviour.Instance.SetScale(true);
    }
}
