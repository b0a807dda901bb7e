/*
 * Drifts a cloud around its start position. Each cycle picks a target within 12 units on x and y,
 * and every frame the cloud moves a fraction of the remaining distance toward it.
 */
using UnityEngine;

public class BossCloudFloat : MonoBehaviour {

	public int 
		FLOAT_FRAME_COUNT = 200,
		X_MAX = 12,
		Y_MAX = 12;
	
	private Vector3 
		orignalPosition,
		targetPosition;

	private int frameIndex;
	
	private Vector3 moveAmt;
	
	private int floatFrameCount;
	
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its top, so with the default of 200 a cycle lasts 160
		// to 239 frames, and offsets run from -12 to 11.
		floatFrameCount = UnityEngine.Random.Range(FLOAT_FRAME_COUNT*4/5,FLOAT_FRAME_COUNT*6/5);
		orignalPosition = transform.localPosition;
		targetPosition = new Vector3(orignalPosition.x+UnityEngine.Random.Range(-X_MAX,X_MAX),orignalPosition.y+UnityEngine.Random.Range(-Y_MAX,Y_MAX),orignalPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex++;
		
		moveAmt = targetPosition - transform.localPosition;
		
		// Moving 1/count of what is left each frame slows the cloud near the target; with 200
		// frames and 10 units left, the first step is 0.05.
		moveAmt *= 1/(float)floatFrameCount;
		
		if (frameIndex%floatFrameCount != 1)
		{
			transform.localPosition += moveAmt;		
		}
		
		if (frameIndex%floatFrameCount == 0)
		{
			floatFrameCount = UnityEngine.Random.Range(FLOAT_FRAME_COUNT*4/5,FLOAT_FRAME_COUNT*6/5);
			targetPosition = new Vector3(orignalPosition.x+UnityEngine.Random.Range(-X_MAX,X_MAX),orignalPosition.y+UnityEngine.Random.Range(-Y_MAX,Y_MAX),orignalPosition.z);
		}
		
	}
}
