// The engine's part of the start (what the Unity editor and player would do; not game code):
// the asset build that turns the readable game data under GameData/ into the bundles the game reads,
// the two scenes (0: the launcher, 1: the game scene objects the scripts look up, with their
// serialized fields), blank placeholders for prefabs and art, and the frame loop.
// Used by start/Program.cs and by the tests (tests/Phoenix.Tests/GameFixture.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Phoenix;
using PhoenixServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace PhoenixStart
{
    public static class GameBoot
    {
        // Names of the records the game scene asks for (GameData/ObjectsData/Configs.db.json, PhoenixGame.db.json).
        public const string CONFIG_NAME = "Default";
        public const string GAME_DATA_NAME = "Default";

        // The new player's map, built from GameData/PlayersMaps/newplayer.player.json.
        public const string NEW_PLAYER_MAP = "PlayersMaps/newplayer.player.bytes";

        /// <summary>The GameData folder of the repository: the one the build recorded, else searched upwards
        /// from the program's folder and the working folder.</summary>
        public static string FindGameData()
        {
            foreach (AssemblyMetadataAttribute meta in typeof(GameBoot).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
            {
                if (meta.Key == "GameData" && Directory.Exists(meta.Value))
                    return meta.Value;
            }
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string candidate = Path.Combine(dir.FullName, "GameData");
                    if (Directory.Exists(Path.Combine(candidate, "ObjectsData")))
                        return candidate;
                }
            }
            throw new DirectoryNotFoundException("GameData folder not found");
        }

        /// <summary>
        /// The asset build: every table the game loads (PhoenixGame's load queue names the file and the record
        /// type) from GameData/ObjectsData/&lt;table&gt;.db.json into the bundle ObjectsData as &lt;table&gt;.db.json
        /// (Configs as BSON, the others as protobuf), Localization.db, the behaviour trees (JSON to BSON) and the
        /// player maps (JSON to the PlayerData protobuf). A missing or empty table gets two skippable bytes.
        /// </summary>
        public static void BuildAssets(string gameData, string bundles)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            string objectsData = Path.Combine(bundles, PhoenixGame.OBJECTS_DATA_BUNDLE_NAME);
            Directory.CreateDirectory(objectsData);

            PhoenixGame.InitializeDB_Create();
            IList queue = (IList)typeof(PhoenixGame).GetField("m_managersToLoad", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (object entry in queue)
            {
                string path = (string)entry.GetType().GetProperty("Path").GetValue(entry);
                object manager = entry.GetType().GetProperty("Manager").GetValue(entry);
                Type tableType = typeof(ObjectDataManagerData<>).MakeGenericType(manager.GetType().GetGenericArguments()[0]);
                string source = Path.Combine(gameData, "ObjectsData", path + ".json");
                object table = File.Exists(source)
                    ? JsonConvert.DeserializeObject(File.ReadAllText(source), tableType, settings)
                    : Activator.CreateInstance(tableType);
                bool bson = (DBObjectInternalBinaryType)manager.GetType().GetProperty("InternalBinaryType").GetValue(manager) == DBObjectInternalBinaryType.BSON;
                byte[] bytes = bson ? ToBson(table) : ToProtobuf(new PhoenixLibSerializer(), table);
                File.WriteAllBytes(Path.Combine(objectsData, path + ".json"), bytes.Length > 0 ? bytes : new byte[] { 0x10, 0x00 });
            }
            File.Copy(Path.Combine(gameData, "ObjectsData", "Localization.db"), Path.Combine(objectsData, "Localization.db"), true);
            // Text assets of the bundle ObjectsData: tutorial scripts (TutorialScripts.db ScriptPath, XML) and the bad
            // words list (PhoenixGame.db BadWordsDictionary).
            foreach (string pattern in new[] { "*.xml", "*.txt" })
                foreach (string script in Directory.GetFiles(Path.Combine(gameData, "ObjectsData"), pattern))
                    File.Copy(script, Path.Combine(objectsData, Path.GetFileName(script)), true);

            foreach (string folder in new[] { "BehaviorTrees", "PlayersMaps" })
            {
                string sourceFolder = Path.Combine(gameData, folder);
                if (!Directory.Exists(sourceFolder))
                    continue;
                Directory.CreateDirectory(Path.Combine(bundles, folder));
                foreach (string file in Directory.GetFiles(sourceFolder, "*.json"))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (folder == "BehaviorTrees")
                    {
                        File.WriteAllBytes(Path.Combine(bundles, folder, name + ".json"), ToBson(JsonConvert.DeserializeObject(File.ReadAllText(file))));
                        continue;
                    }
                    // The map binary is also kept beside its source: the server stand-in reads it from there (--map).
                    byte[] map = BuildPlayerMap(File.ReadAllText(file));
                    string beside = Path.Combine(sourceFolder, name + ".bytes");
                    if (!File.Exists(beside) || !((ReadOnlySpan<byte>)File.ReadAllBytes(beside)).SequenceEqual(map))
                        File.WriteAllBytes(beside, map);
                    File.WriteAllBytes(Path.Combine(bundles, folder, name + ".bytes"), map);
                }
            }
        }

        /// <summary>A PlayerData map (readable JSON) in the game's own format (protobuf, PhoenixSerializer).</summary>
        public static byte[] BuildPlayerMap(string json)
        {
            bool was = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                return ToProtobuf(new PhoenixSerializer(), JsonConvert.DeserializeObject<PlayerData>(json));
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = was;
            }
        }

        private static byte[] ToProtobuf(ProtoBuf.Meta.TypeModel model, object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                model.Serialize(stream, value);
                return stream.ToArray();
            }
        }

        private static byte[] ToBson(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(stream))
                    new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto }.Serialize(writer, value);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Builds the bundles into the launcher's bundle folder, installs the scenes and the placeholders, and loads
        /// scene 0 (the launcher). Frames must then be run (RunFrame / RunUntil).
        /// </summary>
        public static void Boot(string gameData)
        {
            BuildAssets(gameData, LauncherBehaviour.GetAssetBundlesPath());
            ServeNews(gameData);
            StartEngine();
        }

        /// <summary>Starts the web hosts' stand-in (stubs/PhoenixServer/WebHost.cs) and points the settings Phoenix.NewsDataUrl
        /// and Phoenix.ServerListUrl at it.</summary>
        public static void ServeNews(string gameData)
        {
            string web = WebHost.Serve(gameData);
            PlayerPrefs.SetString(SettingsKey.NEWS_DATA_URL, web + "NewsData.db.json");
            PlayerPrefs.SetString(SettingsKey.SERVER_LIST_URL, web);
        }

        /// <summary>Installs the scenes and the placeholders and loads scene 0 (the launcher) over bundles already built.</summary>
        public static void StartEngine()
        {
            // The game's build target: its store is the Android bridge, its products are named by their Google ids.
            Application.SetPlatform(RuntimePlatform.Android);
            EngineLoop.ResourceProvider = (path, type) => Placeholder(path, type);
            EngineLoop.BundleAssetProvider = (bundle, path, type) => Placeholder(path, type);
            SceneManager.sceneBuilder = BuildScene;
            SceneManager.LoadNow(0);
        }

        // The behaviour a prefab of each GameData path folder carries (the game looks it up on the instance); a
        // building's art is its "Graphics" child (the shop's ghost of the building copies it) and it names the prefab
        // of its movement arrows.
        private static readonly Dictionary<string, Action<GameObject>> s_prefabBehaviours = new Dictionary<string, Action<GameObject>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Buildings", go =>
                {
                    new GameObject("Graphics").transform.SetParent(go.transform, false);
                    EngineLoop.SetSerializedField(go.AddComponent<BuildingActorBehaviour>(), "m_SelectionPrefab", new GameObject("Selection"));
                } },
            { "Units", go => go.AddComponent<UnitActorBehaviour>() },
            { "Spells", go => go.AddComponent<AnySpellBehaviour>() },
            { "Bullets", go => go.AddComponent<BulletActorBehaviour>() },
            { "Environment", go => go.AddComponent<EnvironmentBehaviour>() },
            { "Effects", go => go.AddComponent<TimedObjecMoveToCache>() },
        };

        // Prefabs have no file form here: every prefab asked for is a blank GameObject of that name, with the
        // behaviour its folder names (Buildings/..., Units/..., Spells/..., Bullets/..., Environment/..., Effects/...).
        private static UnityEngine.Object Placeholder(string path, Type type)
        {
            if (type != typeof(GameObject) || string.IsNullOrEmpty(path))
                return null;
            if (path.Replace('\\', '/').StartsWith("UI/"))
                return UiPrefabs.Build(path);
            GameObject prefab = new GameObject(Path.GetFileNameWithoutExtension(path));
            Action<GameObject> addBehaviour;
            if (s_prefabBehaviours.TryGetValue(path.Replace('\\', '/').Split('/')[0], out addBehaviour))
                addBehaviour(prefab);
            return prefab;
        }

        public static void BuildScene(int index)
        {
            if (index == 0)
            {
                GameObject launcher = Inactive("Launcher");
                launcher.AddComponent<LauncherBehaviour>();
                launcher.AddComponent<VersionBehaviour>();
                launcher.SetActive(true);
                return;
            }

            GameObject camera = new GameObject("InGameCamera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            InGameCameraBehaviour cameraBehaviour = camera.AddComponent<InGameCameraBehaviour>();   // the map camera's control (the tutorial locks it)

            // The map's cinematics: the warm-up's start button and its timer start the battle (after the camera's glide).
            GameObject map = Inactive("MapFramework");
            map.AddComponent<Animator>();
            CinematicBehaviour cinematic = map.AddComponent<CinematicBehaviour>();
            EngineLoop.SetSerializedField(cinematic, "m_camBehaviour", cameraBehaviour);
            foreach (string part in new[] { "m_cameraFXTransform", "m_editModeCameraTarget" })
            {
                GameObject child = new GameObject(part.Substring(2));
                child.transform.SetParent(map.transform, false);
                EngineLoop.SetSerializedField(cinematic, part, child.transform);
            }
            map.SetActive(true);
            GameObject inSceneUi = new GameObject("InSceneUICamera");   // renders the buildings' canvases
            inSceneUi.transform.SetParent(camera.transform, false);
            inSceneUi.AddComponent<Camera>();
            new GameObject("GUICamera").AddComponent<Camera>();
            new GameObject("Ground");

            // The tutorial's arrow is a prefab (an asset the engine keeps out of the scene), a UI object that turns about
            // its rotation pivot and stands off its target by the translation pivot within.
            EngineLoop.CreatingAssets = true;
            GameObject arrow = new GameObject("TutorialPointAtObject");
            arrow.AddComponent<RectTransform>();
            TutorialPointAtObject pointAt = arrow.AddComponent<TutorialPointAtObject>();
            Transform pivot = arrow.transform;
            foreach (string part in new[] { "m_rotationPivot", "m_translationPivot" })
            {
                RectTransform child = new GameObject(part.Substring(2)).AddComponent<RectTransform>();
                child.SetParent(pivot, false);
                EngineLoop.SetSerializedField(pointAt, part, child);
                pivot = child;
            }
            EngineLoop.CreatingAssets = false;

            GameObject tutorial = Inactive("TutorialEngine");
            TutorialEngine tutorialEngine = tutorial.AddComponent<TutorialEngine>();
            EngineLoop.SetSerializedField(tutorialEngine, "m_pointAtObject", pointAt);
            EngineLoop.SetSerializedField(tutorialEngine, "m_tutorialPrefabs", new List<TutorialObject>());
            // The scripts (TutorialScripts records) searched for a sequence that is not a script's own name.
            EngineLoop.SetSerializedField(tutorialEngine, "m_tutorialScripts", new List<string> { "BattleTutorial", "BunkerTutorial" });

            GameObject framework = Inactive("PhoenixGameFramework");
            PhoenixGameFramworkBehavior behaviour = framework.AddComponent<PhoenixGameFramworkBehavior>();
            behaviour.m_gameDataName = GAME_DATA_NAME;
            behaviour.m_configName = CONFIG_NAME;
            EngineLoop.SetSerializedField(behaviour, "m_tutorialEngine", tutorialEngine);
            // The range ring shown around a selected building (its mobile mesh as a child).
            GameObject range = Inactive("RangeRenderer");
            GameObject rangeMesh = new GameObject("RangeMobile");
            rangeMesh.transform.SetParent(range.transform, false);
            rangeMesh.AddComponent<MeshRenderer>();
            RangeRenderer rangeRenderer = range.AddComponent<RangeRenderer>();
            EngineLoop.SetSerializedField(rangeRenderer, "m_mobileVersion", rangeMesh);
            EngineLoop.SetSerializedField(behaviour, "m_rangeRenderer", rangeRenderer);

            GameObject ui = Inactive("InGameUI");
            UIBehaviour uiBehaviour = ui.AddComponent<UIBehaviour>();
            // The UI's sound source: UIBehaviour plays its clips through it and hands out its mixer group.
            ui.AddComponent<AudioSource>();
            GameObject canvas = new GameObject("Canvas");
            canvas.transform.SetParent(ui.transform, false);
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<RectTransform>();
            // The roots the screens go under: scaled by the UI scale setting, and not.
            foreach (string root in new[] { "NotScaledUI", "ScaledUI" })
            {
                GameObject rootObject = new GameObject(root);
                rootObject.transform.SetParent(canvas.transform, false);
                EngineLoop.SetSerializedField(uiBehaviour, root == "ScaledUI" ? "m_scaledUI" : "m_notScaledUI", rootObject.AddComponent<RectTransform>());
            }
            GameObject blackout = new GameObject("Blackout");
            blackout.transform.SetParent(canvas.transform, false);
            UIBlackoutBehaviour blackoutBehaviour = blackout.AddComponent<UIBlackoutBehaviour>();
            GameObject black = new GameObject("Black");
            black.transform.SetParent(blackout.transform, false);
            EngineLoop.SetSerializedField(blackoutBehaviour, "m_blackBackground", black.AddComponent<Image>());
            EngineLoop.SetSerializedField(uiBehaviour, "m_uiBlackoutBehaviour", blackoutBehaviour);
            // The please-wait overlay pushed pop-ups are created behind (g_pushPopUp does nothing without it).
            GameObject pleaseWait = new GameObject("PleaseWait");
            pleaseWait.transform.SetParent(canvas.transform, false);
            EngineLoop.SetSerializedField(uiBehaviour, "m_pleaseWaitScreen", pleaseWait.AddComponent<PleaseWaitBehaviour>());

            // The sound settings (the settings pop-up reads and sets them) and their mixer.
            GameObject audio = Inactive("AudioSettings");
            AudioSettingsBehaviour audioSettings = audio.AddComponent<AudioSettingsBehaviour>();
            EngineLoop.SetSerializedField(audioSettings, "m_mainAudioMixer", new UnityEngine.Audio.AudioMixer());
            EngineLoop.SetSerializedField(audioSettings, "m_musicVolumeCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f));
            EngineLoop.SetSerializedField(audioSettings, "m_soundVolumeCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f));
            audio.SetActive(true);

            framework.SetActive(true);
            tutorial.SetActive(true);
            ui.SetActive(true);
            // The chat: a panel a room (Chat/Guild, Chat/World, Chat/Recruit), as its prefab deserializes, on a canvas
            // of its own (no screen of the game opens one).
            GameObject chat = new GameObject("Chat");
            chat.AddComponent<Canvas>();
            foreach (ChatRoom room in new[] { ChatRoom.Guild, ChatRoom.World, ChatRoom.Recruit })
            {
                GameObject prefab = UiPrefabs.Build("UI/UIChatPanelBehaviour");
                EngineLoop.SetSerializedField(prefab.GetComponent<UIChatPanelBehaviour>(), "m_chatType", room);
                GameObject panel = UnityEngine.Object.Instantiate(prefab);
                panel.name = room.ToString();
                panel.transform.SetParent(chat.transform, false);
            }
            // The help desk SDK's object (its hs_show opens a support conversation, e.g. after a low rating).
            new GameObject("Helpshift").AddComponent<HelpshiftSDKBehaviour>();
        }

        private static GameObject Inactive(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>One frame of the engine loop, with its time advanced by the wall clock.</summary>
        public static void RunFrame()
        {
            lock (FrameLock)
                EngineLoop.RunFrame();
        }

        /// <summary>Held while a frame runs: a server in the same process (the tests) takes it too, so the two never
        /// run at once (the player-data security flags are process-wide).</summary>
        public static object FrameLock = new object();

        /// <summary>Runs frames (about 60 a second, on the wall clock) until the condition holds or the time is up.</summary>
        public static bool RunUntil(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                lock (FrameLock)
                    EngineLoop.RunFrame();
                Thread.Sleep(15);
            }
            return true;
        }

        /// <summary>Hands a command line to the game as its buttons do (queued, run on the game's next tick).</summary>
        public static void Execute(string commandLine)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(commandLine);
        }

        /// <summary>True once the game scene's framework behaviour and its game exist.</summary>
        public static bool GameReady
        {
            get { return GameFrameworkBehavior<PhoenixGame>.Instance != null && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null; }
        }
    }
}
