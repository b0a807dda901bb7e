using UnityEngine;

/// <summary>
/// Button handler whose click does nothing.
/// </summary>
public class ChapterOKButton : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		
	}
	
	void OnClick()
	{
		
	}
	
}
