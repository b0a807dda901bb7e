using UnityEngine;

/// <summary>
/// Button that opens the Facebook message window after the click sound.
/// </summary>
public class JMMessageButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowFacebookMessageWindow();
	}
}
