using UnityEngine;

/// <summary>
/// Tapping the blank area closes the training banner and then lets the engine check whether the
/// startup view should move.
/// </summary>
public class JMTrainingWindowBlankClick : MonoBehaviour
{
	
	void Start()
	{
	}
	
	void OnClick()
	{
		MessageWindow.GetInstance().CloseTrainingBanner();
		GameEngine.GetInstance().CheckStartupViewWindowMove();
	}
}
