using UnityEngine;

/// <summary>
/// Back button whose click does nothing.
/// </summary>
public class OptionsBackButton : MonoBehaviour
{
	public OptionsBackButton()
	{
	}
	
	void OnClick()
	{
	}
}
