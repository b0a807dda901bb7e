/*
 * Share button that each frame shows either a ready message or ShareManager's countdown, and on
 * click plays the click sound and calls ShareDailyLife.
 */
using UnityEngine;

public class ShareButtonClickScript : MonoBehaviour {

	public UILabel shareTimeLabel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // The label is optional; without one the button only handles clicks.
        if (shareTimeLabel != null)
        {

            if (ShareManager.GetInstance().IsShareReady)
            {
                shareTimeLabel.text = "Share&Refill\n\nNow";
            }
            else
            {
                shareTimeLabel.text = ShareManager.GetInstance().GetLeftTimeString();
            }
        }

	}

	void OnClick()
	{
		MusicManager.GetInstance ().PlayButtonClickSound ();
		ShareManager.GetInstance ().ShareDailyLife ();

	}
}
