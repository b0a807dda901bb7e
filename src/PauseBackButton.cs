using UnityEngine;

/**
 * 游戏中间暂停菜单中"回到Map"按键
 * */
public class PauseBackButton : MonoBehaviour
{
	public PauseBackButton()
	{
	}
	
	/// <summary>
	/// Asks for confirmation before leaving, because giving up costs a life.
	/// </summary>
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();

		Debug.Log("PauseBackButton  Use life  moves=[" + StageManager.GetInstance().StageMoves + ",]" + StageManager.GetInstance().TargetMoves);
		
		// The dialog text warns the player that a life will be lost; 9 selects which dialog
		// MessageWindow shows.
		MessageWindow.GetInstance().ShowMessage("Give up?", "放弃本局，你将会失去当前生命，确认？", 9);
	}
}
