using UnityEngine;

public class PlayAsFacebookButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
