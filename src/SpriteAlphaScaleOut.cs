/*
 * Fades the sprite out while growing it, then destroys it: alpha falls 0.8 per second, lasting
 * 1.25 s from 1, while scale is multiplied by 1.02 each frame, about 4.4 times at 60 fps.
 */
using UnityEngine;

public class SpriteAlphaScaleOut : MonoBehaviour {
	UISprite _sprite;
	private const float ALPHA_STEP = 0.8f;
	private const float SCALE_STEP = 1.02f;
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		_sprite.alpha -= ALPHA_STEP * Time.deltaTime;
		if(_sprite.alpha <= 0){
			//alpha = 0销毁
			GameObject.Destroy (this.gameObject);
		}else{
			Vector3 origScale = this.transform.localScale;
			this.transform.localScale = origScale * SCALE_STEP;
		}
	}
}
