/*
 * Builds runtime textures from a TerrainLayersMask asset, binds them to the terrain material and
 * rebuilds chunked grass meshes from the same data. In the layer mask texture, alpha gives height
 * through GetHeight, blue gives grass density, and green marks the footprints of buildings
 * integrated with the terrain. Two grid textures paint each building's cells in neutral, valid or
 * invalid colours. Start must create the textures before anything fills them, then subscribes to
 * game events that call UpdateBuildingLayer, either for a full rebuild or for a fast drag preview
 * that restores a cached baseline.
 */
using UnityEngine;
using System.Collections.Generic;

using Phoenix;
using DalviVan.GameFramework.Unity;

using Debug = UnityEngine.Debug;


[ExecuteInEditMode]
public class TerrainBehaviour : MonoBehaviour {
    /// <summary>
    /// World units covered by one grid cell; GetHeight and grass placement divide or multiply
    /// positions by it.
    /// </summary>
    [SerializeField]
    private float m_cellSize = 2.0f;

    /// <summary>
    /// Grid extent in cells; GetHeight mirrors rotated positions against it and ReCreateGrass sizes
    /// its chunk array from it.
    /// </summary>
    [SerializeField]
    private Vector2 m_size = new Vector2(128, 64);

    [SerializeField]
    private TerrainTextureSet m_textureSet;

    [SerializeField]
    private TerrainLayersMask m_layersMask;

    [SerializeField]
    private bool m_enableGrass = true;

    [SerializeField]
    private Mesh m_grassMesh;

    [SerializeField]
    private Material m_grassMaterial;

    //  Runtime generated
    private Texture2D m_layerMaskTexture;

    private MeshFilter m_meshFiler;
    private Renderer m_renderer;
    private MaterialPropertyBlock m_materialPropertyBlock;
    
    private Texture2D m_gridMaskTexture;
    private Texture2D m_gridSelectedMaskTexture;
    /// <summary>
    /// All-transparent pixels, width * height long, used to clear a grid texture in one SetPixels32
    /// call.
    /// </summary>
    private Color32[] m_gridTextureEmpty;

    /// <summary>
    /// Snapshot of the grid and layer mask with every unselected building drawn, built on the first
    /// selection update and restored on later ones; null means it must be rebuilt, which a full
    /// rebuild forces.
    /// </summary>
    private Color32[] m_gridTextureCurrent;
    private Color[] m_maskTextureCurrent;

    private GameObject m_grass;
    private GameObject[,] m_grassCells;
    /// <summary>
    /// Grass chunks are GRASS_CELL_SIZE by GRASS_CELL_SIZE tiles, so a footprint change regenerates
    /// only the chunks it touches.
    /// </summary>
    private const int GRASS_CELL_SIZE = 8;

    /// <summary>
    /// When true, selection updates return at once and 1 instead of 0 is passed to GetAllBuildings.
    /// </summary>
    public bool IsDefender { get; set; }
    
    public Texture2D GridMaskTexture
    {
        get { return m_gridMaskTexture; }
    }

    public Texture2D GridSelectedMaskTexture
    {
        get { return m_gridSelectedMaskTexture; }
    }

    /// <summary>
    /// Converts a world position to cell units, mirrors it when rotated, bilinearly samples the
    /// mask's alpha at the normalized position and maps it through HightMapMin and HightMapScale.
    /// Example: cell size 2 and pos (10, 0, 6) sample cell (5, 3); alpha 0.5 with min -1 and scale
    /// 4 gives 1. Returns 0 before the mask texture exists.
    /// </summary>
    public float GetHeight(Vector3 pos, bool rotated)
    {
        if (m_layerMaskTexture == null)
        {
            return 0.0f;
        }

        pos.x /= m_cellSize;
        pos.z /= m_cellSize;

        if (rotated)
        {
            // Rotated positions are reflected: x against twice the grid width, z against its
            // height.
            pos.x = 2f * m_size.x - pos.x;
            pos.z = m_size.y - pos.z;
        }

        Color col = m_layerMaskTexture.GetPixelBilinear(pos.x / m_layerMaskTexture.width, pos.z / m_layerMaskTexture.height);
        return m_layersMask.HightMapMin + col.a * m_layersMask.HightMapScale;
    }
    
