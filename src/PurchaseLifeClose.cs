using UnityEngine;

/// <summary>
/// Close button for the purchase-life window; plays the click sound, then asks MessageWindow to
/// close it.
/// </summary>
public class PurchaseLifeClose : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		
	}
	
	/// <summary>
	/// NGUI sends OnClick to the collider's GameObject, so this needs a collider to fire.
	/// </summary>
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().PurchaseLifeClose();
	}
	
}
