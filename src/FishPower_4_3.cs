using UnityEngine;

/// <summary>
/// Quick size change followed by a slow spinning fade-out.
/// </summary>
public class FishPower_4_3 : MonoBehaviour {

	private const int STARTUP_SIZE = 20;
	private const int END_SIZE = 240;
	
	private float scaleStep;
	private float alphaStep;
	
	private const int PHASE_1_FRAME = 12;
	private const int PHASE_2_FRAME = 30;
	
	private const int ROTATE_SPEED = 80;
	
	private UISprite _sprite;
	private int _frameIndex = 0;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1);
		_sprite.alpha = 0;
		// (240 - 20) / 12 is about 18.3 units per frame.
		scaleStep = 1f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		// The fade spans 30 frames, ending at frame 42. The object is destroyed on frame 43.
		alphaStep = 1f / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep , _sprite.transform.localScale.y + scaleStep, 1);
		}
		else if (_frameIndex <= PHASE_2_FRAME + PHASE_1_FRAME) {
			_sprite.alpha -= alphaStep;	
			// Spin uses delta time, so it turns 80 degrees per second whatever the frame rate.
			transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
		}
		else {
			Destroy(gameObject);	
		}
	}
}
