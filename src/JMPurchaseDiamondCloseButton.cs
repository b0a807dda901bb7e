using UnityEngine;

/// <summary>
/// Button that closes the diamond purchase window after the click sound.
/// </summary>
public class JMPurchaseDiamondCloseButton : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseDiamondsClose();
	}
}
