/*
 * Opens the Christmas purchase window with a click sound when the button is pressed; Start and
 * Update are empty.
 */
using UnityEngine;

public class JMChristmasPurchaseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();

		MessageWindow.GetInstance().ShowChristmasPurchaseWindow();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
