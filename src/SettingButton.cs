/*
 * Slides a set of menu buttons in from local x 200 to x 0, one after another, and shows a dimmed
 * background through MainView. showFlag records whether the buttons are out. tweenFlag blocks new
 * requests while a slide is running, so a show or hide request is ignored during an animation or
 * when the menu is already in that state. The static instance is assigned in Start, so GetInstance
 * returns null until this object has started.
 */
using UnityEngine;
using System.Collections;

public class SettingButton : MonoBehaviour {
	private static SettingButton _instance;
	
	public const int HIDE_OFFSET_X = 200;
	public const float tweenTime = 0.3f;
	public const float BUTTON_TIME_GAP = 0.1f;
	
	public UISprite[] buttons;
	private bool showFlag;
	
	private int buttonCount;
	
	private bool tweenFlag;

	// Use this for initialization
	void Start () {
		_instance = this;
		showFlag = false;
		tweenFlag = false;
		
		buttonCount = buttons.Length;
		
		// Every button begins parked at the hidden x position, keeping its own y and z.
		for(int i = 0; i < buttonCount; i ++) {
			buttons[i].transform.localPosition = new Vector3(HIDE_OFFSET_X, buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z);
		}
	}

	public static SettingButton GetInstance() {
		return _instance;
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		if (tweenFlag == true) {
			return;
		}
		
		if (showFlag == true) {
			HideButtons();
		}
		else {
			ShowButtons();
		}
	}

	public void ShowButtons() {
		if (showFlag == true) {
			return;
		}

		if (tweenFlag == true) {
			return;
		}

		StartCoroutine("ShowButtonsCo");
	}

	IEnumerator ShowButtonsCo() {
		tweenFlag = true;

		MainView.GetInstance().ShowBlackBg(0.4f);

		for(int i = 0; i < buttonCount; i ++) {
			iTween.MoveTo(buttons[i].gameObject,
		    	iTween.Hash(
				    "position", new Vector3(0, buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z), 
			    	"time", tweenTime,
			  		"islocal", true,
					"easetype", iTween.EaseType.easeOutBack));
			
			// Buttons start 0.1 s apart. With 3 buttons the last one starts at 0.2 s and the loop
			// ends at 0.3 s. The final 0.2 s wait clears the flags at 0.5 s, which is when the
			// last 0.3 s tween ends.
			yield return new WaitForSeconds(BUTTON_TIME_GAP);
		}

		yield return new WaitForSeconds(tweenTime - BUTTON_TIME_GAP);
		tweenFlag = false;
		showFlag = true;
	}

	public void HideButtons() {
		if (showFlag == false) {
			return;
		}

		if (tweenFlag == true) {
			return;
		}

		StartCoroutine("HideButtonsCo");
	}

	IEnumerator HideButtonsCo() {
		tweenFlag = true;

		MainView.GetInstance().HideBlackBg();

		// Buttons leave in reverse order, so the last one shown is the first to slide away.
		for(int i = buttonCount - 1; i >= 0; i --) {
			iTween.MoveTo(buttons[i].gameObject,
		    	iTween.Hash(
				    "position", new Vector3(HIDE_OFFSET_X, buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z), 
			    	"time", tweenTime,
			  		"islocal", true,
					"easetype", iTween.EaseType.easeOutBack));

			yield return new WaitForSeconds(BUTTON_TIME_GAP);
		}

		yield return new WaitForSeconds(tweenTime - BUTTON_TIME_GAP);
		tweenFlag = false;
		showFlag = false;
	}
}
