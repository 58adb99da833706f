/*
 * Names the string keys for stored settings, each built as the shared prefix plus a suffix, so
 * SOUNDS_VOLUME is "Phoenix.SoundsVolume". The keys are static fields rather than constants and
 * are evaluated once, when the class is first used, so code can reassign one at run time. Only the
 * prefix is a compile-time constant.
 */
namespace Phoenix
{
    public class SettingsKey
    {
		/// <summary>
		/// Changing this prefix changes every key below, so values saved under the old keys would
		/// no longer be found.
		/// </summary>
		public const string SETTINGSKEY_PREFIX = "Phoenix.";

        public static string ANONYMOUS_ID                                   = SETTINGSKEY_PREFIX + "AnonymousId";

        public static string REPLAYS_WATCHED                                = SETTINGSKEY_PREFIX + "ReplaysWatched";
        public static string LAST_DEFENSE_BATTLE                            = SETTINGSKEY_PREFIX + "LastDefenseBattle";

        public static string SOUNDS_VOLUME                                  = SETTINGSKEY_PREFIX + "SoundsVolume";
        public static string MUSIC_VOLUME                                   = SETTINGSKEY_PREFIX + "MusicVolume";
        public static string SOUND_ENABLED                                  = SETTINGSKEY_PREFIX + "SoundEnabled";
        public static string MUSIC_ENABLED                                  = SETTINGSKEY_PREFIX + "MusicEnabled";
        public static string RESOLUTION_FULLSCREEN                          = SETTINGSKEY_PREFIX + "ResolutionFullscreen";
        /// <summary>
        /// The field name says windowed, but the key text is "Phoenix.WindowedFullscreen"; lookups
        /// must use the field, not a guessed string.
        /// </summary>
        public static string RESOLUTION_WINDOWED                            = SETTINGSKEY_PREFIX + "WindowedFullscreen";

        public static string PHOENIX_SERVER_HOST                            = SETTINGSKEY_PREFIX + "ServerHost";
        public static string PHOENIX_SERVER_PORT                            = SETTINGSKEY_PREFIX + "ServerPort";
        public static string BUNDLE_INFO                                    = SETTINGSKEY_PREFIX + "BundleInfo";

        /// <summary>
        /// These four keys keep upper-case suffixes, as in "Phoenix.VERSION", unlike the camel-case
        /// keys around them.
        /// </summary>
        public static string VERSION													  	= SETTINGSKEY_PREFIX + "VERSION";
        public static string BUILD														        = SETTINGSKEY_PREFIX + "BUILD";
        public static string PLATFORM                                       = SETTINGSKEY_PREFIX + "PLATFORM";
        public static string MULTIAPK                                       = SETTINGSKEY_PREFIX + "MULTIAPK";

        public static string NEWS_DATA_URL                                  = SETTINGSKEY_PREFIX + "NewsDataUrl";
        public static string SERVER_LIST_URL                                = SETTINGSKEY_PREFIX + "ServerListUrl";
        /// <summary>
        /// Three separate keys, for the stored news, its ID and its timestamp, so each is written
        /// and read on its own.
        /// </summary>
        public static string NEWS_STOREDNEWS                                = SETTINGSKEY_PREFIX + "StoredNews";
        public static string NEWS_STOREDNEWSID                              = SETTINGSKEY_PREFIX + "StoredNewsId";
        public static string NEWS_STOREDNEWSTIMESTAMP                       = SETTINGSKEY_PREFIX + "StoredNewsTimestamp";

        /// <summary>
        /// Despite the REPLAY_ field prefix, these key strings have no "Replay" in them:
        /// "Phoenix.InitialBattlePlayed" and so on.
        /// </summary>
        public static string REPLAY_INITIALBATTLEPLAYED                     = SETTINGSKEY_PREFIX + "InitialBattlePlayed";
        public static string REPLAY_INITIALBATTLETIME                       = SETTINGSKEY_PREFIX + "InitialBattleTime";
        public static string REPLAY_INITIALBATTLEGOLD                       = SETTINGSKEY_PREFIX + "InitialBattleGold";
        public static string REPLAY_INITIALBATTLEELIXIR                     = SETTINGSKEY_PREFIX + "InitialBattleElixir";
        public static string REPLAY_REVENGEDFAKEMAP                         = SETTINGSKEY_PREFIX + "RevengedFakeMap";

        /// <summary>
        /// The only key whose suffix is just "Replay", giving "Phoenix.Replay".
        /// </summary>
        public static string REPLAYKIT_REPLAY                               = SETTINGSKEY_PREFIX + "Replay";

        public static string PVP_UNLOCKEDMESSAGE                            = SETTINGSKEY_PREFIX + "PvPUnlockedMessage";

        public static string USERLANGUAGE                                   = SETTINGSKEY_PREFIX + "UserLanguage";
        public static string USERLANGUAGEFONT                               = SETTINGSKEY_PREFIX + "UserLanguageFont";
         
        public static string CONNECTED_TO_FACEBOOK                          = SETTINGSKEY_PREFIX + "ConnectedToFacebook";

        /// <summary>
        /// Two keys that go together: one for a version, one for a session count.
        /// </summary>
        public static string RATED_VERSION                                  = SETTINGSKEY_PREFIX + "RatedVersion";
        public static string RATED_SESSIONS                                 = SETTINGSKEY_PREFIX + "RatedSessions";

        public static string LAST_PLATFORM_ID                               = SETTINGSKEY_PREFIX + "LastPlatformId";
    }
}
