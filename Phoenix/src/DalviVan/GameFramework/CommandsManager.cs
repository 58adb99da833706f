using System;
using System.Collections.Generic;
using System.Linq;

namespace DalviVan.GameFramework
{
    /// <summary>
    /// Registry and frame-stamped queue of console commands; every game action goes through it.
    /// A command line is "name arg1 arg2 ...": the handler gets Args split on spaces with Args[0]
    /// the name. A queued line runs once Timer.Frame reaches its frame, in queue order within a
    /// frame. Client commands run here; Server commands are handed to GameBase.SendCommandToServer
    /// as well, and run with ServerSecurityCheck allowing writes to player data. While the replay
    /// queue is on, every Replay command that runs is recorded with the frame it ran on.
    /// </summary>
    public class CommandsManager
    {
        /// <summary>
        /// QueueCommandLine runs a line this many frames after the current one.
        /// </summary>
        private const uint FRAME_DELAY = 1;

        private GameBase m_game;
        private Dictionary<string, EngineConsoleCommandEntry> m_commands = new Dictionary<string, EngineConsoleCommandEntry>();
        private List<CommandQueueItem> m_queue = new List<CommandQueueItem>();
        private List<CommandQueueItem> m_replayCommands = new List<CommandQueueItem>();
        private bool m_replayQueueEnabled;
        // Lines may be queued from the Unity thread while the logic thread runs them.
        private object m_lock = new object();

        public CommandsManager(GameBase game)
        {
            m_game = game;
        }

        public void RegisterInternalCommands()
        {
            RegisterCommand("help",
                ExecuteCommand_Help,
                @"Lists the commands, or prints the help of one
Example: help <command>
");
        }

        /// <summary>
        /// A name registered again replaces the earlier entry.
        /// </summary>
        public void RegisterCommand(string name, EngineConsoleCommandDelegate handler, string description, EngineConsoleCommandFlags flags = EngineConsoleCommandFlags.Client)
        {
            lock (m_lock)
            {
                m_commands[name] = new EngineConsoleCommandEntry { Description = description, Delegate = handler, Flags = flags };
            }
        }

        public uint GetFrameDelay()
        {
            return FRAME_DELAY;
        }

        public void QueueCommandLine(string commandLine, ConsoleCommandArgs args = null)
        {
            QueueCommandLineForFrame(m_game.Timer.Frame + GetFrameDelay(), commandLine, args);
        }

        public void QueueCommandLinePostponed(uint frames, string commandLine)
        {
            QueueCommandLineForFrame(m_game.Timer.Frame + GetFrameDelay() + frames, commandLine);
        }

        public void QueueCommandLineForFrame(uint frame, string commandLine, ConsoleCommandArgs args = null)
        {
            lock (m_lock)
            {
                m_queue.Add(new CommandQueueItem { Command = commandLine, FrameToExecute = frame, Args = args });
            }
        }

        public void ClearQueuedCommands()
        {
            lock (m_lock)
            {
                m_queue.Clear();
            }
        }

        /// <summary>
        /// Turning the queue on starts a new recording.
        /// </summary>
        public void EnableReplayQueue(bool enable)
        {
            lock (m_lock)
            {
                if (enable)
                {
                    m_replayCommands = new List<CommandQueueItem>();
                }
                m_replayQueueEnabled = enable;
            }
        }

        public List<CommandQueueItem> GetReplayCommands()
        {
            return m_replayCommands;
        }

        /// <summary>
        /// Runs every line whose frame has come. Lines queued while these run wait for the next
        /// call.
        /// </summary>
        public void ExecuteQueuedCommands()
        {
            uint frame = m_game.Timer.Frame;
            List<CommandQueueItem> due = new List<CommandQueueItem>();
            lock (m_lock)
            {
                for (int i = 0; i < m_queue.Count; ++i)
                {
                    if (m_queue[i].FrameToExecute <= frame)
                    {
                        due.Add(m_queue[i]);
                    }
                }
                m_queue.RemoveAll(item => item.FrameToExecute <= frame);
            }
            // Earlier frames first; OrderBy is stable, so queue order holds within a frame.
            due = due.OrderBy(item => item.FrameToExecute).ToList();
            for (int i = 0; i < due.Count; ++i)
            {
                ExecuteCommandLine(due[i].Command, due[i].Args, frame);
            }
        }

        private void ExecuteCommandLine(string commandLine, ConsoleCommandArgs args, uint frame)
        {
            string[] tokens = commandLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
            {
                return;
            }

            EngineConsoleCommandEntry entry;
            lock (m_lock)
            {
                m_commands.TryGetValue(tokens[0], out entry);
            }
            if (entry == null)
            {
                PhoenixLog.LogError("Error: Unknown command " + tokens[0]);
                return;
            }

            if (args == null)
            {
                args = new ConsoleCommandArgs();
            }
            args.Game = m_game;
            args.Args = tokens;

            bool server = (entry.Flags & EngineConsoleCommandFlags.Server) != 0;
            if ((entry.Flags & EngineConsoleCommandFlags.Client) != 0)
            {
                bool wasExecutingOnServer = ServerSecurityCheck.IsExecutingOnServer;
                if (server)
                {
                    ServerSecurityCheck.IsExecutingOnServer = true;
                }
                try
                {
                    entry.Delegate(args);
                }
                finally
                {
                    ServerSecurityCheck.IsExecutingOnServer = wasExecutingOnServer;
                }
            }

            // A line the client turned down is not sent on.
            if (server && args.Result)
            {
                m_game.SendCommandToServer(commandLine);
            }

            if ((entry.Flags & EngineConsoleCommandFlags.Replay) != 0)
            {
                lock (m_lock)
                {
                    if (m_replayQueueEnabled)
                    {
                        m_replayCommands.Add(new CommandQueueItem { Command = commandLine, FrameToExecute = frame });
                    }
                }
            }
        }

        private void ExecuteCommand_Help(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            lock (m_lock)
            {
                if (args.Length > 1)
                {
                    EngineConsoleCommandEntry entry;
                    if (m_commands.TryGetValue(args[1], out entry))
                    {
                        entry.PrintInfo();
                    }
                    else
                    {
                        PhoenixLog.LogError("Error: Unknown command " + args[1]);
                        commandArgs.Result = false;
                    }
                    return;
                }
                List<string> names = new List<string>(m_commands.Keys);
                names.Sort(StringComparer.Ordinal);
                PhoenixLog.Log(string.Join("\n", names.ToArray()));
            }
        }
    }
}
