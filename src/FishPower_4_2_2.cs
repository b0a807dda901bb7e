using UnityEngine;

/// <summary>
/// Round particle that appears near the target after a random delay and glides onto it.
/// </summary>
public class FishPower_4_2_2 : MonoBehaviour {
	private Vector3 _targetPos;
	
	private const int START_POS_OFFSET = 120;
	
	private const int DELAY_FRAME_MIN = 5;
	private const int DELAY_FRAME_MAX = 15;
	
	private const int MAX_SIZE = 25;
	private const int MIN_SIZE = 12;
	
	private const int TOTAL_FRAME = 40;
	
	private int _frameIndex = 0;
	private int _delayFrame = 0;
	
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_frameIndex = 0;
		// Delay is 5 to 14 frames because the integer maximum is exclusive.
		_delayFrame = Random.Range(DELAY_FRAME_MIN, DELAY_FRAME_MAX);
		transform.localPosition = new Vector3(_targetPos.x + Random.Range(-START_POS_OFFSET, START_POS_OFFSET), _targetPos.y + Random.Range(-START_POS_OFFSET, START_POS_OFFSET), 0);
		// Size is 12 to 24, since the maximum is exclusive.
		int size = Random.Range(MIN_SIZE, MAX_SIZE);
		transform.localScale = new Vector3(size, size, 1);
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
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
		// The divisor counts down to 1 by frame 39, so the particle lands on the target before the
		// frame-40 destroy.
		Vector3 deltaVector = (_targetPos - transform.localPosition)/(TOTAL_FRAME - _frameIndex);
		transform.localPosition += deltaVector;
		
	}
	
	/// <summary>
	/// Call before Start, which reads the target to pick the start point.
	/// </summary>
	public void SetTarget(Vector3 v) {
		_targetPos = v;	
	}
}
