using UnityEngine;

/// <summary>
/// Ring that fades and grows each frame, then snaps back to full alpha and native size and repeats.
/// </summary>
public class FacebookPlayerRingEffect : MonoBehaviour {
	private UISprite _sprite;
	private const int MIN_SIZE = 80;
	private const int MAX_SIZE = 120;
		
	private float alphaStep;
	private const float ALPHA_INIT_STEP = 0.15f;
	private const float ALPHA_MIN_STEP = 0.02f;
	
	private const float ALPHA_MAGIC = 0.4f;
	
	private const float SCALE_STEP = 1.015f;
	// Use this for initialization
	void Start () {
		// Needs a UISprite on the same object. Start throws if there isn't one.
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 1;
		alphaStep = ALPHA_INIT_STEP;
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		// Fade slows quickly. Alpha goes 1, then 0.85, then 0.79, then about 0.77, after which the
		// clamp keeps the step at 0.02.
		_sprite.alpha -= alphaStep;
		alphaStep *= ALPHA_MAGIC;
		if (alphaStep < ALPHA_MIN_STEP) {
			alphaStep = ALPHA_MIN_STEP;
		}
		// Growth compounds by 1.5% a frame until the reset.
		_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
		
		// Reset point. MakePixelPerfect undoes the accumulated scale growth.
		if (_sprite.alpha <= 0.05f) {
			_sprite.alpha = 1;
			alphaStep = ALPHA_INIT_STEP;
			_sprite.MakePixelPerfect();
		}
		else if (_sprite.alpha <= 0.2f) {
			// This is overwritten on the next frame, where 0.01 * 0.4 falls below the minimum and
			// clamps to 0.02.
			alphaStep = 0.01f;
		}
	}
}
