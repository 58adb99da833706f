/*
 * Destroys its own GameObject the first time the game reports either a global state change,
 * whatever the new state is, or a battle start. It subscribes in Start and unsubscribes in
 * OnDestroy, which runs after either self-destruction.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

public class DestroyOnGlobalStateChange : MonoBehaviour 
{
	void OnDestroy()
	{
		PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if( phoenixGame != null )
		{
			phoenixGame.GlobalGameStateChanged -= OnGameStateChange;
			phoenixGame.BattleStart -= OnBattleStart;
		}
	}

	void Start()
	{
		PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if( phoenixGame != null )
		{ 
			phoenixGame.GlobalGameStateChanged += OnGameStateChange;
			phoenixGame.BattleStart += OnBattleStart;
		}
	}

	void OnBattleStart()
	{
		GameObject.Destroy(gameObject);
	}

	void OnGameStateChange(PhoenixGame.GameState state)
	{
		GameObject.Destroy(gameObject);
	}
}
