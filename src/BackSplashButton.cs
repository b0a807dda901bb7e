using UnityEngine;

/// <summary>
/// Plays the click sound, hides the settings buttons and opens view 13.
/// </summary>
public class BackSplashButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{	
		MusicManager.GetInstance().PlayButtonClickSound();
		SettingButton.GetInstance().HideButtons();
		UIManager.GetInstance().ShowView(13);
	}
}
