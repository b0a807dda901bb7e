using UnityEngine;

/// <summary>
/// Closes the booster unlock window and returns to the stage view with TweenToNextStageFlag cleared
/// first.
/// </summary>
public class JMBoosterUnlockCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().CloseBoostUnlockWindow();
		
		UIManager.GetInstance().TweenToNextStageFlag = false;
		MainView.GetInstance().ShowStageView();
	}
}
