/*
 * Opens the daily bonus window with a click sound when the button is pressed.
 */
using UnityEngine;

public class JMDailyBonusButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowDailyBonusWindow();
	}
}
