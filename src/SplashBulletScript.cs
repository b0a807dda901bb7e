/*
 * A bullet that flies to TargetPos in a fixed number of frames, drifting sideways and leaving a
 * trail, then triggers a power gem at its target cell. Setting CubeScript also records the cube's
 * grid coordinates, so the gem can still fire at that cell if the cube is gone when the bullet
 * arrives. The engine's SplashBulletNum is raised in Start and lowered on arrival, so it counts
 * the bullets in flight.
 */
using UnityEngine;

public class SplashBulletScript : MonoBehaviour {
	private const float speed = 40.0f;

	public GameObject trailPrefab;
	public Transform targetTransform;
	private GameCube cubeScript;
	public int cubeType;
	
	
	private Vector3 targetPos;
	
	private int tY;
	private int tX;
	
	/// <summary>
	/// The setter reads the cube's coordinates at once, so it must not be given null.
	/// </summary>
	public GameCube CubeScript {
		set {
			cubeScript = value;
			tX = cubeScript.GetCOX();
			tY = cubeScript.GetCOY();
		}

		get {
			return cubeScript;
		}
	}

	public Vector3 TargetPos {
		set {
			targetPos = value;
		}
		
		get {
			return targetPos;
		}
	}

	private int FLY_FRAMES = 20;
	private int _frames;
	private float _targetX;
	private float _targetY;
	
	private int offsetDirection = 1;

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

		offsetDirection = 2;

		GameEngine.GetInstance().SplashBulletNum ++;

		// Lowers the bullet's local z by 10, then attaches a trail child at local z 2 whose width
		// tapers from 0.035 to 0.005.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 10);
		GameObject g = (GameObject)Instantiate(trailPrefab);
		g.transform.parent = transform;
		g.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		g.transform.localPosition = new Vector3(0.0f, 0.0f, 2);
		TrailRenderer tr = g.GetComponent(typeof(TrailRenderer)) as TrailRenderer;
		tr.startWidth = 0.035f;
		tr.endWidth = 0.005f;
	}
	
	// Update is called once per frame
	void Update () {
		_frames ++;

		if (_frames < FLY_FRAMES) {
			_speedFacter += 0.001f;

			// Dividing the remaining gap by the frames left makes the moves even: frame 1 covers
			// 1/19 of the gap and frame 19 covers all of what remains. The sideways drift below is
			// added on top of this.
			var stepX = (TargetPos.x - transform.position.x) /  (FLY_FRAMES - _frames);
			var stepY = (TargetPos.y - transform.position.y) /  (FLY_FRAMES - _frames);
			transform.position = new Vector3(transform.position.x + stepX, transform.position.y + stepY, transform.position.z);
			
			// The drift shrinks as the bullet arrives. At 60 fps it is 19 * 4 / 60, about 1.27
			// local units, on frame 1, and about 0.07 on frame 19.
			if(offsetDirection == 1) {
				transform.localPosition = new Vector3(transform.localPosition.x + (FLY_FRAMES - _frames) * 4 * UnityEngine.Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
			} else {
				transform.localPosition = new Vector3(transform.localPosition.x - (FLY_FRAMES - _frames) * 4 * UnityEngine.Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
			}

		} else {
			gameObject.name = "unnamed";
			Destroy(gameObject);
			
			// The bullet is destroyed only after this frame, so Update does not run again and the
			// counter is lowered once per bullet.
			GameEngine.GetInstance().SplashBulletNum --;
		
			if (cubeScript != null) {
				MusicManager.GetInstance().PlaySE(13, 100, 3);

				cubeScript.DisplaySuperPowerLightAnim();
				
				cubeScript.OutputNum += 6;
				// Random.Range with integer bounds returns 1 or 2, so gem type 3 and gem type 2
				// are equally likely.
				if (Random.Range (1, 3) == 1) {
					GameEngine.GetInstance().InvokePowerGemEx(cubeScript.GetCOX(), cubeScript.GetCOY(), 3, cubeScript);
				} else {
					GameEngine.GetInstance().InvokePowerGemEx(cubeScript.GetCOX(), cubeScript.GetCOY(), 2, cubeScript);
				}
				// The cube gets 6 more output, shows the light effect and fires the gem before it
				// is destroyed.
				cubeScript.PowerFruitsLiveOneStepFlag = true;
				cubeScript.DestroyMeBySuperPower(false);
			}
			else {
				// With no cube left, the gem is fired at the stored tX, tY without a cube
				// argument.
				MusicManager.GetInstance().PlaySE(13, 100, 3);
				if (Random.Range (1, 3) == 1) {
					GameEngine.GetInstance().InvokePowerGemEx(tX, tY, 3);
				} else {
					GameEngine.GetInstance().InvokePowerGemEx(tX, tY, 2);
				}
			}
			
		}
		
		
	}
}
