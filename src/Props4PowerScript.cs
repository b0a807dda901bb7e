/*
 * Flies a power-up sprite toward targetTransform and, after a fixed number of frames, destroys
 * itself, lowers the engine's count of flying props and applies its effect to cubeScript according
 * to PowerFlag. The spawner has to set targetTransform, cubeScript and PowerFlag before the first
 * Update, because Start only resets the frame counter and sizes the sprite.
 */
using UnityEngine;

public class Props4PowerScript : MonoBehaviour {
	private const int FLY_FRAMES = 60;
	private const float speed = 56.0f;

	private int offsetDirection = 1;

	public Transform targetTransform;
	
	public GameCube cubeScript;
	public int cubeType;
	
	private UISprite _sprite;
	private int _frames;
	private float _targetX;
	private float _targetY;
	private float _speedFacter;
	private int powerFalg;
	
	private int _output = 1;
	
	public int PowerFlag {
		get {
			return powerFalg;
		}
		set {
			powerFalg = value;
		}
	}
	
	public int Output {
		set {
			_output = value;
		}
		
		get {
			return _output;
		}
	}

	// Use this for initialization
	void Start () {
		_frames = 0;

		offsetDirection = Random.Range(1, 3);
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {
		_frames ++;

		if (_frames < FLY_FRAMES) {
			// The share of the remaining gap covered each frame grows by 0.008 per frame, so the
			// sprite starts slowly and speeds up: frame 1 moves 0.8% of the gap, frame 10 moves
			// 8%, frame 59 moves 47.2%.
			_speedFacter += 0.008f;

			var stepX = (targetTransform.position.x - transform.position.x) * _speedFacter;
			var stepY = (targetTransform.position.y - transform.position.y) * _speedFacter;
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);

		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);
			
			// Destroy only takes effect after this frame, so Update does not run again and the
			// counter is lowered once per prop.
			GameEngine.GetInstance().FlyingPropsNum --;
		
			if (cubeScript != null) {
				cubeScript.DisplaySuperPowerLightAnim();
				
				// Flags 1 to 3 turn the cube into that power cube before it is destroyed. Flag 5,
				// and any value not listed, destroys it unchanged. Flag -2 only raises OutputNum
				// and returns, so the cube is kept.
				switch(powerFalg) {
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
				case -2:
					cubeScript.OutputNum ++;
					return;
				}
				
				cubeScript.PowerFruitsLiveOneStepFlag = true;
				cubeScript.DestroyMeBySuperPower(false);
			}
		}
	}
}
