using UnityEngine;

/// <summary>
/// Spends 100 diamonds to raise the life cap by 5, e.g. from 5 to 10. Per the message shown, this
/// also refills all lives.
/// </summary>
public class JMIncreaseMaxLive : MonoBehaviour
{
	
	void Start ()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// When short of diamonds, the life window closes before the diamond shop opens, so the two
		// do not stack.
		if(UserManager.GetInstance().Diamonds < 100)
		{
			MessageWindow.GetInstance().PurchaseLifeClose();
			MessageWindow.GetInstance().PurchaseDiamonds();
			return;
		}
		
		UserManager.GetInstance().UseDiamonds(100);
		LifeManager.GetInstance().ExpandMaxLivesTo(LifeManager.GetInstance().MaxLives + 5);
		MessageWindow.GetInstance().ShowWarning("最大生命值已扩充，并已充满所有生命，祝游戏愉快！");
	}
}
