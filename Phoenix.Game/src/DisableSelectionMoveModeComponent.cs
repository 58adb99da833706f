/*
 * Turns this object's Collider off while the game is in move mode and back on when it leaves. It
 * does this by subscribing to the game's SetMoveMode event while the component is enabled and
 * unsubscribing when it is disabled.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class DisableSelectionMoveModeComponent : MonoBehaviour
{
	private Collider m_collider;

	/// <summary>
	/// Set only after a subscription succeeds, so DettachEvents skips removal when AttachEvents
	/// returned early.
	/// </summary>
	private bool m_eventsAttached;

	private void OnEnable()
	{
		this.Initialize();
		this.AttachEvents();
	}

	private void OnDisable()
	{
		this.DettachEvents();
	}

	private void AttachEvents()
	{
		if (this.m_eventsAttached)
			return;

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		// With no game instance yet, the flag stays false and the next OnEnable tries again.
		if (phoenixGame == null)
			return;

		phoenixGame.SetMoveMode += new PhoenixGame.SetMoveModeDelegate(this.OnMoveModeSet);
		this.m_eventsAttached = true;
	}

	private void DettachEvents()
	{
		if (!this.m_eventsAttached)
			return;

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
			return;

		phoenixGame.SetMoveMode -= new PhoenixGame.SetMoveModeDelegate(this.OnMoveModeSet);
		this.m_eventsAttached = false;
	}

	private void Initialize()
	{
		if (this.m_collider == null)
			this.m_collider = this.GetComponent<Collider>();
	}

	private void OnMoveModeSet(bool isMoveMode)
	{
		if (!(this.m_collider != null))
			return;

		this.m_collider.enabled = !isMoveMode;
	}
}
