/*
 * Moves a power bullet in a straight line across the board, speeding it up every frame. Each frame
 * it reports the tile under it to GameEngine.IncreaseFruitsOutputWithTargetByTarget. It registers
 * with GameEngine through PowerBirth at Start and through PowerDestroy when it leaves the board
 * plus a margin. SetDirection must be called before the first frame, because Start uses the
 * direction once to rotate the child sprites and Update uses it to move.
 */
using UnityEngine;

/********************************
 * a king cube direct power
 * flying from one cube to target
 * cube
 * *************************************/
public class KingCubePowerPieceScript : MonoBehaviour {

	/// <summary>
	/// Any other value gives no rotation and no movement.
	/// </summary>
	public const int DIRECT_UP = 1; //control flying direction
	public const int DIRECT_DOWN = 2;
	public const int DIRECT_LFET = 3;
	public const int DIRECT_RIGHT = 4;
	
	const int MAGIC_NUM = 200;//margin outside the board before self destroy
	
	UISprite _sprite;//store sprite ref

	UISprite _StarSprite1;
	UISprite _StarSprite2;
	UISprite _StarSprite3;

	private int frameIndex;//calc sprite frame index
	const int FRAME_GAP = 6; //frame anim control

	int direction = 1; //store flying direction default is bottom to top
	/// <summary>
	/// Starts at 420 units per second and grows by 5 on each Update, so after 60 frames it is 720.
	/// The gain therefore depends on frame rate.
	/// </summary>
	int SPEED = 420;  //  flying speed

	// Use this for initialization
	void Start () {

		_sprite = ((GameObject)transform.Find("CubePowerPiece").gameObject).GetComponent(typeof(UISprite)) as UISprite;
		_StarSprite1 = ((GameObject)transform.Find("CubePowerPiece1").gameObject).GetComponent(typeof(UISprite)) as UISprite;
		_StarSprite2 = ((GameObject)transform.Find("CubePowerPiece2").gameObject).GetComponent(typeof(UISprite)) as UISprite;
		_StarSprite3 = ((GameObject)transform.Find("CubePowerPiece3").gameObject).GetComponent(typeof(UISprite)) as UISprite;

		//make fruit output in top of all output fruits
		_sprite.depth = 162;

		// Balanced by the PowerDestroy call made when the bullet leaves the board.
		GameEngine.GetInstance().PowerBirth();



		switch (direction) {
		case DIRECT_UP: // flying from down to up so we need rotate
			// The art faces right (DIRECT_RIGHT needs no turn), so turning about +z by 90 degrees
			// points it up and 270 points it down; the three star sprites turn with it.
			_sprite.transform.Rotate(new Vector3(0,0,1),90);
			_StarSprite1.transform.Rotate(new Vector3(0,0,1),90);
			_StarSprite2.transform.Rotate(new Vector3(0,0,1),90);
			_StarSprite3.transform.Rotate(new Vector3(0,0,1),90);
			break;
		case DIRECT_DOWN:  // flying from up to down we need rotate too
				_sprite.transform.Rotate(new Vector3(0,0,1),270);
				_StarSprite1.transform.Rotate(new Vector3(0,0,1),270);
				_StarSprite2.transform.Rotate(new Vector3(0,0,1),270);
				_StarSprite3.transform.Rotate(new Vector3(0,0,1),270);
			break;
		case DIRECT_RIGHT: // from left to right so no rotate
			break;
		case DIRECT_LFET:  // from right to left we need rotate 180 degree
				_sprite.transform.Rotate(new Vector3(0,0,1),180);
				_StarSprite1.transform.Rotate(new Vector3(0,0,1),180);
				_StarSprite2.transform.Rotate(new Vector3(0,0,1),180);
				_StarSprite3.transform.Rotate(new Vector3(0,0,1),180);
			break;
		default:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {

		SPEED += 5;//acceleration

		//calc pos
		switch (direction) {
		case DIRECT_UP:
			transform.localPosition = new Vector3(transform.localPosition.x,
		    	                              transform.localPosition.y + SPEED * Time.deltaTime,
			    	                          transform.localPosition.z);
				break;
		case DIRECT_DOWN:
			transform.localPosition = new Vector3(transform.localPosition.x,
				                                  transform.localPosition.y - SPEED * Time.deltaTime,
				                                  transform.localPosition.z);
			break;
		case DIRECT_LFET:
			transform.localPosition = new Vector3(transform.localPosition.x - SPEED * Time.deltaTime,
				                                  transform.localPosition.y,
				                                  transform.localPosition.z);
			break;
		case DIRECT_RIGHT:
			transform.localPosition = new Vector3(transform.localPosition.x + SPEED * Time.deltaTime,
				                                  transform.localPosition.y,
				                                  transform.localPosition.z);
			break;
		default:
			break;
		}

		//sprite frame anim
		frameIndex++;
		// Shows CubeBullet1 to CubeBullet7, holding each image for 6 updates; for example,
		// frameIndex 13 gives 13/6 = 2, then 2%7+1 = 3, so "CubeBullet3".
		_sprite.spriteName = "CubeBullet" + (frameIndex / FRAME_GAP % 7 + 1).ToString();
		
		//self destroy
		if (transform.localPosition.x < -MAGIC_NUM) {
			Destroy(gameObject);

			GameEngine.GetInstance().PowerDestroy();
		}
		if (transform.localPosition.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + MAGIC_NUM) {
			Destroy(gameObject);

			GameEngine.GetInstance().PowerDestroy();
		}
		if (transform.localPosition.y < GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentWindowStartRow - MAGIC_NUM) {
			Destroy(gameObject);

			GameEngine.GetInstance().PowerDestroy();
		}
		if (transform.localPosition.y > GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().row + MAGIC_NUM) {
			Destroy(gameObject);

			GameEngine.GetInstance().PowerDestroy();
		}

		//check colum&row
		GameEngine.GetInstance().IncreaseFruitsOutputWithTargetByTarget(
				(int)(transform.localPosition.y / GameEngine.GetInstance().tileHeight),
				(int)(transform.localPosition.x / GameEngine.GetInstance().tileWidth));
	}

	//public method
	/*************************
	 * set flying direction
	 * **********************/
	public void SetDirection(int direct){
		// Set this before Start runs, or the sprites keep the upward rotation chosen by the
		// default direction.
		direction = direct;
	}
}
