using UnityEngine;

public class PumpkinBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 60;
	public const float FLY_DOWN_TWEEN_TIME = 0.4f;
	
	private int _frameIndex;
	
	public PumpkinBulletScript() {
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
	}
	
	/// <summary>
	/// 60-frame arc flight that turns the target into type 7 with no power-cube check;
	/// FlyingBeansNum is decremented on every exit.
	/// </summary>
	void Update() {
		_frameIndex++;
		if (targetScript == null) {
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
			return;
		}
		
		if (_frameIndex >= FLAY_FRAMES) {
			if (targetScript != null) {
				targetScript.ChangeCubeType(7);
				GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 7, targetScript);
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
		}
		else {
			// Dividing the remaining offset by the remaining frames lands the bullet on target at
			// frame 60; the lift and top-row cap match the other arc bullets.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			transform.localPosition += new Vector3(0, (FLAY_FRAMES - _frameIndex) * 0.5f, 0);
			Vector3 currentPos = transform.localPosition;
			if (currentPos.y > GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentTopRow - GameEngine.GetInstance().tileHeight / 2) {
				transform.localPosition = new Vector3(
						transform.localPosition.x, 
						GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentTopRow - GameEngine.GetInstance().tileHeight / 2, 
						transform.localPosition.z
				);
			}
		}
	}
	
	void FlyDownTweenCompleteHandle() {
	}

	public void SetBulletType(int t) {
		_type = t;
	}
	
	/// <summary>
	/// The cube is flagged as a pumpkin target as soon as it is assigned, before the flight starts;
	/// a null argument would throw here.
	/// </summary>
	public void SetTargetCube(GameCube tCube) {
		targetScript = tCube;
		targetScript.PumpkinTarget = true;
	}
}