    /// <summary>
    /// Paints a rectangle of cells, clipped to the texture, into the grid mask, and also into the
    /// selected mask when selected. With apply false the caller must call Apply itself, which lets
    /// batch callers upload once.
    /// </summary>
    public void FillBuilding(int x, int y, int sizeX, int sizeY, bool integration, bool rotated, bool selected = false, bool valid = true, bool apply = true, bool useSecondaryColor = false)
    {
        Color gridColor = selected ? PhoenixGame.CurrentGameData.GridValidColor : PhoenixGame.CurrentGameData.GridNeutralColor;
        Color invalidGridColor = useSecondaryColor ? PhoenixGame.CurrentGameData.GridSecondaryInvalidColor : PhoenixGame.CurrentGameData.GridInvalidColor;

        for (int i = y; i < (y + sizeY); ++i)
        {
            for (int j = x; j < (x + sizeX); ++j)
            {
                if (j >= 0 && i >= 0 && j < m_layerMaskTexture.width && i < m_layerMaskTexture.height)
                {
                    // Integrated buildings write green into the layer mask: 0.5 at the four
                    // corners, 0.85 along the border and 1.0 inside, with a border on an axis only
                    // when the footprint is longer than 2 on it. Example: a 3x3 at (0, 0) gives
                    // 0.5 at (0,0), 0.85 at (1,0) and 1.0 at (1,1); a 2x2 is all 1.0.
                    if (integration)
                    {
                        Color color = m_layerMaskTexture.GetPixel(j, i);
                        if ((sizeX > 2 && (j == x || j == (x + sizeX - 1))) || (sizeY > 2 && (i == y || i == (y + sizeY - 1))))
                        {
                            if (j == x && i == y || j == x + sizeX - 1 && i == y || j == x && i == y + sizeY - 1 || j == x + sizeX - 1 && i == y + sizeY - 1)
                            {
                                color.g = 0.5f;
                            }
                            else
                            {
                                color.g = 0.85f;
                            }
                        }
                        else
                        {
                            color.g = 1.0f;
                        }
                            
                        // Zero blue means zero grass density, so GenerateGrassCellMesh places
                        // nothing under the footprint.
                        color.b = 0.0f;

                        m_layerMaskTexture.SetPixel(j, i, color);
                    }

                    m_gridMaskTexture.SetPixel(j, i, valid ? gridColor : invalidGridColor);

                    if (selected)
                    {
                        m_gridSelectedMaskTexture.SetPixel(j, i, valid ? gridColor : invalidGridColor);
                    }
                }
            }
        }

        if (apply)
        {
            m_layerMaskTexture.Apply();
            m_gridMaskTexture.Apply();
            if (selected)
            {
                m_gridSelectedMaskTexture.Apply();
            }
        }
        
        // Regenerates only the grass chunks overlapping the rectangle, clamped to the chunk array;
        // x=10 with sizeX=4 spans chunk 1 to 14/8 = 1. The outer loop walks chunk columns and the
        // inner one chunk rows, matching GenerateGrassCellMesh(x, y).
        if(m_enableGrass && m_grassCells != null)
        {
            int minCellX = x / GRASS_CELL_SIZE;
            int minCellY = y / GRASS_CELL_SIZE;
            int maxCellX = (x + sizeX) / GRASS_CELL_SIZE;
            int maxCellY = (y + sizeY) / GRASS_CELL_SIZE;

            if (minCellX < 0) minCellX = 0;
            if (minCellY < 0) minCellY = 0;
            if (maxCellX >= m_grassCells.GetLength(0)) maxCellX = m_grassCells.GetLength(0) - 1;
            if (maxCellY >= m_grassCells.GetLength(1)) maxCellY = m_grassCells.GetLength(1) - 1;           

            for (int y2 = minCellX; y2 <= maxCellX; y2++)
                for (int x2 = minCellY; x2 <= maxCellY; x2++)
                    GenerateGrassCellMesh(y2, x2);
        }
    }

