/*
 * Merges submeshes from many DalviVanBatching objects into shared world-space meshes, grouped by a
 * string tag, and draws each group every frame with one material. AddBatch and RemoveBatch edit a
 * tag's object list and queue a full rebuild. RefreshPositionData rewrites one object's vertices
 * in the cached arrays and queues a vertex-only upload. Update first drains the dirty queue, so
 * all changes made during a frame reach the meshes in one pass, then draws every mesh of every tag
 * that has objects. Rebuilds write each object's batch index, vertex range and remap table back
 * into its m_batchInfo, and later position updates read them from there.
 */
using System.Collections.Generic;
using UnityEngine;

public class DALVIVANBatchingManager : MonoBehaviour
{
    /// <summary>
    /// CPU-side copy of one batch's arrays, kept parallel to the Mesh at the same index in
    /// CacheEntry; RefreshPositionData writes into m_vertices and RefreshMeshVerticesOnly uploads
    /// it.
    /// </summary>
    public class InternalMesh
    {
        public Vector3[] m_vertices;
        public Vector2[] m_uvs;
        /// <summary>
        /// Null when the tag has no lightmapped object, in which case RefreshMesh leaves the mesh's
        /// uv2 unset.
        /// </summary>
        public Vector2[] m_uvs2;
        public Color32[] m_colors;
        public int[] m_triangles;
    }

    /// <summary>
    /// One submesh of one DalviVanBatching registered under a tag; AddBatch keeps each (m_batch,
    /// m_subMeshIndex) pair at most once per tag.
    /// </summary>
    public class InternalObject
    {
        public DalviVanBatching m_batch;
        public int m_subMeshIndex;
    }

    /// <summary>
    /// All state for one tag: the registered objects, plus parallel lists where index i of m_mesh
    /// and m_internalMesh is batch i. Material, layer and property block are taken from the first
    /// object added under the tag.
    /// </summary>
    public class CacheEntry
    {
        public List<InternalObject> m_objects = new List<InternalObject>();
        public List<Mesh> m_mesh = new List<Mesh>();
        public List<InternalMesh> m_internalMesh = new List<InternalMesh>();
        public Material m_material;
        public MaterialPropertyBlock m_mpb;

        public int m_layer;
        /// <summary>
        /// True when any registered object's batch info is flagged lightmap; AddBatch recomputes
        /// it, and rebuilds read it to decide whether UV2s are built.
        /// </summary>
        public bool m_lightmap;

        /// <summary>
        /// Uploads every array of one batch. Clear runs first so the previous triangle list can't
        /// index past a shorter new vertex array, and vertices are assigned before triangles for
        /// the same reason; bounds are recomputed because the mesh is drawn with the identity
        /// matrix and culled against them.
        /// </summary>
        public void RefreshMesh(int bachIndex)
        {
            m_mesh[bachIndex].Clear();
            m_mesh[bachIndex].vertices = m_internalMesh[bachIndex].m_vertices;
            m_mesh[bachIndex].uv = m_internalMesh[bachIndex].m_uvs;
            m_mesh[bachIndex].colors32 = m_internalMesh[bachIndex].m_colors;
            if (m_internalMesh[bachIndex].m_uvs2 != null)
            {
                m_mesh[bachIndex].uv2 = m_internalMesh[bachIndex].m_uvs2;
            }
            m_mesh[bachIndex].triangles = m_internalMesh[bachIndex].m_triangles;
            m_mesh[bachIndex].RecalculateBounds();
        }

        /// <summary>
        /// Only positions change and the vertex count stays the same, so the existing triangles,
        /// UVs and colors stay valid and only the bounds need recomputing.
        /// </summary>
        public void RefreshMeshVerticesOnly(int bachIndex)
        {
            m_mesh[bachIndex].vertices = m_internalMesh[bachIndex].m_vertices;
            m_mesh[bachIndex].RecalculateBounds();
        }
    }

