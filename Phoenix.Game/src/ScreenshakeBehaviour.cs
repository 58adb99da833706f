/*
 * Shakes the object by moving its local position to a random point within a sphere whose radius
 * decays over time. Building destruction and explicit screenshake events add to that radius, which
 * is clamped to MaximumShakeSize.
 */
using System;
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class ScreenshakeBehaviour : MonoBehaviour
{
	public float MaximumShakeSize = 1f;
	public float DefaultShakeImpulse = 1f;
	public float ShakeAttenuationPerSecond = 2f;

    float m_shakeSize = 0f;

	void Start()
	{
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ActorDestroyed += OnActorDestroyed;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ScreenshakeApplied += OnScreenshakeApplied;
    }

    void OnDestroy()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ActorDestroyed -= OnActorDestroyed;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ScreenshakeApplied -= OnScreenshakeApplied;
        }       
    }

    void Update()
    {
        // At zero size the position is left where the last shake put it.
        if (m_shakeSize <= 0)
            return;

		gameObject.transform.localPosition = UnityEngine.Random.insideUnitSphere * m_shakeSize;

        // For example, size 1 with attenuation 2 per second reaches 0 after half a second.
        ApplyShake(-Time.deltaTime * ShakeAttenuationPerSecond);
	}

    void ApplyShake(float size)
    {
        // Clamping also keeps a negative impulse from pushing the size below zero.
        m_shakeSize = Mathf.Clamp(m_shakeSize + size, 0, MaximumShakeSize);
    }

    void OnActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor attacker, bool fromMapDestroy)
    {
        if (actorDestroyed.ActorType == PhoenixActorType.Building)
        {
            var buildingData = actorDestroyed.GetObjectData<BuildingData>();
            // A building with no BuildingData still shakes. Only an explicit opt-out skips the
            // shake.
            if (buildingData != null && !buildingData.ApplyScreenShakeOnDestroy)
                return;

            ApplyShake(DefaultShakeImpulse);
        }
    }

    void OnScreenshakeApplied(float size)
    {
        ApplyShake(size);
    }
}
