using UnityEngine;

/// <summary>
/// Button that opens the coin exchange window after the click sound.
/// </summary>
public class JMPurchaseCoinsButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseCoins();
	}
}
