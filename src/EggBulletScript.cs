/*
 * Moves an egg sprite onto a target tile over 14 Update frames, then calls DestroyMeEgg on that
 * tile's GameCube. FlyTo sets the target and SetType picks the sprite. GameEngine.EggFlyingNum
 * counts eggs in flight: it goes up in Start and down when the egg lands or its target vanishes.
 */
using UnityEngine;

public class EggBulletScript : MonoBehaviour {

		private UISprite _sprite;
		private GameObject targetCubeObj;

		private int targetType;

		private const int FLY_MAX_FRAME = 14;
		private int frameIndex;

		private float speed = 30.0f;
		private float SPPED_STEP_PER_FRAME = 2.0f;
		private float SPPED_STEP_PER_FRAME_ACC = 2.0f;

		void Start () {
				_sprite = GetComponent(typeof(UISprite)) as UISprite;
				_sprite.MakePixelPerfect();
				// Type 32 maps to cubeEgg1, 33 to cubeEgg2, and any other value to cubeEgg3.
				if(targetType == 32){
						_sprite.spriteName = "cubeEgg1";
				}else if(targetType == 33){
						_sprite.spriteName = "cubeEgg2";
				}else{
						_sprite.spriteName = "cubeEgg3";
				}
				frameIndex = 0;
				GameEngine.GetInstance().EggFlyingNum += 1;
		}

		public void SetType(int t){
				targetType = t;
		}

		void Update () {
				if(targetCubeObj == null){
						Destroy(gameObject);
						GameEngine.GetInstance().EggFlyingNum -= 1;
						return;
				}
				// Each frame covers the remaining distance divided by the frames left, so the egg
				// lands on frame 14 even if the tile moves. Example: 140 units away at frame 0
				// gives a 10-unit step.
				Vector3 dir = (targetCubeObj.transform.localPosition - this.transform.localPosition) / (FLY_MAX_FRAME - frameIndex);
				this.transform.localPosition += dir;
				frameIndex ++;
				if(frameIndex >= FLY_MAX_FRAME){
						Destroy(gameObject);
						GameEngine.GetInstance().EggFlyingNum -= 1;
						GameCube tempCube = targetCubeObj.GetComponent(typeof(GameCube)) as GameCube;
						tempCube.DestroyMeEgg();
				}
		}

		public void FlyTo(GameCube cubeScript){
				targetCubeObj = cubeScript.gameObject;
		}
}
