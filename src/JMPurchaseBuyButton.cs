using UnityEngine;

/// <summary>
/// Plays the click sound only. The purchase itself goes through the item scripts.
/// </summary>
public class JMPurchaseBuyButton : MonoBehaviour
{
	
	public JMPurchaseWindow purchaseWindow;
	
	void Start ()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
