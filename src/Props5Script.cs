using UnityEngine;

public class Props5Script : MonoBehaviour {
	
	private int _xCo;
	private int _yCo;
	public int frameIndex = 0;
	public const int LAST_fRAME = 36;
	public const int SHAKE_POS_OFFSET = 3;
	public const float TWEEN_TIME = 0.3f;
	
	private Vector3 origPos;
	
	public Props5Script() {
	}
	
	void Start() {
		origPos = transform.localPosition;
		// Grows from a tiny scale to full size in 0.3 seconds, while Update shakes it around its
		// starting position.
		transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", TWEEN_TIME, "islocal", true));
	}
	
	/// <summary>
	/// The timing is counted in frames, not seconds, so it lasts 37 frames whatever the frame rate.
	/// </summary>
	void Update() {
		frameIndex++;
		if (frameIndex > LAST_fRAME) {
			// Clears the cube given by SetXY once the shake finishes.
			GameEngine.GetInstance().DestroyCubeByBooster(_xCo, _yCo);
			Destroy(gameObject);
			GameEngine.GetInstance().ResetBackgroundBlockFlags();
			return;
		}
		
		// Integer Random.Range excludes the max, so offsets fall in -3..2.
		transform.localPosition = new Vector3(
				origPos.x + Random.Range(-SHAKE_POS_OFFSET, SHAKE_POS_OFFSET), 
				origPos.y + Random.Range(-SHAKE_POS_OFFSET, SHAKE_POS_OFFSET),
				origPos.z);
	}
	
	public void SetXY(int xx, int yy) {
		_xCo = xx;
		_yCo = yy;
	}
}
