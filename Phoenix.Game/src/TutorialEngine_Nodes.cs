/*
 * Defines the behavior-tree nodes a tutorial sequence runs, one class per script command. Each
 * class is built by a static Create that reads the command's attribute map; when there are too few
 * entries it logs an error and returns null. When started or ticked, most nodes queue a text
 * command line on the game's CommandsManager, with their fields as space-separated arguments. A
 * few call the TutorialEngine directly, and TutorialWaitForEvent stays Running until a game event
 * or the current game state matches its event name.
 */
using DalviVan;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TutorialScrollToPosition : BehaviorNode
{
    public Vector3 WorldPosition { get; set; }
    public float Duration { get; set; }

    private InGameCameraBehaviour m_cameraBehaviour;

    private TutorialScrollToPosition()
    {
    }

    protected override BehaviorStatus OnStart()
    {
        // Coordinates are formatted with the invariant culture, which t_scrollToPosition parses;
        // the command parser sees four space-separated values.
        string args = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", WorldPosition.x, WorldPosition.y, WorldPosition.z, Duration);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_scrollToPosition " + args);

        m_cameraBehaviour = Camera.main.GetComponent<InGameCameraBehaviour>();

        return base.OnStart();
    }

    /// <summary>
    /// Needs at least two entries, Position and Duration; a missing key makes the Dictionary
    /// indexer throw. Example: Position '1, 2.5, 3' loses its spaces and splits on commas into 1,
    /// 2.5 and 3; with Duration '0.5' the node later queues 't_scrollToPosition 1 2.5 3 0.5'.
    /// </summary>
    public static TutorialScrollToPosition Create(Dictionary<string, string> args)
    {
        TutorialScrollToPosition node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 1)
        {
            node = new TutorialScrollToPosition();
            Vector3 position = new Vector3();
            string[] coords = args["Position"].Replace(" ", "").Split(',');
            // Values are parsed with the invariant culture, so "1.5" reads the same on every locale.
            position.x = float.Parse(coords[0], CultureInfo.InvariantCulture);
            position.y = float.Parse(coords[1], CultureInfo.InvariantCulture);
            position.z = float.Parse(coords[2], CultureInfo.InvariantCulture);
            node.WorldPosition = position;
            node.Duration = float.Parse(args["Duration"], CultureInfo.InvariantCulture);
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialScrollToPosition");
        }

        return node;
    }
}
public class TutorialSelectBuilding : BehaviorNode
{
    public int BuildingEntityId { get; set; }

    private TutorialSelectBuilding()
    {
    }

    /// <summary>
    /// The building lookup and selection happen once, from OnStart.
    /// </summary>
    protected override BehaviorStatus OnStart()
    {
        FindBuildingAndExecute();

        return base.OnStart();
    }

    /// <summary>
    /// Any one entry passes the count check, but BuildingEntityId must be among the keys.
    /// </summary>
    public static TutorialSelectBuilding Create(Dictionary<string, string> args)
    {
        TutorialSelectBuilding node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            int id = 0;
            node = new TutorialSelectBuilding();

            // A value that is not an integer leaves BuildingEntityId at 0 instead of throwing.
            if (int.TryParse(args["BuildingEntityId"], out id))
            {
                node.BuildingEntityId = id;
            }
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSelectBuilding");
        }
        return node;
    }

    /// <summary>
    /// Maps the building entity id to the player's building id and selects that building; a result
    /// of -1 means none was found, and then nothing is queued.
    /// </summary>
    private void FindBuildingAndExecute()
    {
        int playerBuildingId = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetPlayerBuildingIDByBuildingEntityId(BuildingEntityId, true);
        if (playerBuildingId == -1)
        {
            return;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_selectBuilding " + playerBuildingId);
    }
}
public class TutorialSetCameraPosition : BehaviorNode
{
    public Vector3 WorldPosition { get; set; }

    private InGameCameraBehaviour m_cameraBehaviour;

    private TutorialSetCameraPosition()
    {
    }

    protected override BehaviorStatus OnStart()
    {
        string args = string.Format("{0} {1} {2}", WorldPosition.x, WorldPosition.y, WorldPosition.z);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_setCameraPosition " + args);

        m_cameraBehaviour = Camera.main.GetComponent<InGameCameraBehaviour>();

        return base.OnStart();
    }

