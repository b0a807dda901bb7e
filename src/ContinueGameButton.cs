using UnityEngine;

public class ContinueGameButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Clicking this button does nothing.
    /// </summary>
    void OnClick()
    {
    }
}