    /// <summary>
    /// Maps each tag to its cache entry; entries are never removed, and one left with no objects is
    /// skipped when rendering.
    /// </summary>
    public Dictionary<string, CacheEntry> m_cache = new Dictionary<string, CacheEntry>();
    /// <summary>
    /// Work drained in Update; AddDirty keeps at most one full rebuild per tag, or one
    /// position-only entry per tag and batch index.
    /// </summary>
    private List<DirtyCache> m_dirtyCaches = new List<DirtyCache>();

    [System.Flags]
    private enum DirtyFlags
    {
        RefreshAll = 1,
        RefreshVerticesPositionsOnly = 2,
    }
    /// <summary>
    /// batchIndex is read only for position-only entries; full rebuilds pass 0 and rebuild every
    /// batch of the tag.
    /// </summary>
    private struct DirtyCache
    {
        public DirtyFlags flags;
        public int batchIndex;
        public string cache;
    }

    /// <summary>
    /// Set by OnDestroy so that Instance returns null instead of spawning a new manager;
    /// RecreateBatcher clears it.
    /// </summary>
    private static bool m_isDestroyed = false;
    /// <summary>
    /// Unity's overloaded null test treats a destroyed instance as null, so after destruction this
    /// falls through to InstantiateSingleton, which returns null while m_isDestroyed is set.
    /// </summary>
    public static DALVIVANBatchingManager Instance
    {
        get
        {
            if (m_instance != null)
            {
                return m_instance;
            }

            return InstantiateSingleton();
        }
    }

    static DALVIVANBatchingManager m_instance = null;

    private static DALVIVANBatchingManager InstantiateSingleton()
    {
        if (m_isDestroyed)
        {
            return null;
        }
        
        // AddComponent runs Awake at once, which already stores the new component in m_instance.
        var go = new GameObject("DALVIVANBatchingManager");

        m_instance = go.AddComponent<DALVIVANBatchingManager>();
        return m_instance;
    }

    public static void RecreateBatcher()
    {
        m_isDestroyed = false;
    }

    /// <summary>
    /// A second manager destroys its own GameObject, so the first one stays the single instance.
    /// </summary>
    public void Awake()
    {
        if (m_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            m_instance = this;
        }
    }

    void Start()
    {
    }

    public void OnDestroy()
    {
        m_isDestroyed = true;
    }

    /// <summary>
    /// Dirty work runs first so the meshes drawn this frame already reflect every change queued
    /// since the last frame.
    /// </summary>
    void Update()
    {
        HandleDirtyCaches();
        RenderCaches();
    }

    void RenderCaches()
    {
        foreach (KeyValuePair<string, CacheEntry> entry in m_cache)
        {
            if (entry.Value.m_objects.Count <= 0)
            {
                continue;
            }
            RenderCache(entry.Value);
        }
    }

    /// <summary>
    /// Scratch buffers used by every rebuild; being static, they are shared by all managers. They
    /// are cleared at the start of each rebuild and after each batch is flushed, and reused across
    /// rebuilds rather than allocated per call.
    /// </summary>
    static List<Vector3> allVerts = new List<Vector3>();
    static List<Vector2> allUVs = new List<Vector2>();
    static List<Vector2> allUV2s = new List<Vector2>();
    static List<Color32> allColors = new List<Color32>();
    static List<int> allTris = new List<int>();

    /// <summary>
    /// Vertices are already in world space, so every batch is drawn with the identity matrix, on
    /// the tag's layer, as submesh 0 with the shared property block. DrawMesh draws only for the
    /// current frame, so this runs every Update.
    /// </summary>
    void RenderCache(CacheEntry e)
    {
        for (int i = 0; i < e.m_mesh.Count; ++i)
        {
            Graphics.DrawMesh(e.m_mesh[i], Matrix4x4.identity, e.m_material, e.m_layer, null, 0, e.m_mpb);
        }
    }

