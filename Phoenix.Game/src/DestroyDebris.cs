/*
 * Scatters the rigidbodies under a debris object with an explosion force and can put them back in
 * their starting local poses. Start records each body's local position and rotation. Update calls
 * Explode whenever m_explodeOnStart is set, and Explode clears that flag, so each request gives
 * one impulse. InvokeDestroy sets the flag again to request another explosion on the next frame,
 * and Reset restores the recorded poses.
 */
using System.Collections.Generic;
using UnityEngine;

public class DestroyDebris : MonoBehaviour
{
    private List<Vector3> m_rigidOriginalPositions;
    private List<Quaternion> m_rigidOriginalRotations;
    private Rigidbody[] m_rigidBodies;

    [SerializeField] private bool m_explodeOnStart = true;
    [SerializeField] private float m_power = 2.0f;
    [SerializeField] private Vector3 m_positionOffset = Vector3.zero;
    [SerializeField] private float m_radius;

    private bool m_markedForExplosion = false;

    // Use this for initialization
    void Start ()
	{
	    // Also picks up a Rigidbody on this object itself. Start runs before the first Update, so
	    // the bodies are known before any Explode.
	    m_rigidBodies = GetComponentsInChildren<Rigidbody>();

	    // When no bodies are found, the pose lists stay null, and Reset checks for that.
	    if (m_rigidBodies != null && m_rigidBodies.Length > 0)
	    {
	        m_rigidOriginalPositions = new List<Vector3>(m_rigidBodies.Length);
            m_rigidOriginalRotations = new List<Quaternion>(m_rigidBodies.Length);

            for (int i = 0; i < m_rigidBodies.Length; ++i)
            {
                m_rigidOriginalPositions.Add(m_rigidBodies[i].transform.localPosition);
                m_rigidOriginalRotations.Add(m_rigidBodies[i].transform.localRotation);
            }
        }
	    m_markedForExplosion = m_explodeOnStart;
    }

    public void InvokeDestroy()
    {
        m_explodeOnStart = true;
    }

    private void Explode()
    {
        if (m_rigidBodies == null)
        {
            // object not destructed
            return;
        }
        // The centre is the object's world position plus a world-space offset that ignores the
        // object's rotation.
        var explPos = transform.position + m_positionOffset;
        for (int i = 0; i < m_rigidBodies.Length; ++i)
        {
            // Velocities are zeroed and bodies woken before the force is added, so each explosion
            // starts from rest whatever the previous one left.
            m_rigidBodies[i].velocity = Vector3.zero;
            m_rigidBodies[i].angularVelocity = Vector3.zero;
            m_rigidBodies[i].WakeUp();
            m_rigidBodies[i].AddExplosionForce(m_power, explPos, m_radius);
        }

        m_explodeOnStart = false;
    }

    // Update is called once per frame
    void Update ()
	{
	    if (m_explodeOnStart)
	    {
	        Explode();
	    }
	}

    /// <summary>
    /// Restores only local position and rotation; entry i of each list belongs to body i from
    /// Start.
    /// </summary>
    public void Reset()
    {
        if (m_rigidBodies == null || m_rigidOriginalPositions == null || m_rigidOriginalRotations == null)
        {
            // object not destructed
            return;
        }
        for (int i = 0; i < m_rigidBodies.Length; ++i)
        {
            m_rigidBodies[i].transform.localPosition = m_rigidOriginalPositions[i];
            m_rigidBodies[i].transform.localRotation = m_rigidOriginalRotations[i];
        }

        m_markedForExplosion = m_explodeOnStart;
    }
}
