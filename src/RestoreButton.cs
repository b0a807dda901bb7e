/*
 * Restore button that plays the click sound and, while an earlier purchase is still being
 * processed, shows a warning asking the player to wait and stops there; otherwise asks the store
 * through IAPConnection to restore the purchases.
 */
using UnityEngine;

public class RestoreButton : MonoBehaviour {
	private UISprite _targetSprite;
	// Use this for initialization
	void Start () {
		_targetSprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		if (IAPConnection.GetInstance().Purchasing) {
			MessageWindow.GetInstance().ShowWarning("正在处理上一次购买请求，请稍候！");
			return;
		}
		IAPConnection.GetInstance().RestorePurchases();
	}
}
