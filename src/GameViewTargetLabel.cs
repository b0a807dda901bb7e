using UnityEngine;

/// <summary>
/// Shows GameView.Target, refreshed every frame.
/// </summary>
public class GameViewTargetLabel : MonoBehaviour {
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = "Target " + GameView.GetInstance().Target.ToString();
	}
}
