/*
 * Places a pointer UI element over a tutorial object and keeps it there every frame. SetupAndShow
 * parents the pointer to the target to zero its position, then applies the rotation and offset to
 * its child pivots. It then moves the pointer under the UI root's Canvas and stores the world
 * offset that Update reapplies.
 */
using UnityEngine;

public class TutorialPointAtObject : MonoBehaviour
{
	[SerializeField]
	private RectTransform m_rotationPivot;
	[SerializeField]
	private RectTransform m_translationPivot;

	private TutorialObject m_attachedTutorialObject;

	private RectTransform m_rectTransform;
	private Vector3 m_positionOffset;

	public void SetupAndShow(TutorialObject tutorialObj, Vector2 offset, float rotation)
	{
		m_attachedTutorialObject = tutorialObj;
		m_rectTransform = GetComponent<RectTransform>();

		// Attach the point to the tutorial canvas
		transform.SetParent(tutorialObj.transform);
		m_rectTransform.anchoredPosition = Vector2.zero;

		// Setup Pivots
		m_rotationPivot.anchoredPosition = Vector2.zero;
		m_rotationPivot.localRotation = Quaternion.Euler(0, 0, rotation);

		m_translationPivot.anchoredPosition = new Vector3(offset.x, offset.y, 0);

		// Update 
		UpdateCanvasPosition();
		UpdatePosition();

		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void Update()
	{
		UpdatePosition();
	}

	private void UpdateCanvasPosition()
	{
		// With no Canvas child, the pointer stays under the target and m_positionOffset keeps its
		// earlier value.
		Transform newCanvas = UIBehaviour.Instance.transform.FindChild("Canvas");

		if(newCanvas == null)
		{
			return;
		}

		transform.SetParent(null);
		transform.SetParent(newCanvas);

		// The offset is captured after reparenting, so the pointer follows the target while it
		// lives on the canvas.
		m_positionOffset = transform.position - m_attachedTutorialObject.transform.position;
	}

	private void UpdatePosition()
	{
		if(m_attachedTutorialObject == null)
		{
			return;
		}

		transform.position = m_attachedTutorialObject.transform.position + m_positionOffset;
	}
}
