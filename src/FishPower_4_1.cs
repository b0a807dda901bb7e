using UnityEngine;

/// <summary>
/// Two-phase burst. The sprite changes size by a fixed step per frame, then fades out and destroys
/// itself.
/// </summary>
public class FishPower_4_1 : MonoBehaviour {

	private const int STARTUP_SIZE = 20;
	private const int END_SIZE = 200;
	
	private float scaleStep;
	private float alphaStep;
	
	private const int PHASE_1_FRAME = 24;
	private const int PHASE_2_FRAME = 14;
	
	private UISprite _sprite;
	private int _frameIndex = 0;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1);
		_sprite.alpha = 0;
		// Per-frame size change: (200 - 20) / 24 = 7.5 units.
		scaleStep = 1f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		alphaStep = 1f / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		if (_frameIndex <= PHASE_1_FRAME) {
			// The sprite is hidden until the first Update, so it never shows at an unscaled size.
			_sprite.alpha = 1;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep , _sprite.transform.localScale.y + scaleStep, 1);
		}
		else if (_frameIndex <= PHASE_2_FRAME + PHASE_1_FRAME) {
			// 14 steps of 1/14 bring alpha from 1 to about 0 by frame 38.
			_sprite.alpha -= alphaStep;	
		}
		else {
			// Runs on frame 39 and removes the whole object.
			Destroy(gameObject);	
		}
	}
}
