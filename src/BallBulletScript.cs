using UnityEngine;

public class BallBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 60;
	public const float FLY_DOWN_TWEEN_TIME = 0.4f;
	
	private int _frameIndex;
	
	public BallBulletScript() {
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
	}
	
	/// <summary>
	/// Flies to the target cube in 60 frames; a cube that is gone or null ends the flight, and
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
			// Power cubes are left unchanged; the bullet is still consumed.
			if (targetScript != null && !targetScript.IsPowerCube()) {
				targetScript.ChangeCubeType(745);
				targetScript.OutputNum = 1;
				GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 745, targetScript);
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
		}
		else {
			// Dividing the remaining gap by the remaining frames means the bullet lands exactly on
			// the target at frame 60, and the divisor never reaches zero in this branch.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			// The extra lift shrinks each frame (29.5 at frame 1, 0.5 at frame 59), giving an arc.
			transform.localPosition += new Vector3(0, (FLAY_FRAMES - _frameIndex) * 0.5f, 0);
			Vector3 currentPos = transform.localPosition;
			// Holds y at half a tile below the current top row, so the arc stays on screen.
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
