/*
 * A glowing power-up that, when told to fly, rises above the board, picks a random fruit tile from
 * GameEngine, drops onto it and hands that tile its power type before destroying itself. Start
 * sets up a looping pulse on two light sprites and Update spins the other two. A fly call then
 * runs a chain of iTween completion callbacks, first the fly-up handler and then the fly-down
 * handler. GameEngine is told when the flight starts and when it stops, landed or not. PowerType
 * must be set before the landing, because that is the only point where it is passed to the tile.
 */
using UnityEngine;

public class CubePowerScript : MonoBehaviour {

		public bool magicFlag = false;

		/// <summary>
		/// Four child sprites found by name. Lights 1 and 2 spin, light 3 pulses, and light 4
		/// pulses too but stays hidden at alpha 0 until the power lands.
		/// </summary>
		private UISprite spriteLight1;
		private UISprite spriteLight2;
		private UISprite spriteLight3;
		private UISprite spriteLight4;

		/// <summary>
		/// Spin rates in degrees per second for Update; the opposite signs turn lights 1 and 2 in
		/// opposite directions.
		/// </summary>
		private const int LIGHT_1_SPEED = 50;
		private const int LIGHT_2_SPEED = -30;

		/// <summary>
		/// Length of each pulse half and of the fly-time scale tweens. The same 0.8 is also used as
		/// a scale factor in the shrink steps.
		/// </summary>
		private const float SCALE_TWEEN_TIME_3 = 0.8f;

		/// <summary>
		/// Captured in Start so every pulse scales from the authored size instead of compounding on
		/// the last tween, and so light 4's rotation can be restored before a flight.
		/// </summary>
		private Vector3 sprite3OrigScale;
		private Vector3 sprite4OrigScale;
		private Quaternion sprite4OrigRotation;

		private bool scaleFlag3 = true;


		/// <summary>
		/// Write-only; the value is held until FlyDownTweenCompleteHandle passes it to the target
		/// GameCube.
		/// </summary>
		private int _powerType;
		public int PowerType{
				set{
						_powerType = value;
				}
		}

