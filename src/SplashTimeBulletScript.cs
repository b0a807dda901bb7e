/*
 * Moves toward a grid cell in equal local steps, then reports a splash at that cell to the engine
 * and destroys itself. SetTarget must be called after the object is placed, because the step size
 * is computed from its position at that moment.
 */
using UnityEngine;

public class SplashTimeBulletScript : MonoBehaviour {
	private int _targetX;
	private int _targetY;
	
	public const int FLY_FRAMES = 10;
	private int frameIndex = 0;
	
	private Vector3 targetPos;
	private Vector3 stepAmt;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition += stepAmt;
		
		// Each Update adds stepAmt before this check, and frameIndex reaches FLY_FRAMES - 1 on the 10th
		// Update; the engine is notified and the object destroyed at that point.
		if (frameIndex >= FLY_FRAMES - 1) {
			GameEngine.GetInstance().NotifySplashAt(_targetX, _targetY);
			
			Destroy(this.gameObject);
		}
		frameIndex ++;
	}
	
	public void SetTarget(int x, int y) {
		_targetX = x;
		_targetY = y;
		
		targetPos = GameEngine.GetInstance().GetCubePosition(x, y);
		
		// The gap is split into 10 equal steps, to match FLY_FRAMES.
		stepAmt = (targetPos - transform.localPosition) / 10;
	}
}
