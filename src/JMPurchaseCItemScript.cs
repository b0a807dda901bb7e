using UnityEngine;

/// <summary>
/// One item in the coin exchange window.
/// </summary>
public class JMPurchaseCItemScript : MonoBehaviour
{
	private JMPurchaseCoinsWindow purchaseWindow;
	
	private UISprite _sprite;
	
	private int itemIndex = 1;
	
	void Start ()
	{
		// The parent name must have the item number after its first 12 characters; otherwise
		// int.Parse throws.
		string tmpName = transform.parent.name;

		itemIndex = int.Parse(tmpName.Substring(12));
		
		// The exchange window must sit on the grandparent, or clicks hit a null reference.
		purchaseWindow = transform.parent.parent.GetComponent(typeof(JMPurchaseCoinsWindow)) as JMPurchaseCoinsWindow;
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		purchaseWindow.NotifyBuyButtonClicked(itemIndex);
	}
	
	public void UnSelect()
	{
		// Indices below 1 are never tinted.
		if(itemIndex < 1) return;
		
		_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}
	
	public void Select()
	{
		if(itemIndex < 1) return;
		
		// Selection shows as a gold tint. UnSelect restores white.
		_sprite.color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
	}
}