    /// <summary>
    /// A tag has either one full rebuild or position-only entries, never both, because AddDirty
    /// drops or skips requests accordingly; the list is cleared only after every entry has run.
    /// </summary>
    void HandleDirtyCaches()
    {
        if (m_dirtyCaches.Count == 0)
        {
            return;
        }

        for (int i = 0; i < m_dirtyCaches.Count; ++i)
        {
            if ((m_dirtyCaches[i].flags & DirtyFlags.RefreshAll) != 0)
            {
                RecreateCacheFor(m_dirtyCaches[i].cache);
            }

            if ((m_dirtyCaches[i].flags & DirtyFlags.RefreshVerticesPositionsOnly) != 0)
            {
                RefreshCacheVerticesPositionsOnly(m_dirtyCaches[i].cache, m_dirtyCaches[i].batchIndex);
            }
        }
        m_dirtyCaches.Clear();
    }

    /// <summary>
    /// Expects RefreshPositionData to have already written the new positions into the batch's
    /// m_vertices; this step only uploads them.
    /// </summary>
    void RefreshCacheVerticesPositionsOnly(string tag, int batchIndex)
    {
        if (!m_cache.ContainsKey(tag))
        {
            return;
        }

        var internalCacheToFill = m_cache[tag];
        internalCacheToFill.RefreshMeshVerticesOnly(batchIndex);
    }