    /// <summary>
    /// Reads Position the same way as TutorialScrollToPosition but takes no duration: '10, 0, 5'
    /// leads to the command 't_setCameraPosition 10 0 5'.
    /// </summary>
    public static TutorialSetCameraPosition Create(Dictionary<string, string> args)
    {
        TutorialSetCameraPosition node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialSetCameraPosition();
            Vector3 position = new Vector3();
            string[] coords = args["Position"].Replace(" ", "").Split(',');
            position.x = float.Parse(coords[0]);
            position.y = float.Parse(coords[1]);
            position.z = float.Parse(coords[2]);
            node.WorldPosition = position;
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSetCameraPosition");
        }

        return node;
    }
}
public class TutorialSetFocus : BehaviorNode
{
    public string Id { get; set; }

    private TutorialSetFocus()
    {
    }

    /// <summary>
    /// Fails without queuing anything when Id is null or empty; otherwise queues t_setFocus with
    /// the id and returns whatever the base tick returns.
    /// </summary>
    protected override BehaviorStatus OnTick()
    {
        if (string.IsNullOrEmpty(Id))
        {
            return BehaviorStatus.Failure;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_setFocus " + Id);

        return base.OnTick();
    }

    public static TutorialSetFocus Create(Dictionary<string, string> args)
    {
        TutorialSetFocus node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialSetFocus();
            // Create needs an Id key; an empty value passes here and is caught by the check in
            // OnTick instead.
            node.Id = args["Id"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSetFocus");
        }

        return node;
    }
}

public class TutorialSetNextSequence : BehaviorNode
{
    public string Id { get; set; }

    private TutorialSetNextSequence()
    {
    }

    /// <summary>
    /// Hands the id to TutorialEngine.SetNextSequence and reports Success on the same tick.
    /// </summary>
    protected override BehaviorStatus OnTick()
    {
        TutorialEngine.Instance.SetNextSequence(Id);
        return BehaviorStatus.Success;
    }

    public static TutorialSetNextSequence Create(Dictionary<string, string> args)
    {
        TutorialSetNextSequence node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialSetNextSequence();
            node.Id = args["Id"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSetNextSequence");
        }

        return node;
    }
}

public class TutorialSetSkipProperties : BehaviorNode
{
    public string SkipProgress { get; set; }
    public bool ReturnToEditMode { get; set; }

    private TutorialSetSkipProperties()
    {
    }

    /// <summary>
    /// Stores SkipProgress on the engine as given; the ReturnToEditMode custom property is written
    /// only when the flag is true, so a false flag leaves any existing entry untouched.
    /// </summary>
    protected override BehaviorStatus OnTick()
    {
        TutorialEngine.Instance.SkipProgress = SkipProgress;

        if (ReturnToEditMode)
        {
            TutorialEngine.Instance.CustomProperties.Add_Bool("ReturnToEditMode", ReturnToEditMode, true);
        }

        return base.OnTick();
    }

    /// <summary>
    /// SkipProgress is required; ReturnToEditMode is optional and goes through bool.Parse, which
    /// accepts 'true' or 'false' in any letter case and throws on anything else.
    /// </summary>
    public static TutorialSetSkipProperties Create(Dictionary<string, string> args)
    {
        TutorialSetSkipProperties node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialSetSkipProperties();
            node.SkipProgress = args["SkipProgress"];
            if (args.ContainsKey("ReturnToEditMode"))
            {
                node.ReturnToEditMode = bool.Parse(args["ReturnToEditMode"]);
            }
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSetFocus");
        }

        return node;
    }
}

/// <summary>
/// Takes no arguments and has a public default constructor, so Create ignores its map.
/// </summary>
public class TutorialShowAllObjects : BehaviorNode
{
    protected override BehaviorStatus OnTick()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showAllObjects");

        return base.OnTick();
    }

    public static TutorialShowAllObjects Create(Dictionary<string, string> arguments)
    {
        return new TutorialShowAllObjects();
    }
}

public class TutorialShowObject : BehaviorNode
{
    public string Id { get; set; }

    private TutorialShowObject()
    {
    }

    protected override BehaviorStatus OnTick()
    {
        // A null or empty Id fails the node and queues nothing.
        if (string.IsNullOrEmpty(Id))
        {
            return BehaviorStatus.Failure;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showObject " + Id);

        return base.OnTick();
    }

    public static TutorialShowObject Create(Dictionary<string, string> args)
    {
        TutorialShowObject node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialShowObject();
            node.Id = args["Id"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialShowObject");
        }

        return node;
    }
}

public class TutorialShowObjects : BehaviorNode
{
    public string Ids { get; set; }

    private TutorialShowObjects()
    {
    }

    protected override BehaviorStatus OnTick()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showObjects " + GetIdsList());

        return base.OnTick();
    }

