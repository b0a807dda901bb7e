/*
 * Forwards a click to BoostPanel with this component's index; values other than 1 to 4 change no
 * boost.
 */
using UnityEngine;

public class SwitchClick : MonoBehaviour {

    public int index;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        BoostPanel.GetInstance().NotifySwitchClick(index);
    }
}
