/*
 * Starts the sprite at 30×30 scale, grows it 40 units per second per axis while alpha drops 2 per
 * second, and destroys it at zero: from full alpha, 0.5 s, ending near 50×50.
 */
using UnityEngine;

public class SpriteScaleAlphaOut : MonoBehaviour {
	UISprite _sprite;
	public int startUpSizeW = 30;
	public int startUpSizeH = 30;
	public float scaleFactorX = 40f;
	public float scaleFactorY = 40f;
	public float alphaStep = 2f;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.transform.localScale = new Vector3(startUpSizeW, startUpSizeH, 1);
	}
	
	// Update is called once per frame
	void Update () {
		_sprite.transform.localScale += new Vector3(scaleFactorX * Time.deltaTime, scaleFactorY * Time.deltaTime, 0);
	
		_sprite.alpha -= alphaStep * Time.deltaTime;
		
		if(_sprite.alpha <= 0){
			GameObject.Destroy(this.gameObject);
		}
	}
}
