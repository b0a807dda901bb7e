using UnityEngine;

public class StageReplayButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();

		// Reloads the current stage's data without changing the stage number.
		StageManager.GetInstance ().ReInitStageData (UserManager.GetInstance().Stage);

		StageDescPanel.GetInstance().PanelPreload();
		StageTargetObj.GetInstance().UpdateTarget();
		
		MainView.GetInstance().HideStagePassView();
		MainView.GetInstance().ShowStageView();
	}
}
