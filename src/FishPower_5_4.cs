using UnityEngine;

/// <summary>
/// Projectile that pauses, then flies to a target cube and crushes it. The engine tracks how many
/// are in flight.
/// </summary>
public class FishPower_5_4 : MonoBehaviour {
	private GameCube targetCubeScript = null;
	
	private const float TWEEN_1_TIME = 0.2f;
	private const float TWEEN_2_TIME = 0.5f;
	
	private UISprite _sprite;
	
	/// <summary>
	/// Must be set before the first tween ends, because the second tween reads the cube's position.
	/// </summary>
	public void SetTargetCube(GameCube g) {
		targetCubeScript = g;	
	}
	
	void Start () {
		// Moves to its current position, so these 0.2 seconds are a pause before the flight.
		iTween.MoveTo(gameObject, iTween.Hash("position", transform.localPosition, "time", TWEEN_1_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
			"onComplete", "TweenPhase1Complete", "onCompleteTarget", gameObject));
		
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3(80, 80, 1);
		
		// Counts this bullet as in flight. It is matched by the decrement on arrival.
		GameEngine.GetInstance().FishPower5BulletNum++;
	}
	
	void TweenPhase1Complete() {
		if (targetCubeScript == null) {
			TweenPhase2Complete();
			return;
		}
		// Targets the cube's local position. It lines up with the bullet's local movement only if
		// both share the same parent space.
		iTween.MoveTo(gameObject, iTween.Hash("position", targetCubeScript.transform.localPosition, "time", TWEEN_2_TIME, "islocal", true, "easetype", iTween.EaseType.linear,
			"onComplete", "TweenPhase2Complete", "onCompleteTarget", gameObject));
	}
	
	void TweenPhase2Complete() {
		GameEngine.GetInstance().FishPower5BulletNum--;
		// Destroy is deferred to the end of the frame, so the crush and the notify below still
		// run.
		Destroy(gameObject);
		
		if (targetCubeScript != null) {
			targetCubeScript.DestroyMeBySuperPower(false);
		}
		
		// Runs even when no cube was set, passing null to the engine.
		GameEngine.GetInstance().NotifyFishPower5CrushAt(targetCubeScript);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
