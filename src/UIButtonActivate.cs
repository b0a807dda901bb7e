/*
 * On click, sets the target's active state to the state field; with no target the click does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// Simple script that will enable or disable the target game object when the button is OnClick()-ed.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick () { if (target != null) NGUITools.SetActive(target, state); }
}
