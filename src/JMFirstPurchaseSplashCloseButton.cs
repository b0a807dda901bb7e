using UnityEngine;

/// <summary>
/// Close button for the purchase splash. It closes both the first-purchase and the Christmas
/// splash, so one button serves either window.
/// </summary>
public class JMFirstPurchaseSplashCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// Both close calls always run, whichever splash is actually showing.
		MessageWindow.GetInstance().CloseFirstPurchaseSplashWindow();
		MessageWindow.GetInstance().CloseChristmasPurchaseSplashWindow();
	}
}
