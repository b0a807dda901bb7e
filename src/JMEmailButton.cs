/*
 * Swaps the settings window for the email window on click, closing settings first so both are
 * never open together.
 */
using UnityEngine;

public class JMEmailButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
        MusicManager.GetInstance().PlayButtonClickSound();
        
        MessageWindow.GetInstance().CloseSettingWindow();
        MessageWindow.GetInstance().ShowEmailWindow();
	}
}
