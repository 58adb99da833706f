using UnityEngine;

/// <summary>
/// Warmup next player button. Proxy for UIWarmUpBehaviour.
/// </summary>
public class UIWarmUpNextBtnBehaviour : MonoBehaviour
{
	/// <summary>
	/// Handle click on next player button.
	/// </summary>
	public void OnClick()
    {
		// Only looks at the direct parent, so the button must be a direct child of the warm-up
		// screen.
		var component = this.transform.parent.GetComponent<UIWarmUpBehaviour>();
        if (component)
        {
            component.OnClickNext();
        }
	}
}
