// Stand-in for the Unity engine: Matrix4x4 (column vectors, m<row><column>), written from the project's callers.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Matrix4x4
    {
        internal float m00, m01, m02, m03;
        internal float m10, m11, m12, m13;
        internal float m20, m21, m22, m23;
        internal float m30, m31, m32, m33;

        private float Get(int r, int c)
        {
            switch (r * 4 + c)
            {
                case 0: return m00; case 1: return m01; case 2: return m02; case 3: return m03;
                case 4: return m10; case 5: return m11; case 6: return m12; case 7: return m13;
                case 8: return m20; case 9: return m21; case 10: return m22; case 11: return m23;
                case 12: return m30; case 13: return m31; case 14: return m32; default: return m33;
            }
        }

        private void Set(int r, int c, float v)
        {
            switch (r * 4 + c)
            {
                case 0: m00 = v; break; case 1: m01 = v; break; case 2: m02 = v; break; case 3: m03 = v; break;
                case 4: m10 = v; break; case 5: m11 = v; break; case 6: m12 = v; break; case 7: m13 = v; break;
                case 8: m20 = v; break; case 9: m21 = v; break; case 10: m22 = v; break; case 11: m23 = v; break;
                case 12: m30 = v; break; case 13: m31 = v; break; case 14: m32 = v; break; default: m33 = v; break;
            }
        }

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = m.m11 = m.m22 = m.m33 = 1f;
                return m;
            }
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 ax = q * new Vector3(s.x, 0f, 0f);
            Vector3 ay = q * new Vector3(0f, s.y, 0f);
            Vector3 az = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 m = new Matrix4x4();
            m.m00 = ax.x; m.m10 = ax.y; m.m20 = ax.z;
            m.m01 = ay.x; m.m11 = ay.y; m.m21 = ay.z;
            m.m02 = az.x; m.m12 = az.y; m.m22 = az.z;
            m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z;
            m.m33 = 1f;
            return m;
        }

        internal static Matrix4x4 Multiply(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float s = 0f;
                    for (int k = 0; k < 4; k++) s += a.Get(i, k) * b.Get(k, j);
                    r.Set(i, j, s);
                }
            return r;
        }

        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
        }

        public Matrix4x4 inverse
        {
            get
            {
                // Gauss-Jordan elimination with partial pivoting; a singular matrix gives the zero matrix.
                double[,] a = new double[4, 8];
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++) a[i, j] = Get(i, j);
                    a[i, 4 + i] = 1.0;
                }
                for (int c = 0; c < 4; c++)
                {
                    int p = c;
                    for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                    if (Math.Abs(a[p, c]) < 1e-12) return new Matrix4x4();
                    if (p != c) for (int j = 0; j < 8; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
                    double d = a[c, c];
                    for (int j = 0; j < 8; j++) a[c, j] /= d;
                    for (int r = 0; r < 4; r++)
                    {
                        if (r == c) continue;
                        double f = a[r, c];
                        if (f == 0.0) continue;
                        for (int j = 0; j < 8; j++) a[r, j] -= f * a[c, j];
                    }
                }
                Matrix4x4 m = new Matrix4x4();
                for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) m.Set(i, j, (float)a[i, 4 + j]);
                return m;
            }
        }

        /// <summary>
        /// Each of the 16 floats is compared exactly in this stub. Unity's == compares the four
        /// columns as Vector4 values, which counts two matrices as equal when their difference is
        /// tiny, so values that differ only by rounding compare unequal here but equal in Unity.
        /// </summary>
        public static bool operator ==(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            for (int i = 0; i < 16; i++) if (lhs.Get(i / 4, i % 4) != rhs.Get(i / 4, i % 4)) return false;
            return true;
        }

        public static bool operator !=(Matrix4x4 lhs, Matrix4x4 rhs) { return !(lhs == rhs); }

        public override bool Equals(object other) { return other is Matrix4x4 && this == (Matrix4x4)other; }

        public override int GetHashCode()
        {
            int h = 0;
            for (int i = 0; i < 16; i++) h = h * 31 + Get(i / 4, i % 4).GetHashCode();
            return h;
        }
    }
}
