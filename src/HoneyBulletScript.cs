using UnityEngine;

public class HoneyBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 60;
	public const float FLY_DOWN_TWEEN_TIME = 0.3f;
	
	private int _frameIndex;
	
	public HoneyBulletScript() {
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
	}
	
	/// <summary>
	/// Uses FlyingHoneyNum, not FlyingBeansNum; every exit path decrements it.
	/// </summary>
	void Update() {
		_frameIndex++;
		if (targetScript == null) {
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingHoneyNum -= 1;
			return;
		}
		
		if (_frameIndex >= FLAY_FRAMES) {
			// Honey hits power cubes too, then asks the engine to recheck which swaps are
			// possible.
			if (targetScript != null) {
				targetScript.EnableChainHoney();
				GameEngine.GetInstance().NotifyPendingCheckIfCanSwitch();
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingHoneyNum -= 1;
		}
		else {
			// The step is the remaining offset divided by the remaining frames, so the bullet
			// arrives exactly at frame 60.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			// The fading upward lift gives the arc; y is then capped half a tile below the top
			// row.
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
	
	public void SetTargetCube(GameCube tCube) {
		targetScript = tCube;
	}
}
