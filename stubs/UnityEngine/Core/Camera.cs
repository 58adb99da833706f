// Stand-in for the Unity engine: Camera with a plain perspective projection over Screen's size; Render draws nothing.
// Camera.main is the first enabled Camera on an active GameObject tagged "MainCamera".
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private int m_CullingMask = -1;
        [SerializeField] private float m_Aspect = -1f;
        private RenderTexture m_TargetTexture;
        private Matrix4x4? m_Projection;
        private Matrix4x4? m_WorldToCamera;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public float nearClipPlane
        {
            get { return m_NearClipPlane; }
            set { m_NearClipPlane = value; }
        }

        public float farClipPlane
        {
            get { return m_FarClipPlane; }
            set { m_FarClipPlane = value; }
        }

        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        public float aspect
        {
            // With no aspect set, this follows Screen even when targetTexture is set, unlike
            // Unity, which uses the camera's pixel rect and so the texture's size: a 256x128
            // texture on a 1920x1080 screen gives 1.78 here and 2 in Unity, and projectionMatrix
            // takes this value.
            get { return m_Aspect > 0f ? m_Aspect : (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f); }
            set { m_Aspect = value; }
        }

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_Projection.HasValue) return m_Projection.Value;
                float f = 1f / (float)Math.Tan(m_FieldOfView * Mathf.Deg2Rad * 0.5f);
                float n = m_NearClipPlane, fa = m_FarClipPlane;
                Matrix4x4 m = new Matrix4x4();
                m.m00 = f / aspect;
                m.m11 = f;
                m.m22 = -(fa + n) / (fa - n);
                m.m23 = -2f * fa * n / (fa - n);
                m.m32 = -1f;
                return m;
            }
            set { m_Projection = value; }
        }

        // Camera space looks down -z (right-handed), as the engine's view matrix does.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (m_WorldToCamera.HasValue) return m_WorldToCamera.Value;
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return Matrix4x4.Multiply(flip, Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse);
            }
            set { m_WorldToCamera = value; }
        }

        private static int ScreenWidth(Camera c) { return c.m_TargetTexture != null ? c.m_TargetTexture.width : Screen.width; }

        private static int ScreenHeight(Camera c) { return c.m_TargetTexture != null ? c.m_TargetTexture.height : Screen.height; }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(position);
            Matrix4x4 p = projectionMatrix;
            float cx = p.m00 * v.x + p.m01 * v.y + p.m02 * v.z + p.m03;
            float cy = p.m10 * v.x + p.m11 * v.y + p.m12 * v.z + p.m13;
            float cw = p.m30 * v.x + p.m31 * v.y + p.m32 * v.z + p.m33;
            if (cw == 0f) cw = 1E-05f;
            float nx = cx / cw, ny = cy / cw;
            return new Vector3((nx + 1f) * 0.5f * ScreenWidth(this), (ny + 1f) * 0.5f * ScreenHeight(this), -v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / ScreenWidth(this), position.y / ScreenHeight(this), position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Matrix4x4 inv = Matrix4x4.Multiply(projectionMatrix, worldToCameraMatrix).inverse;
            float nx = position.x / ScreenWidth(this) * 2f - 1f;
            float ny = position.y / ScreenHeight(this) * 2f - 1f;
            Vector3 near = Unproject(inv, nx, ny, -1f);
            Vector3 far = Unproject(inv, nx, ny, 1f);
            return new Ray(near, far - near);
        }

        private static Vector3 Unproject(Matrix4x4 inv, float x, float y, float z)
        {
            float rx = inv.m00 * x + inv.m01 * y + inv.m02 * z + inv.m03;
            float ry = inv.m10 * x + inv.m11 * y + inv.m12 * z + inv.m13;
            float rz = inv.m20 * x + inv.m21 * y + inv.m22 * z + inv.m23;
            float rw = inv.m30 * x + inv.m31 * y + inv.m32 * z + inv.m33;
            if (rw == 0f) rw = 1E-05f;
            return new Vector3(rx / rw, ry / rw, rz / rw);
        }

        public void Render()
        {
        }
    }
}
