using UnityEngine;

/// <summary>
/// One item in the diamond purchase window. Its indices run 2 to 7, matching JMPurchaseWindow.
/// </summary>
public class JMPurchaseCoinsItemScript : MonoBehaviour
{
	private JMPurchaseWindow purchaseWindow;
	
	private UISprite _sprite;
	
	private int itemIndex = 1;
	
	void Start ()
	{
		string tmpName = transform.parent.name;

		// The parent name must have the item number after its first 12 characters.
		itemIndex = int.Parse(tmpName.Substring(12));
		
		purchaseWindow = transform.parent.parent.GetComponent(typeof(JMPurchaseWindow)) as JMPurchaseWindow;
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		purchaseWindow.NotifyBuyButtonClicked(itemIndex);
	}
	
	public void UnSelect()
	{
		// Indices below 2 are never tinted.
		if(itemIndex < 2) return;
		
		_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}
	
	public void Select()
	{
		if(itemIndex < 2) return;
		
		_sprite.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
	}
}
