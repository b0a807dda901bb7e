using UnityEngine;

/// <summary>
/// Configurable burst. It grows linearly, then fades while scaling up by a factor each frame. The
/// setters are meant to run before Start.
/// </summary>
public class FishPower_4_4 : MonoBehaviour {

	private int STARTUP_SIZE = 20;
	private int END_SIZE = 300;
	
	private float scaleStep;
	private int startUpRotate = 0;
	private float alphaStep = 0.02f;
	
	private int PHASE_1_FRAME = 12;
	private int PHASE_2_FRAME = 20;
	
	private float phase2SacleStep = 1.02f;
	
	private const int ROTATE_SPEED = 30;
	
	private string spriteName;
	
	private UISprite _sprite;
	private int _frameIndex = 0;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		// A null or empty name keeps the sprite set on the prefab.
		if (!string.IsNullOrEmpty(spriteName)) {
			_sprite.spriteName = spriteName;	
		}
		
		_sprite.transform.localScale = new Vector3(STARTUP_SIZE, STARTUP_SIZE, 1);
		_sprite.alpha = 0;
		// With the defaults, (300 - 20) / 12 is about 23.3 units per frame.
		scaleStep = 1f * (END_SIZE - STARTUP_SIZE) / PHASE_1_FRAME;
		
		// Applied once, on top of the prefab rotation.
		transform.Rotate(new Vector3(0, 0, 1), startUpRotate);
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + scaleStep , _sprite.transform.localScale.y + scaleStep, 1);
		}
		else if (_frameIndex <= PHASE_2_FRAME + PHASE_1_FRAME) {
			// With the defaults, 20 * 0.02 drops alpha only to 0.6 before the destroy. A larger
			// step or more frames gives a full fade.
			_sprite.alpha -= alphaStep;	
			// The factor compounds, so 1.02 over 20 frames gives about 1.49 times the size.
			_sprite.transform.localScale = _sprite.transform.localScale * phase2SacleStep;
		}
		else {
			Destroy(gameObject);	
		}
	}
	
	/// <summary>
	/// Has no effect after Start, which computes the step from these values.
	/// </summary>
	public void SetSize(int s, int e) {
		STARTUP_SIZE = s;
		END_SIZE = e;
	}
	
	public void SetRotate(int r) {
		startUpRotate = r;	
	}
	
	public void SetSpriteName(string s) {
		spriteName = s;	
	}
	
	/// <summary>
	/// These values feed both the step size in Start and the phase checks in Update.
	/// </summary>
	public void SetFrameCount(int p1, int p2) {
		PHASE_1_FRAME = p1;
		PHASE_2_FRAME = p2;
	}
	
	public void SetPhase2ScaleFactor (float f) {
		phase2SacleStep = f;
	}
	
	public void SetAlphaStep (float f) {
		alphaStep = f;	
	}
}
