/*
 * Blank area behind the settings menu: a click plays the button sound and slides the menu buttons
 * away.
 */
using UnityEngine;

public class SettingBlankButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		//close the setting view.
		SettingButton.GetInstance().HideButtons();
	}
}