    public static TutorialShowObjects Create(Dictionary<string, string> args)
    {
        TutorialShowObjects node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialShowObjects();
            node.Ids = args["Ids"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialShowObjects");
        }

        return node;
    }

    /// <summary>
    /// Example: Ids 'tree, rock,hut' becomes 'tree rock hut', queued as 't_showObjects tree rock
    /// hut'.
    /// </summary>
    private string GetIdsList()
    {
        // remove whitespaces and replace commas with spaces so list can be properly handle on command level
        return Ids.Replace(" ", "").Replace(",", " ");
    }
}

public class TutorialShowOnlyObjects : BehaviorNode
{
    public string Ids { get; set; }

    private TutorialShowOnlyObjects()
    {
    }

    protected override BehaviorStatus OnTick()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showOnlyObjects " + GetIdsList());

        return base.OnTick();
    }

    public static TutorialShowOnlyObjects Create(Dictionary<string, string> args)
    {
        TutorialShowOnlyObjects node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialShowOnlyObjects();
            node.Ids = args["Ids"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialShowOnlyObjects");
        }

        return node;
    }

    /// <summary>
    /// Same transform as TutorialShowObjects: 'a, b' yields 't_showOnlyObjects a b'.
    /// </summary>
    private string GetIdsList()
    {
        // remove whitespaces and replace commas with spaces so list can be properly handle on command level
        return Ids.Replace(" ", "").Replace(",", " ");
    }
}

public class TutorialShowOnlyObject : BehaviorNode
{
    public string Id { get; set; }

    private TutorialShowOnlyObject()
    {
    }

    /// <summary>
    /// Unlike TutorialShowObject, an empty Id is not rejected here; the command line is queued as
    /// it stands.
    /// </summary>
    protected override BehaviorStatus OnTick()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showOnlyObject " + Id);

        return base.OnTick();
    }

    public static TutorialShowOnlyObject Create(Dictionary<string, string> args)
    {
        TutorialShowOnlyObject node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialShowOnlyObject();
            node.Id = args["Id"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialShowOnlyObject");
        }

        return node;
    }
}

public class TutorialSpawnEnemySpell : BehaviorNode
{
    public string UnitEntityId { get; set; }
    public int GridPosX { get; set; }
    public int GridPosY { get; set; }

    private TutorialSpawnEnemySpell()
    {
    }

    /// <summary>
    /// The spawn is queued from OnStart, whereas the show commands above queue from OnTick.
    /// </summary>
    protected override BehaviorStatus OnStart()
    {
        string args = string.Format("{0} {1} {2}", UnitEntityId, GridPosX, GridPosY);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_spawnEnemySpell " + args);

        return base.OnStart();
    }

    /// <summary>
    /// Needs at least two entries, SpellId and GridPosition. GridPosition '3, 4' loses its spaces
    /// and splits into X 3 and Y 4, so the node queues 't_spawnEnemySpell &lt;SpellId&gt; 3 4'; a
    /// non-integer coordinate makes int.Parse throw.
    /// </summary>
    public static TutorialSpawnEnemySpell Create(Dictionary<string, string> args)
    {
        TutorialSpawnEnemySpell node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 1)
        {
            node = new TutorialSpawnEnemySpell();
            node.UnitEntityId = args["SpellId"];
            string[] coords = args["GridPosition"].Replace(" ", "").Split(',');
            node.GridPosX = int.Parse(coords[0]);
            node.GridPosY = int.Parse(coords[1]);
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSpawnEnemySpell");
        }

        return node;
    }
}

public class TutorialSpawnEnemyUnits : BehaviorNode
{
    public string UnitEntityId { get; set; }
    public int GridPosX { get; set; }
    public int GridPosY { get; set; }

    private TutorialSpawnEnemyUnits()
    {
    }

    protected override BehaviorStatus OnStart()
    {
        string args = string.Format("{0} {1} {2}", UnitEntityId, GridPosX, GridPosY);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_spawnEnemyUnits " + args);

        return base.OnStart();
    }

    /// <summary>
    /// Same parsing as TutorialSpawnEnemySpell, but the id comes from the UnitEntityId key.
    /// </summary>
    public static TutorialSpawnEnemyUnits Create(Dictionary<string, string> args)
    {
        TutorialSpawnEnemyUnits node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 1)
        {
            node = new TutorialSpawnEnemyUnits();
            node.UnitEntityId = args["UnitEntityId"];
            string[] coords = args["GridPosition"].Replace(" ", "").Split(',');
            node.GridPosX = int.Parse(coords[0]);
            node.GridPosY = int.Parse(coords[1]);
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialSpawnEnemyUnits");
        }

