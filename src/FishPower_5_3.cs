using UnityEngine;

/// <summary>
/// Bar-shaped burst that changes width in two linear phases and keeps the start aspect ratio. Call
/// the setters before Start.
/// </summary>
public class FishPower_5_3 : MonoBehaviour {
	private int _frameIndex = 0;
	
	private int startSizeX = 320;
	private int startSizeY = 26;
	private int endSizePhase1 = 250;
	private int endSizePhase2 = 300;
	
	private float growStep1X;
	private float growStep1Y;
	private float growStep2X;
	private float growStep2Y;
	
	private float scaleStep1 = 1.05f;
	private float scaleStep2 = 1.02f;
	private int startRotation = 0;
	
	private float alphaStep = 0.02f;
	
	private int PHASE_1_FRAME = 15;
	private int PHASE_2_FRAME = 15;
	
	private UISprite _sprite;
	private Vector3 targetPos;
	
	public void SetStartSize(int w, int h) {
		startSizeX = w;
		startSizeY = h;	
	}
	
	public void SetAlphaStep(float a1) {
		alphaStep = a1;	
	}
	
	public void SetEndSize(int ps1, int ps2) {
		endSizePhase1 = ps1;
		endSizePhase2 = ps2;
	}
	
	public void SetPhaseFrame(int f1, int f2) {
		PHASE_1_FRAME = f1;
		PHASE_2_FRAME = f2;	
	}
	
	public void SetStartRotation(int sr) {
		startRotation = sr;	
	}
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3(startSizeX, startSizeY, 1);
		transform.Rotate(new Vector3(0, 0, 1), startRotation);
		// The step is computed in float. With the defaults, -70 / 15 is about -4.67.
		growStep1X = 1f * (endSizePhase1 - startSizeX) / PHASE_1_FRAME;
		// Height that keeps the start ratio at the phase 1 width. With the defaults, 250 * 26 /
		// 320 is about 20.3.
		float hp1 = 1f * endSizePhase1 * startSizeY / startSizeX;
		growStep1Y = (hp1 - startSizeY) / PHASE_1_FRAME;
		
		growStep2X = 1f * (endSizePhase2 - endSizePhase1) / PHASE_2_FRAME;
		// With the defaults, 300 * 26 / 320 is about 24.4.
		float hp2 = 1f * endSizePhase2 * startSizeY / startSizeX;
		growStep2Y = (hp2 - hp1) / PHASE_2_FRAME;
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		
		if (_frameIndex <= PHASE_1_FRAME) {
			_sprite.alpha = 1;
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + growStep1X , _sprite.transform.localScale.y + growStep1Y, 1);
			
		} else if (_frameIndex <= PHASE_1_FRAME + PHASE_2_FRAME) {
			// With the defaults, alpha only falls to 0.7 before the destroy at frame 31.
			_sprite.alpha -= alphaStep;	
			_sprite.transform.localScale = new Vector3(_sprite.transform.localScale.x + growStep2X , _sprite.transform.localScale.y + growStep2Y, 1);
		}
		else {
			Destroy(gameObject);	
		}
	}
}
