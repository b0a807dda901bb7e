using UnityEngine;

/// <summary>
/// Shows StageManager's FullScore as the target, refreshed every frame.
/// </summary>
public class GameViewTargetScoreLabel : MonoBehaviour {
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = "Target score: " + StageManager.GetInstance ().FullScore.ToString ();
	}
}