    /// <summary>
    /// Rebuilds every batch mesh of a tag from the current source meshes and transforms, packing
    /// objects in list order into batches and starting a new one before the 65000 vertex mark would
    /// be passed. Existing Mesh and InternalMesh objects are reused, and new ones are appended only
    /// when filling reaches an index that does not exist yet.
    /// </summary>
    void RecreateCacheFor(string tag)
    {
        if (!m_cache.ContainsKey(tag))
        {
            return;
        }
        var internalCacheToFill = m_cache[tag];
        var internalObjects = internalCacheToFill.m_objects;
        if (internalObjects.Count == 0)
        {
            // With no objects left, the mesh list is emptied and no batch info is written.
            internalCacheToFill.m_mesh.Clear();
            return;
        }

        var meshes = internalCacheToFill.m_mesh;
        var internalMeshes = internalCacheToFill.m_internalMesh;

        // Filling always restarts at batch 0, so the two checks below only make sure batch 0
        // exists.
        var currentBatch = 0;

        if (currentBatch >= meshes.Count)
        {
            var newMesh = new Mesh();
            newMesh.name = tag;
            meshes.Add(newMesh);
        }

        if (currentBatch >= internalMeshes.Count)
        {
            var internalMesh = new InternalMesh();
            internalMeshes.Add(internalMesh);
        }

        Mesh currentMesh = meshes[currentBatch];
        InternalMesh currentIManager = internalMeshes[currentBatch];

        allVerts.Clear();
        allUVs.Clear();
        allUV2s.Clear();
        allColors.Clear();
        allTris.Clear();
        // Meshes with a higher index than the last one filled are cleared once the rebuild ends.
        currentMesh.Clear();

        for (int i = 0; i < internalObjects.Count; ++i)
        {
            // Objects whose source mesh is missing are skipped and keep whatever batch info they
            // had.
            Mesh mesh = internalObjects[i].m_batch.GetMesh();
            if (mesh == null)
            {
                continue;
            }

            var verticesData = mesh.vertices;
            var uvData = mesh.uv;
            var uv2Data = mesh.uv2;
            var colorData = mesh.colors32;
            // Despite its name, this array maps each source vertex to its compact index within the
            // submesh, with -1 for vertices the submesh does not use.
            var triangles = new int[verticesData.Length];
            for (int j = 0; j < triangles.Length; ++j)
            {
                triangles[j] = -1;
            }

            // Compact indices follow the order of first use in the submesh's index list. Example:
            // with 10 source vertices and sourceTris [5,2,7,2,7,9], triangles[5]=0, [2]=1, [7]=2
            // and [9]=3, and newNumVerts ends at 4.
            var sourceTris = mesh.GetTriangles(internalObjects[i].m_subMeshIndex);
            var newNumVerts = 0;
            for (int j = 0; j < sourceTris.Length; ++j)
            {
                if (triangles[sourceTris[j]] < 0)
                {
                    triangles[sourceTris[j]] = newNumVerts;
                    ++newNumVerts;
                }
            }

            // remap is the inverse map, from compact index to source vertex; for the example above
            // it is [5,2,7,9]. It is stored on the object so RefreshPositionData can rebuild the
            // same vertices in the same order later.
            var remap = new int[newNumVerts];
            for (int j = 0; j < sourceTris.Length; ++j)
            {
                if (triangles[sourceTris[j]] >= 0)
                {
                    remap[triangles[sourceTris[j]]] = sourceTris[j];
                }
            }

            internalObjects[i].m_batch.m_batchInfo[internalObjects[i].m_subMeshIndex].m_remap = remap;

            var finalVerts = new Vector3[newNumVerts];

            // Positions are baked into world space with the object's current transform, which is
            // why a moved object needs RefreshPositionData.
            var batchTransform = internalObjects[i].m_batch.transform;
            for (int j = 0; j < finalVerts.Length; ++j)
            {
                finalVerts[j] = batchTransform.TransformPoint(verticesData[remap[j]]);
            }

            var finalUVs = new Vector2[newNumVerts];
            for (int j = 0; j < finalUVs.Length; ++j)
            {
                finalUVs[j] = uvData[remap[j]];
            }

            // UV2s are built only when the tag is lightmapped, and then every object's uv2 is
            // read, whatever that object's own lightmap flag says.
            Vector2[] finalUV2s = null;
            if (internalCacheToFill.m_lightmap)
            {
                finalUV2s = new Vector2[newNumVerts];
                for (int j = 0; j < finalUVs.Length; ++j)
                {
                    finalUV2s[j] = uv2Data[remap[j]];
                }
            }

            var finalColors = new Color32[newNumVerts];
            // A missing color array, or one whose length differs from the vertex count, falls back
            // to opaque white for all of this object's vertices.
            if (colorData == null || colorData.Length != verticesData.Length)
            {
                var col = new Color32(255, 255, 255, 255);
                for (int j = 0; j < finalColors.Length; ++j)
                {
                    finalColors[j] = col;
                }
            }
            else
            {
                for (int j = 0; j < finalColors.Length; ++j)
                {
                    finalColors[j] = colorData[remap[j]];
                }
            }

            // Adding this object would pass 65000 vertices, so the accumulated data is written to
            // the current batch and filling moves on to the next one; an object's vertices are
            // never split across two batches.
            if (allVerts.Count + finalVerts.Length > 65000)
            {
                currentIManager.m_vertices = allVerts.ToArray();
                currentIManager.m_uvs = allUVs.ToArray();
                currentIManager.m_colors = allColors.ToArray();
                if (internalCacheToFill.m_lightmap)
                {
                    currentIManager.m_uvs2 = allUV2s.ToArray();
                }
                else
                {
                    currentIManager.m_uvs2 = null;
                }
                currentIManager.m_triangles = allTris.ToArray();
                internalCacheToFill.RefreshMesh(currentBatch);

                currentBatch++;

                if (currentBatch >= meshes.Count)
                {
                    var newMesh = new Mesh();
                    newMesh.name = tag;
                    meshes.Add(newMesh);
                }

                if (currentBatch >= internalMeshes.Count)
                {
                    var internalMesh = new InternalMesh();
                    internalMeshes.Add(internalMesh);
                }

                currentMesh = meshes[currentBatch];
                currentIManager = internalMeshes[currentBatch];

                allVerts.Clear();
                allUVs.Clear();
                allUV2s.Clear();
                allColors.Clear();
                allTris.Clear();
            }

            // Assigned after any flush, so batchIndex names the batch that actually receives these
            // vertices, and vertexStartIndex is where they start in its arrays.
            internalObjects[i].m_batch.m_batchInfo[internalObjects[i].m_subMeshIndex].vertexStartIndex = allVerts.Count;
            internalObjects[i].m_batch.m_batchInfo[internalObjects[i].m_subMeshIndex].verticesCount = finalVerts.Length;
            internalObjects[i].m_batch.m_batchInfo[internalObjects[i].m_subMeshIndex].isBatched = true;
            internalObjects[i].m_batch.m_batchInfo[internalObjects[i].m_subMeshIndex].batchIndex = currentBatch;

            // Source indices are rewritten in place to compact indices offset by the vertices
            // already in the batch. Example: with 100 vertices before it, [5,2,7,2,7,9] becomes
            // [100,101,102,101,102,103].
            var triCount = allVerts.Count;
            for (int j = 0; j < sourceTris.Length; ++j)
            {
                sourceTris[j] = triangles[sourceTris[j]] + triCount;
            }

            allVerts.AddRange(finalVerts);
            allUVs.AddRange(finalUVs);
            allColors.AddRange(finalColors);
            if (internalCacheToFill.m_lightmap)
            {
                // Each object's lightmap scale and offset, read from its own material, are baked
                // into its UV2s as uv * xy + zw. Example: tiling (0.5, 0.5, 0.25, 0) turns (1, 1)
                // into (0.75, 0.5).
                var lightTiling = internalObjects[i].m_batch.GetMaterial(internalObjects[i].m_subMeshIndex).GetVector("_LightMapTex_ST");
                var newLightUV = Vector2.zero;
                for (int j = 0; j < finalUV2s.Length; ++j)
                {
                    newLightUV = finalUV2s[j];
                    newLightUV.x = newLightUV.x * lightTiling.x + lightTiling.z;
                    newLightUV.y = newLightUV.y * lightTiling.y + lightTiling.w;
                    finalUV2s[j] = newLightUV;
                }
                allUV2s.AddRange(finalUV2s);
            }
            allTris.AddRange(sourceTris);
        }

        // The last, partly filled batch is flushed here. Batches past it keep their Mesh objects
        // but are emptied, so they draw nothing.
        currentIManager.m_vertices = allVerts.ToArray();
        currentIManager.m_uvs = allUVs.ToArray();
        currentIManager.m_colors = allColors.ToArray();
        if (internalCacheToFill.m_lightmap)
        {
            currentIManager.m_uvs2 = allUV2s.ToArray();
        }
        else
        {
            currentIManager.m_uvs2 = null;
        }
        currentIManager.m_triangles = allTris.ToArray();
        internalCacheToFill.RefreshMesh(currentBatch);
        for (int i = currentBatch + 1; i < meshes.Count; ++i)
        {
            meshes[i].Clear();
        }
    }

