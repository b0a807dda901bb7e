using UnityEngine;

public class StageNextButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();

		// Past the last map stage, a warning is shown and the stage is not advanced.
		if (UserManager.GetInstance ().Stage + 1 > MapPanel.STAGE_NUM) {
			MessageWindow.GetInstance().ShowWarning("可以啊，已经通过所有关卡，新的版本会很快升级，请稍候！");
			MainView.GetInstance().HideStagePassView();
			return;
		}

		// The stage number is advanced before stage data is reloaded for it.
		UserManager.GetInstance ().Stage += 1;
		StageManager.GetInstance ().ReInitStageData (UserManager.GetInstance().Stage);

		// A locked next stage keeps the stage view hidden and flags a tween to the next stage;
		// otherwise the stage view opens directly.
		if (StageManager.StageLocked (UserManager.GetInstance().Stage ) ) {
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();	
			MainView.GetInstance().HideStageView();
			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage - 1);
			UIManager.GetInstance().TweenToNextStageFlag = RoadBlockManager.GetInstance().IsStageAllowedToUnlock(UserManager.GetInstance().Stage);
			MainView.GetInstance().HideStagePassView();

			// Both branches move the player marker and map to HighestStage + 1, not to the user's
			// stage.
			FacebookPlayer.GetInstance().GotoStage (StageManager.HighestStage + 1);
			MapPanel.GetInstance().GoStage(StageManager.HighestStage+1);
			AdBannerManager.GetInstance().InitAdsBanner();

		} else {
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			MainView.GetInstance().ShowStageView();

			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage - 1);
			MainView.GetInstance().HideStagePassView();
			FacebookPlayer.GetInstance().GotoStage (StageManager.HighestStage + 1);
			MapPanel.GetInstance().GoStage(StageManager.HighestStage+1);
		}

		UIManager.GetInstance().CheckUserNotify();
	}
}
