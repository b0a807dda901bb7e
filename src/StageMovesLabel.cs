using UnityEngine;

/// <summary>
/// Shows StageManager's remaining moves every frame.
/// </summary>
public class StageMovesLabel : MonoBehaviour {

	private UILabel _label;

	// Use this for initialization
	void Start () {
		_label = GetComponent (typeof(UILabel)) as UILabel;
	}

	// Update is called once per frame
	void Update () {
		_label.text = StageManager.GetInstance ().StageMoves.ToString ();
	}
}
