/*
 * Collects Unity log output, which can arrive on any thread, into three locked queues and hands it
 * to registered listeners on whichever thread calls Tick. The first AddListener subscribes
 * OnLogMessageReceived to Unity's threaded log event, and nothing is buffered before that. Log,
 * LogWarning and LogError only forward to Debug, so their text reaches listeners through that same
 * callback. Tick drains all plain messages, then all warnings, then all errors, so order across
 * the three kinds is not kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DalviVan
{
	public static class PhoenixLog
	{
		private static List <IListener> m_listeners = new List <IListener> ();
		private static Queue <string> m_logBuffer = new Queue <string> ();
		private static Queue <string> m_warningBuffer = new Queue <string> ();
		private static Queue <string> m_errorBuffer = new Queue <string> ();
		/// <summary>
		/// Guards the event subscription so that adding a second listener does not hook the
		/// callback again, which would buffer every message twice.
		/// </summary>
		private static bool m_initialized;

		#region public interface
		public static void AddListener (IListener listener)
		{
			if (!m_initialized)
			{
				Application.logMessageReceivedThreaded += OnLogMessageReceived;
				m_initialized = true;
			}
			m_listeners.Add (listener);
		}

		public static int GetListenersCount ()
		{
			return m_listeners.Count;
		}

		public static bool HasListenerOfType (Type type)
		{
			for (int i = 0; i < m_listeners.Count; ++i)
			{
				// Uses an exact type comparison, so an instance of a subclass of type does not
				// count as a match.
				if (m_listeners [i].GetType () == type)
				{
					return true;
				}
			}
			return false;
		}

		public static void Log (object logMessage)
		{
			Debug.Log (logMessage);
		}

		public static void LogError (object logMessage)
		{
			Debug.LogError (logMessage);
		}

		public static void LogWarning (object logMessage)
		{
			Debug.LogWarning (logMessage);
		}

		static void EnqueueLog(object logMessage)
		{
			lock (m_logBuffer)
				m_logBuffer.Enqueue (logMessage.ToString ());
		}

		static void EnqueueError (object logMessage)
		{
			lock (m_errorBuffer)
				m_errorBuffer.Enqueue (logMessage.ToString ());
		}

		static void EnqueueWarning (object logMessage)
		{
			lock (m_warningBuffer)
				m_warningBuffer.Enqueue (logMessage.ToString ());
		}

		public static void OnLogMessageReceived (string message, string stackTrace, LogType type)
		{
			switch (type)
			{
				case LogType.Log:
					{
						EnqueueLog (message);
						break;
					}

				case LogType.Warning:
					{
						EnqueueWarning (message);
						break;
					}

				// Error, Assert and Exception types land here; for LogType.Error with message
				// "boom" the entry is "Error boom", a newline, then the stack trace.
				default:
					{
						StringBuilder strBuilder = new StringBuilder (256);
						strBuilder.Append (type);
						strBuilder.Append (' ');
						strBuilder.Append (message);
						strBuilder.Append ('\n');
						strBuilder.Append (stackTrace);
						EnqueueError (strBuilder.ToString ());
						break;
					}
			}
		}

		public static void Tick()
		{
			// Each queue's lock stays held while the listeners run, so another thread logging the
			// same kind of message waits until this drain ends.
			lock (m_logBuffer)
			{
				while (m_logBuffer.Count > 0)
				{
					string message = m_logBuffer.Dequeue ();
					for (int i = 0; i < m_listeners.Count; ++i)
					{
						m_listeners [i].Log (message);
					}
				}
			}			

			lock (m_warningBuffer)
			{
				while (m_warningBuffer.Count > 0)
				{
					string message = m_warningBuffer.Dequeue ();
					for (int i = 0; i < m_listeners.Count; ++i)
					{
						m_listeners [i].LogWarning (message);
					}
				}
			}

			lock (m_errorBuffer)
			{
				while (m_errorBuffer.Count > 0)
				{
					string message = m_errorBuffer.Dequeue ();
					for (int i = 0; i < m_listeners.Count; ++i)
					{
						m_listeners [i].LogError (message);
					}
				}
			}
		}
		#endregion
	}
}
