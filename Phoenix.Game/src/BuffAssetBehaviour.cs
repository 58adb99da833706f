using UnityEngine;

/// <summary>
/// Visual of a buff placed on the "Buff" attachment point of its target. Its laser (beam) emitter
/// is turned to aim at the target's attachment transform.
/// </summary>
public class BuffAssetBehaviour : AnyBuffBehaviour
{
    [SerializeField]
    private Transform m_laserEmmiter;

    public void SetLaserEmmiter(Transform target)
    {
        if (m_laserEmmiter == null || target == null)
            return;

        m_laserEmmiter.LookAt(target);
    }
}
