using UnityEngine;

/// <summary>
/// Holds a row of pages spaced 640 units apart. While not pressed, it eases toward the nearest page
/// each frame.
/// </summary>
public class StageTopGridScript : MonoBehaviour
{
	public static StageTopGridScript GetInstance()
	{
		return StageTopGridScript._instance;
	}

	private void Start()
	{
		this._origPos = base.transform.localPosition;
		StageTopGridScript._instance = this;
	}

	private void Update()
	{
		if (this._pressed)
		{
			return;
		}
		float distance = this.GetTargetPos() - base.transform.localPosition.x;
		// Each frame closes 10% of the remaining gap. A 300 gap becomes 270, then 243, and so on,
		// approaching the page without landing on it exactly.
		base.transform.localPosition = new Vector3(base.transform.localPosition.x + distance * this._shiftAmtFactor, base.transform.localPosition.y, base.transform.localPosition.z);
	}

	public void NotifyStageVectorPressed(bool p)
	{
		this._pressed = p;
	}

	/// <summary>
	/// Pages switch at the midpoint between them. An offset of -1000 is past -960, so it snaps to
	/// page 2 at -1280. Anything beyond -2240 clamps to the last page, at -2560.
	/// </summary>
	public float GetTargetPos()
	{
		float offset = base.transform.localPosition.x - this._origPos.x;
		if (offset > -320f)
		{
			return this._origPos.x;
		}
		if (offset > -960f)
		{
			return this._origPos.x - 640f;
		}
		if (offset > -1600f)
		{
			return this._origPos.x - 1280f;
		}
		if (offset > -2240f)
		{
			return this._origPos.x - 1920f;
		}
		return this._origPos.x - 2560f;
	}

	private bool _pressed;

	private Vector3 _origPos;

	private float _shiftAmtFactor = 0.1f;

	private static StageTopGridScript _instance;
}
