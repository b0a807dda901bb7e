/*
 * A rescued fruit's token (GatherWithType). The spawner sets TargetPos, the world position of the
 * banner slot taken at spawn time, and GatherType. After FLY_FRAMES frames on the way there it
 * counts one of GatherType for the stage.
 */
using UnityEngine;

public class GatherGeneralBulletScript : MonoBehaviour {
	const int FLY_FRAMES = 30;

	Vector3 targetPos;
	public Vector3 TargetPos{
		get { return targetPos;}
		set { targetPos = value;}
	}

	int gatherType;
	public int GatherType{
		get { return gatherType;}
		set { gatherType = value;}
	}

	int _frames;

	// Update is called once per frame
	void Update () {
		_frames++;

		if (_frames < FLY_FRAMES) {
			float stepX = (targetPos.x - transform.position.x) / (FLY_FRAMES - _frames);
			float stepY = (targetPos.y - transform.position.y) / (FLY_FRAMES - _frames);
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);
		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);
			// One at a time, through the single-step counter.
			StageManager.GetInstance().AddGatherType(gatherType);
		}
	}
}
