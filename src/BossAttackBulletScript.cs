/*
 * A spinning bullet that flies from where it was spawned to one board cube and then changes that
 * cube. The spawner must call SetBulletType and SetTargetCube before Start runs, because Start
 * reads both to pick the sprite and to start the 0.75 second linear flight.
 */
using UnityEngine;

public class BossAttackBulletScript : MonoBehaviour {

	private UISprite _sprite;
	
	private int _type;
	
	private GameCube targetScript;
	
	public const int
		FLAY_FRAMES = 30;
	
	public const float FLY_DOWN_TWEEN_TIME = 0.75f;
	
	private int _frameIndex;
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		switch(_type)
		{
		case 1:
			_sprite.spriteName = "CubeMushroom1";
			break;
		case 2:
			_sprite.spriteName = "Chain1";
			break;
		case 3:
			_sprite.spriteName = "Chain2";
			break;
		case 4:
			_sprite.spriteName = "CubeBug";
			break;		
		}
		_sprite.MakePixelPerfect();
		_frameIndex  = 0;		
		
		// The cube's local position is used as the bullet's local destination, so the two are
		// expected to share a parent space.
		iTween.MoveTo(gameObject,iTween.Hash("position",targetScript.transform.localPosition,"time", FLY_DOWN_TWEEN_TIME,"islocal",true,"easetype",iTween.EaseType.linear,"onComplete","FlyDownTweenCompleteHandle","onCompleteTarget",gameObject));				
	}
	
	void FlyDownTweenCompleteHandle()
	{
		// If the cube was destroyed during the flight, no effect is applied, but the bullet is
		// still destroyed.
		if(targetScript!=null)
		{
			switch(_type)
			{
			case 1:
				targetScript.ChangeToMushroom();
				break;
			case 2:
				targetScript.EnableChain1();
				break;
			case 3:
				targetScript.EnableChain2();
				break;
			case 4:
				targetScript.ChangeCubeType(CubeType.Bug);
				GameEngine.GetInstance().NotifyCubeTypeChanged(targetScript.GetCOX(),targetScript.GetCOY(),CubeType.Bug,targetScript);
				break;//add bug
			default:
				break;
			}
		}
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		transform.Rotate(new Vector3(0,0,1 ),480*Time.deltaTime);
	}
	
	public void SetBulletType(int t)
	{
		_type = t;
		// Any value above 3 is replaced by a random type from 1 to 3, since the integer
		// Random.Range excludes its upper bound.
		while (_type > 3)
		{
			_type = UnityEngine.Random.Range(1,4);
		}
	}
	
	public void SetTargetCube(GameCube tCube)
	{
		targetScript = tCube;
	}
}
