/*
 * Closes the boss selector window with a click sound when the button is pressed.
 */
using UnityEngine;

public class JMBossSelectorCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseBossSelectorWindow();
	}
}
