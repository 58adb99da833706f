/*
 * Holds the game's tunable settings as one shared instance and turns each of them into a console
 * command. Current always returns the static instance; SetConfig swaps it, and a null argument
 * installs a fresh instance with constructor defaults, so Current is never null. The constructor
 * sets the defaults, and properties it skips keep their type defaults or their initializers.
 * RegisterCommands walks the declared properties by reflection and binds each bool, int, float or
 * string one to a typed handler. Every handler looks up Config.Current when it runs, so commands
 * registered before a later SetConfig act on the new instance.
 */
using UnityEngine;
using DalviVan;
using DalviVan.GameFramework;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Phoenix
{
	public class Config : ObjectDataBase {
        /// <summary>
        /// Created by the static initializer, so Current has a value before any SetConfig call.
        /// </summary>
        static Config m_singleton = new Config();

		public static Config Current {
			get {
				return m_singleton;
			}
		}
        /// <summary>
        /// Set config
        /// </summary>
        /// <param name="config">Config.</param>
        public static void SetConfig(Config config)
        {
            if (config != null)
                m_singleton = config;
            else
                m_singleton = new Config();
        }

		#region Properties

        #region Debug

        /// <summary>
        /// The inspector Description doubles as console help text, and its second line shows the
        /// command form: name, then value.
        /// </summary>
        [ShowPropertyInInspector(Category = "Debug", Description = "Command turns behavior hints for units on or off\n\td_showBehaviorHints true")]
        public bool d_showBehaviorHints { get; set; }

        [ShowPropertyInInspector(Category = "Debug", Description = "Command turns damage numbers when unit is hit on or off\n\td_showDamageNumbers true")]
        public bool d_showDamageNumbers { get; set; }

        [ShowPropertyInInspector(Category = "Debug", Description = "Enable/disable debug map rendering on unity scene\n\td_showDebugMap true")]
        public bool d_showDebugMap { get; set; }

        [ShowPropertyInInspector(Category = "Debug", Description = "Enable/disable rendering of flame graph\n\td_showProfiler true")]
        public bool d_showProfiler { get; set; }

        [ShowPropertyInInspector(Category = "Debug", Description = "Enable/disable rendering of critical and evade hints\n\td_showCriticalAndEvade true")]
        public bool d_showCriticalAndEvade { get; set; }

        #endregion

        #region RVO2

        // from http://gamma.cs.unc.edu/RVO2/documentation/1.1/aGroupRecord.html
        [ShowPropertyInInspector(Category = "RVO2", Description = "The minimal amount of time for which the agent's velocities that are computed by the simulation are safe with respect to other agents. The larger this number, the sooner this agent will respond to the presence of other agents, but the less freedom the agent has in choosing its velocities. Must be positive.\n\trvo_timeHorizon 0.5")]
        public float rvo_timeHorizon { get; set; }

        /// <summary>
        /// The value shown in these RVO2 descriptions is only a command example; the defaults used
        /// come from the constructor.
        /// </summary>
        [ShowPropertyInInspector(Category = "RVO2", Description = "The minimal amount of time for which the agent's velocities that are computed by the simulation are safe with respect to obstacles. The larger this number, the sooner this agent will respond to the presence of obstacles, but the less freedom the agent has in choosing its velocities. Must be positive.\n\trvo_timeHorizonObst 0.5")]
        public float rvo_timeHorizonObst { get; set; }

        [ShowPropertyInInspector(Category = "RVO2", Description = "The maximal distance (center point to center point) to other agents the agent takes into account in the navigation. The larger this number, the longer the running time of the simulation. If the number is too low, the simulation will not be safe. Must be non-negative.\n\trvo_neighborDist 5")]
        public float rvo_neighborDist { get; set; }

        [ShowPropertyInInspector(Category = "RVO2", Description = "The maximal number of other agents the agent takes into account in the navigation. The larger this number, the longer the running time of the simulation. If the number is too low, the simulation will not be safe.\n\trvo_maxNeighbors 10")]
        public int rvo_maxNeighbors { get; set; }

        #endregion

        #region Threading

        [ShowPropertyInInspector(Category = "Threading", Description = "Enable threading of whole logic.\n\tg_enableLogicThread true")]
        public bool g_enableLogicThread { get; set; }

        #endregion

        #region Input

        /// <summary>
        /// A fraction of screen width, not pixels: 0.01 on a 1920-pixel-wide screen gives a dead
        /// zone of about 19.2 pixels.
        /// </summary>
        [ShowPropertyInInspector(Category = "Input", Description = "Map dragging dead zone in screen width percentage.\n\ti_mapDraggingDeadZone 0.01")]
        public float i_mapDraggingDeadZone { get; set; }

        #endregion

        #region Debug

        [ShowPropertyInInspector(Category = "Debug", Description = "Default player map")]
        public bool d_defaultPlayerName { get; set; }
        /// <summary>
        /// Filed under the "Replay" inspector category, though it sits in the Debug region.
        /// </summary>
        [ShowPropertyInInspector(Category = "Replay", Description = "Replay Path")]
        public string d_replayPath { get; set; }

        #endregion Debug

		#region Helpshift SDK

		/// <summary>
		/// None of the SDK strings in the following regions is set by the constructor, so each
		/// stays null until a loaded config assigns it.
		/// </summary>
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_androidAPIKey { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_androidDomainName { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_androidAppID { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_androidReviewUrl { get; set; }

		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_iosAPIKey { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_iosDomainName { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_iosAppID { get; set; }
		[ShowPropertyInInspector(Category = "Helpshift SDK")]
		public string hs_iosReviewUrl { get; set; }

		#endregion

        #region DeltaDNA
        [ShowPropertyInInspector(Category = "DeltaDNA")]
        public string dna_developmentEnvironmentKey { get; set; }
        [ShowPropertyInInspector(Category = "DeltaDNA")]
        public string dna_productionEnvironmentKey { get; set; }
        [ShowPropertyInInspector(Category = "DeltaDNA")]
        public string dna_collectURL { get; set; }
        [ShowPropertyInInspector(Category = "DeltaDNA")]
        public string dna_engageURL { get; set; }
        [ShowPropertyInInspector(Category = "DeltaDNA")]
        public bool dna_developmentMode { get; set; }
        #endregion

        #region PlatformIntegration

        [ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_androidPublicKey { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_androidDevPublicKey { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_androidGCMSenderID { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_androidNotifIcon { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_androidNotifTitle { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_gameID { get; set; }
		[ShowPropertyInInspector(Category = "PlatformIntegration SDK")]
		public string pi_notifSound { get; set; }

		#endregion

		#region Preload

		/// <summary>
		/// Also becomes the console command "c_bulletsAndEffects", since the name has a prefix and
		/// an int type.
		/// </summary>
		[ShowPropertyInInspector(Category = "Preload", Description = "Number of preloaded bullets and shot effects")]
		 public int c_bulletsAndEffects { get; set; }

		#endregion Preload

        [ShowPropertyInInspector(Category = "Audio")]
        public float a_delayBetweenSameSounds { get; set; }

        #region Caching

		/// <summary>
		/// Declared as float, so the constructor's 10 is stored as 10f and the console command
		/// parses it with the float handler.
		/// </summary>
		[ShowPropertyInInspector(Category = "Preload")]
		public float c_numerOfMapLoadsToClearCache { get; set; }

        #endregion Caching

        /// <summary>
        /// Set by property initializers instead of the constructor; both run when a Config is
        /// built, so a fresh instance has 1.0 and 0.7.
        /// </summary>
        [ShowPropertyInInspector(Category = "UI")]
        public float ui_scaleMobile { get; set; } = 1.0f;

        [ShowPropertyInInspector(Category = "UI")]
        public float ui_scaleStandalone { get; set; } = 0.7f;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Sets only the listed defaults; the bools not named here start false, as bools do.
        /// </summary>
        public Config() 
		{
			d_showBehaviorHints = false;
			d_showDamageNumbers = false;
			d_showDebugMap = false;
			d_showProfiler = false;

			rvo_timeHorizon = 0.1f;
			rvo_timeHorizonObst = 0.1f;
			rvo_neighborDist = 5.0f;
			rvo_maxNeighbors = 10;

			g_enableLogicThread = false;
			i_mapDraggingDeadZone = 0.01f;

			a_delayBetweenSameSounds = 0.5f;

			c_bulletsAndEffects = 8;
			c_numerOfMapLoadsToClearCache = 10;
		}

        #endregion Constructor

		#region Commands
		/// <summary>
		/// Makes every prefixed bool, int, float or string property a console command of the same
		/// name ("d_showDebugMap true"), with its inspector description as the help text.
		/// </summary>
		public static void RegisterCommands(CommandsManager commandsManager)
		{
			// DeclaredOnly skips anything inherited from ObjectDataBase, and Instance excludes the
			// static Current, so only the settings declared here become commands.
			foreach (PropertyInfo property in typeof(Config).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				EngineConsoleCommandDelegate handler = null;
				if (property.PropertyType == typeof(bool))
					handler = ExecuteCommand_BoolProperty;
				else if (property.PropertyType == typeof(int))
					handler = ExecuteCommand_IntProperty;
				else if (property.PropertyType == typeof(float))
					handler = ExecuteCommand_FloatProperty;
				else if (property.PropertyType == typeof(string))
					handler = ExecuteCommand_StringProperty;
				// Properties of other types or without an underscore get no command.
				if (handler == null || !property.Name.Contains("_"))
					continue;
				object[] attributes = property.GetCustomAttributes(typeof(ShowPropertyInInspectorAttribute), true);
				// Reads the first inspector attribute's Description; when it is null, the next
				// line falls back to the property name as help text.
				string description = attributes.Length > 0 ? ((ShowPropertyInInspectorAttribute)attributes[0]).Description : null;
				commandsManager.RegisterCommand(property.Name, handler, description ?? property.Name);
			}
		}

		/// <summary>
		/// Reads args[0] as the property name. With just the name, "d_showDebugMap" logs
		/// "d_showDebugMap = False" and returns null so the caller stops. With a value after it,
		/// the property is returned for the caller to parse and set.
		/// </summary>
		private static PropertyInfo GetPropertyAndValidate(string[] args)
		{
			PropertyInfo property = typeof(Config).GetProperty(args[0]);
			if (args.Length == 1)
			{
				PhoenixLog.Log(args[0] + " = " + property.GetValue(Config.Current, null));
				return null;
			}
			return property;
		}

		private static void ExecuteCommand_BoolProperty(ConsoleCommandArgs commandArgs)
		{
			string[] args = commandArgs.Args;
			PropertyInfo property = GetPropertyAndValidate(args);
			if (property == null)
				return;
			bool value = false;
			// bool.TryParse ignores case, so "TRUE" works; text that fails to parse leaves the
			// setting unchanged without any message.
			if (bool.TryParse(args[1], out value))
				property.SetValue(Config.Current, value, null);
		}

		private static void ExecuteCommand_IntProperty(ConsoleCommandArgs commandArgs)
		{
			string[] args = commandArgs.Args;
			PropertyInfo property = GetPropertyAndValidate(args);
			if (property == null)
				return;
			int value = 0;
			// Parsed with the current culture; input that fails leaves the value as it was.
			if (int.TryParse(args[1], out value))
				property.SetValue(Config.Current, value, null);
		}

		private static void ExecuteCommand_FloatProperty(ConsoleCommandArgs commandArgs)
		{
			string[] args = commandArgs.Args;
			PropertyInfo property = GetPropertyAndValidate(args);
			if (property == null)
				return;
			float value = 0.0f;
			// InvariantCulture makes "0.5" parse with a dot on any device locale, where a
			// comma-decimal culture would otherwise reject it.
			if (float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				property.SetValue(Config.Current, value, null);
		}

		private static void ExecuteCommand_StringProperty(ConsoleCommandArgs commandArgs)
		{
			string[] args = commandArgs.Args;
			PropertyInfo property = GetPropertyAndValidate(args);
			if (property == null)
				return;
			// Stores the second word as is; any words after it are ignored, so a string setting
			// cannot contain spaces through this command.
			property.SetValue(Config.Current, args[1], null);
		}
		#endregion
    }
}
