using UnityEngine;

/// <summary>
/// Shows the current score factor as "x N".
/// </summary>
public class ScoreFactorLabel : MonoBehaviour {

	private UILabel _label;

	// Use this for initialization
	void Start () {
		_label = (GetComponent (typeof(UILabel)) as UILabel);
	}

	// Update is called once per frame
	void Update () {
		_label.text = "x " + GameEngine.GetInstance ().ScoreFactor.ToString ();
	}
}
