using UnityEngine;

public class PropBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 30;
	
	private int _frameIndex;
	
	public PropBulletScript() {
	}
	
	/// <summary>
	/// Set the type with SetBulletType before Start runs, otherwise type 0 falls to the default
	/// sprite.
	/// </summary>
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		switch (_type) {
		case 1:
			_sprite.spriteName = "propBullet1";
			break;
		case 2:
			_sprite.spriteName = "propBullet2";
			break;
		case 3:
			_sprite.spriteName = "propBullet3";
			break;
		case 4:
			_sprite.spriteName = "propBullet4";
			break;
		case 5:
			_sprite.spriteName = "propBullet5";
			break;
		case 6:
			_sprite.spriteName = "Fruit7";
			break;
		default:
			_sprite.spriteName = "cubeProps4";
			break;
		}
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
		
		// Type 6 does not spin; this requires a RotateMyself component on the same object.
		if (_type == 6) {
			RotateMyself rScript = GetComponent(typeof(RotateMyself)) as RotateMyself;
			rScript.speed = 0;
		}
	}
	
	/// <summary>
	/// No flying counter is kept for this bullet, unlike the other bullets.
	/// </summary>
	void Update() {
		_frameIndex++;
		
		// Moves only on odd frames, so the 30-frame flight takes about 60 rendered frames.
		if (_frameIndex % 2 == 0) return;
		
		if (targetScript == null) {
			Destroy(gameObject);
			return;
		}
		
		// Types 1 to 5 set the matching cube type, type 6 sets type 7, and any other type adds one
		// to OutputNum without notifying the engine.
		if (_frameIndex >= FLAY_FRAMES) {
			if (targetScript != null) {
				switch (_type) {
				case 1:
					targetScript.ChangeCubeType(1);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 1, targetScript);
					break;
				case 2:
					targetScript.ChangeCubeType(2);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 2, targetScript);
					break;
				case 3:
					targetScript.ChangeCubeType(3);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 3, targetScript);
					break;
				case 4:
					targetScript.ChangeCubeType(4);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 4, targetScript);
					break;
				case 5:
					targetScript.ChangeCubeType(5);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 5, targetScript);
					break;
				case 6:
					targetScript.ChangeCubeType(7);
					GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 7, targetScript);
					break;
				default:
					targetScript.OutputNum += 1;
					break;
				}
			}
			Destroy(gameObject);
		}
		else {
			// The step is the remaining offset divided by the remaining frames. Only type 6 gets
			// the extra lift of 2 per remaining frame.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			if (_type == 6) {
				transform.localPosition += new Vector3(0, (FLAY_FRAMES - _frameIndex) * 2, 0);
			}
		}
	}

	public void SetBulletType(int t) {
		_type = t;
	}
	
	public void SetTargetCube(GameCube tCube) {
		targetScript = tCube;
	}
}
