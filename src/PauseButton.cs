using UnityEngine;

public class PauseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Pausing is refused during a splash, a pending end, stopped play time or a moving view
	/// window.
	/// </summary>
	void OnClick() {
		
		if (GameEngine.GetInstance ().Splashing) {
			return;
		}

		if(GameEngine.GetInstance().GamePendingEnd()) {
			return;
		}

		if (!GameEngine.GetInstance ().GameTimePlaying ()) {
			return;
		}

		if (GameEngine.GetInstance ().IsViewWindowMoving ()) {
			return;
		}

		MusicManager.GetInstance ().PlayButtonClickSound ();

		MessageWindow.GetInstance().ShowPauseWindow( );
	}

}
