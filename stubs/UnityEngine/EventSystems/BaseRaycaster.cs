// Stand-in for the Unity engine's UnityEngine.EventSystems.BaseRaycaster, written from the project's callers.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }
}