    /// <summary>
    /// Recomputes one registered submesh's world-space vertices and writes them into its slice of
    /// the cached batch array, using the remap, batch index and start index from the last rebuild;
    /// the source mesh must still have the vertices that rebuild saw. The upload waits for the next
    /// Update through a position-only dirty entry, so several calls in one frame cost one upload
    /// per batch. Objects not currently batched and unknown tags are ignored.
    /// </summary>
    public void RefreshPositionData(string tag, DalviVanBatching batching, int submesh)
    {
        if (!batching.m_batchInfo[submesh].isBatched)
        {
            return;
        }
        if (!m_cache.ContainsKey(tag))
        {
            return;
        }
        var internalCacheToFill = m_cache[tag];

        var allVertices = batching.GetMesh();
        if (allVertices == null)
        {
            return;
        }

        var verticesData = allVertices.vertices;
        var remap = batching.m_batchInfo[submesh].m_remap;

        var batchTransform = batching.transform;
        //recalculate correct verts
        var vertexCache = internalCacheToFill.m_internalMesh[batching.m_batchInfo[submesh].batchIndex].m_vertices;
        var startIndex = batching.m_batchInfo[submesh].vertexStartIndex;
        for (int j = 0; j < remap.Length; ++j)
        {
            vertexCache[j + startIndex] = batchTransform.TransformPoint(verticesData[remap[j]]);
        }

        AddDirty(tag, DirtyFlags.RefreshVerticesPositionsOnly, batching.m_batchInfo[submesh].batchIndex);
    }

