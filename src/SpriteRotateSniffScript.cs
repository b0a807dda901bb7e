/*
 * Rocks the UISprite about the z axis without pause. Over rotateFrameCount frames it sweeps from
 * -rotateMax/2 to +rotateMax/2, then sweeps back and repeats.
 */
using UnityEngine;

public class SpriteRotateSniffScript : MonoBehaviour {

	public	int 	rotateFrameCount = 30;
	public float rotateMax = 30f;
	public	int		ratio = 30;
	
	private	Quaternion	origRotation;
	private	int		    frameIndex;
	private UISprite    _sprite;
	
	private	bool	animFlag = false;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		origRotation = _sprite.transform.localRotation;
		frameIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (frameIndex < rotateFrameCount) {
			// Rotate is relative, so starting from the saved rotation each frame keeps the angle
			// from building up.
			_sprite.transform.localRotation = origRotation;
			// With the defaults, frame 0 gives -15 degrees, frame 15 gives 0 and frame 29 gives
			// 14.
			float rotateValue = rotateMax * frameIndex / rotateFrameCount - rotateMax / 2f;
			_sprite.transform.Rotate(new Vector3(0f, 0f, -1f), rotateValue);
		} else if (frameIndex <= (rotateFrameCount * 2)) {
			_sprite.transform.localRotation = origRotation;
			float rotateValue = rotateMax * (rotateFrameCount * 2 - frameIndex) / rotateFrameCount - rotateMax / 2f;
			_sprite.transform.Rotate(new Vector3(0f, 0f, -1f), rotateValue);
		} else {
			// On the reset frame nothing is rotated, so the last angle holds for one frame before
			// the sweep restarts at frame 1.
			frameIndex = 0;
		}
		
		frameIndex ++;
	}
}
