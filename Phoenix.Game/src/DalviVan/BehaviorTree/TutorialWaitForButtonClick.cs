/*
 * Tutorial behavior node that stays Running until a tutorial object's button is clicked, or until
 * an optional time limit passes before any button is found. OnStart marks a pending action and
 * records the unscaled start time. Each OnTick then polls for the button, hooks OnClick onto it,
 * and returns m_status, which only OnClick moves to Success.
 */
using Phoenix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace DalviVan.BehaviorTree {
    public class TutorialWaitForButtonClick : BehaviorNode
    {
        Button m_button;
        /// <summary>
        /// Once true, OnTick stops checking the time limit and stops polling for the object.
        /// </summary>
        bool m_attachedToButton = false;
        [ShowPropertyInInspector]
        public string ID { get; set; }
        public float MaxWait { get; set; }
        public bool Override { get; set; }

        BehaviorStatus m_status = BehaviorStatus.Running;

        float m_startTime;

        private TutorialWaitForButtonClick()
        {

        }

        protected override BehaviorStatus OnStart()
        {
            TutorialEngine.Instance.BehaviorContext.AwaitAction();
            m_startTime = Time.unscaledTime;
            return base.OnStart();
        }

        protected override BehaviorStatus OnTick()
        {
            if (m_attachedToButton == false)
            {
                // The time limit applies only while no button has been found, and a MaxWait of
                // zero or less turns it off; with MaxWait 5 and a start at 10.0, a tick at 15.1
                // completes the action and succeeds.
                if(MaxWait > 0f && Time.unscaledTime - m_startTime > MaxWait)
                {
                    TutorialEngine.Instance.BehaviorContext.CompleteAction();
                    return BehaviorStatus.Success;
                }
                TryAttachingToButton();
            }
            // In show-me mode, a mouse release more than 0.2 seconds after start drops the
            // listener and breaks the show-me, leaving m_status as it was.
            if (TutorialEngine.Instance.IsShowMe && Input.GetMouseButtonUp(0) && m_status == BehaviorStatus.Running && Time.unscaledTime - m_startTime > 0.2f)
            {
                if (m_attachedToButton)
                    m_button.onClick.RemoveListener(OnClick);
                TutorialEngine.Instance.BreakCurrentShowMe();
            }
            return m_status;

        }

        public static TutorialWaitForButtonClick Create(Dictionary<string, string> args)
        {
            if (args == null || args.Count == 0)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialWaitForButtonClick");
                return null;
            }

            TutorialWaitForButtonClick node = new TutorialWaitForButtonClick();
            // A missing Id key throws; MaxWait falls back to -1 (no limit) and Override to false.
            node.ID = args["Id"];
            if (args.ContainsKey("MaxWait"))
                node.MaxWait = float.Parse(args["MaxWait"]);
            else
                node.MaxWait = -1f;
            if (args.ContainsKey("Override"))
                node.Override = bool.Parse(args["Override"]);
            else
                node.Override = false;

            return node;
        }

        void TryAttachingToButton()
        {
            var tutorObject = TutorialEngine.Instance.TryGetTutorialObject(ID);
            if (tutorObject == null)
                return;

            m_button = tutorObject.GetComponentInChildren<Button>();
            if (m_button == null)
                return;

            // Clearing every existing listener means only OnClick reacts to this click.
            if(Override)
            {
                m_button.onClick.RemoveAllListeners();
            }
            m_button.onClick.AddListener(OnClick);
            m_attachedToButton = true;

        }


        /// <summary>
        /// Removing itself first makes the handler run once per attachment; the Success set here is
        /// returned on the next OnTick.
        /// </summary>
        void OnClick()
        {
            m_button.onClick.RemoveListener(OnClick);
            m_status = BehaviorStatus.Success;
            TutorialEngine.Instance.BehaviorContext.CompleteAction();
            TutorialEngine.Instance.HideSkip();
        }
    }

}
