/*
 * Now and then squashes and stretches the sprite's transform. An idle frame has a random chance to
 * start a cycle that grows x and shrinks y by up to scaleMax over scaleFrameCount frames. The
 * cycle then eases back and restores the scale saved in Start.
 */
using UnityEngine;

public class SpriteScaleSniffScript : MonoBehaviour {

	public	int 	scaleFrameCount = 30;
	public	float	scaleMax = 0.1f;
	public	int		ratio = 30;
	
	private	Vector3	origScale;
	private	int		frameIndex;
	private UISprite _sprite;
	
	private	bool	animFlag = false;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		origScale = _sprite.transform.localScale;
		frameIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!animFlag) {
			// The int Random.Range excludes ratio, giving a 1/(ratio-1) chance per idle frame;
			// ratio 2 or less never fires.
			if (Random.Range(1, ratio) == 2) {
				animFlag = true;
				frameIndex = 0;
			}
		} else {
			if (frameIndex < scaleFrameCount) {
				// The factor ramps linearly: frame 10 of 30 with scaleMax 0.1 gives x * 1.033 and
				// y * 0.967.
				float scaleValue = scaleMax * frameIndex / scaleFrameCount;
				_sprite.transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f - scaleValue), _sprite.transform.localScale.z);
			} else if (frameIndex < (scaleFrameCount * 2)) {
				// This mirrors the ramp down from scaleMax at frame scaleFrameCount to near zero
				// at frame 2 * scaleFrameCount - 1.
				float scaleValue = scaleMax * (scaleFrameCount * 2 - frameIndex) / scaleFrameCount;
				_sprite.transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f - scaleValue), _sprite.transform.localScale.z);
			} else {
				_sprite.transform.localScale = origScale;
				animFlag = false;
			}
			frameIndex ++;
		}
	}
}
