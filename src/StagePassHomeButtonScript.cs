using UnityEngine;

/// <summary>
/// Returns home from the stage-pass screen by hiding both the stage view and the pass view; a
/// locked next stage is unlocked on the map as the pass panel's Next does it.
/// </summary>
public class StagePassHomeButtonScript : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MainView.GetInstance().HideStageView();
		MainView.GetInstance().HideStagePassView();

		// A locked next stage is opened on the map as Next opens it: its description is prepared
		// and the player walks there, then the unlock runs, road blocks permitting.
		if (UserManager.GetInstance().Stage + 1 <= MapPanel.STAGE_NUM && StageManager.StageLocked(UserManager.GetInstance().Stage + 1)) {
			UserManager.GetInstance().Stage += 1;
			StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			UIManager.GetInstance().TweenToNextStageFlag = RoadBlockManager.GetInstance().IsStageAllowedToUnlock(UserManager.GetInstance().Stage);
			FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage + 1);
		}
	}
	
}
