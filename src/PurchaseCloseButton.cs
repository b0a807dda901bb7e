using UnityEngine;

/// <summary>
/// Closes the purchase window with a click sound.
/// </summary>
public class PurchaseCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		// The sound plays before the window closes.
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseDiamondsClose();
	}
}
