using UnityEngine;

public class PauseBackButton1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The game is destroyed before leaving the pause menu, then menu music starts.
	/// </summary>
	void OnClick() {
		
		GameEngine.GetInstance().GameDestroy();
		
		GameView.GetInstance().BackMainMenuEx();

		MusicManager.GetInstance().PlayBGM(AudioName.MENU_BGM, 100);
	}
}