        return node;
    }
}

public class TutorialStartBattle : BehaviorNode
{
    public string Attacker { get; set; }
    public string Defender { get; set; }
    public string AttackerBundle { get; set; }
    public string DefenderBundle { get; set; }

    private TutorialStartBattle()
    {
    }

    /// <summary>
    /// Switches to preload mode before queuing the battle load, then listens for MapLoadedPrefabs
    /// so warm-up is finished once the map's prefabs are loaded. Arguments go out in attacker,
    /// attacker bundle, defender, defender bundle order.
    /// </summary>
    protected override BehaviorStatus OnStart()
    {
        PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        phoenixGame.CommandsManager.QueueCommandLine("g_switchMode preload");

        string args = string.Format("{0} {1} {2} {3}", Attacker, AttackerBundle, Defender, DefenderBundle);
        phoenixGame.CommandsManager.QueueCommandLine("g_loadBattle " + args);

        // The handler is attached after both commands are queued and stays attached until the
        // first MapLoadedPrefabs event.
        phoenixGame.MapLoadedPrefabs += OnMapLoaded;

        return base.OnStart();
    }

    /// <summary>
    /// All four keys are read, so the map needs Attacker, AttackerBundle, Defender and
    /// DefenderBundle even though the count check asks for only two entries.
    /// </summary>
    public static TutorialStartBattle Create(Dictionary<string, string> args)
    {
        TutorialStartBattle node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 1)
        {
            node = new TutorialStartBattle();
            node.Attacker = args["Attacker"];
            node.AttackerBundle = args["AttackerBundle"];
            node.Defender = args["Defender"];
            node.DefenderBundle = args["DefenderBundle"];
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialStartBattle");
        }

        return node;
    }

    /// <summary>
    /// Unsubscribes itself first, so only the first map load after OnStart queues g_warmUpFinish.
    /// </summary>
    private void OnMapLoaded()
    {
        PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        phoenixGame.MapLoadedPrefabs -= OnMapLoaded;
        phoenixGame.CommandsManager.QueueCommandLine("g_warmUpFinish");
    }
}

public class TutorialStopPointingAt : BehaviorNode
{
    private TutorialStopPointingAt()
    {
    }

    protected override BehaviorStatus OnStart()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_stopPointingAt");

        return base.OnStart();
    }

    public static TutorialStopPointingAt Create(Dictionary<string, string> args)
    {
        return new TutorialStopPointingAt();
    }
}

public class TutorialWaitForEvent : BehaviorNode
{
    /// <summary>
    /// Comma-separated parts of the Event attribute, with the event name first and its parameters
    /// after: 'BuildingActionEnd,12' gives ['BuildingActionEnd', '12'].
    /// </summary>
    public string[] EventArgs { get; set; }

    /// <summary>
    /// Starts as Running; the event handlers or the state poll in OnTick set it to Success.
    /// </summary>
    private BehaviorStatus m_status = BehaviorStatus.Running;

    private TutorialWaitForEvent()
    {
    }

    /// <summary>
    /// Subscribes to the game events and returns m_status, which is Running on the first start.
    /// </summary>
    protected override BehaviorStatus OnStart()
    {
        AttachEvents();
        return m_status;
    }

    /// <summary>
    /// There are two routes to success: a handler may already have set m_status from an event, or
    /// ValidateCommands finds the game already in the awaited state. Handlers are detached only
    /// here, on the first tick that sees Success.
    /// </summary>
    protected override BehaviorStatus OnTick()
    {
        if (ValidateCommands())
        {
            m_status = BehaviorStatus.Success;
        }

        if (m_status == BehaviorStatus.Success)
        {
            DettachEvents();
        }

        return m_status;
    }

    /// <summary>
    /// Only the Event key is read; any other entries are ignored.
    /// </summary>
    public static TutorialWaitForEvent Create(Dictionary<string, string> args)
    {
        TutorialWaitForEvent node = null;
        bool hasArgs = args != null;
        int argsCount = hasArgs ? args.Count : 0;

        if (argsCount > 0)
        {
            node = new TutorialWaitForEvent();
            node.EventArgs = GetArgs(args["Event"]);
        }
        else
        {
            PhoenixLog.LogError("Invalid number of arguments for TutorialStartOnEvent");
        }

        return node;
    }

