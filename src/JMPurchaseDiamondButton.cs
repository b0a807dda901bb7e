using UnityEngine;

/// <summary>
/// Button that opens the diamond purchase window after the click sound.
/// </summary>
public class JMPurchaseDiamondButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
