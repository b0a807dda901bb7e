/*
 * Moves a power-up piece in a straight line across the board, and it gets faster every frame. It
 * stretches one of its child sprites as it travels, and on each frame it either clears the tile
 * under it or boosts that tile's output. It removes itself once it is 500 units outside the board.
 * Start signals the engine with PowerBirth, and every exit path signals PowerDestroy.
 */
using UnityEngine;

public class CubePowerPieceScript : MonoBehaviour {
	
	public const int DIRECT_UP = 1;
	public const int DIRECT_DOWN = 2;
	/// <summary>
	/// DIRECT_UP lowers localPosition.y and DIRECT_DOWN raises it, so "up" follows the board's row
	/// order rather than the screen's y axis.
	/// </summary>
	public const int DIRECT_LFET = 3;
	public const int DIRECT_RIGHT = 4;
	
	private int direction = DIRECT_UP;
	
	const float scaleStep = 2.5f;
	const float alphaStep = 0.012f;
	const int MAGIC_NUM = 500;	
	
	private UISprite _sprite;
	private UISprite _sprite1;
	
	private int frameIndex =0;
	
	private int SPEED = 900;
	
	const int FRAME_GAP = 4;
	const float SCALE_STEP = 1.8f;
		private bool destroyFlag = true;
public bool DestroyFlag {
	get{ return destroyFlag;}
	set{destroyFlag = value;}
}

private Vector3 origBodyScale;
	// Use this for initialization
	void Start () {
		
		_sprite = (UISprite)transform.Find("CubePowerPiece").GetComponent(typeof(UISprite));
		_sprite1 = (UISprite)transform.Find("CubePowerPiece1").GetComponent(typeof(UISprite));
		
		origBodyScale = _sprite.transform.localScale;
		
		// The second sprite gets the higher depth, so it draws above the first.
		_sprite.depth = 162;
		_sprite1.depth = 163;
		
		// This halves the root's width only, and the body sprite's own stretching in Update
		// compounds on top of it.
		this.transform.localScale = new Vector3(0.5f, 1, 1);
		GameEngine.GetInstance().PowerBirth();
	}
		
	// Update is called once per frame
	void Update () {
		// The speed grows per frame, not per second, so the acceleration depends on frame rate:
		// after 60 frames SPEED is 1500, and at a deltaTime of 0.02 that is 30 units per frame.
		SPEED += 10;
		
		// Any direction value other than the four constants matches no case, so the piece stays
		// where it is.
		switch (this.direction)
		{
		case DIRECT_UP:
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - ( SPEED *Time.deltaTime), this.transform.localPosition.z);
			break;
		case DIRECT_DOWN:
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + ( SPEED *Time.deltaTime), this.transform.localPosition.z);
			break;
		case DIRECT_LFET:
			this.transform.localPosition = new Vector3(this.transform.localPosition.x - ( SPEED *Time.deltaTime), this.transform.localPosition.y, this.transform.localPosition.z);
			break;
		case DIRECT_RIGHT:
			this.transform.localPosition = new Vector3(this.transform.localPosition.x + ( SPEED *Time.deltaTime), this.transform.localPosition.y, this.transform.localPosition.z);
			break;
		}
		
		
		// This growth compounds every frame: at a deltaTime of 0.02, x is multiplied by 1.036 and
		// y by 1.012, so the sprite stretches about three times faster along x.
		this._sprite.transform.localScale = new Vector3(
				this._sprite.transform.localScale.x *(1 + (SCALE_STEP*Time.deltaTime)),
				
				this._sprite.transform.localScale.y * (1 + (SCALE_STEP*Time.deltaTime)/3),
				this._sprite.transform.localScale.z);
		
		frameIndex++;
		if (frameIndex % FRAME_GAP == 0) {
			switch ((frameIndex/FRAME_GAP) % 4) {
			case 0:
				
				break;
			case 1:
				
				break;
			case 2:
				
				break;
			case 3:
				
				break;
			}
		}
		
		if (transform.localPosition.x < -500)
		{
			// Destroy takes effect only after this frame, so the checks below and the tile action
			// still run once more.
			GameObject.Destroy(this.gameObject);
			
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if (transform.localPosition.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + 500)
		{
			GameObject.Destroy(this.gameObject);
			
			GameEngine.GetInstance().PowerDestroy();
		}
			
		if (transform.localPosition.y < GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentWindowStartRow - 500)
		{
			GameObject.Destroy(this.gameObject);
			
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if (transform.localPosition.y > GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().row + 500)
		{
			GameObject.Destroy(this.gameObject);
			
			GameEngine.GetInstance().PowerDestroy();
		}
		
		
		if (DestroyFlag)
		{
			// The tile index is position divided by tile size, truncated toward zero: with a
			// tileHeight of 80, a y of 250 gives row 3, and a small negative y still gives row 0.
			GameEngine.GetInstance().DestroyCubeWithLastPox((int)(this.transform.localPosition.y / GameEngine.GetInstance().tileHeight), (int)(this.transform.localPosition.x / GameEngine.GetInstance().tileWidth) );
		}
		else
		{
			GameEngine.GetInstance().IncreaseFruitsOutputWithTargetByTarget((int)(this.transform.localPosition.y / GameEngine.GetInstance().tileHeight), (int)(this.transform.localPosition.x / GameEngine.GetInstance().tileWidth) );	
		}
	}
	
public void SetDirection(int direct)
{
	direction = direct;
}
}
