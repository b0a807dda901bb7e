/*
 * Opens the settings window with a click sound on click; the empty Start and Update do nothing.
 */
using UnityEngine;

public class JMFacebookButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowSettingWindow();
	}
}
