/*
 * Sways the boss around its start position. x and y each keep their own target and cycle length,
 * so the two axes pick new targets at different times and the path keeps changing shape.
 */
using UnityEngine;

public class BossFloat : MonoBehaviour {
	
	public int 
		FLOAT_FRAME_COUNT_X = 200,
		FLOAT_FRAME_COUNT_Y = 150,
		X_MAX = 30,
		Y_MAX = 15;
	
	
	private Vector3 
		orignalPosition;
	
	private float 
		targetPositionX,
		targetPositionY;
	
	private int frameIndex;
	
	private float 
		moveAmtX, 
		moveAmtY;
	
	private Vector3 moveAmt;
	
	private int 
		floatFrameCountX,
		floatFrameCountY;
	
	// Use this for initialization
	void Start () {
		// With the defaults, x cycles last 160 to 239 frames and y cycles 120 to 179, with offsets
		// from -30 to 29 on x and -15 to 14 on y.
		floatFrameCountX = UnityEngine.Random.Range(FLOAT_FRAME_COUNT_X*4/5,FLOAT_FRAME_COUNT_X*6/5);
		floatFrameCountY = UnityEngine.Random.Range(FLOAT_FRAME_COUNT_Y*4/5,FLOAT_FRAME_COUNT_Y*6/5);
		orignalPosition = transform.localPosition;
		targetPositionX = orignalPosition.x+UnityEngine.Random.Range(-X_MAX,X_MAX);
		targetPositionY = orignalPosition.y+UnityEngine.Random.Range(-Y_MAX,Y_MAX);
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex++;
		
		moveAmtX = targetPositionX - transform.localPosition.x;
		
		moveAmtX *= 1/(float)floatFrameCountX;
		
		moveAmtY = targetPositionY - transform.localPosition.y;
		
		moveAmtY *= 1/(float)floatFrameCountY;
		
		moveAmt = new Vector3(moveAmtX,moveAmtY,0);
	
		// Each axis moves 1/count of its remaining distance per frame, and z is never changed.
		transform.localPosition += moveAmt;
		
		
		if (frameIndex%floatFrameCountX == 0)
		{
			floatFrameCountX = UnityEngine.Random.Range(FLOAT_FRAME_COUNT_X*4/5,FLOAT_FRAME_COUNT_X*6/5);
			targetPositionX = orignalPosition.x+UnityEngine.Random.Range(-X_MAX,X_MAX);
		}
		
		if (frameIndex%floatFrameCountY == 0)
		{
			floatFrameCountY = UnityEngine.Random.Range(FLOAT_FRAME_COUNT_Y*4/5,FLOAT_FRAME_COUNT_Y*6/5);
			targetPositionY = orignalPosition.y+UnityEngine.Random.Range(-Y_MAX,Y_MAX);
		}
		
	}
}
