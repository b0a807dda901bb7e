using UnityEngine;

/// <summary>
/// Shows the stored high-score name every frame.
/// </summary>
public class HighScoreLabel : MonoBehaviour {
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (transform.GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = UserManager.GetInstance().GetUserName();
	}
}
