/*
 * Passes a click on this buy button on to the linked booster window after playing the click sound.
 */
using UnityEngine;

public class JMBuyBoosterBuyButton : MonoBehaviour {

	public JMBuyBoosterWindow 		bWindow;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		bWindow.NotifyBuyButtonClicked();
	}
}
