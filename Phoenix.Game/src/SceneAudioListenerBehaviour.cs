/*
 * Each frame, moves the audio listener along the camera's forward ray. The distance blends a fixed
 * offset from the camera with the distance to where that ray hits the scene, weighted by
 * m_positionFactor. The hit distance comes from a physics raycast first. If that misses, the ray
 * is tested against the y = 0 plane, and failing both, 10 is used.
 */
using UnityEngine;

[RequireComponent(typeof(AudioListener))]
public class SceneAudioListenerBehaviour : MonoBehaviour
{
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_positionFactor = 0.7f;
    [SerializeField]
    private Camera m_camera = null;
    [SerializeField]
    private float m_offsetFromTerrain = 0.0f;
    [SerializeField]
    private float m_offsetFromCamera = 0.0f;

    private AudioListener m_audioListener = null;

    private void Start()
    {
        Internal_GetComponents();
    }

    private void Update()
    {
        transform.position = ComputeListenerPosition();
    }

    private void Internal_GetComponents()
    {
        if (m_audioListener == null)
        {
            m_audioListener = GetComponent<AudioListener>();
        }
    }

    private float ComputeMinDist()
    {
        return m_offsetFromCamera;
    }

    private float ComputeMaxDist()
    {
        RaycastHit hitPoint = default(RaycastHit);
        Ray forwardRay = new Ray(m_camera.transform.position, m_camera.transform.forward);

        // The layer mask int.MinValue has only bit 31 set, so the raycast tests only layer 31.
        if (Physics.Raycast(forwardRay, out hitPoint, float.PositiveInfinity, int.MinValue))
        {
            return hitPoint.distance - m_offsetFromTerrain;
        }

        // Fallback to plane intersection
        Plane plane = new Plane(new Vector3(0.0f, 1.0f, 0.0f), 0.0f);

        float distance = 0.0f;
        // The plane test fails when the ray is parallel to the ground plane or points away from
        // it.
        if (plane.Raycast(forwardRay, out distance))
        {
            return distance - m_offsetFromTerrain;
        }

        return 10.0f;
    }

    private float ComputeFinalDist()
    {
        // Linear blend between the two distances. For example, a factor of 0.7, a min of 0 and a
        // max of 50 give 0.3 * 0 + 0.7 * 50 = 35 units in front of the camera.
        return ((1.0f - m_positionFactor) * ComputeMinDist()) + (m_positionFactor * ComputeMaxDist());
    }

    private Vector3 ComputeListenerPosition()
    {
        return m_camera.transform.position + (m_camera.transform.forward.normalized * ComputeFinalDist());
    }
}
