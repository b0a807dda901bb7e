using UnityEngine;

/// <summary>
/// Catches clicks on the blank area of the message window and only logs them.
/// </summary>
public class MessageWindowBlankClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// NGUI sends OnClick here. The message goes to the Unity console.
	/// </summary>
	void OnClick() {
		Debug.Log("MessageWindowBlankClick  enter");
	}
}
