using UnityEngine;

/// <summary>
/// Each frame there is a 1-in-99 chance of a jump that plays fish0001 to fish0033.
/// </summary>
public class FishJumpScript : MonoBehaviour
{
	UISprite _sprite;
	bool jumping = false;
	const int MAX_FRAMES = 33;
	int fishFrameIndex;
	const int FISH_JUMP_RATE = 100;
	const int JUMP_FRAME_GAP = 2;
	
	void Start()
	{
		_sprite = transform.Find("fishSprite").GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 0;
	}

	void Update()
	{
		if (jumping)
		{
			fishFrameIndex ++;
			// The frame index advances by one sprite every 2 frames, so a jump lasts 66 frames.
			if (fishFrameIndex > MAX_FRAMES * JUMP_FRAME_GAP) {
				jumping = false;
				_sprite.alpha = 0;
				return;
			}
			
			if (fishFrameIndex % JUMP_FRAME_GAP == 0) {
				_sprite.spriteName = "fish" + (fishFrameIndex / JUMP_FRAME_GAP).ToString("0000");
			}
		} else {
			if (Random.Range(1, FISH_JUMP_RATE) <= 1) {
				jumping = true;
				fishFrameIndex = 0;
				_sprite.alpha = 1;
				_sprite.spriteName = "fish0001";
			}
		}
	}
}
