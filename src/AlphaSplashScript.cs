/*
 * Blinks its object's sprite: alpha falls by alphaStep each frame to minAlpha, then rises back to
 * maxAlpha, and so on. The arrow frames that add it start at maxAlpha, so the blink starts dimming.
 */
using UnityEngine;

public class AlphaSplashScript : MonoBehaviour {
	public float minAlpha = 0f;
	public float maxAlpha = 1f;
	public float alphaStep = 0.02f;

	UISprite _sprite;
	bool _rising;

	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		if (_rising) {
			_sprite.alpha = Mathf.Min(_sprite.alpha + alphaStep, maxAlpha);
			_rising = _sprite.alpha < maxAlpha;
		} else {
			_sprite.alpha = Mathf.Max(_sprite.alpha - alphaStep, minAlpha);
			_rising = _sprite.alpha <= minAlpha;
		}
	}
}
