using UnityEngine;

/// <summary>
/// Rebuilds the combo text every frame from ComboManager.
/// </summary>
public class GameViewComboLabel : MonoBehaviour {
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = "Combo " + ComboManager.GetInstance ().GetCombo().ToString ();
	}
}
