/*
 * Runs the single boss. It keeps a static instance, parks the boss far off screen until it is
 * shown, and slides it in and out with iTween. Each frame it eases the boss back after a hit's
 * knockback, or spins it while it dies. Attacks follow a move counter: InitBossdata loads the
 * stage's gap, UpdateAttackCounter counts down, and CheckAttackCounter starts an arm animation
 * whose end calls GameEngine.InvokeBossAttack.
 */
using UnityEngine;

public class BossManager : MonoBehaviour {

	/// <summary>
	/// Set in Start, so GetInstance returns null until a BossManager has started, and the last one
	/// to start replaces any earlier one.
	/// </summary>
	static BossManager _instance;
	public GameObject leftArmObj;
	public GameObject leftHandObj;
	
	private Vector3 origPos;
	private Quaternion origRotation;

	public const int
		OUT_OFFSET_Y = 200,
		HIDE_OFFSET_Y = 50000,
		HIDE_OFFSET_X = 50000;
	
	private int attackCounter;
	

	public const int 
		ATTACK_TYPE_BUG = 3,
		ATTACK_TYPE_ICE_1 = 1,
		ATTACK_TYPE_ICE_2 = 2;

	/// <summary>
	/// Update does nothing in STATE_NONE, spins the boss in STATE_DIE, and runs hit recovery in
	/// every other state.
	/// </summary>
	private int _state;
	
	public const int
		STATE_NONE = 0,
		STATE_NORMAL = 1,
		STATE_ANGRY = 2,
		STATE_YUN = 3,
		STATE_DIE = 4;
	
	public const float
		HITTED_TIME = 0.75f,
		ATTACK_TIME = 1.25f,
		DIE_TIME = 2f;
	public float baseScale = 0.5f;
	
	public float angryScale = 0.6f;
	
	public const float
		HITTED_OFFSET_X = 5f,
		HITTED_ROTATION_RATIO = 1.2f,
		DIE_ROTATION_RATIO = 600f;
	
	public const float
		HITTED_REVERT_SPEED_X = 30f,   
		HITTED_REVERT_SPEED_RATIO = 8f,    //degree per sec
		OUT_TWEEN_TIME = 1.5f,
		IN_TWEEN_TIME = 0.8f;
	
	
	public const float
		ATTACK_TWEEN_RAISE_ARM = 0.6f,
		ATTACK_TWEEN_DOWN_ARM = 0.6f,
		ATTACK_TWEEN_ROTATE_HAND = 0.9f,
		ATTACK_TWEEN_REVERT = 0.3f;

	/// <summary>
	/// Moves between attacks, plus the two numbers passed to InvokeBossAttack. These defaults hold
	/// until InitBossdata replaces them from StageData.
	/// </summary>
	private int attackGap = 1;

	private int attackTargetNum = 2;
	private int attackTypeNum = 1;
	
	/// <summary>
	/// True from the start of the arm animation until the bullets are launched, and blocks a second
	/// attack in the meantime.
	/// </summary>
	private bool _attackingFlag;

	public int AttackCounter{
		get{
			return attackCounter;
		}
	}
	
	public static BossManager GetInstance()
	{
		return _instance;		
	}


	
	// Use this for initialization
	void Start () {
		_instance = this;
		origPos = transform.localPosition;
		origRotation = transform.localRotation;
		// origPos is stored before Hide, so the rest position is the scene placement and not the
		// parking spot.
		Hide();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(_state == STATE_NONE)
		{
			return;
		}
		else 
			if (_state == STATE_DIE)
			{
				transform.Rotate(new Vector3(0,0,1 ),DIE_ROTATION_RATIO*Time.deltaTime);				
			}
			else
			{
				
				//check pos cancle between hit offset
				Vector3 tPos = transform.localPosition;
				// Snapping to origPos once x is within one frame's step keeps x from overshooting
				// back and forth. A hit moves the boss 5 units left, which takes about a sixth of
				// a second to undo at 30 units a second.
				if (Mathf.Abs(tPos.x-origPos.x)<=HITTED_REVERT_SPEED_X*Time.deltaTime)
				{
					transform.localPosition = origPos;
				}
				else
				{
					Vector3 tPPos = transform.localPosition;
					
					if (tPPos.x < origPos.x)
					{
						transform.localPosition = new Vector3(
							transform.localPosition.x+HITTED_REVERT_SPEED_X*Time.deltaTime,
							transform.localPosition.y,
							transform.localPosition.z);
					}
					else
					{
						transform.localPosition = new Vector3(
							transform.localPosition.x-HITTED_REVERT_SPEED_X*Time.deltaTime,
							transform.localPosition.y,
							transform.localPosition.z);
						
					}
				}
				// A hit adds 1.2 degrees, which turns back at 8 degrees a second. Once z drops
				// below zero, eulerAngles wraps to near 360, the test fails, and the stored
				// rotation is restored.
				if (transform.localRotation.eulerAngles.z<180)
				{
					transform.Rotate(new Vector3(0,0,-1 ),HITTED_REVERT_SPEED_RATIO*Time.deltaTime);
				}
				else
				{
					transform.localRotation = origRotation;
				}
				
				
			}
	}
	
	
	public bool IsBossLive()
	{
		if(_state == STATE_NONE || _state == STATE_DIE){
			return false;
		}else{
			return true;
		}
	}
	
