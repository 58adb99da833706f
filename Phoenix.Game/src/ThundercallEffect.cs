/*
 * Drops the effect from m_startY above its source in m_steps zigzag jumps, then snaps it to a
 * target point. Start takes the start and target from an attached spell behaviour or from the
 * actor. When the actor has targets, the first member of its target group is the target.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

class ThundercallEffect : MonoBehaviour
{
	[SerializeField]
	float m_startY = 20.0f;

	[SerializeField]
	int m_steps = 2;

	ActorBehaviour m_actorBehaviour;
	float m_offset;
	float m_lastX;
	float m_lastZ;

	Vector3 m_targetPosition;

	void Start ()
	{
		// Each step descends startY/(steps+2); with 20 and 2 that is 5 per step, leaving it 10
		// above its start height after two steps.
		m_offset = m_startY / (m_steps + 2);

		m_actorBehaviour = GetComponent<ActorBehaviour> ();
		PhoenixActor pActor = m_actorBehaviour.Actor as PhoenixActor;

		AnySpellBehaviour anySpellBehaviour = gameObject.GetComponent<AnySpellBehaviour>();
		if (anySpellBehaviour != null)
		{
			transform.position = anySpellBehaviour.Actor.Position;
			m_targetPosition = transform.position;
			transform.position += new Vector3(0, m_startY, 0);
			anySpellBehaviour.enabled = false;
		}

		if (pActor != null)
		{
			transform.position = pActor.Position + new Vector3 (Random.Range (-8.0f, 8.0f), m_startY, Random.Range (-8.0f, 8.0f));
			m_targetPosition = pActor.Position + new Vector3 (0, m_startY, 0);

			if (pActor.TargetGroup.Count > 0)
			{
				m_targetPosition = pActor.TargetGroup [0].Position;
			}
			else
			{
				m_targetPosition = new Vector3(m_targetPosition.x, 0f, m_targetPosition.z);
			}
		}

		m_lastX = Random.Range (-8.0f, 2.0f);
		m_lastZ = Random.Range (-1.0f, 4.0f);
	}
	
	void Update()
	{
		if (m_steps > 0)
		{
			// Negating the offsets each step alternates the sideways jump direction.
			m_lastX = -m_lastX;
			m_lastZ = -m_lastZ;
		
			transform.Translate (new Vector3 (m_lastX, -m_offset, m_lastZ));
			m_steps--;
		}
		else
		{
			transform.position = m_targetPosition;
		}
	}
}
