using UnityEngine;

/// <summary>
/// Returns home from the stage-pass screen by hiding both the stage view and the pass view.
/// </summary>
public class StagePassHomeButtonScript : MonoBehaviour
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
		MainView.GetInstance().HideStagePassView();
	}
	
}
