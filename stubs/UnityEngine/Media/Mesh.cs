// Stand-in for the Unity engine's Mesh, MeshFilter and CombineInstance, written from the project's callers.
// The arrays assigned to a mesh are kept so reads return them; nothing is uploaded or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector2[] m_Uv = new Vector2[0];
        private Vector2[] m_Uv2 = new Vector2[0];
        private Color[] m_Colors = new Color[0];
        private Color32[] m_Colors32 = new Color32[0];
        private List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int vertexCount
        {
            get { return m_Vertices.Length; }
        }

        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] subMesh in m_SubMeshes)
                {
                    all.AddRange(subMesh);
                }
                return all.ToArray();
            }
            // Any indices are kept, unchecked against vertexCount; Unity rejects triangles that
            // reference vertices out of range.
            set
            {
                m_SubMeshes = new List<int[]> { value != null ? (int[])value.Clone() : new int[0] };
            }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
        }

        public Vector2[] uv2
        {
            get { return (Vector2[])m_Uv2.Clone(); }
            set { m_Uv2 = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
        }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value != null ? (Color[])value.Clone() : new Color[0]; }
        }

        public Color32[] colors32
        {
            get { return (Color32[])m_Colors32.Clone(); }
            set { m_Colors32 = value != null ? (Color32[])value.Clone() : new Color32[0]; }
        }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value)
                {
                    m_SubMeshes.Add(new int[0]);
                }
                while (m_SubMeshes.Count > value && m_SubMeshes.Count > 0)
                {
                    m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
                }
            }
        }

        public int[] GetTriangles(int submesh)
        {
            return (int[])m_SubMeshes[submesh].Clone();
        }

        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Uv2 = new Vector2[0];
            m_Colors = new Color[0];
            m_Colors32 = new Color32[0];
            m_SubMeshes = new List<int[]> { new int[0] };
        }

        /// <summary>
        /// Empty in this stub, and the mesh keeps no bounds, unlike Unity, which computes the
        /// bounding box from the vertices.
        /// </summary>
        public void RecalculateBounds()
        {
        }

        public void RecalculateNormals()
        {
        }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // Vertices and triangles are appended mesh after mesh; matrices are not applied.
            List<Vector3> vertices = new List<Vector3>();
            List<int> merged = new List<int>();
            List<int[]> subMeshes = new List<int[]>();
            foreach (CombineInstance instance in combine)
            {
                if (instance.mesh == null)
                {
                    continue;
                }
                int offset = vertices.Count;
                vertices.AddRange(instance.mesh.m_Vertices);
                int[] source = instance.mesh.m_SubMeshes[instance.subMeshIndex];
                int[] shifted = new int[source.Length];
                for (int i = 0; i < source.Length; i++)
                {
                    shifted[i] = source[i] + offset;
                }
                if (mergeSubMeshes)
                {
                    merged.AddRange(shifted);
                }
                else
                {
                    subMeshes.Add(shifted);
                }
            }
            // Only vertices and triangles are replaced; uv, uv2 and colors keep this mesh's old
            // arrays, unlike Unity, which combines them from the source meshes too.
            m_Vertices = vertices.ToArray();
            m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : subMeshes;
            if (m_SubMeshes.Count == 0)
            {
                m_SubMeshes.Add(new int[0]);
            }
        }

        internal void CopyFrom(Mesh other)
        {
            m_Vertices = (Vector3[])other.m_Vertices.Clone();
            m_Uv = (Vector2[])other.m_Uv.Clone();
            m_Uv2 = (Vector2[])other.m_Uv2.Clone();
            m_Colors = (Color[])other.m_Colors.Clone();
            m_Colors32 = (Color32[])other.m_Colors32.Clone();
            m_SubMeshes = new List<int[]>();
            foreach (int[] subMesh in other.m_SubMeshes)
            {
                m_SubMeshes.Add((int[])subMesh.Clone());
            }
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        public Mesh mesh
        {
            // Returns the shared mesh itself, so edits through mesh change every user of it,
            // unlike Unity, which copies the shared mesh on first access.
            get { return sharedMesh; }
            set { sharedMesh = value; }
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }
}
