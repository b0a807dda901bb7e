using UnityEngine;

public class BoostPurchaseWindowOKButton : MonoBehaviour {
	
	public BoostPurchaseWindowOKButton() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// The window is closed before the index is read, so BackBoostIndex must keep its value after
	/// closing.
	/// </summary>
	private void OnClick() {
		MessageWindow.GetInstance().CloseBoostPurchaseWindow();
        MusicManager.GetInstance().PlayButtonClickSound();
		// Each booster gives 3 uses for its price: booster 1 and 5 cost 15, booster 2 and 4 cost
		// 24, booster 3 costs 36.
		switch (MessageWindow.GetInstance().BackBoostIndex) {
		case 1:
			// Too few diamonds opens the diamond shop, and nothing is charged.
			if (UserManager.GetInstance().Diamonds < 15)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				UserManager.GetInstance().UseDiamonds(15);
				GameBottomBannerView.GetInstance().AddBoostByNumber(1, 3, gameObject);
			}
			break;
		case 2:
			if (UserManager.GetInstance().Diamonds < 24)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				UserManager.GetInstance().UseDiamonds(24);
				GameBottomBannerView.GetInstance().AddBoostByNumber(2, 3, gameObject);
			}
			break;
		case 3:
			if (UserManager.GetInstance().Diamonds < 36)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				UserManager.GetInstance().UseDiamonds(36);
				GameBottomBannerView.GetInstance().AddBoostByNumber(3, 3, gameObject);
			}
			break;
		case 4:
			if (UserManager.GetInstance().Diamonds < 24)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				UserManager.GetInstance().UseDiamonds(24);
				GameBottomBannerView.GetInstance().AddBoostByNumber(4, 3, gameObject);
			}
			break;
		case 5:
			if (UserManager.GetInstance().Diamonds < 15)
			{
				MessageWindow.GetInstance().PurchaseDiamonds();
			}
			else
			{
				UserManager.GetInstance().UseDiamonds(15);
				GameBottomBannerView.GetInstance().AddBoostByNumber(5, 3, gameObject);
			}
			break;
		// An unknown index closes the window and does nothing else.
		default:
			break;
		}
	}
}
