/*
 * Pops a sprite in, holds it, then sinks and fades it away. Start shrinks it to 0.05 and has
 * iTween scale it to ORIG_ALPHA_W by ORIG_ALPHA_H over inTime with an overshooting ease, then
 * starts ProcessCo, which moves currentState from IN to LAST after inTime and to OUT after
 * lastTime more; Update acts on that state each frame.
 */
using UnityEngine;
using System.Collections;

public class SpriteScaleInDownOut : MonoBehaviour {
	public const int STATE_IN = 1;
	public const int STATE_LAST = 2;
	public const int STATE_OUT = 3;
	
	UISprite _sprite;
	public float startAlpha = 0.2f;
	public float alphaStep = 0.1f;
	private float inTime = 0.333f;
	private float lastTime = 0.6f;
	public float outAlphaStep = 0.06f;
	public float outYStep = 0.4f;
	
	public int ORIG_ALPHA_W = 100;
	public int ORIG_ALPHA_H = 100;
	
	private int currentState = STATE_IN;
	
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = startAlpha;
		_sprite.transform.localScale = new Vector3(0.05f, 0.05f, 1);
		iTween.ScaleTo (_sprite.gameObject, iTween.Hash ("scale", new Vector3 (ORIG_ALPHA_W, ORIG_ALPHA_H, 1f), "time", inTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
		StartCoroutine ("ProcessCo");
	}
	
	IEnumerator ProcessCo(){
		this.currentState = STATE_IN; 
		
		// Waits the same inTime as the scale tween, so LAST begins as the pop-in ends.
		yield return new WaitForSeconds(inTime);
		
		this.currentState = STATE_LAST;
		
		yield return new WaitForSeconds(lastTime);
		
		this.currentState = STATE_OUT;
	}
	
	// Update is called once per frame
	void Update () {
		switch(currentState){
		case STATE_IN:
			//in 阶段逐渐增加alpha
			if(_sprite.alpha <= 1){
				_sprite.alpha += alphaStep;
			}
			
			break;
		case STATE_LAST:
			// 逐渐增加alpha
			if(_sprite.alpha <= 1){
				_sprite.alpha += alphaStep;
			}
			
			break;
		case STATE_OUT:
			//1.向下移动
			
			_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x,_sprite.transform.localPosition.y - outYStep, _sprite.transform.localPosition.z);
			
			//2.逐渐减少alpha
			_sprite.alpha -= outAlphaStep;
			// Sinks outYStep units and loses 0.06 alpha per frame, so from 1 it is destroyed after about
			// 17 frames.
			if(_sprite.alpha <= 0){
				GameObject.Destroy (this.gameObject);
			}
			break;
		}
	}
}
