using UnityEngine;

public class OutMoveWindowCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		GameEngine.GetInstance().ShowLoseDialog();
	}
}
