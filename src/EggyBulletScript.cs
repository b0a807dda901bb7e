using UnityEngine;

public class EggyBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 60;
	public const float FLY_DOWN_TWEEN_TIME = 0.4f;
	
	private int _frameIndex;
	
	public EggyBulletScript() {
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
	}
	
	/// <summary>
	/// Same 60-frame arc flight as the ball bullet; FlyingBeansNum is decremented on every exit.
	/// </summary>
	void Update() {
		_frameIndex++;
		if (targetScript == null) {
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
			return;
		}
		
		if (_frameIndex >= FLAY_FRAMES) {
			// Power cubes are skipped; other targets become type 760, and the engine is told so it
			// can react.
			if (targetScript != null && !targetScript.IsPowerCube()) {
				targetScript.ChangeCubeType(760);
				GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 760, targetScript);
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
		}
		else {
			// Dividing the remaining offset by the remaining frames makes the bullet arrive
			// exactly at frame 60.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			// Adds upward lift that fades as the flight ends, which produces an arc.
			transform.localPosition += new Vector3(0, (FLAY_FRAMES - _frameIndex) * 0.5f, 0);
			Vector3 currentPos = transform.localPosition;
			// The arc is capped half a tile below the current top row, keeping it on the board.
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
