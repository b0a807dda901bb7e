using UnityEngine;

/// <summary>
/// Refills lives for 10 diamonds when useCash is set, or for 600 coins otherwise.
/// </summary>
public class JMPurchaseLifeRefillButton : MonoBehaviour
{
	public bool useCash = true; // otherwise uset corns
	
	void Start ()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// A full life bar charges nothing and only shows a notice.
		if(LifeManager.GetInstance().CurrentLives < LifeManager.GetInstance().MaxLives)
		{
			if(useCash)
			{
				if(UserManager.GetInstance().Diamonds < 10)
				{
					// The life window closes before the shop opens, so the two windows do not
					// stack.
					MessageWindow.GetInstance().PurchaseLifeClose();
					MessageWindow.GetInstance().PurchaseDiamonds();
					
					return;
				}
				
				UserManager.GetInstance().UseDiamonds(10);
			}
			else
			{
				if(UserManager.GetInstance().Corns < 600)
				{
					MessageWindow.GetInstance().PurchaseLifeClose();
					MessageWindow.GetInstance().PurchaseCoins();
					
					return;
				}
				
				UserManager.GetInstance().UseCorns(600);
			}
			
			// Payment is taken before the refill. Both happen only after the balance check passes.
			LifeManager.GetInstance().RefillLives();
			MessageWindow.GetInstance().PurchaseLifeClose();
			MessageWindow.GetInstance().ShowWarning("生命已充满，祝游戏愉快！");
		}
		else
		{
			MessageWindow.GetInstance().ShowWarning("你的生命值是满的，不需要再充值。");
		}
	}
}
