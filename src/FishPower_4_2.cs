using UnityEngine;

/// <summary>
/// Growing flipbook. Scale goes 120 to 240 over 50 frames, the sprite swaps every 15 frames, and it
/// fades over the last 10.
/// </summary>
public class FishPower_4_2 : MonoBehaviour {

	private const int STARTUP_SIZE = 120;
	private const int END_SIZE = 240;
	
	private float scaleStep;
	private float alphaStep;
	
	private const int PHASE_1_FRAME = 50;
	private const int PHASE_2_FRAME = 10;
	
	private const int FRAME_GAP = 15;
	
	private UISprite _sprite;
	private int _frameIndex = 0;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1);
		_sprite.alpha = 0;
		// (240 - 120) / 50 = 2.4 units per frame.
		scaleStep = 1f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		alphaStep = 1f / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		
		// Integer division starts at 1. Frames 1 to 14 give 1, frames 15 to 29 give 2, and from 45
		// on it is capped at 4.
		int spriteFrameIndex = (_frameIndex + FRAME_GAP) / FRAME_GAP;
		if (spriteFrameIndex > 4) {
			spriteFrameIndex = 4;
		}
		
		// Atlas names are the prefix plus a digit from 1 to 4, so those four sprites must exist.
		_sprite.spriteName = "fishPower_4_2_2" + spriteFrameIndex;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep , _sprite.transform.localScale.y + scaleStep, 1);
		}
		else if (_frameIndex <= PHASE_2_FRAME + PHASE_1_FRAME) {
			_sprite.alpha -= alphaStep;	
		}
		else {
			// Frame 61 ends the effect.
			Destroy(gameObject);	
		}
	}
}
