using UnityEngine;

/// <summary>
/// Caches its label; the text is never set here.
/// </summary>
public class GameViewNextTargetLabel : MonoBehaviour {
	
	private UILabel _label;

	// Use this for initialization
	void Start () {
		_label = (transform.GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
