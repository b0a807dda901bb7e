using UnityEngine;

/// <summary>
/// Purchase popup for one booster. The text and price set in Start must match the costs charged in
/// NotifyBuyButtonClicked.
/// </summary>
public class JMBuyBoosterWindow : MonoBehaviour
{
	public UILabel _descLabel;
	
	public UISprite _boosterIconSprite;
	
	public UILabel _amountLabel;
	
	public UILabel _priceLabel;
	
	public UISprite	_priceIcon;
	
	private int bIndex = 1;
	
	/// <summary>
	/// Start reads bIndex once, so SetBoosterIndex must be called before this object's first frame.
	/// Later changes do not redraw the labels.
	/// </summary>
	void Start()
	{
		switch(bIndex)
		{
		case 1:
			// Boosters 1 and 3 are priced in diamonds (cash icon). Booster 2 is priced in coins.
			_descLabel.text = "当前关卡额外增加5步";
			_boosterIconSprite.spriteName = "BoosterItem1";
			_amountLabel.alpha = 0.0f;
			_priceLabel.text = "8";
			_priceIcon.spriteName = "PopWindowCash";
			break;
		case 2:
			_descLabel.text = "花费600金币购买3个魔棒道具";
			_boosterIconSprite.spriteName = "BoosterItem2";
			_amountLabel.alpha = 1.0f;
			_amountLabel.text = "+3";
			_priceLabel.text = "600";
			_priceIcon.spriteName = "PopWindowCoins";
			break;
		case 3:
			_descLabel.text = "匹配元素的时候周围元素收集数x2";
			_boosterIconSprite.spriteName = "BoosterItem3";
			_amountLabel.alpha = 0.0f;
			_priceLabel.text = "12";
			_priceIcon.spriteName = "PopWindowCash";
			break;
		case 4:
			_descLabel.text = "Reserved";
			_boosterIconSprite.spriteName = "propsBoost2";
			_amountLabel.alpha = 0.0f;
			_priceLabel.text = "15";
			_priceIcon.spriteName = "PopWindowCoins";
			break;
		default:
			break;
		}
	}
	
	public void SetBoosterIndex(int b)
	{
		bIndex = b;
	}
	
	public void NotifyBuyButtonClicked()
	{
		switch(bIndex)
		{
		// If the balance is short, the diamond shop opens and the booster window stays open.
		// Nothing is charged.
		case 1:
			if(UserManager.GetInstance().Diamonds < 8)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}
			
			// The window closes before the diamonds are spent and the booster is flagged enabled.
			MessageWindow.GetInstance().CloseBuyBoosterWindow();
			UserManager.GetInstance().UseDiamonds(8);
			JMBoosterPanel.GetInstance().SetBoostEnable(1);
			break;
		case 2:
			if(UserManager.GetInstance().Corns < 600)
			{
				MessageWindow.GetInstance().PurchaseCoins();
				return;
			}
			
			MessageWindow.GetInstance().CloseBuyBoosterWindow();
			// Booster 2 adds three items and charges 600 coins, matching the "+3" and "600"
			// labels.
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 3);
			UserManager.GetInstance().UseCorns(600);
			JMBoosterPanel.GetInstance().SetBoostEnable(2);
			break;
		case 3:  
			if(UserManager.GetInstance().Diamonds < 12)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
				return;
			}
			
			MessageWindow.GetInstance().CloseBuyBoosterWindow();
			UserManager.GetInstance().UseDiamonds(12);
			JMBoosterPanel.GetInstance().SetBoostEnable(3);
			break;
		// Booster 4 has no purchase path, so clicking buy does nothing.
		case 4: 
			break;
		default:
			break;
		}
	}
}
