using UnityEngine;

/// <summary>
/// Flies a piece across the board and turns the cubes it passes into ice.
/// </summary>
public class CubeIcePowerPieceScript : MonoBehaviour {
	
	public const int DIRECT_UP=1;
	public const int DIRECT_DOWN=2;
	public const int DIRECT_LFET=3;
	public const int DIRECT_RIGHT=4;
	
	private const float scaleStep=2.5f;
	private const float alphaStep=0.012f;
	private const int MAGIC_NUM=500;
	
	private const int FRAME_GAP=4;
	private int direction=DIRECT_UP;
	private UISprite _sprite;
	
	private int SPEED = 600;
	private const float SCALE_STEP = 1.8f;
	private Vector3 origBodyScale;
	private UISprite _sprite1;
	private int frameIndex=0;
	// Use this for initialization
	void Start () {
		
		_sprite = transform.Find("CubePowerPiece").GetComponent(typeof(UISprite)) as UISprite;
		origBodyScale = _sprite.transform.localScale;
		
		_sprite.depth = 162;
		
		GameEngine.GetInstance().PowerBirth();
	}
	
	// Update is called once per frame
	void Update () {
		// Speed grows by 10 every frame, so the piece speeds up as it flies.
		SPEED += 10;
		if(direction == DIRECT_UP)
		{
			// DIRECT_UP lowers y and DIRECT_DOWN raises it, so the names run opposite to local y.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - SPEED * Time.deltaTime, transform.localPosition.z);
		}
		else if(direction == DIRECT_DOWN)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + SPEED * Time.deltaTime, transform.localPosition.z);
		}	
		else if(direction == DIRECT_LFET)
		{
			transform.localPosition = new Vector3(transform.localPosition.x - SPEED * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
		}	
		else if(direction == DIRECT_RIGHT)
		{
			transform.localPosition = new Vector3(transform.localPosition.x + SPEED * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
		}
		
		frameIndex ++;
		
		// The piece is removed once it is MAGIC_NUM units past any board edge, and each removal
		// reports PowerDestroy to match PowerBirth.
		if(transform.localPosition.x < -MAGIC_NUM)
		{
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		if(transform.localPosition.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + MAGIC_NUM)
		{
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		if(transform.localPosition.y < GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentWindowStartRow - MAGIC_NUM)
		{
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		if(transform.localPosition.y > GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().row + MAGIC_NUM)
		{
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		
		// Tile row and column come from position over tile size; this call still runs on the frame
		// the piece is destroyed.
		GameEngine.GetInstance().ChangeCubeToIceWithLastPox((int)(transform.localPosition.y/GameEngine.GetInstance().tileHeight), (int)(transform.localPosition.x/GameEngine.GetInstance().tileWidth));
	}
	
	public void SetDirection(int direct)
	{
		direction = direct;
	}
}
