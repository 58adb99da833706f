/*
 * Support types for engine console commands: an argument bundle with a result flag, a registered
 * command entry, and a capped history of typed commands that can be stepped through.
 */
using System;
using System.Collections.Generic;

namespace DalviVan
{
	public class ConsoleCommandArgs
	{
		public bool Result
		{
			get;
			set;
		}

		public DalviVan.GameFramework.GameBase Game
		{
			get;
			set;
		}

		public string[] Args
		{
			get;
			set;
		}

		public ConsoleCommandArgs()
		{
			// Result starts true, so a command counts as successful unless it is set otherwise.
			Result = true;
		}
	}

	public class EngineConsoleCommandEntry
	{
		public string Description;
		public EngineConsoleCommandDelegate Delegate;
		public EngineConsoleCommandFlags Flags;

		public void PrintInfo()
		{
			PhoenixLog.Log( Description );
		}
	}

	public class EngineConsoleCommandsHistory
	{
		const int HISTORY_LIMIT = 100;

		List<string> m_history = new List<string>();
		int m_pos = 0;

		public void PushCommand( string command )
		{			
			// A command equal to the entry just before the cursor is not stored again. After each
			// push, the oldest entries beyond 100 are dropped and the cursor moves past the end,
			// where GetCurrent returns "".
			if (m_pos > 0 && m_pos <= m_history.Count && command == m_history[m_pos-1])
				return;

			m_history.Add( command );
			while (m_history.Count > HISTORY_LIMIT)
				m_history.RemoveAt( 0 );

			m_pos = m_history.Count;
		}

		public string GoBackward()
		{
			m_pos--;
			if (m_pos < 0)
				m_pos = 0;

			return GetCurrent();
		}
		
		public string GoForward()
		{
			m_pos++;
			if (m_pos > m_history.Count)
				m_pos = m_history.Count;
			
			return GetCurrent();
		}

		public string GetCurrent()
		{
			if (m_pos >= 0 && m_pos < m_history.Count)
				return m_history[m_pos];
			
			return "";
		}
		
		public override string ToString()
		{
			string result = "";
			for (int i = 0; i < m_history.Count; i++)
			{
				result = result + m_history[i] + "\n";
			}
			return result;
		}

		public void Clear()
		{
			m_history.Clear();
		}
	}
}
