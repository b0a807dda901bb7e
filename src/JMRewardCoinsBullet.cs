using UnityEngine;

/// <summary>
/// A coin sprite that waits, flies to the target, then credits 10 coins once when it arrives.
/// </summary>
public class JMRewardCoinsBullet : MonoBehaviour
{
	private UISprite _sprite;
	
	/// <summary>
	/// At 60 frames per second, 30 frames is half a second.
	/// </summary>
	public const int TOTAL_FRAMES = 30;  // 0.5 seconds
	public const int DELAY_FACTOR = 2;
	public const float OFFSET_FACTOR = 0.5f;

	private int frameIndex = 0;
	private int dFrameIndex = 0;
	
	private GameObject targetObject;
	
	private Vector3 moveAmt;
	
	/// <summary>
	/// SetTargetObj must be called before the delay ends, or the move step hits a null
	/// targetObject.
	/// </summary>
	private int delayFrames = 1; // default value	

	void Start()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		frameIndex = 0;
		dFrameIndex = 0;
		
		_sprite.depth = 200;
		
		transform.localScale = new Vector3(40.0f, 40.0f, 1.0f);
		
		_sprite.alpha = 0.0f;
		
		
	}

	void Update()
	{
		frameIndex ++;
		
		// Hidden for delayFrames * DELAY_FACTOR frames, e.g. delay 3 hides frames 1 to 5, moves on
		// frames 6 to 35, and is destroyed on frame 36.
		if(frameIndex < delayFrames * DELAY_FACTOR) {
			// keep as is
		}
		else if (frameIndex < delayFrames * DELAY_FACTOR + TOTAL_FRAMES) {
			_sprite.alpha = 1.0f; 
			// Each step covers the remaining distance divided by the frames left, so the sprite
			// lands exactly on the target on the last step.
			moveAmt = (targetObject.transform.localPosition - transform.localPosition) / (delayFrames * DELAY_FACTOR + TOTAL_FRAMES - frameIndex);
			transform.localPosition += moveAmt;
			// also add a vertical move amount for fun
			transform.localPosition = 
				new Vector3(transform.localPosition.x, 
							transform.localPosition.y + (delayFrames * DELAY_FACTOR + TOTAL_FRAMES - frameIndex) * OFFSET_FACTOR,
							transform.localPosition.z);
		}
		else {
			gameObject.name = "tobedestroyed"; // otherwise unity may complain...
			Destroy(gameObject);
			// Reached only once, because the object is destroyed this frame.
			UserManager.GetInstance().AddCorns(10);
			StagePassPanel.GetInstance().AddRewardCoins(10);
		}
	}
	
	public void SetDelayFrames(int d)
	{
		delayFrames = d;
	}
	
	public void SetTargetObj(GameObject target)
	{
		targetObject = target;
		// This value is recalculated every moving frame, so it only holds until the move starts.
		moveAmt = (target.transform.localPosition - transform.localPosition) / TOTAL_FRAMES; 
	}
}
