/*
 * Shows a floating resource amount on the canvas that follows an actor, a game object or a fixed
 * canvas position. The label rises up to 80 units and fades out over its lifetime, then destroys
 * itself. Each Initialize overload stores its source and calls InitializeBase. That method parents
 * the object under the object named Canvas and shows only the text for the given currency.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class ResourceAnimationEffect : MonoBehaviour
{
	#region Vars
	float						m_lifeTime;
	float						m_maxYDistance = 80;

	GameObject					m_objectTracked;
	PhoenixActor				m_actorTracked;
	RectTransform				m_canvasRect;

	float						m_startupTime;

	RectTransform				m_rect;

	[SerializeField]
	Text[]                      m_resTexts;

	Text						m_text;

	Vector2 m_position;
	#endregion
	#region Initialization
	public void Initialize (PhoenixActor trackedActor, float lifeTime, int value, CurrencyType resource)
    {
		m_actorTracked = trackedActor;
		InitializeBase (lifeTime, value, resource);
	}
	public void Initialize (GameObject trackedObject, float lifeTime, int value, CurrencyType resource)
    {
		m_objectTracked = trackedObject;
		InitializeBase (lifeTime, value, resource);
	}
	public void Initialize (Vector2 position, float lifetime, int value, CurrencyType resource)
	{
		m_position = position;
		InitializeBase(lifetime, value, resource);
	}

	void InitializeBase (float lifeTime, int value, CurrencyType resource)
    {
		m_lifeTime = lifeTime;
		m_startupTime = Time.time;
		m_canvasRect = GetCanvasRect();
		
		transform.SetParent (m_canvasRect.transform, false);
		
		m_rect = GetComponent<RectTransform> ();
		m_rect.anchoredPosition = PositionOfSourceObjInCanvas();

		// Texts in m_resTexts are indexed by the CurrencyType value; a currency past the array's
		// end leaves all texts hidden and m_text null.
		for (int i = 0; i < m_resTexts.Length; i++)
		{
			if (m_resTexts [i] != null)
			m_resTexts [i].gameObject.SetActive (i == (int)resource);
		}
		if ((int)resource >= m_resTexts.Length)
		{
			return;
		}
		m_text = m_resTexts [(int)resource];
        if(m_text != null)
        {
            // Positive amounts get a plus sign: 5 shows "+5", -3 shows "-3" and 0 shows "0".
            m_text.text = (value > 0 ? "+" : "") + value.ToString();
        }
	}

	Vector2 PositionOfSourceObjInCanvas ()
    {
		if (m_objectTracked == null && m_actorTracked == null)
		{
			return m_position;
		}

		// The game object is used when both sources are set; an actor contributes its
		// LogicPosition.
		Vector3 position = (m_objectTracked == null) ? m_actorTracked.LogicPosition : m_objectTracked.transform.position;
		Vector2 sourceScreenPoint = Camera.main.WorldToScreenPoint (position);
		Vector2 sourceCanvasPoint;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (m_canvasRect, sourceScreenPoint, Get2DCam(), out sourceCanvasPoint)) {
			return sourceCanvasPoint;
		}
		return Vector2.zero;
    }

	Camera Get2DCam()
	{
		Camera retVal = null;
		GameObject cam2DObject = GameObject.Find("GUICamera");
		if (cam2DObject != null)
		{
			retVal = cam2DObject.GetComponent<Camera>();
		}
		return retVal;
	}
	#endregion
	#region Update
	void Update ()
    {
		float currLifePerc = (Time.time - m_startupTime) / m_lifeTime;
		if (currLifePerc >= 1f)
		{
			//End of life
			DestroyObject (gameObject);
			return;
		}

		// The offset grows linearly; halfway through its life the label is 40 units above its
		// source with alpha 0.5.
		float posYDelta = m_maxYDistance * currLifePerc;
		m_rect.anchoredPosition = PositionOfSourceObjInCanvas() + new Vector2 (0, posYDelta);

        if(m_text != null)
        {
            m_text.color = new Color (m_text.color.r, m_text.color.g, m_text.color.b, 1f - currLifePerc);
        }
	}

	RectTransform GetCanvasRect()
	{
		return GameObject.Find ("Canvas").GetComponent <Canvas> ().GetComponent <RectTransform> ();
	}
	#endregion
}
