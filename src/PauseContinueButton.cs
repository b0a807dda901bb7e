using UnityEngine;

public class PauseContinueButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resumes through GameView, which needs the pause flag set.
	/// </summary>
	void OnClick() {

		GameView.GetInstance().GameResume();
	}
}
