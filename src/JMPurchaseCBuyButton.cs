using UnityEngine;

/// <summary>
/// Plays the click sound only. The coin exchange goes through the item scripts.
/// </summary>
public class JMPurchaseCBuyButton : MonoBehaviour
{
	
	public JMPurchaseCoinsWindow purchaseWindow;
	
	void Start ()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
