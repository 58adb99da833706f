// Stand-in for the Unity engine's renderers, materials and shaders (Renderer, MeshRenderer, SkinnedMeshRenderer,
// TrailRenderer, Material, MaterialPropertyBlock, Shader, Graphics), written from the project's callers.
// Nothing is drawn; values that are set are kept so reads return what was written.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_SharedMaterials = new Material[0];
        private MaterialPropertyBlock m_PropertyBlock;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                if (m_SharedMaterials.Length == 0)
                {
                    m_SharedMaterials = new Material[1];
                }
                m_SharedMaterials[0] = value;
            }
        }

        /// <summary>
        /// Returns and sets the shared material itself, unlike Unity, where reading material gives
        /// this renderer its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        public Bounds bounds
        {
            // Always an empty Bounds at the origin, unlike Unity, which gives the renderer's
            // world-space bounding box.
            get { return new Bounds(); }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            if (properties == null)
            {
                m_PropertyBlock = null;
                return;
            }
            m_PropertyBlock = new MaterialPropertyBlock();
            m_PropertyBlock.CopyFrom(properties);
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (m_PropertyBlock != null)
            {
                dest.CopyFrom(m_PropertyBlock);
            }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        public void BakeMesh(Mesh mesh)
        {
            if (mesh == null || sharedMesh == null)
            {
                return;
            }
            // Copies the unposed shared mesh, unlike Unity, which bakes the current skinned pose
            // into the given mesh.
            mesh.CopyFrom(sharedMesh);
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, object> m_Properties = new Dictionary<int, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public Color color
        {
            get
            {
                object value;
                return m_Properties.TryGetValue(Shader.PropertyToID("_Color"), out value) ? (Color)value : Color.white;
            }
            set { m_Properties[Shader.PropertyToID("_Color")] = value; }
        }

        /// <summary>
        /// True only for properties set on this material, unlike Unity, which asks whether the
        /// shader declares the property.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            return m_Properties.ContainsKey(Shader.PropertyToID(propertyName));
        }

        public Texture GetTexture(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(Shader.PropertyToID(propertyName), out value) ? value as Texture : null;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            return new Vector2(0.0f, 0.0f);
        }

        public Vector2 GetTextureScale(string propertyName)
        {
            return new Vector2(1.0f, 1.0f);
        }

        public Vector4 GetVector(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(Shader.PropertyToID(propertyName), out value) && value is Vector4 ? (Vector4)value : new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
        }
    }

    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public void SetColor(string name, Color value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }

        public void SetColor(int nameID, Color value)
        {
            m_Values[nameID] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }

        public void SetVector(int nameID, Vector4 value)
        {
            m_Values[nameID] = value;
        }

        public void SetFloat(string name, float value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            m_Values[Shader.PropertyToID(name)] = value;
        }

        public void Clear()
        {
            m_Values.Clear();
        }

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            foreach (KeyValuePair<int, object> pair in other.m_Values)
            {
                m_Values[pair.Key] = pair.Value;
            }
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> s_Globals = new Dictionary<int, object>();

        public static int PropertyToID(string name)
        {
            lock (s_PropertyIds)
            {
                int id;
                if (!s_PropertyIds.TryGetValue(name, out id))
                {
                    id = s_PropertyIds.Count + 1;
                    s_PropertyIds.Add(name, id);
                }
                return id;
            }
        }

        public static Shader Find(string name)
        {
            // Always gives a new shader with that name, unlike Unity, which gives null when no
            // shader has that name.
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }

        public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat)
        {
            s_Globals[PropertyToID(propertyName)] = mat;
        }

        public static void SetGlobalTexture(string propertyName, Texture tex)
        {
            s_Globals[PropertyToID(propertyName)] = tex;
        }

        public static void SetGlobalVector(string propertyName, Vector4 vec)
        {
            s_Globals[PropertyToID(propertyName)] = vec;
        }
    }

    public class Graphics
    {
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer)
        {
        }

        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer)
        {
        }

        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera, int submeshIndex, MaterialPropertyBlock properties)
        {
        }
    }
}
