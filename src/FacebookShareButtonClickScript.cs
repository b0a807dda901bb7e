using UnityEngine;

/// <summary>
/// Gives click feedback only. Sharing itself is not started here.
/// </summary>
public class FacebookShareButtonClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// NGUI calls OnClick on the clicked collider's object.
	/// </summary>
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
