// Stand-in for the Unity engine's UnityEngine.EventSystems.EventSystem, written from the project's callers.
// No pointer input reaches the stand-in: nothing is ever under the pointer and RaycastAll finds nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (current == null)
            {
                current = this;
            }
        }

        protected override void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
            base.OnDisable();
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }
}
