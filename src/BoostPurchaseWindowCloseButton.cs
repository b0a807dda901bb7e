using UnityEngine;

public class BoostPurchaseWindowCloseButton : MonoBehaviour {
	
	public BoostPurchaseWindowCloseButton() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Closes the window without buying and plays no click sound.
	/// </summary>
	private void OnClick() {
		MessageWindow.GetInstance().CloseBoostPurchaseWindow();
	}
}
