/*
 * Builds a strip mesh along the map's z axis and shows it only in attack or replay mode. Each game
 * tick supplies a new border x, and Update blends the object's x from the previous value to the
 * new one over the fixed tick length. Update then drapes every vertex onto the red or blue terrain
 * height, depending on which side of a fixed x line it sits. Start must build the mesh first,
 * since Update reads it.
 */
using UnityEngine;

using DalviVan;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class TerritoryBorder: MonoBehaviour {

	[SerializeField]
	private float m_width = 1.0f;
	
	[SerializeField]
	private float m_cellSize = 2.0f;
	
	[SerializeField]
	private int m_mapHeight = 32;
	
	[SerializeField]
	private int m_mapWidth = 42;

	[SerializeField]
	private float m_yOffset = 0.2f;

	private bool m_enabled = true;

	private Mesh m_mesh = null;
	private MeshFilter m_meshFiler = null;
	private MeshRenderer m_meshRenderer = null;

	/// <summary>
	/// Border x at the previous tick and at the latest tick; Update interpolates between them.
	/// </summary>
	private float m_lastX = 0.0f;
	private float m_targetX = 0.0f;

	/// <summary>
	/// Seconds since the latest tick, divided by the fixed tick length to give the blend weight;
	/// 0.05 s into a 0.1 s tick places the border halfway.
	/// </summary>
	private float m_blendTime = 0.0f;

	/// <summary>
	/// Cached copy of the mesh vertices. Their x and z stay in local space, and only y is rewritten
	/// each frame.
	/// </summary>
	private Vector3[] m_vertices = null;

	private void Start() 
	{
		m_meshFiler = GetComponent<MeshFilter>();
		m_meshRenderer = GetComponent<MeshRenderer>();
		
		RecreateMesh();

		// Without a running game framework the border stays visible and subscribes to no game
		// events.
		if(PhoenixGameFramworkBehavior.Instance != null)
		{
			m_enabled = false;
			m_meshRenderer.enabled = m_enabled;

			Phoenix.PhoenixGame gameInst = PhoenixGameFramworkBehavior.Instance.GameInstance;
			gameInst.GlobalGameStateChanged += OnGlobalGameStateChanged;
			gameInst.Ticked += OnTicked;
		}
	}

	void OnTicked()
	{
		Phoenix.PhoenixGame gameInst = PhoenixGameFramworkBehavior.Instance.GameInstance;
		if (gameInst.BattleManager != null && gameInst.BattleManager.TerritoryBorder != null)
		{
			// Moves the old target into the start point and restarts the blend, so the border
			// slides between tick values.
			m_lastX = m_targetX;
			m_targetX = gameInst.BattleManager.TerritoryBorder.m_borderProgress;

			m_blendTime = 0.0f;
		}
	}

	void OnGlobalGameStateChanged(Phoenix.PhoenixGame.GameState state)
	{
		// Any other state hides the renderer.
		m_enabled = state == Phoenix.PhoenixGame.GameState.AttackMode || state == Phoenix.PhoenixGame.GameState.ReplayMode;
		m_meshRenderer.enabled = m_enabled;

		int minVal = Phoenix.PhoenixGame.CurrentGameData.TerritoryMapMinBorder;

		Vector3 pos = transform.position;
		// Snaps the border and both blend ends to the minimum border column, so no blend starts
		// from a stale position; a cell size of 2 and a minimum border of 10 put it at x 20.
		m_lastX = m_targetX = pos.x = Phoenix.PhoenixGame.CurrentGameData.CellSize * minVal;

		transform.position = pos;

		m_blendTime = 0.0f;
	}
	
	void Update()
	{
		TerrainBehaviour redTerrain = null;
		TerrainBehaviour blueTerrain = null;

		if (PhoenixGameFramworkBehavior.Instance != null)
		{
			PhoenixGameFramworkBehavior phoenixBehavior = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
			redTerrain = phoenixBehavior.Terrain0;
			blueTerrain = phoenixBehavior.Terrain1;

			Phoenix.PhoenixGame gameInst = PhoenixGameFramworkBehavior.Instance.GameInstance;
			// Computed every frame; the position is only changed while a battle with a territory
			// border exists.
			float lerpValue = m_blendTime / PhoenixGameFramworkBehavior.Instance.GameInstance.Timer.FixedDeltaTimeInSeconds;
			if (gameInst.BattleManager != null && gameInst.BattleManager.TerritoryBorder != null)
			{
				Vector3 boarderPos = transform.position;
				boarderPos.x = m_lastX * (1.0f - lerpValue) + m_targetX * lerpValue;
				transform.position = boarderPos;
			}
		}

		// Terrain heights are needed below; without both terrains the mesh is left as it is.
		if (redTerrain == null || blueTerrain == null)
		{
			return;
		}

		// Re-reads the vertices when the cache is empty or the vertex count no longer matches the
		// mesh.
		if (m_vertices == null || m_vertices.Length != m_mesh.vertexCount)
		{
			m_vertices = m_mesh.vertices;
		}

		// Apply offset.
		float borderX = m_mapWidth * m_cellSize;
		float offsetX = transform.position.x;

		for (int i = 0; i < m_vertices.Length; ++i)
		{
			Vector3 vertexPos = m_vertices[i];
			// Only the sampling copy is shifted to world x; the stored vertex keeps its local x,
			// so the offset is not added again next frame.
			vertexPos.x += offsetX;

			if (vertexPos.x < borderX)
			{
				m_vertices[i].y = redTerrain.GetHeight( vertexPos, false ) + m_yOffset;
			}
			else
			{
				m_vertices[i].y = blueTerrain.GetHeight( vertexPos, true ) + m_yOffset;
			}
		}

		m_mesh.vertices = m_vertices;
		// Advances the blend in frame time until OnTicked resets it to zero.
		m_blendTime += Time.deltaTime;
	}

	/// <summary>
	/// Creates a ladder of (m_mapHeight + 1) rows with two vertices each, one row per cell edge
	/// along z; a height of 32 gives 33 rows, 66 vertices and 64 triangles.
	/// </summary>
	private void RecreateMesh()
	{
		m_mesh = new Mesh();
		m_mesh.name = "TerritoryBorderMesh";

		m_meshFiler.sharedMesh = m_mesh;
		
		float halfWidth = m_width * 0.5f;

		System.Collections.Generic.List<Vector3> vertices = new System.Collections.Generic.List<Vector3>((m_mapHeight + 1) * 2);
		System.Collections.Generic.List<Vector2> uvs = new System.Collections.Generic.List<Vector2>((m_mapHeight + 1) * 2);
		System.Collections.Generic.List<Color> colors = new System.Collections.Generic.List<Color>((m_mapHeight + 1) * 2);

		for (int z = 0; z <= m_mapHeight; ++z)
		{
			vertices.Add(new Vector3(-halfWidth, 0.0f, z * m_cellSize));
			vertices.Add(new Vector3(halfWidth, 0.0f, z * m_cellSize));

			// v equals the row number, so the texture coordinate advances by one per cell.
			uvs.Add(new Vector2(0.0f, z));
			uvs.Add(new Vector2(1.0f, z));

			// The first and last rows get zero alpha while inner rows are opaque white.
			if (z == 0 || z == m_mapHeight)
			{
				colors.Add(new Color(1.0f, 1.0f, 1.0f, 0.0f));
				colors.Add(new Color(1.0f, 1.0f, 1.0f, 0.0f));
			}
			else
			{
				colors.Add(Color.white);
				colors.Add(Color.white);
			}
		}

		System.Collections.Generic.List<int> triangles = new System.Collections.Generic.List<int>(m_mapHeight * 2 * 6);
		// Quad z joins vertices 2z to 2z+3 as triangles (2z, 2z+1, 2z+2) and (2z+2, 2z+1, 2z+3);
		// for z = 0 that is 0,1,2 and 2,1,3.
		for (int z = 0; z < m_mapHeight; ++z)
		{
			triangles.Add((z * 2) + 0);
			triangles.Add((z * 2) + 1);
			triangles.Add((z * 2) + 2);

			triangles.Add((z * 2) + 2);
			triangles.Add((z * 2) + 1);
			triangles.Add((z * 2) + 3);
		}

		m_mesh.Clear();
		m_mesh.vertices = vertices.ToArray();
		m_mesh.uv = uvs.ToArray();
		m_mesh.colors = colors.ToArray();
		m_mesh.triangles = triangles.ToArray();
	}
}
