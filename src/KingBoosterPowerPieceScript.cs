/*
 * Flies a piece to a target position while stretching it, then shrinks it and applies a power to
 * the target cube before removing itself. Start reads TargetPos and PowerFlag only once, so the
 * spawner must set them, and CubeObj, before the first frame. The move tween's completion calls
 * MoveTweenCompleteHandle, and the shrink tween's completion calls ScaleTweenCompleteHandle. Each
 * of these two steps lasts TWEEN_TIME. Flags 2 to 4 destroy the cube, and flags 5 and 6 add one to
 * its OutputNum.
 */
using UnityEngine;

public class KingBoosterPowerPieceScript : MonoBehaviour {

	const float TWEEN_TIME = 0.15f;
	
	UISprite _sprite;

	//store target Row&Column
	int targetX;
	int targetY;

	//store Target pos
	Vector3 targetPos;

	//store what power
	int powerFalg;

	//store target cube object
	GameObject cubeObj;
	
	public Vector3 TargetPos{
		get {return targetPos;}
		set {targetPos = value;}
	}

	public int PowerFlag{
		get { return powerFalg;}
		set { powerFalg = value;}
	}

	public GameObject CubeObj{
		get { return cubeObj;}
		set { cubeObj = value;}
	}

	// Use this for initialization
	void Start () {
		//setup tween
		iTween.MoveTo(gameObject,iTween.Hash("position",
		                                     targetPos,
		                                     "time",TWEEN_TIME,
		                                     "islocal",true,
		                                     "easetype",iTween.EaseType.linear,
		                                     "onComplete","MoveTweenCompleteHandle",
		                                     "onCompleteTarget",gameObject));
		// Runs alongside the move with the same duration and easing, so both finish together; only
		// the move tween chains onward.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",
		                                      new Vector3(100,40,1),
				                              "time",TWEEN_TIME,
				                              "islocal",true,
				                              "easetype",iTween.EaseType.linear));

		_sprite = GetComponent(typeof(UISprite)) as UISprite;

		// Flags outside 2 to 5, including 6, keep the sprite's existing color.
		switch(PowerFlag){
		case 2:
			_sprite.color = new Color(1,1,0,1);
			break;
		case 3:
			_sprite.color = new Color(1,0,0,1);
			break;
		case 4:
			_sprite.color = new Color(0,1,0,1);
			break;
		case 5:
			_sprite.color = new Color(1,0,1,1);
			break;
		}
	}

	/// <summary>
	/// iTween reaches this and ScaleTweenCompleteHandle by method name, so renaming either method
	/// breaks the chain.
	/// </summary>
	void MoveTweenCompleteHandle() {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",
		                                      new Vector3(8,2,1),
				                              "time",TWEEN_TIME,
				                              "islocal",true,
				                              "easetype",iTween.EaseType.linear,
		                                      "onComplete","ScaleTweenCompleteHandle",
		                                      "onCompleteTarget",gameObject));
		
	}

	/// <summary>
	/// A null cube skips the effect, but the piece is still destroyed below.
	/// </summary>
	void ScaleTweenCompleteHandle(){
		//check is un-null
		if(cubeObj != null){
			GameCube cube = cubeObj.GetComponent(typeof(GameCube)) as GameCube;
			cube.DisplaySuperPowerLightAnim();
				
			//spawn target power
			switch(powerFalg){
			case 2:
				cube.DestroyMeByPower(false);
				break;
			case 3:
				cube.DestroyMeByPower(false);
				break;
			case 4:
				cube.DestroyMeByPower(false);
				break;
			case 5:
				cube.OutputNum += 1;
				break;
			case 6:
				//go on
				cube.OutputNum += 1;
				break;
			default:
				break;
			}
		}

		// Reached on every path, so each piece removes itself exactly once after the shrink ends.
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	}


}
