/*
 * A per-button flag read by the context menu: false drops the button when a speed-up button came
 * before it in the same build.
 */
using UnityEngine;

public class UICircularContextMenuItemBehaviour : MonoBehaviour 
{
	public bool m_showDuringUpdate = true;
}
