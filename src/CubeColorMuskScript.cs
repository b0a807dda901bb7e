using UnityEngine;

public class CubeColorMuskScript : MonoBehaviour {
	// Use this for initialization
	
	UISprite _sprite;
	/// <summary>
	/// Only stores grid coordinates and the sprite; Update does nothing yet.
	/// </summary>
	UISprite tempSprite;
	int _xCo;
	int _yCo;
	int _state;
	
	const int STATE_HIDE = 0;
	const int STATE_SHOW = 1;
	const float ALPHA_SPEED = 5;
	
	public void SetXY(int xCo, int yCo)
	{
		_xCo = xCo;
		_yCo = yCo;
	}

	void Start () {
		_state = STATE_HIDE;
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
