using UnityEngine;

public class NewHighScoreOKButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {

		// An empty entry is saved as "HIGH SCORE".
		UIInput input = (transform.parent.Find ("Input").GetComponent (typeof(UIInput)) as UIInput);

		if(input.text.Equals(string.Empty)) {
			GameView.GetInstance ().NewScoreInputComplete ("HIGH SCORE");
		}
		else {
			GameView.GetInstance ().NewScoreInputComplete (input.text);
		}
	}
}
