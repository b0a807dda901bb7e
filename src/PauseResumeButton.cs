using UnityEngine;

public class PauseResumeButton : MonoBehaviour {
	
	public PauseResumeButton() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	private void OnClick()
	{
		// Only closes the pause window; the board is left as it was.
		MessageWindow.GetInstance().ClosePauseWindow();
        MusicManager.GetInstance().PlayButtonClickSound();
	}
}
