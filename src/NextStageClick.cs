using UnityEngine;

public class NextStageClick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicks are ignored while play time is running.
	/// </summary>
	void OnClick() {

		if (GameEngine.GetInstance ().GameTimePlaying ()) {
			return;
		}

		GameView.GetInstance().NextStage();
	}

	public void SetStage( int stage ) {

		UISprite num1 = transform.Find ("Number1").GetComponent (typeof(UISprite)) as UISprite;
		UISprite num2 = transform.Find ("Number2").GetComponent (typeof(UISprite)) as UISprite;

		// Splits a stage into group and position, eight per group: stage 9 gives 2 and 1, stage 16
		// gives 2 and 8.
		int pn = ((stage - 1) / 8) + 1;
		int pharseLength = stage % 8;
		if (pharseLength == 0) {
			pharseLength = 8;
		}
		
		num1.spriteName = pn.ToString();
		num2.spriteName = pharseLength.ToString ();
	}
}