	public void Hide()
	{
		// The object stays active while parked; STATE_NONE makes Update skip all motion.
		transform.localPosition = new Vector3(HIDE_OFFSET_X,HIDE_OFFSET_Y,0);
		_state = STATE_NONE;
	}
	
	public void ShowBossNormal()
	{
		
		if (_state == STATE_NORMAL)
		{
			return;
		}
		
		
		_state = STATE_NORMAL;
		
		transform.localPosition = origPos;
		transform.localRotation = origRotation;
		
	
		// Starts at an absolute y of 200, not one relative to origPos, and drops in over 0.8
		// seconds with an overshooting ease.
		transform.localPosition =new Vector3(origPos.x,BossManager.OUT_OFFSET_Y,origPos.z);		
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(origPos.x,origPos.y,origPos.z),"time",IN_TWEEN_TIME,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"onComplete","MoveInTweenCompleteHandle","onCompleteTarget",gameObject));		
	}
	
	void MoveInTweenCompleteHandle()
	{
		
	}
	
	public void ShowBossAngry()
	{
		
	}


	public void ShowBossDie()
	{
		Debug.Log("BossManager  ShowBossDie  enter");
		
		
		_state = STATE_DIE;
		// During the 1.5 second rise to y 200, STATE_DIE makes Update spin the boss at 600 degrees
		// a second; the tween's end calls Hide.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(origPos.x,BossManager.OUT_OFFSET_Y,origPos.z),
			"time",BossManager.OUT_TWEEN_TIME,"islocal",true,"easetype",iTween.EaseType.linear,"onComplete","MoveOutTweenCompleteHandle","onCompleteTarget",gameObject));			
	}
	
	private void MoveOutTweenCompleteHandle()
	{
		Hide();		
	}


	public void ShowBossYun()
	{

	}
	
	public void ShowBossHitted()
	{
		// Hits are ignored while the boss is hidden or dying.
		if (_state == STATE_DIE || _state == STATE_NONE)
		{
			return;
		}
		
		
		transform.localPosition = new Vector3(
			transform.localPosition.x-HITTED_OFFSET_X,
			transform.localPosition.y,
			transform.localPosition.z);
		transform.Rotate(new Vector3(0,0,1 ),HITTED_ROTATION_RATIO);
		MusicManager.GetInstance().PlaySE(40,100,3);
	}
	
	public void ShowBossAttack()
	{
		
		// Attacks happen only in stage mode 13 and only when there are targets, and never while
		// dying or already attacking.
		if(StageManager.GetInstance().StageMode != 13){
			return;
		}
		if (attackTargetNum <= 0)
		{
			return;
		}
		
		if (_state == STATE_DIE)
		{
			return;
		}
		
		if (_attackingFlag)
		{
			return;
		}
		
		_attackingFlag = true;
		
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(angryScale,angryScale,1),"time",HITTED_ROTATION_RATIO,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		// Chain: the arm rises to 50 degrees over 0.6 seconds, leftArmRotateComplete lowers it
		// over 0.6 seconds, and then leftArmRotateComplete1 fires the attack. The hand turns to 90
		// degrees at the same time.
		iTween.RotateTo(leftArmObj,iTween.Hash("rotation",new Vector3(0,0,50),"time",ATTACK_TWEEN_RAISE_ARM,"islocal",true,"onComplete","leftArmRotateComplete","onCompleteTarget",gameObject));		
		iTween.RotateTo(leftHandObj,iTween.Hash("rotation",new Vector3(0,0,90),"time",ATTACK_TWEEN_ROTATE_HAND,"islocal",true));
		
		MusicManager.GetInstance().PlaySE(4,40,2);
	}
	
	void leftArmRotateComplete()
	{
		iTween.RotateTo(leftArmObj,iTween.Hash("rotation",new Vector3(0,0,0),"time",ATTACK_TWEEN_DOWN_ARM,"islocal",true,"onComplete","leftArmRotateComplete1","onCompleteTarget",gameObject));
	}
	
	void leftArmRotateComplete1()
	{
		
		// Bullets are launched only here, about 1.2 seconds after the attack began.
		GameEngine.GetInstance().InvokeBossAttack(attackTargetNum,attackTypeNum);
		
		iTween.RotateTo(leftArmObj,iTween.Hash("rotation",new Vector3(0,0,0),"time",ATTACK_TWEEN_REVERT,"islocal",true));
		iTween.RotateTo(leftHandObj,iTween.Hash("rotation",new Vector3(0,0,0),"time",ATTACK_TWEEN_REVERT,"islocal",true));
		_attackingFlag = false;
		
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(baseScale,baseScale,1),"time",ATTACK_TWEEN_REVERT,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
	}
	
	public bool Attacking{
		get{
			return _attackingFlag;		
		}
		
		
	}
	
	public void InitBossdata()
	{
		attackGap = StageData.GetInstance().GetBossAttackGap();
		
		attackTargetNum = StageData.GetInstance().GetBossAttackTargetNum();
		
		attackTypeNum = StageData.GetInstance().GetBossAttackTypeNum();
		
		attackCounter = attackGap;
	}
	
	public void UpdateAttackCounter()
	{
		attackCounter--;
	}
	
	public void CheckAttackCounter()
	{
		// The counter resets to attackGap even when ShowBossAttack returns early, for example
		// outside mode 13. With a gap of 3, the third UpdateAttackCounter call reaches 0 and the
		// next check attacks.
		if (attackCounter <= 0 && this.IsBossLive())
		{
			ShowBossAttack();
			
			attackCounter = attackGap;
		}
	}
}
