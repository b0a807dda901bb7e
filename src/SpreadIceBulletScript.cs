using UnityEngine;

public class SpreadIceBulletScript : MonoBehaviour {
	
	private UISprite _sprite = null;
	private int _type;
	
	private Vector3 targetPos;
	
	private const float MOVE_TWEEN_TIME = 0.3f;
	private const float ALPHA_SPEED = 5f;
	private const int ROTATE_SPEED = 180;
	
	public SpreadIceBulletScript() {
	}
	
	/// <summary>
	/// Must be set before Start, since Start reads it once to build the move tween.
	/// </summary>
	public Vector3 TargetPos {
		set { targetPos = value; }
	}
	
	void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
		// Moves in world space over 0.3 seconds, unlike the local-space tweens elsewhere.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetPos, "time", MOVE_TWEEN_TIME, 
			"islocal", false, "easetype", iTween.EaseType.linear, 
			"onComplete", "ScaleTweenComplete", "onCompleteTarget", gameObject)
		);
	}
	
	void Update() {
		// Fades at 5 per second, so it is invisible after about 0.2 seconds, before the move ends.
		// It turns 180 degrees per second.
		_sprite.alpha -= ALPHA_SPEED * Time.deltaTime;
		_sprite.transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
	}
}
