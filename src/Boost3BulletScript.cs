/*
 * The colour booster's strike. GameEngine.InvokeMagicBoosterAt(3) spawns one on every cube of the
 * chosen colour in the window and sets TargetCube; after HIT_FRAMES frames on that cube it
 * destroys it the way GameEngine.DestroyCubeByBooster does.
 */
using UnityEngine;

public class Boost3BulletScript : MonoBehaviour {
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
