using UnityEngine;

/// <summary>
/// Short flipbook. It grows 3% a frame across four sprites, fades after the second, and removes
/// itself.
/// </summary>
public class FishPower_5_2 : MonoBehaviour {

	private int frameIndex = 0;
	private int spriteFrameIndex = 0;
	private const int FRAME_GAP = 8;
	
	private const float SCALE_STEP = 1.03f;
	private const float ALPHA_STEP = 0.03f;
	
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		// Starts one below the gap so the first Update gives 8 / 8 = 1.
		frameIndex = FRAME_GAP - 1;
		_sprite.spriteName = "FishPower_5_40";
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex++;
		
		spriteFrameIndex = frameIndex / FRAME_GAP;
		
		// Fading starts at frame 24. That leaves 16 frames at 0.03, which still leaves about half
		// the alpha at the destroy.
		if (spriteFrameIndex > 2) {
			_sprite.alpha -= ALPHA_STEP;
		}
		
		// The effect ends at frame 40. Destroy is deferred, so the default branch still runs once.
		if (spriteFrameIndex > 4) {
			Destroy(gameObject);	
		}
		
		switch (spriteFrameIndex) {
		case 1:
			_sprite.spriteName = "FishPower_5_40";
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
			break;
		case 2:
			_sprite.spriteName = "FishPower_5_41";
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
			break;
		case 3:
			_sprite.spriteName = "FishPower_5_42";
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
			break;
		case 4:
			_sprite.spriteName = "FishPower_5_43";
			// Jumps to 600 on entering the last sprite, then keeps compounding from there.
			if (frameIndex % FRAME_GAP == 0) {
				_sprite.transform.localScale = new Vector3(600, 600, 1);
			}
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
			break;
		default:
			_sprite.spriteName = "FishPower_5_43";
			_sprite.transform.localScale = _sprite.transform.localScale * SCALE_STEP;
			break;
		}
	}
}
