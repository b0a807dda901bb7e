using UnityEngine;

/// <summary>
/// Loops waterflow0001 to waterflow0030, showing each frame for 2 game frames.
/// </summary>
public class WaterFlowScript : MonoBehaviour
{
	UISprite _sprite;
	bool jumping = false;
	const int MAX_FRAMES = 30;
	int fishFrameIndex;
	const int FISH_JUMP_RATE = 100;
	const int JUMP_FRAME_GAP = 2;
	
	void Start()
	{
		_sprite = transform.Find("waterFlow").GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 1;
	}

	void Update()
	{
		fishFrameIndex ++;
		if (fishFrameIndex > MAX_FRAMES * JUMP_FRAME_GAP) {
			fishFrameIndex = 0;
			_sprite.spriteName = "waterflow0001";
			return;
		}
		
		if (fishFrameIndex % JUMP_FRAME_GAP == 0) {
			_sprite.spriteName = "waterflow" + (fishFrameIndex / JUMP_FRAME_GAP).ToString("0000");
		}
	}
}
