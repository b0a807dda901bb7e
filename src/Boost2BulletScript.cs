/*
 * The hammer booster. GameCube.OnPress spawns it on the tapped cube (same parent) and sets
 * TargetCube; it stays on that cube for HIT_FRAMES frames and then smashes it the way
 * GameEngine.DestroyCubeByBooster does: a power cube also splashes its row and column, and the
 * cube is destroyed by power.
 */
using UnityEngine;

public class Boost2BulletScript : MonoBehaviour {
	const int HIT_FRAMES = 20;

	int _frames;

	GameCube targetCube;
	public GameCube TargetCube{
		get { return targetCube;}
		set { targetCube = value;}
	}

	// Update is called once per frame
	void Update () {
		_frames++;

		if (_frames < HIT_FRAMES) {
			if (targetCube != null) {
				transform.localPosition = targetCube.transform.localPosition;
			}
			return;
		}
		Destroy(gameObject);

		if (targetCube != null) {
			if (targetCube.IsPowerCube()) {
				GameEngine.GetInstance().NotifySplashAt(targetCube.GetCOX(), targetCube.GetCOY());
			}
			targetCube.DestroyMeByPower(false);
		}
	}
}
