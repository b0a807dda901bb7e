/*
 * Closes the first purchase window with a click sound when the button is pressed.
 */
using UnityEngine;

public class JMFirstPurchaseCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().CloseFirstPurchaseWindow();
	}
}
