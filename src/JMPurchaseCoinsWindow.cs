using UnityEngine;

/// <summary>
/// Coin exchange window. itemScripts must hold at least six entries, since slot i uses
/// itemScripts[i - 1].
/// </summary>
public class JMPurchaseCoinsWindow : MonoBehaviour
{
	public JMPurchaseCItemScript[] itemScripts;
	
	private int selectedIndex = 0;  // 0 = nothing selected
	
	void Start ()
	{
	}
	
	public void NotifyItemClicked(int i)
	{
		switch(i)
		{
		case 1:
			UnselectAllItems();
			itemScripts[0].Select();
			selectedIndex = 1;
			break;
		case 2:
			UnselectAllItems();
			itemScripts[1].Select();
			selectedIndex = 2;
			break;
		case 3:
			UnselectAllItems();
			itemScripts[2].Select();
			selectedIndex = 3;
			break;
		case 4:
			UnselectAllItems();
			itemScripts[3].Select();
			selectedIndex = 4;
			break;
		case 5:
			UnselectAllItems();
			itemScripts[4].Select();
			selectedIndex = 5;
			break;
		case 6:
			UnselectAllItems();
			itemScripts[5].Select();
			selectedIndex = 6;
			break;
		default:
			break;
		}
	}
		
	private void UnselectAllItems()
	{
		itemScripts[0].UnSelect();
		itemScripts[1].UnSelect();
		itemScripts[2].UnSelect();
		itemScripts[3].UnSelect();
		itemScripts[4].UnSelect();
		itemScripts[5].UnSelect();
		
		selectedIndex = 0;
	}

	/// <summary>
	/// Trades diamonds for coins. Larger packs give more per diamond: 500 gives 31250 (62.5 each),
	/// while 10 gives 500 (50 each).
	/// </summary>
	public void NotifyBuyButtonClicked(int clickIndex)
	{
		switch(clickIndex)
		{
		case 1:
			// When short, this window closes before the diamond shop opens. Nothing is charged.
			if(UserManager.GetInstance().Diamonds < 500)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				
				return;
			}

			// Coins are credited before diamonds are deducted, and the balance was checked just
			// above.
			UserManager.GetInstance().AddCorns(31250);
			UserManager.GetInstance().UseDiamonds(500);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
		case 2:
			if(UserManager.GetInstance().Diamonds < 300)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				
				return;
			}
			
			UserManager.GetInstance().AddCorns(18000);
			UserManager.GetInstance().UseDiamonds(300);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
		case 3:
			if(UserManager.GetInstance().Diamonds < 100)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}
			
			UserManager.GetInstance().AddCorns(5750);
			UserManager.GetInstance().UseDiamonds(100);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
		case 4:
			if(UserManager.GetInstance().Diamonds < 50)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}
			
			UserManager.GetInstance().AddCorns(2750);
			UserManager.GetInstance().UseDiamonds(50);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
		case 5:
			if(UserManager.GetInstance().Diamonds < 20)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				
				return;
			}
			
			UserManager.GetInstance().AddCorns(1050);
			UserManager.GetInstance().UseDiamonds(20);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
		case 6:
			if(UserManager.GetInstance().Diamonds < 10)
			{
				MessageWindow.GetInstance().PurchaseCoinsClose();
				MessageWindow.GetInstance().PurchaseDiamonds();
				
				return;
			}
			
			UserManager.GetInstance().AddCorns(500);
			UserManager.GetInstance().UseDiamonds(10);
			MessageWindow.GetInstance().PurchaseCoinsClose();
			MessageWindow.GetInstance().ShowWarning("金币兑换成功，祝游戏愉快！");
			break;
			
		default:
			break;
		}
	}
}