    private void ValidateCommand(string[] args)
    {
        if (args[0] == EventArgs[0] || args.Length < EventArgs.Length)
        {
            return;
        }

        for (int i = 0; i < EventArgs.Length; i++)
        {
            if (args[i] != EventArgs[i])
            {
                return;
            }
        }

        m_status = BehaviorStatus.Success;
    }

    /// <summary>
    /// Splits on commas without trimming, so spaces around a part stay in it.
    /// </summary>
    private static string[] GetArgs(string command)
    {
        return command.Split(',');
    }

    /// <summary>
    /// Attaches one handler per awaited event kind; DettachEvents removes the same six so the node
    /// stops reacting after success.
    /// </summary>
    private void AttachEvents()
    {
        PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        phoenixGame.MapLoadedPrefabs += MapLoadedHandler;
        phoenixGame.BattleStart += BattleStartHandler;
        phoenixGame.GlobalGameStateChanged += OnGameStateChanged;
        phoenixGame.PlayerNameChanged += OnPlayerNameChanged;
        phoenixGame.ActorBuildingActionEnd += OnActorBuildingActionEnd;
        phoenixGame.MissionRewardCollected += OnMissionRewardCollected;
    }

    private void DettachEvents()
    {
        PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        phoenixGame.MapLoadedPrefabs -= MapLoadedHandler;
        phoenixGame.BattleStart -= BattleStartHandler;
        phoenixGame.GlobalGameStateChanged -= OnGameStateChanged;
        phoenixGame.PlayerNameChanged -= OnPlayerNameChanged;
        phoenixGame.ActorBuildingActionEnd -= OnActorBuildingActionEnd;
        phoenixGame.MissionRewardCollected -= OnMissionRewardCollected;
    }

    /// <summary>
    /// Any collected mission reward counts; the mission id and type are not compared.
    /// </summary>
    private void OnMissionRewardCollected(int missionId, string type)
    {
        if (EventArgs[0] == "CollectMissionReward")
        {
            m_status = BehaviorStatus.Success;
        }
    }

    private void OnActorBuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int param)
    {
        // Only an UPGRADE action ending on the building whose ID equals EventArgs[1] counts;
        // because && short-circuits, int.Parse runs only after the name and action match.
        if (EventArgs[0] == "BuildingActionEnd" && action == PlayerMapBuilding.BuildingAction.UPGRADE && actor.PlayerMapBuilding.ID == int.Parse(EventArgs[1]))
        {
            m_status = BehaviorStatus.Success;
        }
    }

    private void OnPlayerNameChanged(string name)
    {
        if (EventArgs[0] == "PlayerNameChanged")
        {
            m_status = BehaviorStatus.Success;
        }
    }

    /// <summary>
    /// MapLoaded and BattleStart succeed on any occurrence of their event, with no parameters
    /// compared.
    /// </summary>
    private void MapLoadedHandler()
    {
        if (EventArgs[0] == "MapLoaded")
        {
            m_status = BehaviorStatus.Success;
        }
    }

    private void BattleStartHandler()
    {
        if (EventArgs[0] == "BattleStart")
        {
            m_status = BehaviorStatus.Success;
        }
    }

    /// <summary>
    /// Only edit and attack mode have matching event names; other states leave m_status unchanged.
    /// </summary>
    private void OnGameStateChanged(PhoenixGame.GameState state)
    {
        if (state == PhoenixGame.GameState.EditMode && EventArgs[0] == "EnterEditMode")
        {
            m_status = BehaviorStatus.Success;
        }
        else if (state == PhoenixGame.GameState.AttackMode && EventArgs[0] == "EnterAttackMode")
        {
            m_status = BehaviorStatus.Success;
        }
    }

    /// <summary>
    /// Polls the current state so an awaited state reached before the node started still counts. In
    /// edit mode both EnterEditMode and MapLoaded are satisfied. BattleStart needs attack mode and
    /// a running battle. A missing game instance counts as not yet reached.
    /// </summary>
    private bool ValidateCommands()
    {
        PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null) return false;

        PhoenixGame.GameState state = phoenixGame.GlobalGameState;
        if (state == PhoenixGame.GameState.EditMode)
        {
            if (EventArgs[0] == "EnterEditMode" || EventArgs[0] == "MapLoaded")
            {
                return true;
            }
        }
        else if (state == PhoenixGame.GameState.AttackMode && EventArgs[0] == "EnterAttackMode")
        {
            return true;
        }
        else if (EventArgs[0] == "BattleStart" && state == PhoenixGame.GameState.AttackMode && phoenixGame.BattleManager != null && phoenixGame.BattleManager.BattleState == BattleManager.State.Running)
        {
            return true;
        }

        return false;
    }
}
