/*
 * The piece a colour clear (5-match, super bomb) sends to each cube it takes. Named "SuperPower"
 * under the board panel, it spins toward targetTransform for 60 frames as Props3PowerScript does,
 * counted in GameEngine.FlyingPropsNum, then applies PowerFlag to cubeScript: flags 1 to 3 turn it
 * into that power cube first, -2 only adds one output, anything else destroys it as is.
 * CheckDestroyTypeWallFlag makes the hit on a two-by-two piece (bowling) go through the board's
 * neighbour handlers like a match does, instead of straight to the piece's base.
 */
using UnityEngine;

public class Props3PowerScript1 : MonoBehaviour {

	public Transform targetTransform;

	public GameCube cubeScript;

	public bool CheckDestroyTypeWallFlag;

	const int FLY_FRAMES = 60;

	int _frames;
	float _speedFacter;
	int offsetDirection = 1;

	int powerFalg;
	public int PowerFlag{
		get { return powerFalg;}
		set { powerFalg = value;}
	}

	// Use this for initialization
	void Start () {
		offsetDirection = Random.Range(1,3);

		UISprite sprite = GetComponent(typeof(UISprite)) as UISprite;
		sprite.MakePixelPerfect();

		GameEngine.GetInstance().FlyingPropsNum += 1;
	}
	
	// Update is called once per frame
	void Update () {
		_frames++;
		transform.Rotate(new Vector3(0, 0, 1), 640 * Time.deltaTime);

		if (_frames < FLY_FRAMES) {
			// The target cube stays put meanwhile: cubes do not move while props fly.
			if (targetTransform != null) {
				_speedFacter += 0.008f;
				float tmpTargetX = (targetTransform.position.x - transform.position.x) * _speedFacter;
				float tmpTargetY = (targetTransform.position.y - transform.position.y) * _speedFacter;
				transform.position = new Vector3(transform.position.x + tmpTargetX, transform.position.y + tmpTargetY, transform.position.z);
			}
			float drift = (FLY_FRAMES - _frames) * 30 * Time.deltaTime;
			transform.localPosition = new Vector3(transform.localPosition.x + (offsetDirection == 1 ? drift : -drift), transform.localPosition.y, transform.localPosition.z);
		} else {
			// Renamed at once, so the engine's Find("SuperPower") stops seeing it this frame.
			gameObject.name = "unnamed";
			Destroy(gameObject);
			GameEngine.GetInstance().FlyingPropsNum -= 1;

			if (cubeScript != null) {
				cubeScript.DisplaySuperPowerLightAnim();

				switch (powerFalg) {
				case 1:
				case 2:
				case 3:
					cubeScript.ChangeToPowerCube(powerFalg);
					break;
				case -2:
					cubeScript.OutputNum += 1;
					return;
				}
				cubeScript.PowerFruitsLiveOneStepFlag = true;
				cubeScript.DestroyMeBySuperPower(CheckDestroyTypeWallFlag);
			}
		}
	}
}
