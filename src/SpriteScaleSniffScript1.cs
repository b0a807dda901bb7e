/*
 * Now and then pulses the sprite larger. An idle frame has a random chance to start a cycle that
 * grows x and y together by up to scaleMax over scaleFrameCount frames. The cycle then shrinks
 * back and restores the scale saved in Start.
 */
using UnityEngine;

public class SpriteScaleSniffScript1 : MonoBehaviour {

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
			// The int Random.Range excludes ratio, so each idle frame has a 1/(ratio-1) chance,
			// about 1/29 at the default.
			if (Random.Range(1, ratio) == 2) {
				animFlag = true;
				frameIndex = 0;
			}
		} else {
			if (frameIndex < scaleFrameCount) {
				// Unlike the squash version, both axes grow: at frame 15 of 30 with scaleMax 0.1,
				// each axis is multiplied by 1.05.
				float scaleValue = scaleMax * frameIndex / scaleFrameCount;
				_sprite.transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f + scaleValue), _sprite.transform.localScale.z);
			} else if (frameIndex < (scaleFrameCount * 2)) {
				float scaleValue = scaleMax * (scaleFrameCount * 2 - frameIndex) / scaleFrameCount;
				_sprite.transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f + scaleValue), _sprite.transform.localScale.z);
			} else {
				_sprite.transform.localScale = origScale;
				animFlag = false;
			}
			frameIndex ++;
		}
	}
}
