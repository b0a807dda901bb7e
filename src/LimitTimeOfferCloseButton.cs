/*
 * When NGUI sends OnClick, plays the button click sound and asks the MessageWindow singleton to
 * close the limited-time offer window, mirroring the button that opens it.
 */
using UnityEngine;
/******************************
 * close button for limit time offer
 * **************************/
public class LimitTimeOfferCloseButton : MonoBehaviour {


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
		MessageWindow.GetInstance ().CloseLimitOfferWindow();
	}

}
