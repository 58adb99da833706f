using UnityEngine;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

/// <summary>
/// This is for use in PHOENIX.
/// </summary>
[RequireComponent(typeof(MovingActorComponent))]
public class BulletActorBehaviour : ActorBehaviour
{
	/// <summary>
	/// The counter starts at 1, so Update passes one frame and enables trails on the next, giving
	/// the bullet a frame of movement first.
	/// </summary>
	private int m_waitFrameCount = 1;
	private bool m_callEnableTrails = true;

	#region Behavior Methods

	void Update()
	{
		// This is a bit of a hack, but after the object has time to establish a trail path,
		// enable the trails
		if (m_callEnableTrails)
		{
			if (m_waitFrameCount == 0)
			{
				EnableTrails();
				m_callEnableTrails = false;
			}
		
			m_waitFrameCount--;
		}
	}

	/// <summary>
	/// The one-frame delay is re-armed on every enable, so a reused bullet also waits before its
	/// trails turn on.
	/// </summary>
	public override void EnableComponents()
	{
		base.EnableComponents();

		m_callEnableTrails = true;
		m_waitFrameCount = 1;
	}

	#endregion
}
