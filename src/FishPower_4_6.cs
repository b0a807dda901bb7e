using UnityEngine;

/// <summary>
/// Carries no behaviour. Attaching it only adds empty callbacks.
/// </summary>
public class FishPower_4_6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
