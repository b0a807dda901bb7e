/*
 * Starts a boss fight from the selector. Button 1 is free and starts the boss at full life.
 * Buttons 2 and 3 cost coins, recomputed each frame from the stage, and start the boss at 85% or
 * 70% life. OnClick uses the price cached by the last Update.
 */
using UnityEngine;

public class JMBossSelectorPlayButton : MonoBehaviour {

	public UILabel		_priceLabel;
	
	public	int			buttonIndex = 1;   
	
	private	int			price = 0;
	
	public const	int BOSS_2_BASE_PRICE = 300;
	public const	int  BOSS_3_BASE_PRICE = 500;
	public const	int  BOSS_PRICE_FACTOR = 50;
			
	// Use this for initialization
	void Start () {
	}
	
	void Update() {
		
		// Integer division steps the price every ten stages. At stage 37 the factor is 3, so
		// button 2 costs 450 and button 3 costs 800. The caps are reached at stage 180 for button
		// 2 and at stage 150 for button 3.
		int factor = UserManager.GetInstance().Stage / 10;
		
		if (buttonIndex == 2) {
			price = BOSS_2_BASE_PRICE + factor * BOSS_PRICE_FACTOR;
			if (price > 1200) {
				price = 1200;
			}
			_priceLabel.text = price.ToString();
		} else if (buttonIndex == 3) {
			price = BOSS_3_BASE_PRICE + factor * BOSS_PRICE_FACTOR * 2;
			if (price > 2000) {
				price = 2000;
			}
			_priceLabel.text = price.ToString();
		} else {
			price = 0;
		}
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Any index other than 2 or 3 takes this free path.
		if (price <= 0) {
			MessageWindow.GetInstance().CloseBossSelectorWindow();
			
			StageManager.GetInstance().BossLifePercent = 1f;
			UIManager.GetInstance().ShowView(2);
			LifeManager.GetInstance().UseLife();
			
			return;
		}
		
		// When coins are short, the coin purchase flow opens; no life is used and the selector
		// stays open.
		if (UserManager.GetInstance().Corns < price) {
			MessageWindow.GetInstance().PurchaseCoins();
			return;
		}
		
		LifeManager.GetInstance().UseLife();
		
		MessageWindow.GetInstance().CloseBossSelectorWindow();
		
		UserManager.GetInstance().UseCorns(price);
				
		// change the life ratio by the bossSelector's index
		if (buttonIndex == 2) {
			StageManager.GetInstance().BossLifePercent = 0.85f;
		} else if (buttonIndex == 3) {
			StageManager.GetInstance().BossLifePercent = 0.7f;
		}
		
		UIManager.GetInstance().ShowView(2);
	}
}
