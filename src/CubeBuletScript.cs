using UnityEngine;

public class CubeBuletScript : MonoBehaviour {

	int _frames;
	float _targetX;
	float _targetY;
    Vector3 _targetPos;

	const int FLY_FRAMES = 100;
	float _speedFacter;
	int _aiIndex;

    int WAIT_FRAMES = 30;

	// Use this for initialization
	void Start () {
		_frames = 0;

		// Fixed local target the pickup flies to.
		_targetY = 431;

        _targetX = -275;

        // Rises 2 units per frame for 10 to 19 frames before it starts to fly.
        WAIT_FRAMES = UnityEngine.Random.Range(10, 20);
        _targetPos = new Vector3( _targetX, _targetY, transform.localPosition.z );
	}
	
	// Update is called once per frame
	void Update () {

		++_frames;

		if(_frames < WAIT_FRAMES){
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2, transform.localPosition.z);
		}else if(_frames < FLY_FRAMES){
			_speedFacter += 0.01f;
			// Each frame covers a growing share of the remaining distance (0.01, then 0.02, ...),
			// so it speeds up as it closes in.
			float fx = (_targetPos.x - transform.localPosition.x) * _speedFacter;
			float fy = (_targetPos.y - transform.localPosition.y) * _speedFacter;
			transform.localPosition = new Vector3(transform.localPosition.x + fx, transform.localPosition.y + fy, transform.localPosition.z);

			if(_frames > WAIT_FRAMES + 10){
				transform.Rotate(new Vector3(0, 1, 0), 26);
			}
		}else{
            ScoreBulet sb = this.GetComponent(typeof(ScoreBulet)) as ScoreBulet;
            // Needs a ScoreBulet on the same object; its score is added as coins.
            UserManager.GetInstance().AddCorns(sb.GetScore());

			MusicManager.GetInstance().PlaySE(18, FLY_FRAMES, 2);
            Destroy(this.gameObject);
		}
	}
}
