// The engine's part for the game's UI prefabs (not game code): what Unity's deserializer hands the game when it
// loads a UI prefab, and a text view of the open screens in place of a picture.
// A UI prefab path is "UI/[folders/]<name>": the prefab carries the game behaviour that <name> names (the folders
// tell apart prefabs that share a behaviour), plus what its row in s_prefabs adds. Each serialized reference of a
// game behaviour in it (public or [SerializeField], left empty) is then set as the prefab's own object would set it:
// a blank object of the field's kind (Text, Button, Image, Slider, InputField, ScrollRect, GameObject, Transform, the
// game's own behaviours, filled in turn) named after the field, in a holder of that name (the code hides a label
// through its parent, as the prefab's groups let it); arrays and lists of s_arrayLengths' length (else
// DEFAULT_ARRAY_LENGTH); a reference whose field name ends in "Prefab(s)" is a prefab asset of its own; a reference to a
// game behaviour that the prefab already holds (an enclosing object's, or for a single reference any) is that one.
// Art, sound and animation stay blank.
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

        // What a prefab (by name) or the object of a serialized reference ("Type.m_field") holds beyond its behaviour
        // or kind: more behaviours, or objects that the code looks up by name.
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
            // The context menu's upgrade button (a building's ContextButtonPrefabPaths): it opens the upgrade pop-up.
            { "Upgrade", go =>
                {
                    go.AddComponent<UICircularContextMenuUpgradeBehaviour>();
                    go.AddComponent<UICircularContextMenuItemBehaviour>();
                    Calls(go, "g_pushPopUp buildingUpgrade");
                } },
            // The settings: a flag a language of the game's texts (Localization.db: en, de), each with its label; a flag is
            // a button that calls LanguageButtonClicked(flag).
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
                        flag.AddComponent<Button>().onClick.AddPersistentListener(go.GetComponent<UISettingsPopUpBehaviour>(), "LanguageButtonClicked", flag.transform);
                        EngineLoop.SetSerializedField(button, "m_flag", flag.transform);
                        EngineLoop.SetSerializedField(button, "m_language", languages[i]);
                        buttons.SetValue(button, i);
                    }
                    EngineLoop.SetSerializedField(go.GetComponent<UISettingsPopUpBehaviour>(), "m_languageButtons", buttons);
                } },
            // The edit screen's HUD panel of the player's power (it keeps the player's total) and level (it pushes levelUp).
            { "UIEditModeBehaviour", go =>
                {
                    GameObject hud = Child(go, "PlayerLevel");
                    hud.AddComponent<PowerIndicatorBehaviour>();
                    hud.AddComponent<PlayerProgressBehaviour>();
                } },
            // The old device's merge pop-up (UILinkDeviceChooseDevicePopUpBehaviour.OnOldDevice) asks for its code at once.
            { "LinkDevice3/UIMergeAccountsPopUpBehaviour", go => EngineLoop.SetSerializedField(go.GetComponent<UIMergeAccountsPopUpBehaviour>(), "m_autoObtainCode", true) },
            // The play pop-up's buttons to the adventure map and to a battle outside a mission.
            { "UIPlayPopUpBehaviour", go => go.AddComponent(BehaviourTypes()["UIShowAdventureButtonBehaviour"]) },
            // The warm-up screen is saved inactive: its OnEnable clears the input receivers, which the edit screen it
            // replaces gives back only when it is destroyed at the end of that frame.
            { "UIWarmUpBehaviour", go => go.SetActive(false) },
            { "UIBattleBehaviour.m_spellsSlots", go => Slots<SpellSlotsBehaviour, SpellSlotBehaviour>(go, "SpellSlot", true) },
            { "UIBattleBehaviour.m_unitsSlots", go => Slots<UnitSlotsBehaviour, UnitSlotBehaviour>(go, "UnitSlot", false) },
            // The town preview: a back button that goes home.
            { "PlayerPreview", go => Calls(Child(go, "BackButton"), "g_switchMode edit") },
            // The shop's category tabs (a label, a counter) and their item lists (the list behaviour in "ItemList").
            { "UIShopItemsPanelBehaviour.m_listButtons", go =>
                {
                    go.AddComponent<UIShopCategoryBehaviour>();
                    Child(go, "Text").AddComponent<Text>();
                    Child(Child(go, "counter"), "Text").AddComponent<Text>();
                } },
            { "UIShopItemsPanelBehaviour.m_shopItemListPrefabs", go => Child(go, "ItemList").AddComponent<UIShopItemListBehaviour>() },
            { "UIShopItemListBehaviour.m_shopItemPrefab", go => go.AddComponent<UIShopItemBehaviour>() },
        };

        // The battle screen's slot bars: a slot a deck place (at most 6), each a button with the parts its code finds by
        // name; the spell bar shows the slots it has spells for ("SpellSlot<i>", saved hidden).
        private static void Slots<TBar, TSlot>(GameObject bar, string name, bool hidden) where TBar : Component where TSlot : Component
        {
            bar.AddComponent<TBar>();
            for (int i = 0; i < 6; i++)
            {
                GameObject slot = Child(bar, name + i);
                slot.SetActive(!hidden);
                slot.AddComponent<Image>();
                slot.AddComponent<Button>();
                slot.AddComponent<Animator>();
                EngineLoop.SetSerializedField(slot.AddComponent<TSlot>(), "m_slotIndex", i);
                foreach (string label in new[] { "Label", "Cost", "Supply" })
                    Child(slot, label).AddComponent<Text>();
                Child(slot, "Icon").AddComponent<Image>();
            }
        }

        // Buttons whose saved calls run console commands (UIExecuteConsoleCommandBehaviour.ExecuteCommand):
        // "Type.field" -> the command lines, in order.
        private static readonly Dictionary<string, string[]> s_commands = new Dictionary<string, string[]>
        {
            { "UICircularContextMenuBehaviour.m_infoButton", new[] { "g_pushPopUp buildingInfo" } },
            { "UIUpgradePopUpBehaviour.m_upgradeButton", new[] { "g_upgradeSelection", "g_popPopUp" } },
            { "UIEditModeBehaviour.m_playButton", new[] { "g_pushPopUp play" } },
            { "UIEditModeBehaviour.m_optionsButton", new[] { "g_pushPopUp settings" } },
        };

        // Arrays that the code indexes past DEFAULT_ARRAY_LENGTH, or that must match a table: "Type.field" -> length.
        private static readonly Dictionary<string, int> s_arrayLengths = new Dictionary<string, int>
        {
            // The currency counters, indexed by CurrencyType: gems, gold, elixir.
            { "UIEditModeBehaviour.m_resourceCounters", 3 }, { "UIEditModeBehaviour.m_resourceText", 3 }, { "UIEditModeBehaviour.m_resourceBarEffect", 3 },
        };

        // What the object of a serialized reference holds beyond its field's kind, where the code looks it up:
        // "Type.field" -> components (a game behaviour among them is filled in turn).
        private static readonly Dictionary<string, Type[]> s_holds = new Dictionary<string, Type[]>
        {
            { "UIEditModeBehaviour.m_resourceCounters", new[] { typeof(Slider) } },
        };

        private static Dictionary<string, Type> s_behaviourTypes;

        /// <summary>The prefab of a UI path (see the top of this file), as an asset.</summary>
        public static GameObject Build(string path)
        {
            string inUi = path.Replace('\\', '/').Substring("UI/".Length);
            string name = inUi.Split('/').Last();
            bool wasCreatingAssets = EngineLoop.CreatingAssets;
            EngineLoop.CreatingAssets = true;
            try
            {
                GameObject prefab = NewObject(name, null);
                Type behaviour;
                if (BehaviourTypes().TryGetValue(name, out behaviour))
                    prefab.AddComponent(behaviour);
                Action<GameObject> extra;
                // A row by folders/name (one of the prefabs that share a behaviour) comes before one by name.
                if (s_prefabs.TryGetValue(inUi, out extra) || s_prefabs.TryGetValue(name, out extra))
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
                Transform root = owner.transform;
                for (Transform up = owner.transform; up != null; up = up.parent)
                {
                    root = up;
                    Component enclosing = up.gameObject.GetComponent(type);
                    if (enclosing != null)
                        return enclosing;
                }
                // A single reference to a behaviour that the prefab already holds elsewhere is that one.
                MonoBehaviour held = name.EndsWith("]") ? null : root.gameObject.GetComponentsInChildren<MonoBehaviour>(true).FirstOrDefault(type.IsInstanceOfType);
                if (held != null)
                    return held;
            }
            if (type.IsAbstract || depth >= MAX_DEPTH)
                return null;
            bool prefab = key.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) || key.EndsWith("Prefabs", StringComparison.OrdinalIgnoreCase);
            GameObject go = NewObject(name, prefab ? null : NewObject(name, owner.transform).transform);
            Type[] holds;
            foreach (Type held in s_holds.TryGetValue(key, out holds) ? holds : Type.EmptyTypes)
                go.AddComponent(held);
            string[] commands;
            if (s_commands.TryGetValue(key, out commands))
                Calls(go, commands);
            Action<GameObject> extra;
            if (s_prefabs.TryGetValue(key, out extra))
                extra(go);
            UnityEngine.Object made = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            // An input field draws its text with its own Text child (its textComponent), as Unity's input field object.
            if (made is InputField field)
                field.textComponent = Child(go, "Text").AddComponent<Text>();
            FillTree(go, depth + 1);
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
                button.onClick.Invoke();
                return "Pressed " + name + ".";
            }
            foreach (MonoBehaviour behaviour in top.GetComponentsInChildren<MonoBehaviour>())
            {
                MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method == null || row-- > 0)
                    continue;
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
                method.Invoke(behaviour, values);
                return "Pressed " + name + " (" + behaviour.GetType().Name + "." + name + ").";
            }
            return "No button " + name + " on " + ScreenName(top) + ".";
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
