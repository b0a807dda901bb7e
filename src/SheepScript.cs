using UnityEngine;

/// <summary>
/// The sheep alternates sheep1 and sheep2 every 20 frames and sometimes raises its head for 72
/// frames.
/// </summary>
public class SheepScript : MonoBehaviour
{
	UISprite _sprite;
	int frameIndex;
	const int FRAME_GAP = 20;
	/// <summary>
	/// 20 * 5 - 28 = 72 frames spent showing sheep5.
	/// </summary>
	const int UP_FRAME_MAX = FRAME_GAP * 5 - 28;
	
	bool lowHead = true;
	
	void Start()
	{
		_sprite = transform.Find("sheepSprite").GetComponent(typeof(UISprite)) as UISprite;
	}

	void Update()
	{
		frameIndex ++;
		if (!lowHead) {
			_sprite.spriteName = "sheep5"; 
			if (frameIndex > UP_FRAME_MAX) {
				frameIndex = 0;
				lowHead = true;
			}
			
		} else {
			if (frameIndex % FRAME_GAP == 0) {
				if (frameIndex / FRAME_GAP % 2 == 1) {
					_sprite.spriteName = "sheep1"; 	
				} else {
					_sprite.spriteName = "sheep2"; 
				}
				
				// There is a 1-in-15 chance at each 20-frame step.
				if (Random.Range(1 , 16) == 1) {
					frameIndex = 0;
					lowHead = false;
				}
			}
		}
		
	}
	/// <summary>
	/// Tapping raises the head immediately.
	/// </summary>
	private	void OnClick() 
	{
		lowHead = false;
		frameIndex = 0;
	}
}
