/*
 * Once, in Start, stretches the sprite's width to the screen's pixel width times MyUIRoot's
 * UICameraSize factor, keeping its height and depth scale.
 */
using UnityEngine;

public class SpriteWidthAutoFill : MonoBehaviour {
	UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3((Screen.width * MyUIRoot.GetInstance().UICameraSize()), _sprite.transform.localScale.y, _sprite.transform.localScale.z);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