		void Start () {
				spriteLight1 = transform.Find("powerLight1").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight2 = transform.Find("powerLight2").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight3 = transform.Find("powerLight3").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight4 = transform.Find("powerLight4").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight1.depth = 0;
				spriteLight2.depth = 0;
				spriteLight3.depth = 0;
				// Light 4 sits one depth above the other lights but starts invisible.
				spriteLight4.depth = 1;	
				spriteLight4.alpha = 0.0f;
				sprite3OrigScale = spriteLight3.transform.localScale;
				sprite4OrigScale = spriteLight4.transform.localScale;
				sprite4OrigRotation = spriteLight4.transform.localRotation;
				// Starts the pulse. Light 3 grows to 1.2x with a completion callback, while light
				// 4 goes to 0.82x over the same time without one, so light 3's callbacks drive
				// both.
				iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale * 1.2f,
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "ScaleTweenCompleteHandle1",
                                            "onCompleteTarget", this.gameObject));
				iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale * 0.82f,
		                                                    "time", SCALE_TWEEN_TIME_3,
		                                                    "islocal", true,
		                                                    "easetype", iTween.EaseType.linear));
		}
		
		/// <summary>
		/// Second half of the pulse: light 3 goes to 0.8 times its original scale, with the time
		/// constant used as the factor, and light 4 goes to 0.7x. It then hands over to
		/// ScaleTweenCompleteHandle2.
		/// </summary>
		private void ScaleTweenCompleteHandle1(){
				iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale * (float)SCALE_TWEEN_TIME_3,
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "ScaleTweenCompleteHandle2",
                                            "onCompleteTarget", this.gameObject));
				iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale * 0.7f,
		                                                    "time", SCALE_TWEEN_TIME_3,
		                                                    "islocal", true,
		                                                    "easetype", iTween.EaseType.linear));
		}
		
		/// <summary>
		/// Repeats Start's tweens, so this method and ScaleTweenCompleteHandle1 ping-pong forever.
		/// For example, light 3 goes 1.2x → 0.8x → 1.2x every 1.6 s.
		/// </summary>
		private void ScaleTweenCompleteHandle2(){
				iTween.ScaleTo(spriteLight3.gameObject, iTween.Hash("scale", sprite3OrigScale * 1.2f,
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "ScaleTweenCompleteHandle1",
                                            "onCompleteTarget", this.gameObject));
				iTween.ScaleTo(spriteLight4.gameObject, iTween.Hash("scale", sprite4OrigScale * 0.82f,
		                                                    "time", SCALE_TWEEN_TIME_3,
		                                                    "islocal", true,
		                                                    "easetype", iTween.EaseType.linear));
		}	
		
		// Update is called once per frame
		void Update () {
				// The spin is scaled by frame time, so at 60 fps light 1 turns about 0.83 degrees
				// per frame (50 × 1/60).
				spriteLight1.transform.Rotate(new Vector3(0, 0, 1), LIGHT_1_SPEED * Time.deltaTime);
				spriteLight2.transform.Rotate(new Vector3(0, 0, 1), LIGHT_2_SPEED * Time.deltaTime);
		
		}

		private const float FLY_UP_TWEEN_TIME = 1.8f;
		private const float FLY_DOWN_TWEEN_TIME = 0.2f;

		/// <summary>
		/// Local-unit distance the power rises, or falls, before a target is picked.
		/// </summary>
		private const int FLY_OFFSET_Y = 100;

		/// <summary>
		/// Flight variant that relies on the sprite fields set in Start and aims at a fixed height
		/// below the current top row instead of an offset from its own position.
		/// </summary>
		public void FlyToRandomFruitEx(){
						Debug.Log("FlyToRandomFruitEx  enter");
						// Depth 60 draws the lights above the board while flying. Light 4 is
						// hidden and put back to its Start rotation.
						spriteLight1.depth = 60;
						spriteLight2.depth = 60;
						spriteLight3.depth = 60;
						spriteLight4.alpha = 0.0f;
						spriteLight4.transform.localRotation = sprite4OrigRotation;
						GameEngine.GetInstance().NotifyCubePowerFlyStarted();
						//original golden fruit fly to random position and  dissappear.
						iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(SCALE_TWEEN_TIME_3,SCALE_TWEEN_TIME_3,SCALE_TWEEN_TIME_3),
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear));
						// Example: CurrentTopRow 8 and tileHeight 80 give 8 × 80 − 100 = 540; x
						// and z stay unchanged.
						float  targetFlyPosY = GameEngine.GetInstance ().CurrentTopRow* GameEngine.GetInstance ().tileHeight- FLY_OFFSET_Y;
						iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, targetFlyPosY, transform.localPosition.z),
                                            "time", FLY_UP_TWEEN_TIME,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "FlyUpTweenCompleteHandle",
                                            "onCompleteTarget", this.gameObject));
		}

		/// <summary>
		/// Same flight as FlyToRandomFruitEx, but it looks the sprites up itself, so the sprite
		/// fields are set even if Start has not run yet. It also moves relative to where it is.
		/// </summary>
		public void FlyToRandomFruit(){
				spriteLight1 = transform.Find("powerLight1").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight2 = transform.Find("powerLight2").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight3 = transform.Find("powerLight3").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight4 = transform.Find("powerLight4").GetComponent(typeof(UISprite)) as UISprite;
				spriteLight1.depth = 60;
				spriteLight2.depth = 60;
				spriteLight3.depth = 60;
				spriteLight4.alpha = 0.0f;
				sprite4OrigRotation = spriteLight4.transform.localRotation;
				GameEngine.GetInstance().NotifyCubePowerFlyStarted();
				//original golden fruit fly to random position and  dissappear.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(SCALE_TWEEN_TIME_3,SCALE_TWEEN_TIME_3,SCALE_TWEEN_TIME_3),
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear));
				float  targetFlyPosY = transform.localPosition.y + FLY_OFFSET_Y;
				// Near the top of the board it drops instead of rising. Example: tileHeight 80 and
				// GamePanel y 0 put the limit at 80 × 9 − 0 − 60 = 660, so from y 700 it moves to
				// 600 and from y 300 it moves to 400.
				if(transform.localPosition.y > GameEngine.GetInstance().tileHeight * 9 - GameEngine.GetInstance().GamePanel.transform.localPosition.y - 60){
						targetFlyPosY = transform.localPosition.y - FLY_OFFSET_Y;
				}
				iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, targetFlyPosY, transform.localPosition.z),
                                            "time", FLY_UP_TWEEN_TIME,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "FlyUpTweenCompleteHandle",
                                            "onCompleteTarget", this.gameObject));
		}
		
		/// <summary>
		/// Tile picked after the rise; FlyDownTweenCompleteHandle parents the power to it.
		/// </summary>
		private GameObject targetCubeObj;
		private void FlyUpTweenCompleteHandle(){
				int anRow = 0;
				int anCol = 0;
				// Picked only once the rise finishes; the out row and column locate the landing
				// spot.
				targetCubeObj = GameEngine.GetInstance ().GetARandomFruit (out anRow, out anCol);
				if(targetCubeObj == null){
					GameEngine.GetInstance().NotifyCubePowerFlyStopped();
					Destroy(gameObject);
					return;
				}
				
				// The drop takes 0.2 s while the scale back to 1 takes 0.8 s, so the landing
				// callback fires before the scaling completes.
				iTween.MoveTo(gameObject, iTween.Hash("position", GameEngine.GetInstance().GetCubePosition(anRow, anCol),
                                            "time", FLY_DOWN_TWEEN_TIME,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "FlyDownTweenCompleteHandle",
                                            "onCompleteTarget", this.gameObject));
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f),
                                            "time", SCALE_TWEEN_TIME_3,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear));
		}
		
		private void FlyDownTweenCompleteHandle(){
				// The tile may have been destroyed during the drop; in that case the power tells the
				// engine the flight stopped and removes itself.
				if(targetCubeObj == null){
						GameEngine.GetInstance().NotifyCubePowerFlyStopped();
						Destroy(gameObject);
						return;
				}
		
				// Parenting and zeroing the local position snap the power onto the tile's origin.
				this.transform.parent = targetCubeObj.transform;
				this.transform.localPosition = new Vector3(0, 0, 0);
				// Landed look: light 4 is shown on top at depth 62 and the other lights go back to
				// depth 0.
				spriteLight4.alpha = 1.0f;
				spriteLight1.depth = 0;
				spriteLight2.depth = 0;
				spriteLight3.depth = 0;
				spriteLight4.depth = 62;
				GameCube cubeObj = targetCubeObj.GetComponent(typeof(GameCube)) as GameCube;
				// Range(1,21) on ints returns 1 to 20, which holds ten odd and ten even values, so
				// powerRnd is 2 or 1 with equal chance.
				int  testRand = UnityEngine.Random.Range(1,21);
				int powerRnd = (testRand % 2 != 0 ? 2 : 1);
				UnityEngine.Debug.Log("FlyDownTweenCompleteHandle   stage="+ UserManager.GetInstance().Stage);
				UnityEngine.Debug.Log("FlyDownTweenCompleteHandle   stage="+ GameEngine.GetInstance().Stage3PowerFlag);
				// Stage 3 with Stage3PowerFlag set always takes the 2 case.
				if(UserManager.GetInstance().Stage == 3 &&  GameEngine.GetInstance().Stage3PowerFlag == true){
						powerRnd = 2;
				}
				// powerRnd only turns light 4 by 90 degrees; the tile receives _powerType either
				// way.
				if(powerRnd == 2){
						spriteLight4.transform.Rotate(new Vector3(0, 0, 1), 90);		
				}
				// Grants the power, tells GameEngine the flight is over, then removes this object,
				// which is now a child of the tile.
				cubeObj.NotifyCubePowerGenEx(_powerType);
				GameEngine.GetInstance().NotifyCubePowerFlyStopped();
				Destroy(gameObject);	

		}

}
