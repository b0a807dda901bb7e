/*
 * Drops a sprite in from above, holds it, then sinks and fades it. Start sizes it, remembers its
 * placed position, lifts it inYOffsetStarPos units higher and has iTween move it back over inTime
 * with an overshooting ease. It then starts ProcessCo, which switches currentState to LAST after
 * inTime and OUT after lastTime more, while Update fades in, or sinks and fades out, by state.
 */
using UnityEngine;
using System.Collections;

public class SpriteUpInDownOut : MonoBehaviour {
	public const int STATE_IN = 1;
	public const int STATE_LAST = 2;
	public const int STATE_OUT = 3;
	
	private int currentState = STATE_IN;
	UISprite _sprite;
	Vector3 origPos;
	public float startAlpha = 0.1f;
	public float alphaStep = 0.1f;
	public int inYOffsetStarPos = 120;
	private float inTime = 0.33f;
	private float lastTime = 0.7f;
	public float outAlphaStep = 0.06f;
	public float outYStep = 0.4f;
	private int sWidth = -1;
	private int sHeight = -1;
	
	/// <summary>
	/// Takes effect only when called before Start runs, such as right after the component is added,
	/// and only when both values are positive.
	/// </summary>
	public void SetSpriteWidthHeight(int w, int h){
	 	sWidth = w;
		sHeight = h;
	}
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		if(sWidth > 0 && sHeight > 0){
			_sprite.transform.localScale = new Vector3(sWidth,sHeight,1);
		}else{
			// Without an explicit size the sprite gets its pixel-perfect size, then doubled.
			_sprite.MakePixelPerfect ();
			_sprite.transform.localScale *= 2;
		}
		
		//当前透明度
		_sprite.alpha = startAlpha;
		
		//原来的距离
		origPos = _sprite.transform.localPosition;
		
		//初始地址
		_sprite.transform.localPosition = new Vector3(origPos.x, origPos.y + inYOffsetStarPos, origPos.z);
		
		
		//进入阶段有移动动画
		iTween.MoveTo(_sprite.gameObject, iTween.Hash ("position", origPos, "time", inTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		//回调
		StartCoroutine ("ProcessCo");
	}
	
	IEnumerator ProcessCo(){
		this.currentState = STATE_IN;	//IN阶段
		
		// Matches the move tween's duration, so LAST starts as the sprite lands.
		yield return new WaitForSeconds(inTime);
		
		this.currentState = STATE_LAST;  //LAST阶段
		
		yield return new WaitForSeconds(lastTime);
		
		this.currentState = STATE_OUT;  //OUT阶段
	}
	
	// Update is called once per frame
	void Update () {
		switch(currentState){
		case STATE_IN:
			//in 阶段逐渐增加alpha
			if(_sprite.alpha <= 1){
				// Per-frame step: from 0.1 with step 0.1, alpha passes 1 after about nine or ten
				// frames.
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
			// From full alpha, 0.06 per frame removes it after about 17 frames, having sunk outYStep
			// units in each.
			if(_sprite.alpha <= 0){
				GameObject.Destroy (this.gameObject);
			}
			break;
		}
	}
}
