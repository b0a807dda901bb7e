using UnityEngine;

public class PauseRestartButton : MonoBehaviour {
	
	public PauseRestartButton() {
	}
	
	/// <summary>
	/// Restarting spends a life, so with none left the player is sent to buy one and the level is
	/// not reset.
	/// </summary>
	private void OnClick()
	{
		if (LifeManager.GetInstance().CurrentLives <= 0)
		{
			MessageWindow.GetInstance().PurchaseLife();
		}
		else
		{
			LifeManager.GetInstance().UseLife();
			MessageWindow.GetInstance().ClosePauseWindow();
            MusicManager.GetInstance().PlayButtonClickSound();
			GameEngine.GetInstance().GameDestroy();
			StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);//重新初期化游戏关卡数据
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			UIManager.GetInstance().ShowView(2);
			AdBannerManager.GetInstance().ShowInterstitialAD();
		}
	}
	
}
