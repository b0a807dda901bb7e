using UnityEngine;

public class MudBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	private GameObject targetObj = null;
	public const int FLAY_FRAMES = 120;
	
	private int _targetX;
	private int _targetY;
	private int _frameIndex;
	private const float SCALE_TWEEN_TIME = 0.15f;
	private const int SCALE_MAX = 10;
	private bool _scaleDirectionFlag = true;
	
	public MudBulletScript() {
	}
	
	/// <summary>
	/// Counted in FlyingMudNum from Start; both Update exits decrement it.
	/// </summary>
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_frameIndex = 0;
		GameEngine.GetInstance().FlyingMudNum += 1;
		// The flag starts true, so the first tween goes wide and short, tileWidth+10 by
		// tileHeight-10.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", _scaleDirectionFlag == false? 
					new Vector3(GameEngine.GetInstance().tileWidth - SCALE_MAX, GameEngine.GetInstance().tileHeight + SCALE_MAX, 1) : 
					new Vector3(GameEngine.GetInstance().tileWidth + SCALE_MAX, GameEngine.GetInstance().tileHeight - SCALE_MAX, 1),
				"time", SCALE_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenComplete", "onCompleteTarget", gameObject)
				);
	}
	
	/// <summary>
	/// Each completion flips the flag and starts the opposite squash, looping until the object is
	/// destroyed.
	/// </summary>
	void ScaleTweenComplete() {
		_scaleDirectionFlag = !_scaleDirectionFlag;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", _scaleDirectionFlag == false? 
					new Vector3(GameEngine.GetInstance().tileWidth - SCALE_MAX, GameEngine.GetInstance().tileHeight + SCALE_MAX, 1) : 
					new Vector3(GameEngine.GetInstance().tileWidth + SCALE_MAX, GameEngine.GetInstance().tileHeight - SCALE_MAX, 1),
				"time", SCALE_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenComplete", "onCompleteTarget", gameObject)
				);
	}
	
	void Update() {	
		_frameIndex++;
		if (targetObj == null) {
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingMudNum -= 1;
			return;
		}
		
		if (_frameIndex >= FLAY_FRAMES) {
			// Changes the cell at SetTargetCo's coordinates, not the target object, so both must
			// be set.
			GameEngine.GetInstance().ChangeBlockToPao(_targetX, _targetY);
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingMudNum -= 1;
		}
		else {
			// Aims at the target's centre, half a tile in from its local origin, across 120 frames
			// with no arc.
			Vector3 tar = targetObj.transform.localPosition + new Vector3(GameEngine.GetInstance().tileWidth / 2, GameEngine.GetInstance().tileHeight / 2, 1);
			Vector3 flayStep = (tar - transform.localPosition) / (FLAY_FRAMES - _frameIndex);
			transform.localPosition += flayStep;
		}
	}
	
	public void SetBulletType(int t) {
		_type = t;
	}
	
	public void SetTargetCube(GameObject tCube) {
		targetObj = tCube;
	}
	
	public void SetTargetCo(int xx, int yy) {
		_targetX = xx;
		_targetY = yy;
	}
}
