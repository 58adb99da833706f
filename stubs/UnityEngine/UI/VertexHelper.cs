// Stand-in for the Unity engine's UnityEngine.UI.VertexHelper, written from the project's callers.
// Holds a vertex list and a triangle index list; a triangle stream is three vertices per triangle.
// AddUIVertexTriangleStream replaces the content with the stream, as the mesh effects that read the
// stream, change it and hand it back expect.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount
        {
            get { return m_Vertices.Count; }
        }

        public int currentIndexCount
        {
            get { return m_Indices.Count; }
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            for (int i = 0; i < m_Indices.Count; i++)
            {
                stream.Add(m_Vertices[m_Indices[i]]);
            }
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            m_Vertices.Clear();
            m_Indices.Clear();
            if (verts == null)
            {
                return;
            }
            m_Vertices.AddRange(verts);
            for (int i = 0; i + 2 < verts.Count; i += 3)
            {
                m_Indices.Add(i);
                m_Indices.Add(i + 1);
                m_Indices.Add(i + 2);
            }
        }
    }
}
