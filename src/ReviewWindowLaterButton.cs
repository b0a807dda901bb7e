using UnityEngine;

public class ReviewWindowLaterButton : MonoBehaviour {
	
	public ReviewWindowLaterButton() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	private void OnClick() {
		// Only closes the prompt, so it can show again later.
		MessageWindow.GetInstance().CloseReviewWindow();
        MusicManager.GetInstance().PlayButtonClickSound();
	}
}
