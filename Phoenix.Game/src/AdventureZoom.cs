/*
 * Zooms the adventure map with the scroll wheel or a two-finger pinch. It moves the camera rig
 * along Z between m_minCameraZ and m_maxCameraZ, shifts the content so the point under the cursor
 * or pinch centre stays in place, and resizes a content rect to match the zoom.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

internal class AdventureZoom : MonoBehaviour 
{
	[SerializeField]
	private Transform m_cameraRect;
	[SerializeField]
	private float m_maxCameraZ = -940.0f;
	[SerializeField]
	private float m_minCameraZ = -1300.0f;
	[SerializeField]
	private float m_scrollSpeed = 1.0f;
	[SerializeField]
	private float m_touchSpeed = 1.0f;
	private float m_progress;
	[SerializeField]
	private Camera m_camera;
	[SerializeField]
	private RectTransform m_content;
	private float m_previousProgress = -1.0f;
	[SerializeField]
	private Vector2 m_contentRectMin = Vector2.zero;
	[SerializeField]
	private Vector2 m_contentRectMax = Vector2.zero;
	[SerializeField]
	private RectTransform m_contentRect;

	// Update is called once per frame
	void Update () 
	{
		float input = Input.mouseScrollDelta.y * m_scrollSpeed * Time.deltaTime;
		Vector2 inputPos = Input.mousePosition;
		if (Input.touchCount >= 2)
		{
			float dist = Vector2.Distance (Input.touches[0].position - Input.touches[0].deltaPosition, 
				Input.touches [1].position - Input.touches [1].deltaPosition);
			float distNW = Vector2.Distance (Input.touches[0].position, Input.touches [1].position);
			inputPos = (Input.touches[0].position + Input.touches [1].position) / 2;

			// Adds the change in finger distance since the last frame, divided by screen height,
			// e.g. fingers 100 px further apart on a 1000 px screen with m_touchSpeed 1 add 0.1.
			input += (distNW - dist) * m_touchSpeed / Screen.height;
		}

		if (input != 0.0f)
		{
			Vector2 oldAnchoredPosition = Vector2.zero;
			Vector2 newAnchoredPosition = Vector2.zero;
			
			if (m_camera != null && m_content != null)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (m_content, inputPos, m_camera, out oldAnchoredPosition);
			}
			
			// Progress is read back from the current camera Z, e.g. Z -1120 between -1300 and -940
			// gives 0.5; the Min and Clamp01 then keep it within 0 to 1.
			m_progress = (m_cameraRect.transform.localPosition.z - m_minCameraZ) / (m_maxCameraZ - m_minCameraZ);
			input = Mathf.Min (input, 1.0f - m_progress);
			m_progress += input;
			m_progress = Mathf.Clamp01 (m_progress);
			m_cameraRect.transform.localPosition = Vector3.forward * Mathf.Lerp(m_minCameraZ, m_maxCameraZ, m_progress);

			if (m_camera != null && m_content != null)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle (m_content, inputPos, m_camera, out newAnchoredPosition);
				// The gap between the local points before and after the zoom is added to the
				// content, so the point under the input stays fixed.
				m_content.anchoredPosition += (newAnchoredPosition - oldAnchoredPosition);
			}

			if (m_previousProgress != m_progress && m_contentRect != null)
			{
				m_contentRect.sizeDelta = Vector2.Lerp (m_contentRectMin, m_contentRectMax, m_progress);
			}

			m_previousProgress = m_progress;
		}

	}
}
