/*
 * A candy, hat, bowling, eggy or ball token flying from a cleared piece to its banner slot. The
 * spawner sets targetTransform, cubeType (the gathered type), LeftFlag and sometimes Output. The
 * token arcs sideways (left when LeftFlag is set) while it closes in, and after FLY_FRAMES frames
 * adds Output of cubeType to the stage. No in-flight counter is kept for these tokens.
 */
using UnityEngine;

public class GatherCandyBulletScript : MonoBehaviour {
	const int FLY_FRAMES = 40;

	public Transform targetTransform;

	public int cubeType;

	int _frames;

	bool _leftFlag;
	public bool LeftFlag{
		get { return _leftFlag;}
		set { _leftFlag = value;}
	}

	int _output = 1;
	public int Output{
		get { return _output;}
		set { _output = value;}
	}

	// Update is called once per frame
	void Update () {
		_frames++;

		if (_frames < FLY_FRAMES) {
			if (targetTransform == null) {
				return;
			}
			// The sideways push shrinks to nothing by arrival, as in Props3PowerScript. It is applied
			// before the step, so the last step still lands on the target.
			float drift = (FLY_FRAMES - _frames) * 30 * Time.deltaTime;
			transform.localPosition = new Vector3(transform.localPosition.x + (_leftFlag ? -drift : drift), transform.localPosition.y, transform.localPosition.z);

			float stepX = (targetTransform.position.x - transform.position.x) / (FLY_FRAMES - _frames);
			float stepY = (targetTransform.position.y - transform.position.y) / (FLY_FRAMES - _frames);
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);
		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);

			if (targetTransform != null) {
				StageManager.GetInstance().AddGatherTypeN(cubeType, _output);
			}
		}
	}
}
