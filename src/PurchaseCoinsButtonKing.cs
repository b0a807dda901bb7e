/*
 * Shop button that greys itself out when it is the remove-ad item and ads are already disabled. It
 * also swaps the remove-ad sprite between a pressed image and a released image; the other purchase
 * types have no press behaviour here.
 */
using UnityEngine;

public class PurchaseCoinsButtonKing : MonoBehaviour {
	public enum PurchaseType {
		PURCHASE_COINS_300 = 0,
		PURCHASE_COINS_2000 = 1,
		PURCHASE_COINS_5000 = 2,
		PURCHASE_COINS_12000 = 3,
		PURCHASE_UNLIMITED_LIFE = 4,
		REMOVE_AD = 5,
	};
	
	public PurchaseType _purchaseType;
	
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		if (_purchaseType == PurchaseType.REMOVE_AD && UserManager.GetInstance().AdDisabled == true) {
			_sprite.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
	}
	
	void OnPress (bool pressed)
    {
		// The sprite swap applies only to REMOVE_AD; the other types fall out of the switch with
		// no effect.
		switch (_purchaseType) {
		case PurchaseType.REMOVE_AD:
		  	if (pressed == true) {
		  		_sprite.spriteName = "SettingUIShop1";
		  	}
		  	else {
		  		_sprite.spriteName = "SettingUIShop2";
		  	}
			break;
		}
    }
}
