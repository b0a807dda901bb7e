/*
 * Caches the UILabel attached to the same game object when it starts.
 */
using UnityEngine;

public class JMSettingWindowFacebookNameLabel : MonoBehaviour {	
	private UILabel _label;
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
