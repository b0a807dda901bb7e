using UnityEngine;

/// <summary>
/// Button that closes the coin exchange window after the click sound.
/// </summary>
public class JMPurchaseCoinsCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseCoinsClose();
	}
}
