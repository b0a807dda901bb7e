using UnityEngine;

public class StoreEnableButton : MonoBehaviour
{
	/// <summary>
	/// Returns early while a purchase is in progress. Otherwise it does nothing.
	/// </summary>
	private void OnClick()
	{
		if (IAPConnection.GetInstance().Purchasing)
		{
			return;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
