using UnityEngine;

/// <summary>
/// Rises briefly, then flies to a fixed spot and adds one second of game time on arrival.
/// </summary>
public class ClockBulet : MonoBehaviour {
	
	private int _frames;

	private float _targetX;
	private float _targetY;
	private Vector3 _targetPos;
	
	private const int FLY_FRAMES=60;
	private float _speedFacter;
	
	private int _aiIndex;
	
	private int WAIT_FRAMES=20;

	// Use this for initialization
	void Start () {
		_frames = 0;
		_targetX = 90;
		_targetY = 700;
		
		// A random wait of 10 to 19 frames staggers several bullets so they don't rise in step.
		WAIT_FRAMES = Random.Range(10, 20);
		
		_targetPos = new Vector3(_targetX, _targetY, transform.localPosition.z);
	}

	// Update is called once per frame
	void Update () {
	
		_frames ++;
		if(_frames < WAIT_FRAMES)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2, transform.localPosition.z);
		}
		else if(_frames < FLY_FRAMES)
		{
			// The share of the remaining gap closed each frame grows by 0.01, so the flight speeds
			// up near the target.
			_speedFacter += 0.01f;
			
			float nextX = ( _targetPos.x - transform.localPosition.x) * _speedFacter;
			float nextY = ( _targetPos.y - transform.localPosition.y) * _speedFacter;
			
			transform.localPosition = new Vector3(transform.localPosition.x + nextX, transform.localPosition.y + nextY, transform.localPosition.z);
		}
		else //arrive
		{
			//add time
			
			ScoreBulet s = this.GetComponent(typeof(ScoreBulet)) as ScoreBulet;
			// Time is added once, on the frame the bullet is destroyed.
			GameEngine.GetInstance().AddTime(1);
			
			Destroy(gameObject);
		}
	}
}
