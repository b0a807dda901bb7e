using UnityEngine;

public class StageFailReplayButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().StageFailedClose();
		
		GameEngine.GetInstance().GameDestroy();
		UIManager.GetInstance().ShowView(1);
		MainView.GetInstance().ShowStageView();
		
		// The failure is reported only after the view changes, using the stage still stored on the
		// user.
		Umeng.GA.FailLevel("Level " + UserManager.GetInstance().Stage);
	}
}
