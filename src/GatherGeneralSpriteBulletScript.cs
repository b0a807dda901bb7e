/*
 * A cleared mud or bubble layer's token (GatherWithTypeSprite). The spawner raises
 * GameEngine.FlyingGatherBulletSpriteNum and sets targetTransform (none when the stage does not
 * collect that layer), cubeType and the sprite of child "s". After FLY_FRAMES frames the token
 * lowers that count and counts one of cubeType for the stage.
 */
using UnityEngine;

public class GatherGeneralSpriteBulletScript : MonoBehaviour {
	const int FLY_FRAMES = 30;

	public Transform targetTransform;

	public int cubeType;

	int _frames;

	// Update is called once per frame
	void Update () {
		_frames++;

		if (_frames < FLY_FRAMES) {
			if (targetTransform == null) {
				return;
			}
			float stepX = (targetTransform.position.x - transform.position.x) / (FLY_FRAMES - _frames);
			float stepY = (targetTransform.position.y - transform.position.y) / (FLY_FRAMES - _frames);
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);
		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);
			// Lowered first: the banner refreshes a mud slot only once no sprite token is flying
			// (StageManager.NeedUpdateTargetObjs), so the last token shows the final count.
			GameEngine.GetInstance().FlyingGatherBulletSpriteNum -= 1;

			if (targetTransform != null) {
				StageManager.GetInstance().AddGatherType(cubeType);
			}
		}
	}
}
