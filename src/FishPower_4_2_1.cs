using UnityEngine;

/// <summary>
/// Streak that starts at a random point around the target, points along its path, and slides into
/// the target while shrinking.
/// </summary>
public class FishPower_4_2_1 : MonoBehaviour {
	
	private Vector3 _targetPos;
	
	private const int START_POS_OFFSET = 120;
	
	private const int DELAY_FRAME_MIN = 5;
	private const int DELAY_FRAME_MAX = 15;
	
	private const int MAX_SIZE_X = 240;
	private const int MIN_SIZE_X = 180;
	private const int MAX_SIZE_Y = 30;
	private const int MIN_SIZE_Y = 20;
	
	private const int TOTAL_FRAME = 40;
	private const float SIZE_SCALE = 0.95f;
	
	private int _frameIndex = 0;
	private int _delayFrame = 0;
	
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		// Integer Random.Range excludes the maximum, so the delay is 5 to 14 frames.
		_delayFrame = Random.Range(DELAY_FRAME_MIN, DELAY_FRAME_MAX);
		int xoff = Random.Range(-START_POS_OFFSET, START_POS_OFFSET);
		int yoff = Random.Range(-START_POS_OFFSET, START_POS_OFFSET);
		// A zero x offset would make delta.x zero and divide by zero in the angle below.
		if (xoff == 0) {
			xoff = 1;
		}
		transform.localPosition = new Vector3(_targetPos.x - xoff, _targetPos.y - yoff, 0);
		
		// Equals (-xoff, -yoff).
		Vector3 delta = transform.localPosition - _targetPos;
		
		// Atan only covers -90 to 90 degrees, so offsets on the negative x side are turned a
		// further 180.
		if (delta.x >= 0) {
			transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y/delta.x) * 180/Mathf.PI);
		}
		else {
			transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(delta.y/delta.x) * 180/Mathf.PI - 180);
		}
		// Random stretched shape, 180 to 239 wide and 20 to 29 high.
		transform.localScale = new Vector3(Random.Range(MIN_SIZE_X, MAX_SIZE_X), Random.Range(MIN_SIZE_Y, MAX_SIZE_Y), 1);
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		// Stays invisible during the delay.
		_sprite.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		
		if (_frameIndex <= _delayFrame) {
			return;	
		}
		
		if (_frameIndex >= TOTAL_FRAME) {
			Destroy(gameObject);
			return;
		}
		
		_sprite.alpha = 1;
		// Divides the remaining distance by the frames left, so the divisor reaches 1 at frame 39
		// and the streak lands exactly on the target.
		Vector3 deltaVector = (_targetPos - transform.localPosition)/(TOTAL_FRAME - _frameIndex);
		transform.localPosition += deltaVector;
		// Shrinks 5% a frame, compounding.
		transform.localScale *= SIZE_SCALE;
	}
	
	/// <summary>
	/// Must be called before Start runs, because Start places and aims the streak from this value.
	/// </summary>
	public void SetTarget(Vector3 v) {
		_targetPos = v;	
	}
}
