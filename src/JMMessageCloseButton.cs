using UnityEngine;

/// <summary>
/// Button that closes the Facebook message window after the click sound.
/// </summary>
public class JMMessageCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseFacebookMessageWindow();
	}
}
