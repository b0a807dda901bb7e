using UnityEngine;

/// <summary>
/// Closes the daily bonus window after the click sound.
/// </summary>
public class JMDailyBonusCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().CloseDailyBonusWindow();
	}
}
