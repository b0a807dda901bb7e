/*
 * Tints the sprite to 70% grey while NGUI reports it pressed and back to white on release; alpha
 * stays 1.
 */
using UnityEngine;

public class SpriteButtonSplash : MonoBehaviour {
	UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnPress(bool pressed){
		if (pressed) {
			_sprite.color = new Color(0.7f,0.7f,0.7f, 1f);
		}else{
			_sprite.color = new Color(1f,1f,1f, 1f);
		}
	}
}
