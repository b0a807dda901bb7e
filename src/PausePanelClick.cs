using UnityEngine;

public class PausePanelClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Tapping the panel resumes, as the continue button does.
	/// </summary>
	void OnClick() {
		GameView.GetInstance().GameResume();
	}
}
