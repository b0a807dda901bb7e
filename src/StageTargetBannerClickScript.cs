using UnityEngine;

public class StageTargetBannerClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Closes the stage target banner when tapped.
	/// </summary>
	void OnClick() {
		MessageWindow.GetInstance ().CloseStageTargetBanner ();
	}
}
