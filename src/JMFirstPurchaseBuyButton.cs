/*
 * Closes both the first purchase and Christmas purchase windows, whichever is open, then starts
 * the diamond purchase, so no offer window stays behind it.
 */
using UnityEngine;

public class JMFirstPurchaseBuyButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().CloseFirstPurchaseWindow();
		MessageWindow.GetInstance().CloseChristmasPurchaseWindow();
		
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
