using UnityEngine;

public class BoostViewButton : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Opens view 6, the same view that ChooseBoostButton opens.
        UIManager.GetInstance().ShowView(6);
    }
}
