/*
 * Now and then squashes and stretches the object's own transform. Each idle frame may start a
 * cycle that widens x and narrows y by up to scaleMax over scaleFrameCount frames. The cycle then
 * reverses and restores the scale saved in Start.
 */
using UnityEngine;

public class ObjectScaleSniffScript : MonoBehaviour {

	public	int 	scaleFrameCount = 30;
	public	float	scaleMax = 0.1f;
	public	int		ratio = 30;
	
	private	Vector3	origScale;
	private	int		frameIndex;
	private	bool	animFlag = false;
	
	// Use this for initialization
	void Start () {
		origScale = transform.localScale;
		frameIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!animFlag) {
			// Random.Range with ints excludes the maximum, so this hits 2 with chance 1/(ratio-1),
			// about 1/29 at the default, and never when ratio is 2 or less.
			if (Random.Range(1, ratio) == 2) {
				animFlag = true;
				frameIndex = 0;
			}
		} else {
			if (frameIndex < scaleFrameCount) {
				// At frame 15 of 30 with scaleMax 0.1, scaleValue is 0.05, giving x * 1.05 and y *
				// 0.95.
				float scaleValue = scaleMax * frameIndex / scaleFrameCount;
				transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f - scaleValue), transform.localScale.z);
			} else if (frameIndex < (scaleFrameCount * 2)) {
				float scaleValue = scaleMax * (scaleFrameCount * 2 - frameIndex) / scaleFrameCount;
				transform.localScale = new Vector3(origScale.x * (1f + scaleValue), origScale.y * (1f - scaleValue), transform.localScale.z);
			} else {
				transform.localScale = origScale;
				animFlag = false;
			}
			frameIndex ++;
		}
	}
}
