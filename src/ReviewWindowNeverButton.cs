using UnityEngine;

public class ReviewWindowNeverButton : MonoBehaviour {
	
	public ReviewWindowNeverButton() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	private void OnClick() {
		MessageWindow.GetInstance().CloseReviewWindow();
        MusicManager.GetInstance().PlayButtonClickSound();
        // Marks the review as rewarded, which is kept apart from simply closing the window.
        UserRewardManager.GetInstance().ReviewRewarded = true;
	}
}
