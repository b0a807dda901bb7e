using UnityEngine;

/// <summary>
/// Shows the stage-complete badge at 3x scale, then after FLY_FRAME frames flies it up 250 units
/// and shrinks it to 1x.
/// </summary>
public class StageCompletePanel : MonoBehaviour {

	private static StageCompletePanel _instance;

	private const int LAST_FRAME = 30;
	private const int FLY_FRAME = 30;
	private const float SCALE_FACTOR = 3.0f;

	private int frameIndex;

	private Vector3 origPostion;
	private Vector3 targetPosition;

	private bool _show;

	// Use this for initialization
	void Start () {
	
		_instance = this;

		origPostion = transform.localPosition;
		targetPosition = new Vector3 (origPostion.x, origPostion.y + 250, origPostion.z);

		// Starts at zero scale, hidden until Show(true).
		transform.localScale = new Vector3 (0, 0, 0);
	}

	// Update is called once per frame
	void Update () {
	
		if (!_show) {
			return;
		}

		frameIndex++;

		if (frameIndex == FLY_FRAME) {
			iTween.MoveTo(gameObject, iTween.Hash("position",targetPosition,  "time", 1, "islocal", true));
		}

		if (frameIndex > FLY_FRAME && frameIndex <= (FLY_FRAME + LAST_FRAME)  ) {
			// Linear shrink over frames 31 to 60: frame 45 gives 1 + 2 × 0.5 = 2, frame 60 gives
			// 1.
			transform.localScale = new Vector3( 1 + (SCALE_FACTOR - 1) * (1 - ((frameIndex - FLY_FRAME)/(float)FLY_FRAME) ), 1 + (SCALE_FACTOR - 1) * (1 - ((frameIndex - FLY_FRAME)/(float)FLY_FRAME) ), 1 + (SCALE_FACTOR - 1) * (1 - ((frameIndex - FLY_FRAME)/(float)FLY_FRAME) )  );
		}
		else if (frameIndex == (FLY_FRAME+LAST_FRAME) ) {
			transform.localScale = new Vector3(1, 1, 1);
		}

	}

	public static StageCompletePanel GetInstance() {
		return _instance;
	}

	public void Show(bool v) {
		Debug.Log ("stage complete show " + v.ToString());
		if (v) {
			
			// A repeat Show(true) while showing neither restarts the animation nor replays the
			// sound.
			if(_show) {
				return;
			}

			transform.localScale = new Vector3(SCALE_FACTOR, SCALE_FACTOR, SCALE_FACTOR);
			transform.localPosition = origPostion;
		
		    frameIndex = 0;
			_show = true;

			MusicManager.GetInstance().PlaySE(AudioName.STAGE_COMPLETE_SOUND, 100, AudioType.STAGE_COMPLETE_SOUND);
		}
		else {
			transform.localScale = new Vector3(0, 0, 0);
			_show = false;
		}
	}
}
