/*
 * Unity component that hosts a single game instance of type T. The first one to wake becomes the
 * static Instance and builds and initializes the game. Each frame it ticks the file system and
 * either advances the game or, while paused, only runs queued commands and events. It also
 * forwards end-of-frame time and shuts the game down when destroyed. Exceptions in these callbacks
 * are logged and not rethrown.
 */
using System;
using System.IO.Compression;
using System.Threading;
using Phoenix;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DeltaDNA;
using DalviVan;
using com.adjust.sdk;
using Phoenix.UI;
using Random = UnityEngine.Random;

namespace DalviVan.GameFramework.Unity
{
	public class GameFrameworkBehavior<T> : MonoBehaviour where T : Game<T>, new()
	{
		private bool m_isPaused;

		public bool IsPaused
		{
			get { return m_isPaused; }
			// Pausing sets Time.timeScale to 0, which makes Time.deltaTime 0 and stalls scaled
			// waits such as WaitForSeconds.
			set
			{
				m_isPaused = value;
				Time.timeScale = m_isPaused ? 0 : 1;
			}
		}

		public static GameFrameworkBehavior<T> Instance = null;

		// game instance
		public T GameInstance;
		public void ExecuteCommand(string command)
		{
			GameInstance.CommandsManager.QueueCommandLine(command);
		}

		public void StartBattle(ulong battleId = 0)
		{
			StartCoroutine(CallBlackout(battleId));
		}

		/// <summary>
		/// The one-second wait uses scaled time, so it does not finish while paused. A battleId of
		/// 0 queues g_loadBattle; any other value queues, for example, "g_pvpBattleOpponent 42".
		/// </summary>
		IEnumerator CallBlackout(ulong battleId)
		{
			UIBlackoutBehaviour.Instance.FadeClearToBlack(null);
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_clearSelection");
			yield return new WaitForSeconds(1.0f);
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_switchMode preload");
			if(battleId == 0)
				GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_loadBattle");
			else
				GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pvpBattleOpponent "+battleId);
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popAllPopUps");
		}

		protected virtual void Initialize()
		{
			IsPaused = false;

			GameInstance = new T();
			if (!GameInstance.Initialize())
			{
				PhoenixLog.LogError("GameInstance not initialized!!!!!");
				return;
			}
		}

		protected virtual void Shutdown()
		{
			GameInstance.Shutdown();
			GameInstance = null;
		}

		protected virtual void UpdateInternal()
		{

		}

		/// <summary>
		/// Only the first instance initializes. A later one removes just this component with
		/// Destroy(this).
		/// </summary>
		void Awake()
		{
			if (Instance == null)
			{

				try
				{
					Instance = this;
					Initialize();
				}
				catch (Exception ie)
				{
					PhoenixLog.LogError(ie.Message + "\n" + ie.StackTrace);
				}

			}
			else if (Instance != this)
			{
				Destroy(this);
			}

			StartCoroutine(EndOfFrameCoroutine());
		}

		IEnumerator EndOfFrameCoroutine()
		{
			while (true)
			{
				yield return new WaitForEndOfFrame();
				EndOfFrame();
			}
		}

		void OnDestroy()
		{
			if (Instance != this)
			{
				return;
			}

			StopCoroutine(EndOfFrameCoroutine());
			try
			{
				Shutdown();

			}
			catch (Exception ie)
			{
				PhoenixLog.LogError(ie.Message + "\n" + ie.StackTrace);
			}
		}

		void EndOfFrame()
		{
			if(IsPaused)
				return;

			// Frame time is sent in rounded milliseconds, so 0.0166 s becomes 17.
			uint deltaTime = (uint)Mathf.RoundToInt(Time.deltaTime * 1000);
			GameInstance?.EndOfFrame(deltaTime);
		}

		void Update()
		{
			try
			{
				if ( GameBase.FileSystem != null)
				{
					GameBase.FileSystem.Tick();
				}

				// While paused the game is not ticked, but while unscaled time advances the timer
				// skips the frame and queued commands and events still run.
				if (IsPaused)
				{
					if (Time.unscaledDeltaTime > 0)
					{
						GameInstance.Timer.SkipFrame();
						GameInstance.CommandsManager.ExecuteQueuedCommands();
						GameInstance.InvokeQueuedEvents();
					}
				}
				else
				{
					uint deltaTime = (uint)Mathf.RoundToInt(Time.deltaTime * 1000);
					GameInstance.Tick(deltaTime);
				}
				UpdateInternal();
				PhoenixLog.Tick();
			}
			catch (Exception ie)
			{
				PhoenixLog.LogError(ie.Message + "\n" + ie.StackTrace);
			}
		}
	}
}