    /// <summary>
    /// Registers a submesh under a tag and queues a full rebuild of that tag. The first
    /// registration for a tag creates the entry and fixes its layer, material and property block
    /// from this object, and later objects share them; registering the same object and submesh
    /// again has no effect.
    /// </summary>
    public void AddBatch(string tag, DalviVanBatching batching, int submesh)
    {
        if (!m_cache.ContainsKey(tag))
        {
            m_cache.Add(tag, new CacheEntry());
            //just take a first one
            m_cache[tag].m_layer = batching.gameObject.layer;
            m_cache[tag].m_material = batching.GetMaterial(submesh);
            m_cache[tag].m_mpb = new MaterialPropertyBlock();
            if (batching.m_batchInfo[submesh].lightmap)
            {
                // Identity scale and offset, set only when the tag's first object is lightmapped;
                // rebuilds bake each object's own values into its UV2s.
                m_cache[tag].m_mpb.SetVector("_LightMapTex_ST", new Vector4(1, 1, 0, 0));
            }
        }

        var existing = m_cache[tag].m_objects.Exists(e => e.m_batch.Equals(batching) && e.m_subMeshIndex == submesh);
        if (existing)
        {
            return;
        }

        m_cache[tag].m_objects.Add(new InternalObject
        {
            m_batch = batching,
            m_subMeshIndex = submesh,
        });

        // The lightmap flag is recomputed over all objects, so it turns on as soon as any
        // lightmapped submesh joins the tag.
        var objects = m_cache[tag].m_objects;
        var hasLightmap = false;
        for (int i = 0; i < objects.Count; ++i)
        {
            if (objects[i].m_batch.m_batchInfo[objects[i].m_subMeshIndex].lightmap)
            {
                hasLightmap = true;
                break;
            }
        }
        m_cache[tag].m_lightmap = hasLightmap;

        AddDirty(tag, DirtyFlags.RefreshAll, 0);
    }

    /// <summary>
    /// Unregisters a submesh and queues a full rebuild. isBatched is cleared first so
    /// RefreshPositionData stops writing into a slice the rebuild will hand to other objects.
    /// Unknown tags and unregistered pairs are ignored.
    /// </summary>
    public void RemoveBatch(string tag, DalviVanBatching batching, int submesh)
    {
        if (!m_cache.ContainsKey(tag))
        {
            return;
        }

        var obj = m_cache[tag].m_objects.Find(e => e.m_batch.Equals(batching) && e.m_subMeshIndex == submesh);
        if (obj == null)
        {
            return;
        }

        batching.m_batchInfo[submesh].isBatched = false;
        m_cache[tag].m_objects.Remove(obj);
        AddDirty(tag, DirtyFlags.RefreshAll, 0);
    }

    void AddDirty(string tag, DirtyFlags flags, int batchInd)
    {
        // A full rebuild replaces every queued request for the tag. A position-only request is
        // kept once per batch index, unless a full rebuild is already queued for the tag.
        if ((flags & DirtyFlags.RefreshAll) != 0)
        {
            // Example: queueing positions for batch 1 twice and then a full rebuild leaves only
            // the single full-rebuild entry for the tag.
            m_dirtyCaches.RemoveAll(e => e.cache == tag);
        }
        else if (m_dirtyCaches.Exists(e => e.cache == tag && ((e.flags & DirtyFlags.RefreshAll) != 0 || e.batchIndex == batchInd)))
        {
            return;
        }
        m_dirtyCaches.Add(new DirtyCache
        {
            cache = tag,
            flags = flags,
            batchIndex = batchInd
        });
    }
}
