/*
 * In Start, sets the sprite's width scale to screen pixel width multiplied by UICameraSize,
 * leaving height and depth scale unchanged.
 */
using UnityEngine;

public class UISpriteWidthAutoFill : MonoBehaviour {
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
