// The engine's part for the game's UI prefabs (not game code): what Unity's deserializer hands the game when it
// loads a UI prefab, and a text view of the open screens in place of a picture.
// A UI prefab path is "UI/[folders/]<name>": the prefab carries the game behaviour that <name> names (the folders
// tell apart prefabs that share a behaviour), plus what its row in s_prefabs adds. Each serialized reference of a
// game behaviour in it (public or [SerializeField], left empty) is then set as the prefab's own object would set it:
// a blank object of the field's kind (Text, Button, Image, Slider, InputField, ScrollRect, GameObject, Transform, the
// game's own behaviours, filled in turn) named after the field, in HOLDERS nested holders of that name (the code
// hides a label, a bar or a stat row through its parents, as the prefab's groups let it); arrays and lists of
// s_arrayLengths' length (else DEFAULT_ARRAY_LENGTH); a reference whose field name ends in "Prefab" is a prefab asset of its own; a reference to a
// game behaviour that an enclosing object already carries is that one. Art, sound and animation stay blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace PhoenixStart
{
    public static class UiPrefabs
    {
        private const int DEFAULT_ARRAY_LENGTH = 4;
        private const int MAX_DEPTH = 4;
        private const int HOLDERS = 3;

        // Prefabs that hold more than one behaviour, or objects that the code looks up by name.
        private static readonly Dictionary<string, Action<GameObject>> s_prefabs = new Dictionary<string, Action<GameObject>>
        {
            // The pop-up template: the first child ("Window") holds MainPanel (the content goes under it, Background
            // in it) and the title bar, whose buttons pop the pop-up as the template's saved calls do.
            { "PopUpWindow", go =>
                {
                    Transform window = Child(go, "Window").transform;
                    Child(Child(window.gameObject, "MainPanel"), "Background");
                    GameObject titleBar = Child(window.gameObject, "TitleBar");
                    Child(Child(titleBar, "Image"), "Text").AddComponent<Text>();
                    foreach (string name in new[] { "BackButton", "CloseButton" })
                    {
                        GameObject button = Child(titleBar, name);
                        button.AddComponent<Button>().onClick.AddPersistentListener(button.AddComponent<UIExecuteConsoleCommandBehaviour>(), "ExecuteCommand", "g_popPopUp");
                    }
                } },
            // The shop: its items panel is the child "Panel" (UIBehaviour.OnShowShopUI).
            { "Shop", go => Child(go, "Panel").AddComponent<UIShopItemsPanelBehaviour>() },
            // The building canvas: a world-space canvas (BuildingActorBehaviour.CreateBuildingCanvas).
            { "BuildingCanvas", go => go.AddComponent<Canvas>() },
            // The context menu's buttons (a building's ContextButtonPrefabPaths), each opening its pop-up; an upgrade
            // button shows the next level's price (the town hall's opens the castle upgrade).
            { "Upgrade", go => ContextButton(go, true, "g_pushPopUp buildingUpgrade") },
            { "CastleUpgrade", go => ContextButton(go, true, "g_pushPopUp castleUpgrade") },
            { "ArmyCamp", go => ContextButton(go, false, "g_pushPopUp armyCamp") },
            { "MagicSchool", go => ContextButton(go, false, "g_pushPopUp spellGrid") },
            // The bunker's button: its waves, for the selected bunker.
            { "Bunker", go => ContextButton(go, false, "g_pushPopUp bunker") },
            { "ManageDeck", go => ContextButton(go, false, "g_pushPopUp manageDeck") },
            // The army camp's and magic school's grids: three rows of tiles (m_icons), each a name and its BGButton.
            { "UIArmyCampPopUpBehaviour", go => Grid(go, "m_icons") },
            { "UIMagicSchoolPopUpBehaviour", go => Grid(go, "m_icons") },
            // The camp upgrade's unit slot (each camp shows its first unit): name, icon spot, squads bar and numbers.
            { "UIRecruitmentUpgradePopUpBehaviour", go => Set(go, "m_unitsSlots", new[] { Holding(go, "unitsSlots[0]", "Text:Text", "Icon2D", "Squads/Bar/Slider:Slider", "Squads/Bar/Numbers/Value:Text") }) },
            // The troop switch's tabs (one a camp), a slot for each of its units (MenuOrderX), found by their children.
            { "UISwitchTroopsPopUpBehaviour", go => Set(go, "m_tab", Tabs(go, "Text:Text", "background:Image", "LevelImage/LevelText:Text", "InfoBtn:Button", "Icon2D", "SelectButton:Button")) },
            // The spell picker's tabs (one a spell category), four spell slots each.
            { "UISelectSpellPopUpBehaviour", go => Set(go, "m_tab", Tabs(go, ":UICampSpellPrepareBehaviour")) },
            // The spell deck: five slots, each a button with its label.
            { "UIManageSpellsPopUpBehaviour", go => Set(go, "m_deck", Slots(Holding(go, "deck"), 5, ":Button", "Text:Text").transform) },
            // The settings: a flag a language of the game's texts (Localization.db: en, de), each with its label.
            { "UISettingsPopUpBehaviour", go =>
                {
                    Type buttonType = typeof(UISettingsPopUpBehaviour).GetNestedType("LanguageButton", BindingFlags.NonPublic);
                    string[] languages = { "en", "de" };
                    Array buttons = Array.CreateInstance(buttonType, languages.Length);
                    for (int i = 0; i < languages.Length; i++)
                    {
                        object button = Activator.CreateInstance(buttonType, true);
                        GameObject flag = Child(Child(go, "flag_" + languages[i]), "flag_" + languages[i]);
                        Child(flag, "Label").AddComponent<Text>().text = languages[i];
                        EngineLoop.SetSerializedField(button, "m_flag", flag.transform);
                        EngineLoop.SetSerializedField(button, "m_language", languages[i]);
                        buttons.SetValue(button, i);
                    }
                    EngineLoop.SetSerializedField(go.GetComponent<UISettingsPopUpBehaviour>(), "m_languageButtons", buttons);
                } },
        };

        // Buttons whose saved calls run console commands (UIExecuteConsoleCommandBehaviour.ExecuteCommand):
        // "Type.field" -> the command lines, in order.
        private static readonly Dictionary<string, string[]> s_commands = new Dictionary<string, string[]>
        {
            { "UICircularContextMenuBehaviour.m_infoButton", new[] { "g_pushPopUp buildingInfo" } },
            { "UIUpgradePopUpBehaviour.m_upgradeButton", new[] { "g_upgradeSelection", "g_popPopUp" } },
            { "UIRecruitmentUpgradePopUpBehaviour.m_upgradeButton", new[] { "g_upgradeSelection", "g_popPopUp" } },
            // The edit screen's buy buttons on the gold and elixir counters refill the container.
            { "UIEditModeBehaviour.m_buyCapacityGold", new[] { "g_pushPopUp refillContainer 1" } },
            { "UIEditModeBehaviour.m_buyCapacityElixir", new[] { "g_pushPopUp refillContainer 2" } },
        };

        // Arrays that the code indexes past DEFAULT_ARRAY_LENGTH, or that must match a table: "Type.field" -> length.
        private static readonly Dictionary<string, int> s_arrayLengths = new Dictionary<string, int>
        {
            // The currency counters, indexed by CurrencyType: gems, gold, elixir.
            { "UIEditModeBehaviour.m_resourceCounters", 3 }, { "UIEditModeBehaviour.m_resourceText", 3 }, { "UIEditModeBehaviour.m_resourceBarEffect", 3 },
            // The recruitment slot greys no images (their kind, Graphic, has no blank form of its own).
            { "UIRecruitmentCampUnitSlotBehaviour.m_imagesToGrayForLocked", 0 }, { "UIRecruitmentCampUnitSlotBehaviour.m_imagesToGrayForQueueFull", 0 },
        };

        // What the object of a serialized reference holds beyond its field's kind, where the code looks it up:
        // "Type.field" -> components (a game behaviour among them is filled in turn).
        private static readonly Dictionary<string, Type[]> s_holds = new Dictionary<string, Type[]>
        {
            { "UIEditModeBehaviour.m_resourceCounters", new[] { typeof(Slider) } },
            // The bunker's wave panels.
            { "UIBunkerPopUpBehaviour.m_wavePrefab", new[] { typeof(UIBunkerWavePanelBehaviour) } },
            // The castle upgrade pop-ups list the buildings the level unlocks as shop items.
            { "UICastleUpgradePopUpBehaviour.m_shopItemPrefab", new[] { typeof(UIShopItemBehaviour) } },
            { "UICastleUpgradedPopUpBehaviour.m_shopItemPrefab", new[] { typeof(UIShopItemBehaviour) } },
        };

        private static Dictionary<string, Type> s_behaviourTypes;

        static UiPrefabs()
        {
            // The recruitment camps' context buttons: recruit and upgrade, their saved calls naming the camp.
            foreach (string camp in new[] { "Infantry", "Mounted", "Machines" })
            {
                s_prefabs.Add("Recruit" + camp, go => ContextButton(go, false, "g_pushPopUp recruitmentCamp " + camp));
                s_prefabs.Add("UpgradeCamp" + camp, go => ContextButton(go, true, "g_pushPopUp recruitmentUpgrade " + camp));
            }
        }

        /// <summary>The prefab of a UI path (see the top of this file), as an asset.</summary>
        public static GameObject Build(string path)
        {
            string name = path.Replace('\\', '/').Split('/').Last();
            bool wasCreatingAssets = EngineLoop.CreatingAssets;
            EngineLoop.CreatingAssets = true;
            try
            {
                GameObject prefab = NewObject(name, null);
                Type behaviour;
                if (BehaviourTypes().TryGetValue(name, out behaviour))
                    prefab.AddComponent(behaviour);
                Action<GameObject> extra;
                if (s_prefabs.TryGetValue(name, out extra))
                    extra(prefab);
                FillTree(prefab, 0);
                return prefab;
            }
            finally
            {
                EngineLoop.CreatingAssets = wasCreatingAssets;
            }
        }

        private static Dictionary<string, Type> BehaviourTypes()
        {
            if (s_behaviourTypes == null)
            {
                s_behaviourTypes = new Dictionary<string, Type>();
                foreach (Type type in new[] { typeof(global::UIBehaviour), typeof(Phoenix.PhoenixGame) }.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes()))
                {
                    if (IsGameBehaviour(type) && !type.IsAbstract && !type.IsGenericType)
                        s_behaviourTypes[type.Name] = type;
                }
            }
            return s_behaviourTypes;
        }

        private static bool IsGameBehaviour(Type type)
        {
            return typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(MonoBehaviour).Assembly;
        }

        private static GameObject NewObject(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null)
                go.transform.SetParent(parent, false);
            return go;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            return NewObject(name, parent.transform);
        }

        // A button whose saved calls queue the command lines (as the game's buttons do).
        private static void Calls(GameObject go, params string[] commands)
        {
            Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
            UIExecuteConsoleCommandBehaviour execute = go.AddComponent<UIExecuteConsoleCommandBehaviour>();
            foreach (string command in commands)
                button.onClick.AddPersistentListener(execute, "ExecuteCommand", command);
        }

        // A context menu button whose saved call runs the command; an upgrade button shows the next level's price.
        private static void ContextButton(GameObject go, bool upgrade, string command)
        {
            if (upgrade)
                go.AddComponent<UICircularContextMenuUpgradeBehaviour>();
            go.AddComponent<UICircularContextMenuItemBehaviour>();
            Calls(go, command);
        }

        private static MonoBehaviour Behaviour(GameObject go)
        {
            return go.GetComponents<MonoBehaviour>().First(b => IsGameBehaviour(b.GetType()));
        }

        // Sets the serialized field of the prefab's behaviour.
        private static void Set(GameObject go, string field, object value)
        {
            EngineLoop.SetSerializedField(Behaviour(go), field, value);
        }

        // A grid of the behaviour's serializable class field: rows (row0..) of tiles, each a name label and a BGButton.
        private static void Grid(GameObject go, string field)
        {
            object grid = Behaviour(go).GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Behaviour(go));
            foreach (FieldInfo row in grid.GetType().GetFields())
            {
                GameObject[] tiles = (GameObject[])row.GetValue(grid);
                for (int i = 0; i < tiles.Length; i++)
                    tiles[i] = Holding(go, row.Name + "[" + i + "]", "Name:Text", "BGButton:Button");
            }
        }

        // DEFAULT_ARRAY_LENGTH tabs (tab[0]..) of as many slots.
        private static GameObject[] Tabs(GameObject go, params string[] slot)
        {
            GameObject[] tabs = new GameObject[DEFAULT_ARRAY_LENGTH];
            for (int i = 0; i < tabs.Length; i++)
                tabs[i] = Slots(Holding(go, "tab[" + i + "]"), DEFAULT_ARRAY_LENGTH, slot);
            return tabs;
        }

        // Slots (slot0..) under the parent, each holding what the paths give; the parent.
        private static GameObject Slots(GameObject parent, int count, params string[] paths)
        {
            for (int i = 0; i < count; i++)
                Holding(parent, "slot" + i, paths);
            return parent;
        }

        // A child of that name holding what the paths give: "A/B:Type" is a child B of A (made where missing) holding
        // a Type (an engine UI type or a game behaviour), ":Type" is on the child itself.
        private static GameObject Holding(GameObject parent, string name, params string[] paths)
        {
            GameObject made = Child(parent, name);
            foreach (string path in paths)
            {
                string[] parts = path.Split(':');
                Transform at = made.transform;
                foreach (string step in parts[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    at = at.Find(step) ?? NewObject(step, at).transform;
                Type type;
                if (parts.Length > 1)
                    at.gameObject.AddComponent(BehaviourTypes().TryGetValue(parts[1], out type) ? type : typeof(Text).Assembly.GetType("UnityEngine.UI." + parts[1]));
            }
            return made;
        }

        private static void FillTree(GameObject go, int depth)
        {
            FillOwn(go, depth);
            for (int i = 0; i < go.transform.childCount; i++)
                FillTree(go.transform.GetChild(i).gameObject, depth);
        }

        private static void FillOwn(GameObject go, int depth)
        {
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (IsGameBehaviour(behaviour.GetType()))
                    FillFields(behaviour, depth);
            }
        }

        private static void FillFields(MonoBehaviour owner, int depth)
        {
            for (Type t = owner.GetType(); IsGameBehaviour(t); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) || field.IsInitOnly || (field.Attributes & FieldAttributes.NotSerialized) != 0)
                        continue;
                    Type type = field.FieldType;
                    bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
                    Type element = type.IsArray ? type.GetElementType() : list ? type.GetGenericArguments()[0] : type;
                    if (!typeof(UnityEngine.Object).IsAssignableFrom(element))
                        continue;
                    object current = field.GetValue(owner);
                    if (type.IsArray || list ? current != null && ((ICollection)current).Count > 0 : current as UnityEngine.Object != null)
                        continue;
                    string name = field.Name.StartsWith("m_") ? field.Name.Substring(2) : field.Name.TrimStart('_');
                    string key = t.Name + "." + field.Name;
                    if (!type.IsArray && !list)
                    {
                        field.SetValue(owner, Make(element, name, key, owner, depth));
                        continue;
                    }
                    int length;
                    if (!s_arrayLengths.TryGetValue(key, out length))
                        length = DEFAULT_ARRAY_LENGTH;
                    Array array = Array.CreateInstance(element, length);
                    for (int i = 0; i < length; i++)
                        array.SetValue(Make(element, name + "[" + i + "]", key, owner, depth), i);
                    field.SetValue(owner, list ? Activator.CreateInstance(type, array) : array);
                }
            }
        }

        // A blank object of the field's kind: under the owner's object, or an asset of its own for a prefab field.
        private static UnityEngine.Object Make(Type type, string name, string key, MonoBehaviour owner, int depth)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                // Art, sound, materials and the like: a blank asset where the engine type can be made.
                ConstructorInfo blank = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (type.IsAbstract || blank == null || type.Assembly != typeof(MonoBehaviour).Assembly)
                    return null;
                UnityEngine.Object asset = (UnityEngine.Object)blank.Invoke(null);
                asset.name = name;
                return asset;
            }
            if (IsGameBehaviour(type))
            {
                for (Transform up = owner.transform; up != null; up = up.parent)
                {
                    Component enclosing = up.gameObject.GetComponent(type);
                    if (enclosing != null)
                        return enclosing;
                }
            }
            if (type.IsAbstract || depth >= MAX_DEPTH)
                return null;
            bool prefab = name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase);
            Transform holder = owner.transform;
            for (int i = 0; i < HOLDERS && !prefab; i++)
                holder = NewObject(name, holder).transform;
            GameObject go = NewObject(name, prefab ? null : holder);
            Type[] holds;
            foreach (Type held in s_holds.TryGetValue(key, out holds) ? holds : Type.EmptyTypes)
                go.AddComponent(held);
            string[] commands;
            if (s_commands.TryGetValue(key, out commands))
                Calls(go, commands);
            UnityEngine.Object made = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            FillOwn(go, depth + 1);
            return made;
        }

        // ---- the text view and the user's hand (start program lines "screens", "press", "type") ----

        // The screens open now, bottom first: every active instance of a UI prefab under the game's UI.
        public static List<GameObject> OpenScreens()
        {
            List<GameObject> screens = new List<GameObject>();
            if (global::UIBehaviour.Instance != null)
                CollectScreens(global::UIBehaviour.Instance.transform, screens);
            // The pop-ups stand over the other screens.
            return screens.OrderBy(screen => PopUpContent(screen) != null).ToList();
        }

        private static void CollectScreens(Transform at, List<GameObject> screens)
        {
            for (int i = 0; i < at.childCount; i++)
            {
                GameObject child = at.GetChild(i).gameObject;
                if (!child.activeInHierarchy)
                    continue;
                if (child.name.EndsWith("(Clone)") && child.GetComponentsInChildren<MonoBehaviour>().Any(b => IsGameBehaviour(b.GetType())))
                    screens.Add(child);
                else
                    CollectScreens(child.transform, screens);
            }
        }

        // The content of a pop-up (the template's MainPanel holds it), or null for another screen.
        private static MonoBehaviour PopUpContent(GameObject screen)
        {
            return screen.GetComponentsInChildren<MonoBehaviour>().FirstOrDefault(b => b is UIPopUpWindowBehaviour && b.gameObject != screen);
        }

        private static string ScreenName(GameObject screen)
        {
            MonoBehaviour content = PopUpContent(screen);
            return (content != null ? content.gameObject : screen).name.Replace("(Clone)", "");
        }

        /// <summary>"screens": the open screens (top last), then the texts that the game has set on the top one.</summary>
        public static string Describe()
        {
            List<GameObject> screens = OpenScreens();
            StringBuilder text = new StringBuilder("Screens: " + string.Join(", ", screens.Select(ScreenName)));
            if (screens.Count > 0)
            {
                foreach (Text label in screens.Last().GetComponentsInChildren<Text>())
                {
                    if (!string.IsNullOrEmpty(label.text))
                        text.Append("\n  " + label.gameObject.name + ": " + label.text.Replace("\n", " | "));
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// "press &lt;name&gt; [row] [args]": on the top screen, the button of that name (the row-th one, from 0) runs its
        /// calls; else the public method of that name (of the row-th behaviour that has it) runs, as a prefab's button
        /// would call it, with the words after the row as its arguments.
        /// </summary>
        public static string Press(string name, int row, string[] args)
        {
            List<GameObject> screens = OpenScreens();
            if (screens.Count == 0)
                return "No screen is open.";
            GameObject top = screens.Last();
            Button button = top.GetComponentsInChildren<Button>().Where(b => b.gameObject.name.Replace("(Clone)", "") == name).Skip(row).FirstOrDefault();
            if (button != null && button.onClick.listenerCount > 0)
            {
                Click(() => button.onClick.Invoke());
                return "Pressed " + name + ".";
            }
            foreach (MonoBehaviour behaviour in top.GetComponentsInChildren<MonoBehaviour>())
            {
                MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method == null || row-- > 0)
                    continue;
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
                Click(() => method.Invoke(behaviour, values));
                return "Pressed " + name + " (" + behaviour.GetType().Name + "." + name + ").";
            }
            return "No button " + name + " on " + ScreenName(top) + ".";
        }

        // A click whose handler throws: the exception is logged, as the engine's event system does, and the program runs on.
        private static void Click(Action click)
        {
            try
            {
                click();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        /// <summary>"type &lt;field&gt; &lt;text&gt;": types the text into the input field of that name on the top screen.</summary>
        public static string TypeText(string name, string text)
        {
            List<GameObject> screens = OpenScreens();
            InputField field = screens.Count == 0 ? null : screens.Last().GetComponentsInChildren<InputField>().FirstOrDefault(f => f.gameObject.name == name);
            if (field == null)
                return "No input field " + name + ".";
            field.text = text;
            return name + ": " + field.text;
        }
    }
}
