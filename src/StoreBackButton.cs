using UnityEngine;

public class StoreBackButton : MonoBehaviour
{
	/// <summary>
	/// Goes back to view 1, the main view.
	/// </summary>
	private void OnClick()
	{
		UIManager.GetInstance().ShowView(1);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
