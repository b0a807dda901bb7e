using UnityEngine;

/// <summary>
/// Button that buys the limited offer package, unless a purchase is already in progress.
/// </summary>
public class JMPurchaseLimitOfferButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// Only one store request may run at a time, so a second tap shows a warning and does
		// nothing.
		if(IAPConnection.GetInstance().Purchasing)
		{
			MessageWindow.GetInstance().ShowWarning("正在处理上一次购买请求，请稍候！");
			return;	// prevent cash purchase when one purchase is in process...
		}
		
		IAPConnection.GetInstance().BuyLimitPackage();
	}
}
