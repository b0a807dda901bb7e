using UnityEngine;

/// <summary>
/// Mirrors GameView.Score into the label every frame.
/// </summary>
public class GameViewScoreLabel : MonoBehaviour {
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = "" + GameView.GetInstance().Score.ToString ();
	}
}
