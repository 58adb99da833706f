using UnityEngine;

/// <summary>
/// Represents chest which is shown after Vicotry screen. Its container for rewards and when it is open, rewards are given to player
/// </summary>
public class UIVictoryScreenChestBehaviour : MonoBehaviour
{

    [SerializeField]
    private GameObject m_chest;

    /// <summary>
    /// What happens when chest is clicked on - open it
    /// </summary>
    void OnMouseDown()
    {
        StartAnimation();
    }

    /// <summary>
    /// Start opening animation
    /// </summary>
    public void StartAnimation()
    {
        // Only a chest with an Animator opens; without one, nothing happens and the victory screen
        // is never confirmed.
        Animator animator = m_chest.GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger("ChestOpen");
            Transform trans = base.transform.parent;
            // Walks up the parents to the nearest UIVictoryScreenBehaviour, so the chest can sit
            // at any depth under the victory screen.
            while (trans != null)
            {
                UIVictoryScreenBehaviour script = trans.GetComponent<UIVictoryScreenBehaviour>();

                if (script)
                {
                    // Clicking the chest counts as pressing OK on the victory screen, so opening
                    // it also confirms the screen.
                    script.OnOKButtonPressed();

                    Animator animator2 = script.GetComponent<Animator>();
                    if (animator2 != null)
                    {
                        animator2.SetTrigger("ChestOpen");
                    }
                    // Stops at the first match so an outer victory screen is never triggered too.
                    break;
                }
                trans = trans.parent;
            }
        }
    }
}
