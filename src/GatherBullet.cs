/*
 * A cleared piece's gather token. The spawner raises GameEngine.FlyingGatherBulletNum, parents the
 * token outside the board and sets targetTransform (a banner slot, or the boss anchor), cubeType
 * and Output. The token flies to the target in FLY_FRAMES frames, then lowers the in-flight count
 * and adds Output of cubeType to the stage through AddGatherTypeN, which also hits the boss and
 * checks victory and loss. A token spawned without a target only lowers the count.
 */
using UnityEngine;

public class GatherBullet : MonoBehaviour {
	const int FLY_FRAMES = 30;

	public Transform targetTransform;

	public int cubeType;

	int _frames;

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
			// The remaining gap divided by the frames left, so frame FLY_FRAMES - 1 lands exactly on
			// the target; z is kept so the token stays in front of the board.
			float stepX = (targetTransform.position.x - transform.position.x) / (FLY_FRAMES - _frames);
			float stepY = (targetTransform.position.y - transform.position.y) / (FLY_FRAMES - _frames);
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);
		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);
			// Lowered before the gather is added, so the victory and loss checks inside
			// AddGatherTypeN see the last token as landed.
			GameEngine.GetInstance().FlyingGatherBulletNum -= 1;

			if (targetTransform != null) {
				StageManager.GetInstance().AddGatherTypeN(cubeType, _output);
			}
		}
	}
}
