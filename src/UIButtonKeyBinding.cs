/*
 * Lets a keyboard key drive the button on the same object by sending it press, release and click
 * messages.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a button makes it emulate the hover events when the button
/// is clicked and the specified keyboard key is pressed. You can also click the button using
/// that keyboard key, emulating a button click.
/// </summary>

[AddComponentMenu("Game/UI/Button Key Binding")]
public class UIButtonKeyBinding : MonoBehaviour
{
	public KeyCode keyCode;

	void Update ()
	{
		// Ignored while a UI input has focus, or when no key is set.
		if (!UICamera.inputHasFocus && keyCode != KeyCode.None)
		{
			if (Input.GetKeyDown(keyCode)) SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			// Release sends OnPress false before OnClick. DontRequireReceiver means no error
			// occurs if no component handles the message.
			if (Input.GetKeyUp(keyCode)) { SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }
		}
	}
}
