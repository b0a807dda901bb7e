/*
 * When NGUI sends OnClick, plays the button click sound and asks the MessageWindow singleton to
 * show the limited-time offer window.
 */
using UnityEngine;

public class LimitTimeOfferButton : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/*****************************
	 *  when pressed
	 * ***************************/
	void OnClick(){

		//play click sound
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance ().ShowLimitOfferWindow();
	}
}
