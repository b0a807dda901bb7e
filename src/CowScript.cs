using UnityEngine;

/// <summary>
/// Every 100 frames there is a 1-in-3 chance the cow toggles its head.
/// </summary>
public class CowScript : MonoBehaviour
{
	UISprite _sprite;
	int frameIndex;
	const int FRAME_GAP = 100;
	bool lowHead = true;
	
	void Start()
	{
		_sprite = transform.Find("cowSprite").GetComponent(typeof(UISprite)) as UISprite;
	}

	void Update()
	{
		if (lowHead) {
			_sprite.spriteName = "cow1";
		} else {
			_sprite.spriteName = "cow2";
		}
		frameIndex ++;
		if (frameIndex % FRAME_GAP == 0) {
			// Random.Range with int arguments excludes the upper bound, so this returns 1 to 3.
			int rate = Random.Range(1, 4);
			if (rate == 1) {
				lowHead = !lowHead;
			}
		}
	}
}
