using UnityEngine;

public class StageFailCloseButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// The game is destroyed before the window closes and view 1 opens.
		GameEngine.GetInstance().GameDestroy();
		MessageWindow.GetInstance().StageFailedClose();
		UIManager.GetInstance().ShowView(1);
	}
}
