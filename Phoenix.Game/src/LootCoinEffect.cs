/*
 * Animates UI coins flying between a world position and a tagged UI target on the canvas.
 * PlayCollectAnim is a coroutine that spawns coins from a prefab at fixed intervals and calls
 * Initialize on each one. It stops early if a popup opens. Update recomputes both endpoints in
 * canvas space every frame and interpolates between them with a curved offset. At the end of its
 * lifetime the coin destroys itself and triggers the target's collect animation or mana Animator.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class LootCoinEffect : MonoBehaviour
{
	#region Vars
	RectTransform				m_rect;
	RectTransform				m_canvasRect;
	Vector3						m_sourceWorldPosition;

	RectTransform				m_coinTargetTransform;

	LootBarEffect				m_coinBehaviour;

	Transform                   m_3DObject;

	Camera						m_camera2D;
	float						m_spawnTime;
	float						m_lifeTime;
	float                       m_startRand;
	bool                        m_reverse;
	int                         m_forcedPositionZ; 
	Animator m_manaAnimator;

	/// <summary>
	/// Canvas-local point of the target, found by projecting its world position through the GUI
	/// camera; zero when there is no target or the projection fails.
	/// </summary>
	Vector2 m_destination
	{
		get
		{
			if (m_coinTargetTransform != null)
			{
				Vector3 targetScreenPoint = Get2DCam().WorldToScreenPoint(m_coinTargetTransform.position);
				Vector2 targetCanvasPoint = Vector2.zero;
				if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_canvasRect,targetScreenPoint,Get2DCam(),out targetCanvasPoint))
				{
					return targetCanvasPoint;
				}
			}
			return Vector2.zero;
		}
	}
	#endregion
	#region Init
	public void Initialize (RectTransform canvasRect, Vector3 sourceWorldPosition, float lifeTime, bool reverse, string targetTag)
    {
		m_lifeTime = lifeTime;
		m_canvasRect = canvasRect;
		m_sourceWorldPosition = sourceWorldPosition;
		m_reverse = reverse;
		m_rect = GetComponent<RectTransform> ();
		Vector2 startPos = Camera.main.WorldToScreenPoint (m_sourceWorldPosition);

		transform.SetParent (m_canvasRect.transform, false);	

		GameObject coinTarget = GameObject.FindGameObjectWithTag (targetTag);
		if (coinTarget != null)
		{
			m_coinTargetTransform = coinTarget.GetComponent<RectTransform>();
		}
		if (coinTarget == null)
		{
			return;
		}
		Transform coinChild = coinTarget.transform.GetChild(0);
		if(coinChild != null)
		{
			m_coinBehaviour = coinChild.GetComponent<LootBarEffect>();
		}
		// With reverse set, the coin starts at the UI target and travels to the source position.
		m_rect.anchoredPosition =  m_reverse ? m_destination : PositionOfSourceObjInCanvas();
		m_3DObject = transform.GetChild (0);
		m_startRand = Random.Range (0f, 1000f);
		m_spawnTime = Time.time;

		// Mana coins get a z of 100 and keep the target's Animator so Collect fires on arrival;
		// other tags keep z at 0.
		if (targetTag == "UIManaTarget")
		{
			m_forcedPositionZ = 100;
			Animator manaAnimator = coinTarget.GetComponent<Animator>();
			if(manaAnimator != null)
				m_manaAnimator = manaAnimator;
		}
		Vector3 v = m_rect.anchoredPosition3D;
		v.z = m_forcedPositionZ;
		m_rect.anchoredPosition3D = v;
    }

	Vector2 PositionOfSourceObjInCanvas ()
    {
		Vector2 sourceScreenPoint = Camera.main.WorldToScreenPoint (m_sourceWorldPosition);
		Vector2 sourceCanvasPoint;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (m_canvasRect, sourceScreenPoint, Get2DCam(), out sourceCanvasPoint)) {
			return sourceCanvasPoint;
		}
		return Vector2.zero;
    }

	Camera Get2DCam()
	{
		if (m_camera2D != null)
		{
			return m_camera2D;
		}
		Transform cam2DTransform = UIBehaviour.Instance.transform.FindChild("GUICamera");
		if (cam2DTransform != null)
		{
			m_camera2D = cam2DTransform.GetComponent<Camera>();
		}
		return m_camera2D;
	}
	#endregion
	#region Update
	void Update ()
    {
		if(m_rect == null)
		{
			return;
		}
		// Life fraction clamped to 0..1; a lifetime of 0.8 s with 0.2 s elapsed gives 0.25.
		float currLifePerc = Mathf.Clamp01 ((Time.time - m_spawnTime) / m_lifeTime);
		Vector2 posBegin = m_reverse ? m_destination : PositionOfSourceObjInCanvas();
		Vector2 posEnd = m_reverse ?  PositionOfSourceObjInCanvas() : m_destination;
		Vector2 moveVector = posEnd - posBegin;

		if (currLifePerc >= 1f)
		{
			//End of life
			Destroy (gameObject);
			// Destroy is deferred to the end of the frame, so the collect triggers below still
			// run.
			if (m_coinBehaviour != null && !UIBehaviour.AnyPopUpOpened())
			{
                m_coinBehaviour.PlayCollectAnimation();
			}
			if(m_manaAnimator != null)
			{
				m_manaAnimator.SetTrigger("Collect");
			}
			return;
		}
		if (m_3DObject != null)
        {
			// Spins the child model about Y at 1000 degrees per second from a random start angle,
			// so coins spawned together are out of phase.
			m_3DObject.transform.localRotation = Quaternion.Euler(new Vector3 (0, ((Time.time - m_spawnTime) * 1000f) + m_startRand, 0));
		}
		m_rect.anchoredPosition = posBegin  + moveVector * currLifePerc + PathEffect (currLifePerc,moveVector);
	}

	/// <summary>
	/// x swings through one full cosine period of amplitude 30, and y bulges by up to half the
	/// move's y extent at mid-flight; f 0 gives (30, 0), and f 0.5 gives (-30, 0.5 times vec.y).
	/// </summary>
	Vector2 PathEffect (float f, Vector2 vec)
	{
		return new Vector2 ( Mathf.Cos(f * Mathf.PI * 2) * 30f, Mathf.Sin (f * Mathf.PI) * vec.y * 0.5f);
	}
	#endregion
	#region Static methods
	static public IEnumerator PlayCollectAnim (Vector3 sourceWorldPosition, GameObject uiCoinPrefab, int coinCount, float coinInterval, float coinTravelTime, bool reverse = false, string targetTag = "UICoinTarget")
    {
		// When a prefab is given, the coroutine waits one frame before the first spawn.
		if (uiCoinPrefab != null)
		{
			yield return 0;
		}

		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		RectTransform canvasRect = GetCanvasRect();

		for (int i = 0; i < coinCount; i++)
        {
			if (UIBehaviour.AnyPopUpOpened())
			{
				break;
			}
			GameObject newCoin = GameObject.Instantiate (uiCoinPrefab);
			if (newCoin != null)
			{
				LootCoinEffect coinEffect = newCoin.GetComponent <LootCoinEffect> ();
				if (coinEffect != null)
				{
					coinEffect.Initialize (canvasRect, sourceWorldPosition, coinTravelTime, reverse, targetTag);
				}
			}
			// The wait follows each spawn, so 5 coins at a 0.1 s interval take about 0.5 s to
			// appear.
			yield return new WaitForSeconds (coinInterval);
		}
	}

	static RectTransform GetCanvasRect()
	{
		return UIBehaviour.Instance.GetComponentInChildren <Canvas> ().GetComponent <RectTransform> ();
	}
	#endregion
}
