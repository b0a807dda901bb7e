using UnityEngine;

public class ScoreFactorSplash : MonoBehaviour {

	private int _splashIndex;
	private UISprite _sprite;
	private bool _splash;

	// Use this for initialization
	void Start () {
		_sprite = (GetComponent (typeof(UISprite)) as UISprite);

		_splash = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (!_splash) {
			return;
		}

		_splashIndex++;

		// Every fourth frame is white, the rest blue-tinted, giving a flicker while on.
		if (_splashIndex % 4 == 0) {
			_sprite.color = new Color (1, 1, 1, 1);
		} else {
			_sprite.color = new Color (0.5f, 0.5f, 1, 1);
		}
	}

	public void Splash(bool v) {
		_splash = v;
		if (!v && _sprite != null) {
			_sprite.color = new Color (1, 1, 1, 1);
		}
	}
}
