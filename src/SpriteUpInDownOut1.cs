/*
 * Drops a configurable sprite in from above, holds it, then sinks and fades it. Callers set its
 * sprite name, depth, timings, drop height and size through the properties and
 * SetSpriteWidthHeight before Start, which applies them, lifts the sprite, has iTween move it back
 * over inTime and starts ProcessCo to step currentState from IN through LAST to OUT for Update.
 */
using UnityEngine;
using System.Collections;

public class SpriteUpInDownOut1 : MonoBehaviour {
	Vector3 origPos;
	public const int STATE_IN = 1;
	public const int STATE_LAST = 2;
	public const int STATE_OUT = 3;
	
	private string spriteName;
	private int depth;
	/// <summary>
	/// Must be set before Start, which hands inTime to the move tween and to ProcessCo's first
	/// wait.
	/// </summary>
	public float InTime{
		set {inTime = value;}
	}
	
	/// <summary>
	/// Read only when the IN wait ends, so a change during the IN phase still alters the hold.
	/// </summary>
	public float LastTime{
		set {lastTime = value;}
	}
	
	public int InYOffsetPos{
		get {return inYOffsetStarPos;}
		set {inYOffsetStarPos = value;}
	}
	
	/// <summary>
	/// SpriteName and Depth are copied onto the UISprite only in Start; later changes have no
	/// effect.
	/// </summary>
	public string SpriteName{
		get {return spriteName;}
		set {spriteName = value;}
	}
	
	public int Depth{
		get {return depth;}
		set {depth = value;}
	}
	//----------------------------------------
	private int currentState = STATE_IN;
	
	
	UISprite _sprite;
	public float startAlpha = 0.05f;
	public float alphaStep = 0.05f;
	private float inTime = 0.8f;
	private float lastTime = 1f;
	public float outAlphaStep = 0.06f;
	public float outYStep = 0.5f;
	
	
	/// <summary>
	/// Default drop height: the sprite starts 400 units above its placed position.
	/// </summary>
	private int inYOffsetStarPos = 400;
	
	
	private int sWidth = -1;
	
	private int sHeight = -1;
	
	public void SetSpriteWidthHeight(int w, int h){
	 	sWidth = w;
		sHeight = h;
	}
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.spriteName = SpriteName;
		_sprite.depth = Depth;
		
		// An explicit size needs both values positive; otherwise the pixel-perfect size is
		// doubled.
		if(sWidth > 0 && sHeight > 0){
			_sprite.transform.localScale = new Vector3(sWidth,sHeight,1);
		}else{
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
		
		// From 0.05 with step 0.05, alpha passes 1 in about 19 frames, inside the 0.8 s IN phase
		// at 60 fps.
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
			// Sinks outYStep units and loses 0.06 alpha per frame, about 17 frames from full alpha.
			if(_sprite.alpha <= 0){
				GameObject.Destroy (this.gameObject);
			}
			break;
		}
	}
}
