using UnityEngine;

/// <summary>
/// Either flag picks the format; onlyNumFlag wins, writing only the number.
/// </summary>
public class GameViewStageLabel : MonoBehaviour {
	
	public bool towLineFlag;
	public bool onlyNumFlag;
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {

		if (towLineFlag) {
			_label.text = "Level\n" + UserManager.GetInstance ().Stage.ToString ();
		} else {
			_label.text = "Level " + UserManager.GetInstance ().Stage.ToString ();
		}

		if (onlyNumFlag) {
			_label.text = UserManager.GetInstance().Stage.ToString();
		}
	}
}
