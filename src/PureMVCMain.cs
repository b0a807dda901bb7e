using UnityEngine;


/// <summary>
/// MonoBehaviour with empty Start and Update, so attaching it has no effect.
/// </summary>
public class PureMVCMain : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
