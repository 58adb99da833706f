/*
 * Holds the camera at a warm-up position and zoom until the battle starts, then blends both to the
 * game values over m_toGameTransitionTime. After that it stops touching the camera.
 * StartTransition can also start the blend directly.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class WarmUpCameraComponent : MonoBehaviour 
{
    public Vector3 m_warmUpCameraPosition = new Vector3(55, 69.84f, -27);
    public float m_warmUpCameraZoom = 0.3f;
    public Vector3 m_gameCameraPosition = new Vector3(-0.9f, 69.84f, -27);    
    public float m_gameCameraZoom = 0.6f;
    public float m_toGameTransitionTime = 0.5f;

    InGameCameraBehaviour m_cameraBehaviour;

    float m_transitionStartTime = 0f;
    bool m_cameraTransitionFinished = false;

    public void StartTransition()
    {
        m_transitionStartTime = Time.time;
    }

    void Start()
    {
        m_cameraBehaviour = GetComponent<InGameCameraBehaviour>();
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleStart += OnBattleStarted;
    }

    void OnBattleStarted() 
    {
        StartTransition();
    }

    void Update()
    {
        if (m_cameraTransitionFinished)
            return;

        // A start time of 0 means no transition yet, so the warm-up pose is reapplied every frame.
        if (m_transitionStartTime != 0)
        {
            if (Time.time - m_transitionStartTime <= m_toGameTransitionTime)
            {
                // For example, a 0.5-second transition 0.25 seconds in gives t=0.5: x is 27.05 and
                // zoom is 0.45 with the default values.
                var t = (Time.time - m_transitionStartTime) / m_toGameTransitionTime;
                var p = Vector3.Lerp(m_warmUpCameraPosition, m_gameCameraPosition, t);
                var z = Mathf.Lerp(m_warmUpCameraZoom, m_gameCameraZoom, t);

                m_cameraBehaviour.m_zoomOut = z;
                transform.position = p;
            }
            else 
            {
                // Snaps to the exact final pose, because the last blended frame may fall short of
                // t=1.
                m_cameraBehaviour.m_zoomOut = m_gameCameraZoom;
                transform.position = m_gameCameraPosition;
                m_cameraTransitionFinished = true;
            }
        }
        else
        {
            m_cameraBehaviour.m_zoomOut = m_warmUpCameraZoom;
            transform.position = m_warmUpCameraPosition;
        }
    }
}
