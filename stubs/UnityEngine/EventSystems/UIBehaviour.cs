// Stand-in for the Unity engine's UnityEngine.EventSystems.UIBehaviour, written from the project's callers.
// Base of the UI components: the lifecycle messages are protected virtual so subclasses can override
// them and call base.Start(), base.OnEnable(), base.OnDisable(), base.OnDestroy().
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }
}
