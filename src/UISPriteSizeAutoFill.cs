/*
 * Stretches the sprite once, on its first Update, to the screen size times UICameraSize plus 2 per
 * axis; 1280×720 with factor 1 gives 1282×722.
 */
using UnityEngine;



public class UISPriteSizeAutoFill : MonoBehaviour {
	UISprite _sprite;
	private bool _initFlag;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	

	void Update(){
		if(!_initFlag){
			_sprite.transform.localScale = new Vector3((Screen.width * MyUIRoot.GetInstance().UICameraSize() +2), (Screen.height * MyUIRoot.GetInstance().UICameraSize() + 2), _sprite.transform.localScale.z);
			_initFlag = true;
		}
	}
}
