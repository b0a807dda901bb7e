using UnityEngine;

/// <summary>
/// Back button that switches UIManager to view 1.
/// </summary>
public class ContinueBackButton : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		
	}
	
	void OnClick()
	{
		UIManager.GetInstance().ShowView(1);
	}
}
