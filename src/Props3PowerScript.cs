/*
 * Spins a prop toward targetTransform for a fixed 60 frames while drifting sideways, then applies
 * its power to cubeScript and removes itself. GameEngine.FlyingPropsNum counts the props in
 * flight: one is added in Start and one removed on arrival. On arrival, flags 1 to 3 turn the cube
 * into that power cube. Flag -2 only adds one to OutputNum. Every other flag still destroys the
 * cube by super power.
 */
using UnityEngine;

public class Props3PowerScript : MonoBehaviour {

	const float speed =  56;

	public Transform targetTransform;

	public GameCube cubeScript; //store target cube ref

	public int cubeType;

	UISprite _sprite;

	int _frames;

	float _targetX;
	float _targetY;

	const int FLY_FRAMES = 60; //fly frame
	float _speedFacter;

	int powerFalg;
	public int PowerFlag{
		get { return powerFalg;}
		set { powerFalg = value;}
	}

	int offsetDirection = 1;

	int _output = 1;
	public int Output{
		get { return _output;}
		set { _output = value;}
	}

	// Use this for initialization
	void Start () {


		_frames = 0;
		// Random.Range with integer bounds excludes the maximum, so this gives 1 (drift right) or
		// 2 (drift left).
		offsetDirection = Random.Range(1,3);


		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();

		GameEngine.GetInstance().FlyingPropsNum += 1;
	}
	
	// Update is called once per frame
	void Update () {

		_frames++;
		transform.Rotate(new Vector3(0, 0, 1), 640 * Time.deltaTime); 


		if (_frames < FLY_FRAMES) {
			// Each frame the prop covers a growing fraction of the remaining world-space distance:
			// 0.008 on frame 1, 0.08 on frame 10, about 0.47 on frame 59.
			_speedFacter += 0.008f;
			float tmpTargetX, tmpTargetY;
			tmpTargetX = (targetTransform.position.x - transform.position.x) * _speedFacter;
			tmpTargetY = (targetTransform.position.y - transform.position.y) * _speedFacter;
			transform.position = new Vector3(transform.position.x + tmpTargetX, transform.position.y + tmpTargetY, transform.position.z);

			if (offsetDirection == 1) {
				// The sideways push shrinks as arrival nears: 59*30 units per second on frame 1,
				// and zero by frame 60.
				transform.localPosition = new Vector3(transform.localPosition.x + (FLY_FRAMES - _frames) * 30 * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
			} else {
				transform.localPosition = new Vector3(transform.localPosition.x - (FLY_FRAMES - _frames) * 30 * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
			}



		} else {

			gameObject.name = "unnamed";
			Destroy(gameObject);
			// Arrival is decided by frame count, not distance, so the effect applies wherever the
			// prop ends up.
			GameEngine.GetInstance().FlyingPropsNum -= 1;

			//check is not null 
			if(cubeScript != null){
				//play super power anim
				cubeScript.DisplaySuperPowerLightAnim();

				switch(powerFalg){
				case 3:
					cubeScript.ChangeToPowerCube(3);
					break;
				case 2:
					cubeScript.ChangeToPowerCube(2);
					break;
				case 1:
					cubeScript.ChangeToPowerCube(1);
					break;
				case 5:
					break;
				case -2://power for output
					cubeScript.OutputNum += 1;
					// Returns before the live-step flag and destruction below, so the output cube
					// survives.
					return ;
				default:
					
					break;
					
				}
				// Flags 5 and unknown values also reach here, destroying the cube without
				// converting it.
				cubeScript.PowerFruitsLiveOneStepFlag = true; //power live need active effect , so dont destory power until effect end 
				cubeScript.DestroyMeBySuperPower(false);
			}
		}
	}
}
