using UnityEngine;

/// <summary>
/// Shows the level after GameView.Stage, so Stage 0 reads "Level 1".
/// </summary>
public class GameViewNextStageLabel : MonoBehaviour {

	private UILabel _label;
	private UILabel _stageCompleteLabel;

	// Use this for initialization
	void Start () {
		_label = (transform.GetComponent (typeof(UILabel)) as UILabel);
		_stageCompleteLabel = (transform.parent.Find ("LevelComplete-Label").GetComponent (typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = "Level " + (GameView.GetInstance().Stage + 1).ToString();

		// The completion label is hidden only before the first level.
		if(_label.text.Equals("Level 1")) {
			_stageCompleteLabel.alpha = 0;
		}
		else {
			_stageCompleteLabel.alpha = 1;
		}
	}
}
