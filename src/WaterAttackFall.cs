using UnityEngine;

public class WaterAttackFall : MonoBehaviour {
	//魔法的持续帧数
	private const int FALL_FRAMES = 10;
	
	private float step;
	
	// Use this for initialization
	void Start () {
		// The int division gives a range of 8 to 11 (the upper bound is exclusive), so the x
		// offset is covered in 8 to 11 frames; x and y drop by the same step.
		step = transform.localPosition.x / (float)Random.Range(FALL_FRAMES * 8 / 10, FALL_FRAMES * 12 / 10);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 p = transform.localPosition;
		// Once at or past the origin it snaps to zero, and the scale shrinks by 1.5 on every later
		// frame.
		if (p.x <= 0) {
			transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
			step = 0;
			transform.localScale = transform.localScale / 1.5f;
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x - step, transform.localPosition.y - step, transform.localPosition.z);
		}
	}
}
