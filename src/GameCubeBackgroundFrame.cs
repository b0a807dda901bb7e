using UnityEngine;
using System;

public class GameCubeBackgroundFrame : MonoBehaviour {

	private int _xCo = 0;
	private int _yCo = 0;

	private bool _moving = false;

	public const int MOVE_SPEED = 160;

	private int _type = 0;

	private UISprite _sprite;


	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame while moving, the sprite shows a random "SandMove" frame; Random.Range with
		// ints excludes the upper bound, so names run SandMove1 to SandMove6.
		if (_moving) {
			_sprite.spriteName = "SandMove" + UnityEngine.Random.Range(1, 7);

			Vector3 currentPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);

			// The target is the cube position shifted back by half a tile on x and y, e.g. cube at
			// (100, 200) with 80x80 tiles gives (60, 160).
			Vector3 destination = new Vector3(currentPos.x - GameEngine.GetInstance().tileWidth/2, currentPos.y - GameEngine.GetInstance().tileHeight / 2, currentPos.z);
			
			// Arrival needs exact float equality, which holds because each axis snaps to the
			// destination once the remaining gap is under one step.
			if (transform.localPosition.x == destination.x && transform.localPosition.y == destination.y) {
				_moving = false;
				// Reapplying the stored type replaces the sand animation sprite and reports the
				// final state to StageManager only on arrival.
				SetType (_type);
				return;
			}
			//y
			if (transform.localPosition.y != destination.y) {
				//very close to end point
				if (transform.localPosition.y > destination.y) {
					if (transform.localPosition.y - destination.y < this.MoveSpeed) {
						transform.localPosition = new Vector3(transform.localPosition.x, destination.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveSpeed, 0);
					}
					
				} else  {
					if (destination.y - transform.localPosition.y < this.MoveSpeed) {
						transform.localPosition = new Vector3(transform.localPosition.x, destination.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + MoveSpeed, 0);
					}
					
				} 
			}
			

			// x is stepped after y in the same frame, so a diagonal move covers both axes at once
			// at up to MoveSpeed each.
			if (transform.localPosition.x != destination.x) {
				//very close to end point
				if (transform.localPosition.x > destination.x) {
					if (transform.localPosition.x - destination.x < this.MoveSpeed) {
						transform.localPosition = new Vector3(destination.x, transform.localPosition.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x - MoveSpeed, transform.localPosition.y, 0);
					}
					
				} else  {
					if (destination.x - transform.localPosition.x < this.MoveSpeed) {
						transform.localPosition = new Vector3(destination.x, transform.localPosition.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x + MoveSpeed, transform.localPosition.y, 0);
					}
					
				} 
			}
		}
	}

	public void SetCordinate(int x, int y) {
		_xCo = x;
		_yCo = y;
	}

	public int GetCOX() {
		return _xCo;
	}
	
	public int GetCOY() {
		return _yCo;
	}
	
	public void StartMove(){
		_moving = true;
	}
	
	/// <summary>
	/// Speed is 160 units per second scaled by frame time, e.g. 160 * 0.0167 ≈ 2.67 per frame at 60
	/// fps.
	/// </summary>
	public float MoveSpeed {
		get { return MOVE_SPEED * Time.deltaTime; }
	}

	public void SetType(int t) {
		_type = t;
		// SetType can run before Start, so the sprite is fetched here if still missing.
		if(_sprite == null)
		{
			_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		}
		// Any type not listed leaves the sprite and StageManager unchanged.
		switch(t)
		{
		case 664:
			_sprite.spriteName = "CubeSand1";
			StageManager.GetInstance().SetBackgroundFrameSand1(_xCo,_yCo);
			break;
		case 665:
			_sprite.spriteName = "CubeSand2";
			StageManager.GetInstance().SetBackgroundFrameSand2(_xCo,_yCo);
			break;
		case 18:
			_sprite.spriteName = "CubePao1";
			StageManager.GetInstance().SetBackgroundFramePao1(_xCo,_yCo);
			break;
		case 19:
			_sprite.spriteName = "CubePao2";
			StageManager.GetInstance().SetBackgroundFramePao2(_xCo,_yCo);
			break;
		case 20:
			_sprite.spriteName = "CubePao3";
			StageManager.GetInstance().SetBackgroundFramePao3(_xCo,_yCo);
			break;
		case 21:
			_sprite.spriteName = "CubePao4";
			StageManager.GetInstance().SetBackgroundFramePao4(_xCo,_yCo);
			break;
		}

	}
}
