/*
 * Draws a debug view of the map's navigation mesh. Start registers the g_showNavMeshDebug console
 * command and builds a child object whose mesh fans each polygon into colored triangles. Update
 * traces each polygon's rectangle and each vertex normal as lines. OnGUI prints mesh statistics
 * and shows tuning sliders while the HUD is enabled. Update reads m_map.NavMesh and m_navMeshDebug
 * with no null checks, so both must exist once Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using GameFramework = DalviVan.GameFramework;

public class MapBehavior : MonoBehaviour
{
    #region CHILD_TYPES

    public enum GridType
    {
        Navmesh,
        StaticActors
    }

    public enum ShowMapIdType
    {
        ActorUniqueId,
        PlayerDataUniqueId,
        BuildingEntityId,
        BuildingId
    }

    #endregion

    public Map m_map;
    private GameObject m_mapGameObject;

    [HideInInspector]
    public GameObject m_navMeshDebug;

    public bool m_showDebugInfo = false;
    public bool m_debugPath = false;
    public GridType m_gridType = GridType.Navmesh;

    private UnityEngine.Color[] m_cellColors = new UnityEngine.Color[] { Color.white, Color.red };

    [HideInInspector]
    public Vector3 m_pathDebugStart = new Vector3(10.0f, 0.15f, 10.0f);
    [HideInInspector]
    public Vector3 m_pathDebugEnd = new Vector3(20.0f, 0.15f, 20.0f);
    [HideInInspector]
    public long m_pathLength = 0;

    private long m_lastNavUpdateTime = 0;
    private long m_pthfinderTime = 0;

    public bool m_pauseTime;
    public ShowMapIdType m_showMapIdType = ShowMapIdType.PlayerDataUniqueId;

    /// <summary>
    /// Replaces any earlier overlay object with a fresh child that has its own mesh and material,
    /// then fills the mesh. The MeshFilter has to be added before UpdateNavMeshDebug runs, because
    /// that method fetches it.
    /// </summary>
    private void ReCreateNavMeshDebug()
    {
        if (m_navMeshDebug != null)
        {
            Destroy(m_navMeshDebug);
            m_navMeshDebug = null;
        }

        m_navMeshDebug = new GameObject();
        m_navMeshDebug.transform.parent = transform;
        m_navMeshDebug.name = "_NavMeshDebug";
        // A height of 0.15 places the overlay just above the 0.1 height that RecreateMap gives the
        // map object.
        m_navMeshDebug.transform.localPosition = new Vector3(0, 0.15f, 0);

        Mesh mesh = new Mesh();

        MeshRenderer meshRenderer = m_navMeshDebug.AddComponent<MeshRenderer>();
        // Sprites/Default draws vertex colors, so each triangle's colors come from
        // UpdateNavMeshDebug; the 0.75 alpha tint makes the overlay translucent.
        meshRenderer.material = new Material(Shader.Find("Sprites/Default"));
        meshRenderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.75f);

        MeshFilter meshFilter = m_navMeshDebug.AddComponent<MeshFilter>();
        meshFilter.mesh = mesh;

        UpdateNavMeshDebug();
    }

    /// <summary>
    /// Returns the number of polygons that share a vertex, capped at 8 and divided by 4, giving a
    /// value from 0 to 2. For example, a vertex in 2 polygons gives 0.5. Color.Lerp clamps values
    /// above 1, so any vertex shared by 4 or more polygons gets the full second color.
    /// </summary>
    private float ComputeColorFactorForNavMesh(int vertIndex)
    {
        float length = m_map.NavMesh.VerticesPolygons[vertIndex].Count;
        float factor = length > 8 ? 8 : length;
        return factor / 4;
    }

    /// <summary>
    /// Rebuilds the overlay mesh in place. Each polygon becomes a fan of triangles from its
    /// rectangle center to each edge. Every triangle gets three vertices of its own, so colors are
    /// never blended across triangles.
    /// </summary>
    public void UpdateNavMeshDebug()
    {
        List<Vector3> vertices = new List<Vector3>();
        List<Color> colors = new List<Color>();
        List<int> tris = new List<int>(m_map.NavMesh.Polygons.Length * 3);

        // Keeps one random color per occupying actor, so every cell of the same actor shares a
        // color.
        Dictionary<int, Color> actorToColorMap = new Dictionary<int, Color>(100);

        for (int i = 0; i < m_map.NavMesh.Polygons.Length; i++)
        {
            Color firstColor = new Color(0.25f, 0.5f, 0.4f);
            Color secondColor = new Color(0.25f, 0.4f, 0.25f);

            // The loop runs j from 1 to Count, and the modulo wraps the last edge back to the
            // first vertex. With 4 indices the edges are (0,1), (1,2), (2,3) and (3,0).
            for (int j = 1; j < m_map.NavMesh.Polygons[i].indices.Count + 1; j++)
            {
                // Index of the first of the three vertices added next; the triangle indices below
                // refer to it.
                int vertsCount = vertices.Count;
                vertices.Add(m_map.NavMesh.Polygons[i].rect.rect.center);
                vertices.Add(m_map.NavMesh.Vertices[m_map.NavMesh.Polygons[i].indices[j - 1]]);
                vertices.Add(m_map.NavMesh.Vertices[m_map.NavMesh.Polygons[i].indices[j % m_map.NavMesh.Polygons[i].indices.Count]]);

                // Flagged cells get one flat reddish color per triangle. Unflagged cells get a
                // green gradient that depends on how many polygons share each vertex.
                if (m_map.NavMesh.Polygons[i].rect.cellData.flags.flags != 0 && !m_debugPath)
                {
                    Color col = m_debugPath ? Color.yellow : new Color(1, UnityEngine.Random.value, UnityEngine.Random.value);

                    if (m_map.NavMesh.Polygons[i].rect.cellData.actor != null)
                    {
                        int cellActorId = m_map.NavMesh.Polygons[i].rect.cellData.actor.UniqueId;
                        if (actorToColorMap.ContainsKey(cellActorId))
                        {
                            col = actorToColorMap[cellActorId];

                        }
                        else
                        {
                            actorToColorMap.Add(cellActorId, col);
                        }
                    }

                    colors.Add(col);
                    colors.Add(col);
                    colors.Add(col);
                }
                else
                {
                    // The center vertex always gets firstColor, and the edge vertices shade toward
                    // secondColor.
                    colors.Add(firstColor);
                    colors.Add(Color.Lerp(firstColor, secondColor,
                        ComputeColorFactorForNavMesh(m_map.NavMesh.Polygons[i].indices[j - 1])));
                    colors.Add(Color.Lerp(firstColor, secondColor,
                        ComputeColorFactorForNavMesh(m_map.NavMesh.Polygons[i].indices[j % m_map.NavMesh.Polygons[i].indices.Count])));

                }

                tris.Add(vertsCount);
                tris.Add(vertsCount + 1);
                tris.Add(vertsCount + 2);
            }
        }

        // The nav mesh is 2D in x and y. This maps y onto world z and lays the mesh flat at height
        // 0.
        for (int i = 0; i < vertices.Count; ++i)
            vertices[i] = new Vector3(vertices[i].x, 0, vertices[i].y);

        Mesh mesh = m_navMeshDebug.GetComponent<MeshFilter>().mesh;
        // The old data is cleared first, and vertices are assigned before triangles, so the new
        // indices always refer to vertices that exist.
        mesh.Clear(false);
        mesh.vertices = vertices.ToArray();
        mesh.colors = colors.ToArray();
        mesh.triangles = tris.ToArray();
    }

    /// <summary>
    /// Does nothing when no map is assigned, which also leaves the overlay uncreated. The
    /// collisionCount argument is not read.
    /// </summary>
    private void RecreateMap(int collisionCount)
    {
        if (m_map == null)
        {
            return;
        }

        if (m_mapGameObject != null)
        {
            Destroy(m_mapGameObject);
        }

        m_mapGameObject = new GameObject();
        // The position is set before parenting. Assigning transform.parent keeps the world
        // position, so the 0.1 height is in world space, not relative to this object.
        m_mapGameObject.transform.localPosition = new Vector3(0, 0.1f, 0);
        m_mapGameObject.transform.parent = transform;

        ReCreateNavMeshDebug();
    }

    void Start()
    {
        // The help text shows the intended use: argument 1 turns the HUD on.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.RegisterCommand("g_showNavMeshDebug", ExecuteCommand_ShowDebugHud,
            "Command turns nav mesh debug hud on or off\r\n\tExample:\r\n\t\tg_showNavMeshDebug 1\r\n");

        RecreateMap(m_collisionsCount);
    }

    private void ExecuteCommand_ShowDebugHud(ConsoleCommandArgs commandArgs)
    {
        string[] args = commandArgs.Args;
        if (args.Length < 2)
        {
            return;
        }

        // args[1] is the value. "1", or "true" in any letter case, turns the HUD on, and any other
        // value turns it off. With fewer than two arguments the setting is left unchanged.
        m_showDebugInfo = (args[1] == "1") || (args[1].ToUpper() == "TRUE");
    }

    void Update()
    {
        // Lines are drawn relative to the overlay's transform so that they line up with the
        // overlay mesh, including its 0.15 height offset.
        var trans = m_navMeshDebug.transform;

        for (int i = 0; i < m_map.NavMesh.Polygons.Length; i++)
        {
            var a = new Vector3(m_map.NavMesh.Polygons[i].rect.rect.xMin, 0, m_map.NavMesh.Polygons[i].rect.rect.yMax);
            var b = new Vector3(m_map.NavMesh.Polygons[i].rect.rect.xMax, 0, m_map.NavMesh.Polygons[i].rect.rect.yMax);
            var c = new Vector3(m_map.NavMesh.Polygons[i].rect.rect.xMax, 0, m_map.NavMesh.Polygons[i].rect.rect.yMin);
            var d = new Vector3(m_map.NavMesh.Polygons[i].rect.rect.xMin, 0, m_map.NavMesh.Polygons[i].rect.rect.yMin);
            Debug.DrawLine(trans.TransformPoint(a), trans.TransformPoint(b), Color.blue);
            Debug.DrawLine(trans.TransformPoint(b), trans.TransformPoint(c), Color.blue);
            Debug.DrawLine(trans.TransformPoint(c), trans.TransformPoint(d), Color.blue);
            Debug.DrawLine(trans.TransformPoint(d), trans.TransformPoint(a), Color.blue);
        }

        for (int i = 0; i < m_map.NavMesh.Normals.Length; i++)
        {
            Vector3 vertEdge = new Vector3(m_map.NavMesh.Vertices[i].x, 0, m_map.NavMesh.Vertices[i].y);
            // Each normal is drawn 0.4 units long from its vertex. This assumes Normals has one
            // entry per vertex, in the same order as Vertices.
            Vector3 vertEdgeNormal = new Vector3(m_map.NavMesh.Vertices[i].x + m_map.NavMesh.Normals[i].x * 0.4f, 0, m_map.NavMesh.Vertices[i].y + m_map.NavMesh.Normals[i].y * 0.4f);

            Debug.DrawLine(trans.TransformPoint(vertEdge), trans.TransformPoint(vertEdgeNormal), Color.green);
        }
    }

    /// <summary>
    /// Averages x and y of the three points and fixes z at 0.1.
    /// </summary>
    private Vector3 ComputeTriCenter(Vector3 v0, Vector3 v1, Vector3 v2)
    {
        return new Vector3((v0.x + v1.x + v2.x) / 3, (v0.y + v1.y + v2.y) / 3, 0.1f);
    }

    private int m_collisionsCount = 100;
    public float m_moveAwayDistance = 0.1f;
    public bool m_simplifyPath = true;

    [Range(0.0f, 1.0f)]
    public float m_scoresRatio = 0.5f;

    void OnGUI()
    {
        // The HUD always shows while no game instance exists. Once one exists, it shows only when
        // m_showDebugInfo is set.
        if (GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null && !m_showDebugInfo)
        {
            return;
        }

        GUILayout.Label("CPU Count: " + GameFramework.GameBase.CPUCoresCount);

        if ((m_map != null) && (m_map.NavMesh != null))
        {
            // The slider's value is truncated to an int and only shown in the label. The "0.00"
            // format prints 100 as "100.00".
            int newCollisionCount = (int)GUILayout.HorizontalSlider(m_collisionsCount, 0, 600);
            GUILayout.Label("CollisionsCount: " + newCollisionCount.ToString("0.00"));

            GUILayout.Label("Polygons: " + m_map.NavMesh.Polygons.Length.ToString());
            GUILayout.Label("Vertices: " + m_map.NavMesh.Vertices.Length.ToString());
            GUILayout.Label("Path: " + m_pathLength.ToString());

            GUILayout.Label("UpdateTime: " + m_lastNavUpdateTime.ToString());
            GUILayout.Label("PathfinderTime: " + m_pthfinderTime.ToString());

            GUILayout.Label("MoveAwaySiatance: " + m_moveAwayDistance.ToString());
            m_moveAwayDistance = GUILayout.HorizontalSlider(m_moveAwayDistance, 0, 0.5f);

            m_simplifyPath = GUILayout.Toggle(m_simplifyPath, "SimplyfyPath");

            // The frame rate is estimated from the last frame alone: a deltaTime of 0.02 s shows
            // 50.
            GUILayout.Label("Fps: " + (1.0f / Time.deltaTime).ToString());
        }
    }
}
