// Stand-in for the Unity engine's physics types (Collider, BoxCollider, Collider2D, BoxCollider2D, Rigidbody,
// Physics, Physics2D, RaycastHit, RaycastHit2D, LayerMask), written from the project's callers.
// There is no physics world: raycasts hit nothing and bodies never move; set values are kept.
namespace UnityEngine
{
    /// <summary>
    /// Every Physics.Raycast overload returns false with a default hit, and Physics2D.Raycast
    /// returns a default hit whose collider is null, where Unity tests real colliders. Rigidbody's
    /// AddExplosionForce and WakeUp do nothing, where Unity pushes and wakes the body.
    /// </summary>
    public struct LayerMask
    {
        private int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.m_Mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask;
            mask.m_Mask = intVal;
            return mask;
        }
    }

    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3 m_Size = new Vector3(1.0f, 1.0f, 1.0f);

        public Vector3 center { get; set; }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
        }

        public void WakeUp()
        {
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider
        {
            get { return null; }
        }

        public Transform transform
        {
            get { return null; }
        }
    }

    public struct RaycastHit2D
    {
        public float fraction { get; set; }

        public Collider2D collider
        {
            get { return null; }
        }
    }

    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D();
        }
    }
}
