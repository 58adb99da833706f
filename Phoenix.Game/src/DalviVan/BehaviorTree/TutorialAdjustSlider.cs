using Phoenix;
using System.Collections.Generic;
using UnityEngine.UI;

namespace DalviVan.BehaviorTree
{
    /// <summary>
    /// Tutorial step that sets the slider of the tutorial object with the given ID to Value. It
    /// keeps running until that object and its slider exist.
    /// </summary>
    public class TutorialAdjustSlider : BehaviorNode
    {
        BehaviorStatus m_status;

        [ShowPropertyInInspector]
        public string TutorialObjectId { get; set; }
        [ShowPropertyInInspector]
        public float Value { get; set; }

        private TutorialAdjustSlider()
        {
        }

        protected override BehaviorStatus OnStart()
        {
            m_status = BehaviorStatus.Running;
            return m_status;
        }

        protected override BehaviorStatus OnTick()
        {
            if (m_status == BehaviorStatus.Running)
                TryAdjustingSlider();
            return m_status;
        }

        /// <summary>
        /// Requires an "Id" and a "Value" key holding a float.
        /// </summary>
        public static TutorialAdjustSlider Create(Dictionary<string, string> arguments)
        {
            if (arguments == null || arguments.Count < 2)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialAdjustSlider");
                return null;
            }
            TutorialAdjustSlider node = new TutorialAdjustSlider();
            node.TutorialObjectId = arguments["Id"];
            node.Value = float.Parse(arguments["Value"]);

            return node;
        }

        void TryAdjustingSlider()
        {
            var tutorObject = TutorialEngine.Instance.TryGetTutorialObject(TutorialObjectId);
            if (tutorObject == null)
                return;

            Slider slider = tutorObject.GetComponentInChildren<Slider>();
            if (slider == null)
                return;

            slider.value = Value;
            m_status = BehaviorStatus.Success;
        }
    }
}
