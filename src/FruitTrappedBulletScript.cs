/*
 * A spark from a cleared cube to the trapped fruit of its colour (GameEngine.GetRandomTrappedTarget).
 * It flies under the board panel as "cubeTrappedBullet(Clone)", which GameEngine.TrapBulletFlying
 * looks for, and lands in FLY_FRAMES frames, as EggBulletScript does. The fruit's credit is kept
 * by the engine, so landing only removes the spark; so does losing the fruit on the way.
 */
using UnityEngine;

public class FruitTrappedBulletScript : MonoBehaviour {
	const int FLY_FRAMES = 14;

	GameObject targetFruitObj;

	int frameIndex;

	// Update is called once per frame
	void Update () {
		if (targetFruitObj == null) {
			Destroy(gameObject);
			return;
		}
		Vector3 dir = (targetFruitObj.transform.localPosition - transform.localPosition) / (FLY_FRAMES - frameIndex);
		transform.localPosition += dir;
		frameIndex++;
		if (frameIndex >= FLY_FRAMES) {
			Destroy(gameObject);
		}
	}

	public void FlyToFruit(GameObject fruit){
		targetFruitObj = fruit;
	}
}
