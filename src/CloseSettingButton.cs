using UnityEngine;

/// <summary>
/// Plays the click sound and closes the settings window.
/// </summary>
public class CloseSettingButton : MonoBehaviour {
	
	UISprite _targetSprite;
	
	// Use this for initialization
	void Start () {
		_targetSprite = this.GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{	
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseSettingWindow();
	}
}
