using UnityEngine;

/// <summary>
/// Closes the stage description view.
/// </summary>
public class StageDescribeCloseButton : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MainView.GetInstance().HideStageView();
	}
	
}
