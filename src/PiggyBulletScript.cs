using UnityEngine;

public class PiggyBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameCube targetScript = null;
	public const int FLAY_FRAMES = 40;
	public const float FLY_DOWN_TWEEN_TIME = 0.4f;
	
	private int _frameIndex;
	
	public PiggyBulletScript() {
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
	}
	
	/// <summary>
	/// Shorter 40-frame flight; FlyingBeansNum is decremented on every exit.
	/// </summary>
	void Update() {
		_frameIndex++;
		if (targetScript == null) {
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
			return;
		}
		
		if (_frameIndex >= FLAY_FRAMES) {
			// Unlike ball and eggy bullets, power cubes are not skipped here.
			if (targetScript != null ) {
				targetScript.ChangeCubeType(749);
				GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(), targetScript.GetCOY(), 749, targetScript);
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingBeansNum -= 1;
		}
		else {
			// Dividing the remaining gap by the remaining frames makes the bullet land exactly at
			// frame 40.
			Vector3 flayStep = (targetScript.transform.localPosition - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
			// The fading upward lift makes an arc; the y cap below holds it half a tile under the
			// top row.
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
