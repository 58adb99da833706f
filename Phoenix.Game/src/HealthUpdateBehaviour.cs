/*
 * Floats a text label upward, keeps it facing the in-game camera, fades it out over m_visTime
 * seconds and then destroys it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HealthUpdateBehaviour : MonoBehaviour
{
	public float m_upSpeed;
	public float m_visTime;

	private TextMesh m_textMesh;
	private Camera m_camera;

	private float m_startTime;

	// Use this for initialization
	void Start ()
	{
		m_startTime = Time.time;

		m_camera = GameObject.Find("InGameCamera").GetComponent<Camera>() as Camera;
		m_textMesh = GetComponent<TextMesh>() as TextMesh;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.rotation = m_camera.transform.rotation;

		float ysp = m_upSpeed * Time.deltaTime;
		transform.position = new Vector3(transform.position.x, transform.position.y + ysp, transform.position.z);

		// t is the elapsed fraction of m_visTime; with 2 s and 0.5 s elapsed, t is 0.25 and alpha
		// is 0.75.
		float t = (Time.time - m_startTime) / m_visTime;
		if (t >= 1.0f)
		{
			Destroy(gameObject);
			return;
		}

		m_textMesh.color = new Color(1, 1, 1, 1.0f - t);
	}
}