    /// <summary>
    /// For each cell under the footprint, redraws any static actor found there except checkedActor
    /// as selected and invalid in the secondary colour, without applying, so buildings under a
    /// moving one stand out. An actor covering several of these cells is drawn once per cell with
    /// the same result.
    /// </summary>
    private void MarkOverlappedBuildings(int x, int y, BuildingData buildingData, PhoenixActor checkedActor = null)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        for (int i = x; i < x + buildingData.SizeX; ++i)
        {
            for (int j = y; j < y + buildingData.SizeY; ++j)
            {
                PhoenixActor actor = game.Scene.StaticActors.GetActorAt(i, j);
                if (actor != null)
                {
                    if (checkedActor == null || actor.UniqueId != checkedActor.UniqueId)
                    {
                        BuildingData bData = actor.GetObjectData<BuildingData>();
                        FillBuilding(actor.PlayerMapBuilding.X, actor.PlayerMapBuilding.Y, bData.SizeX, bData.SizeY, bData.IntegrateWithTerrain, false, true, false, false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores the layer mask from the asset and clears both grid textures, without redrawing
    /// buildings.
    /// </summary>
    public void ResetBuildingLayer()
    {
        UpdateLayerMaskTexture();
    }

    public void UpdateBuildingLayer(bool handleSelection = false)
    {
        UpdateBuildingLayer(handleSelection, false, Vector3.zero, null);
    }

    /// <summary>
    /// handleSelection true takes the drag-preview path; false rebuilds from the asset and all
    /// buildings. handleCustomPos adds a preview footprint at position for buildingDataCustom,
    /// which must then be non-null.
    /// </summary>
    public void UpdateBuildingLayer(bool handleSelection, bool handleCustomPos, Vector3 position, BuildingData buildingDataCustom)
    {
        if (handleSelection && IsDefender)
        {
            return;
        }

        // The selected mask is cleared on both paths, so stale highlights never outlive an update.
        m_gridSelectedMaskTexture.SetPixels32(m_gridTextureEmpty);
        
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        float cellSize = PhoenixGame.CurrentGameData.CellSize;

        if (handleSelection)
        {
            // When no snapshot exists, the baseline is drawn once without per-building uploads,
            // then applied and captured.
            if(m_maskTextureCurrent == null || m_gridTextureCurrent == null)
            {
                UpdateLayerMaskTexture(false);
                
                List<PhoenixActor> bData = game.Scene.GetAllBuildings(IsDefender ? 1 : 0);
                for (int i = 0; i < bData.Count; ++i)
                {
                    PhoenixActor actor = bData[i];
                    if(!actor.IsSelected)
                    {
                        BuildingData building = actor.GetObjectData<BuildingData>();
                        int x = actor.PlayerMapBuilding.X;
                        int y = actor.PlayerMapBuilding.Y;
                        
                        FillBuilding(x, y, building.SizeX, building.SizeY, building.IntegrateWithTerrain, false, false, true, false, false);
                    }
                }

                m_layerMaskTexture.Apply();
                m_gridMaskTexture.Apply();

                m_maskTextureCurrent = m_layerMaskTexture.GetPixels();
                m_gridTextureCurrent = m_gridMaskTexture.GetPixels32();
            }

            // Later updates restore the snapshot instead of redrawing every building.
            m_layerMaskTexture.SetPixels(m_maskTextureCurrent);
            m_gridMaskTexture.SetPixels32(m_gridTextureCurrent);

            if (handleCustomPos)
            {
                // Snaps, converts to the footprint's corner, then truncates to cell indices with
                // the game data cell size; corner x 13.9 with cell size 2 is column 6.
                position = UIEditModeBehaviour.CalculateBuildingSnapPosition(position, buildingDataCustom);
                position = UIEditModeBehaviour.CalculateBuildingCornerPosition(position, buildingDataCustom);
                int x = (int)(position.x / cellSize);
                int y = (int)(position.z / cellSize);

                // Overlaps are marked first so the preview footprint, filled last, paints over
                // shared cells.
                MarkOverlappedBuildings(x, y, buildingDataCustom);

                bool valid = game.IsSelectionValid;
                FillBuilding(x, y, buildingDataCustom.SizeX, buildingDataCustom.SizeY, buildingDataCustom.IntegrateWithTerrain, false, true, valid, false);
            }

            for (int i = 0; i < game.Selection.Count; ++i)
            {
                PhoenixActor actor = game.Selection[i];
                // handleSelection is true on this path, so every actor in game.Selection is drawn
                // at the live position of its GameObject rather than its stored map position.
                if (handleSelection || !actor.IsSelected)
                {
                    BuildingData testData = actor.GetObjectData<BuildingData>();
                    
                    Vector3 corner = UIEditModeBehaviour.CalculateBuildingCornerPosition(UIEditModeBehaviour.CalculateBuildingSnapPosition(actor.GetUnityIntegrationData<GameObject>().GetComponent<BuildingActorBehaviour>().transform.position, testData), testData);

                    int x = (int)(corner.x / cellSize);
                    int y = (int)(corner.z / cellSize);

                    MarkOverlappedBuildings(x, y, testData, actor);

                    // Only a selected actor in a valid selection draws valid; anything else shows
                    // invalid.
                    bool valid = actor.IsSelected && game.IsSelectionValid;
                    FillBuilding(x, y, testData.SizeX, testData.SizeY, testData.IntegrateWithTerrain, false, true, valid, false);
                }
            }

            // One upload for all three textures after the batched fills.
            m_layerMaskTexture.Apply();
            m_gridMaskTexture.Apply();
            m_gridSelectedMaskTexture.Apply();
        }
        else
        {
            // Full rebuild: reset from the asset, draw every building neutral, upload once, then
            // drop the snapshot so the next drag rebuilds it from the new layout.
            UpdateLayerMaskTexture(false);

            List<PhoenixActor> bData = game.Scene.GetAllBuildings(IsDefender ? 1 : 0);
            for (int i = 0; i < bData.Count; ++i)
            {
                PhoenixActor actor = bData[i];
                BuildingData building = actor.GetObjectData<BuildingData>();
                int x = actor.PlayerMapBuilding.X;
                int y = actor.PlayerMapBuilding.Y;

                FillBuilding(x, y, building.SizeX, building.SizeY, building.IntegrateWithTerrain, false, false, true, false, false);
            }

            m_layerMaskTexture.Apply();
            m_gridMaskTexture.Apply();

            m_maskTextureCurrent = null;
            m_gridTextureCurrent = null;

            // Every grass chunk is regenerated because footprints anywhere may have changed blue
            // density.
            if (m_enableGrass && m_grassCells != null)
            { 
                for (int y2 = 0; y2 < m_grassCells.GetLength(0); y2++)
                    for (int x2 = 0; x2 < m_grassCells.GetLength(1); x2++)
                        GenerateGrassCellMesh(y2, x2);
            }
        }
    }

    /// <summary>
    /// Order matters: UpdateLayerMaskTexture does nothing while the textures are null. The early
    /// return leaves the events unsubscribed when the mask asset is missing or its size doesn't
    /// match.
    /// </summary>
    private void Start()
    {
        m_materialPropertyBlock = new MaterialPropertyBlock();

        m_meshFiler = GetComponent<MeshFilter>();
        m_renderer = GetComponent<Renderer>();

        FixPositionAndScaleOfSubMesh();
        CreateLayerMaskTexture();

        if (m_layerMaskTexture == null || m_layerMaskTexture.width != m_layersMask.Width || m_layerMaskTexture.height != m_layersMask.Height)
            return;

        UpdateLayerMaskTexture();
        ApplyMaterialParameters();
        ReCreateGrass();

        // These subscriptions are removed in OnActorDestroyed once the map actor is destroyed.
        if (GameFrameworkBehavior<PhoenixGame>.Instance != null)
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            if (game != null)
            {
                game.ActorDestroyed += OnActorDestroyed;
                game.ActorBuildingMoving += OnActorBuildingMoving;
                game.ShopFakeBuildingMoved += OnShopFakeBuildingMoved;
                game.ActorBuildingsMoved += OnActorBuildingsMoved;
                game.ActorCreated += OnActorCreated;
            }
        }
    }

    /// <summary>
    /// Replaces any existing Grass child with a fresh grid of chunk objects, each with its own mesh
    /// and the shared grass material, and fills each. The grid has size / GRASS_CELL_SIZE + 1
    /// chunks per axis: 128x64 gives 17x9.
    /// </summary>
    public void ReCreateGrass()
    {
        if (!m_enableGrass)
            return;

        Transform old = transform.FindChild("Grass");
        if(old != null)
            DestroyImmediate(old.gameObject);

        m_grass = new GameObject("Grass");
        m_grass.transform.SetParent(transform);
        m_grass.transform.localPosition = Vector3.zero;
        m_grass.transform.localRotation = Quaternion.identity;

        int cx = (int)m_size.x / GRASS_CELL_SIZE + 1;
        int cy = (int)m_size.y / GRASS_CELL_SIZE + 1;

        m_grassCells = new GameObject[cx, cy];
        for (int x = 0; x < cx; x++)
        {
            for (int y = 0; y < cy; y++)
            {
                GameObject cell = new GameObject("GrassCell_" + x + "_" + y);
                cell.transform.SetParent(m_grass.transform);
                cell.transform.localPosition = Vector3.zero;
                cell.transform.localRotation = Quaternion.identity;
                
                MeshFilter meshFilter = cell.AddComponent<MeshFilter>();
                MeshRenderer renderer = cell.AddComponent<MeshRenderer>();

                renderer.sharedMaterial = m_grassMaterial;

                Mesh mesh = new Mesh();
                mesh.name = "GrassCellMesh_" + x + "_" + y;

                meshFilter.sharedMesh = mesh;

                m_grassCells[x, y] = cell;

                GenerateGrassCellMesh(x, y);
            }
        }
    }

    /// <summary>
    /// Rebuilds one chunk by combining grass mesh instances into its mesh. Each tile gets
    /// (int)(blue * 4) instances, so blue 0.6 gives 2, at random offsets inside the tile and at
    /// terrain height. Reseeding per tile from its coordinates keeps placement the same on every
    /// regeneration, so partial rebuilds from FillBuilding don't shuffle neighbouring grass. Tiles
    /// outside the mask texture are skipped.
    /// </summary>
    private void GenerateGrassCellMesh(int x, int y)
    {
        Mesh mesh = m_grassCells[x, y].GetComponent<MeshFilter>().sharedMesh;
        mesh.Clear();

        DalviVan.Random random = new DalviVan.Random(x * y);
        List<CombineInstance> list = new List<CombineInstance>(64);

        for (int y2 = 0; y2 < GRASS_CELL_SIZE; y2++)
        {
            int tileX = x * GRASS_CELL_SIZE + y2;
            if (tileX < 0 || tileX >= m_layerMaskTexture.width)
                continue;

            for (int x2 = 0; x2 < GRASS_CELL_SIZE; x2++)
            {
                int tileY = y * GRASS_CELL_SIZE + x2;
                if (tileY < 0 || tileY >= m_layerMaskTexture.height)
                    continue;

                random.SetSeed(tileX * tileY);
                
                int grassInstances = (int)(m_layerMaskTexture.GetPixel(tileX, tileY).b * 4);

                for (int k = 0; k < grassInstances; k++)
                {
                    Vector3 pos = new Vector3(m_cellSize * tileX + (float)random.NextDouble() * m_cellSize, 0.0f, m_cellSize * tileY + (float)random.NextDouble() * m_cellSize);
                    pos.y = GetHeight(pos, false);

                    list.Add(new CombineInstance()
                    {
                        mesh = m_grassMesh,
                        subMeshIndex = 0,
                        transform = Matrix4x4.TRS(pos, Quaternion.identity, Vector3.one) 
                    });
                }
            }
        }

        // Merges all instances into one submesh with their transforms applied.
        mesh.CombineMeshes(list.ToArray(), true, true); 
    }

    /// <summary>
    /// A building being dragged needs only the preview path.
    /// </summary>
    private void OnActorBuildingMoving(PhoenixActor actorTargeted)
    {
        UpdateBuildingLayer(true);
    }

    /// <summary>
    /// A shop preview building adds its footprint at the given position.
    /// </summary>
    private void OnShopFakeBuildingMoved(Vector3 position, BuildingData buildingData)
    {
        UpdateBuildingLayer(true, true, position, buildingData);
    }

    /// <summary>
    /// Once moves are committed, a full rebuild makes the new layout the baseline.
    /// </summary>
    private void OnActorBuildingsMoved()
    {
        UpdateBuildingLayer(false);
    }

    private void OnActorCreated(PhoenixActor actor, bool asUpgrade)
    {
        // Only new buildings change footprints; upgrades keep theirs.
        if (actor.ActorType != PhoenixActorType.Building || asUpgrade)
        {
            return;
        }

        UpdateBuildingLayer(false);
    }
    
    /// <summary>
    /// Removes the five handlers added in Start when the map actor is destroyed; other destructions
    /// change nothing here.
    /// </summary>
    private void OnActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor attacker, bool fromMapDestroy)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        
        if (game == null)
        {
            return;
        }

        if (actorDestroyed.ActorType == PhoenixActorType.Map)
        {
            game.ActorDestroyed -= OnActorDestroyed;
            game.ActorBuildingMoving -= OnActorBuildingMoving;
            game.ShopFakeBuildingMoved -= OnShopFakeBuildingMoved;
            game.ActorBuildingsMoved -= OnActorBuildingsMoved;
            game.ActorCreated -= OnActorCreated;
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Casts a ray from the main camera through the mouse; the mask int.MinValue has only bit 31
    /// set, so only colliders on layer 31 are hit. Returns false with position zero when there is
    /// no main camera or no hit.
    /// </summary>
    private bool RaycastPointer(out Vector3 position)
    {
        position = Vector3.zero;
        if (Camera.main == null)
        {
            return false;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, int.MinValue))
        {
            position = hit.point;
            return true;
        }

        return false;
    }
    /*
        EDIT MODE
    */
    private void EditorUpdate()
    {
        // Each call does at most one repair step and returns, so a new or resized mask is
        // refreshed and pushed to the material on a later call. A removed mask asset drops the
        // texture.
        if (m_layersMask == null && m_layerMaskTexture != null)
        {
            m_layerMaskTexture = null;
            return;
        }

        if (m_layersMask != null && (m_layerMaskTexture == null || m_gridSelectedMaskTexture == null))
        {
            CreateLayerMaskTexture();
            return;
        }

        if (m_layerMaskTexture == null || m_layerMaskTexture.width != m_layersMask.Width || m_layerMaskTexture.height != m_layersMask.Height)
        {
            m_layerMaskTexture = null;
            CreateLayerMaskTexture();
            return;
        }

        if (m_layerMaskTexture == null || m_gridSelectedMaskTexture == null || m_layerMaskTexture.width != m_layersMask.Width || m_layerMaskTexture.height != m_layersMask.Height)
            return;

        UpdateLayerMaskTexture();
        ApplyMaterialParameters();
    }
    
    /// <summary>
    /// Resets the layer mask to the asset's pixels, which must hold exactly width * height entries,
    /// and clears both grid textures to transparent. apply false defers the upload for callers that
    /// paint buildings first.
    /// </summary>
    private void UpdateLayerMaskTexture(bool apply = true)
    {
        if (m_gridSelectedMaskTexture == null || m_layerMaskTexture == null || m_layerMaskTexture.width != m_layersMask.Width || m_layerMaskTexture.height != m_layersMask.Height)
        {
            return;
        }

        m_layerMaskTexture.SetPixels(m_layersMask.Data);

        if (m_gridTextureEmpty == null)
        {
            m_gridTextureEmpty = new Color32[m_layersMask.Width * m_layersMask.Height];
            for (int i = 0; i < m_gridTextureEmpty.Length; ++i)
            {
                m_gridTextureEmpty[i] = new Color32(0, 0, 0, 0);
            }
        }

        m_gridMaskTexture.SetPixels32(m_gridTextureEmpty);
        m_gridSelectedMaskTexture.SetPixels32(m_gridTextureEmpty);

        if (apply)
        {
            m_layerMaskTexture.Apply();
            m_gridMaskTexture.Apply();
            m_gridSelectedMaskTexture.Apply();
        }
    }

    private void FixPositionAndScaleOfSubMesh()
    {
    }

    /// <summary>
    /// Binds the texture set to _TerrainLayer0 onward and the layer mask through a property block,
    /// which overrides values on this renderer only. Needs m_renderer, which Start fetches first.
    /// </summary>
    private void ApplyMaterialParameters()
    {
        if (m_materialPropertyBlock == null)
        {
            m_materialPropertyBlock = new MaterialPropertyBlock();
        }

        if (m_textureSet != null)
        {
            for (int i = 0; i < m_textureSet.m_textures.Length; ++i)
            {
                m_materialPropertyBlock.SetTexture("_TerrainLayer" + i.ToString(), m_textureSet.m_textures[i]);
            }
        }
        
        if (m_layerMaskTexture != null)
        {
            m_materialPropertyBlock.SetTexture("_TerrainLayersMask", m_layerMaskTexture);
        }

        m_renderer.SetPropertyBlock(m_materialPropertyBlock);
    }
    
    /// <summary>
    /// Creates the layer mask and both grid textures at the asset's size, ARGB32 without mipmaps,
    /// plus the transparent clear array. Returns without creating anything when the asset is
    /// missing or both dimensions are non-positive.
    /// </summary>
    private void CreateLayerMaskTexture()
    {
        if (m_layersMask == null || (m_layersMask.Width <= 0 && m_layersMask.Height <= 0))
            return;

        m_layerMaskTexture = new Texture2D(m_layersMask.Width, m_layersMask.Height, TextureFormat.ARGB32, false);
        m_layerMaskTexture.name = "MaskTexture";
        // Clamp stops bilinear height samples at the edges from wrapping to the opposite side.
        m_layerMaskTexture.wrapMode = TextureWrapMode.Clamp;

        m_gridSelectedMaskTexture = new Texture2D(m_layersMask.Width, m_layersMask.Height, TextureFormat.ARGB32, false);
        m_gridSelectedMaskTexture = new Texture2D(m_layersMask.Width, m_layersMask.Height, TextureFormat.ARGB32, false);
        m_gridSelectedMaskTexture.filterMode = FilterMode.Bilinear;
        m_gridSelectedMaskTexture.name = "GridMaskTexture";
        m_gridSelectedMaskTexture.wrapMode = TextureWrapMode.Repeat;

        m_gridMaskTexture = new Texture2D(m_layersMask.Width, m_layersMask.Height, TextureFormat.ARGB32, false);
        // Point filtering gives each cell hard edges in the grid overlay.
        m_gridMaskTexture.filterMode = FilterMode.Point;
        m_gridMaskTexture.name = "GridMaskTexture";
        m_gridMaskTexture.wrapMode = TextureWrapMode.Repeat;

        m_gridTextureEmpty = new Color32[m_layersMask.Width * m_layersMask.Height];
        for (int i = 0; i < m_gridTextureEmpty.Length; ++i)
        {
            m_gridTextureEmpty[i] = new Color32(0, 0, 0, 0);
        }
    }
}
