using UnityEngine;

public class StageFailPlayOnButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		// Continuing costs 16 diamonds for 6 more moves; with too few diamonds the purchase window
		// opens and no click sound plays.
		if(UserManager.GetInstance().Diamonds < 16)
		{
			MessageWindow.GetInstance().PurchaseDiamonds();
			return;
		}		
		
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().CloseOutMovesWindow();		
		StageManager.GetInstance().StageMoves += 6;
		// The moves are added before the diamonds are spent, and both happen before play resumes.
		UserManager.GetInstance().UseDiamonds(16);	
		
		GameEngine.GetInstance().CheckViewWindowMoving();
		GameEngine.GetInstance().NotifyGamePlayOn();
	}
}
