using UnityEngine;

/// <summary>
/// Panel holding the four booster slots. It owns the lock and enable flags and pushes them to the
/// slot scripts.
/// </summary>
public class JMBoosterPanel : MonoBehaviour
{
	public JMBoosterItemScript booster1Script;
	public JMBoosterItemScript booster2Script;
	public JMBoosterItemScript booster3Script;
	public JMBoosterItemScript booster4Script;
	
	/// <summary>
	/// A booster unlocks when Stage is at least this level, so booster 1 is usable from stage 3 on.
	/// </summary>
	public const int BOOSTER_1_UNLOCK_LEVEL = 3;
	public const int BOOSTER_2_UNLOCK_LEVEL = 4;
	public const int BOOSTER_3_UNLOCK_LEVEL = 16;
	public const int BOOSTER_4_UNLOCK_LEVEL = 5000;
	
	private bool boost1LockFlag	= true;
	private bool boost2LockFlag	= true;
	private bool boost3LockFlag	= true;
	private bool boost4LockFlag	= true;
	
	private bool boost1EnableFlag	= false;
	private bool boost2EnableFlag	= false;
	private bool boost3EnableFlag	= false;
	private bool boost4EnableFlag	= false;
	
	/// <summary>
	/// Set in Start, so GetInstance returns null until this panel has started.
	/// </summary>
	private static JMBoosterPanel _instance;
	
	public static JMBoosterPanel GetInstance() {
		return _instance;
	}
	
	void Start()
	{
		_instance = this;
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Locks are recalculated from the stage on every call. Booster 2's enabled flag also follows
	/// Boost1Num being above zero, so it is overwritten here.
	/// </summary>
	public void UpdateAllBoosterStatus()
	{  
		if(UserManager.GetInstance().Stage >= BOOSTER_1_UNLOCK_LEVEL)
		{
			boost1LockFlag = false;
		}
		else
		{
			boost1LockFlag = true;
		}

		if(UserManager.GetInstance().Stage >= BOOSTER_2_UNLOCK_LEVEL)
		{
			boost2LockFlag = false;
		}
		else
		{
			boost2LockFlag = true;
		}
		
		if(UserManager.GetInstance().Stage >= BOOSTER_3_UNLOCK_LEVEL)
		{
			boost3LockFlag = false;
		}
		else
		{
			boost3LockFlag = true;
		}
		
		if(UserManager.GetInstance().Stage >= BOOSTER_4_UNLOCK_LEVEL)
		{
			boost4LockFlag = false;
		}
		else
		{
			boost4LockFlag = true;
		}
		
		// Because of this, a booster 2 enable or disable set elsewhere is replaced by this count
		// on every refresh.
		if(GameBottomBannerView.GetInstance().Boost1Num > 0)
		{
			boost2EnableFlag = true;
		}
		else
		{
			boost2EnableFlag = false;
		}
		
		booster1Script.SetLocked(boost1LockFlag, boost1EnableFlag);
		booster2Script.SetLocked(boost2LockFlag, boost2EnableFlag);
		booster3Script.SetLocked(boost3LockFlag, boost3EnableFlag);
		booster4Script.SetLocked(boost4LockFlag, boost4EnableFlag);
	}
	
	/// <summary>
	/// Clears the enabled flags, then re-derives booster 2 from Boost1Num before redrawing.
	/// </summary>
	public void ResetEnableFlags()
	{
		boost1EnableFlag	= false;
		boost2EnableFlag	= false;
		boost3EnableFlag	= false;
		boost4EnableFlag	= false;
		
		if(GameBottomBannerView.GetInstance().Boost1Num > 0)
		{
			boost2EnableFlag = true;
		}
		else
		{
			boost2EnableFlag = false;
		}
		
		UpdateAllBoosterStatus();
	}
	
	/// <summary>
	/// Any index outside 1 to 4 reports false.
	/// </summary>
	public bool IsBoostEnable(int bIndex)
	{
		switch(bIndex)
		{
		case 1:
			return boost1EnableFlag;
		case 2:
			return boost2EnableFlag;
		case 3:
			return boost3EnableFlag;
		case 4:
			return boost4EnableFlag;
		default:
			return false;
		}
	}
	
	/// <summary>
	/// An unknown index changes no flag but still triggers a full refresh.
	/// </summary>
	public void SetBoostEnable(int bIndex)
	{
		Debug.Log("SetBoostEnable  enter  bIndex=" + bIndex);
		switch(bIndex)
		{
		case 1:
			boost1EnableFlag = true;
			booster1Script.SetLocked(boost1LockFlag, boost1EnableFlag);
			break;
		case 2:
			boost2EnableFlag = true;
			booster2Script.SetLocked(boost2LockFlag, boost2EnableFlag);
			break;
		case 3:
			boost3EnableFlag = true;
			booster3Script.SetLocked(boost3LockFlag, boost3EnableFlag);
			break;
		case 4:
			boost4EnableFlag = true;
			booster4Script.SetLocked(boost4LockFlag, boost4EnableFlag);
			break;
		}
		
		UpdateAllBoosterStatus();
	}
	
	public void SetBoostDisable(int bIndex)
	{
		Debug.Log("SetBoostDisable  enter  bIndex=" + bIndex);
		switch(bIndex)
		{
		case 1:
			boost1EnableFlag = false;
			booster1Script.SetLocked(boost1LockFlag, boost1EnableFlag);
			break;
		case 2:
			boost2EnableFlag = false;
			booster2Script.SetLocked(boost2LockFlag, boost2EnableFlag);
			break;
		case 3:
			boost3EnableFlag = false;
			booster3Script.SetLocked(boost3LockFlag, boost3EnableFlag);
			break;
		case 4:
			boost4EnableFlag = false;
			booster4Script.SetLocked(boost4LockFlag, boost4EnableFlag);
			break;
		}

		UpdateAllBoosterStatus();
	}
	
	/// <summary>
	/// The buy window opens only for an unlocked booster that is not already enabled. Booster 4
	/// never opens it.
	/// </summary>
	public void NotifyBoosterItemClicked(int bIndex)
	{
		switch(bIndex)
		{
		case 1:
			if(boost1LockFlag == true) // locked
			{
				return;
			}
			
			if(boost1EnableFlag == true) // enabled
			{
				return;
			}

			MessageWindow.GetInstance().ShowBuyBoosterWindow(1);
			break;
		case 2:
			if(boost2LockFlag == true) // locked
			{
				return;
			}
			
			if(boost2EnableFlag == true) // enabled
			{
				return;
			}

			MessageWindow.GetInstance().ShowBuyBoosterWindow(2);
			break;
		case 3:
			if(boost3LockFlag == true) // locked
			{
				return;
			}
			
			if(boost3EnableFlag == true) // enabled
			{
				return;
			}

			MessageWindow.GetInstance().ShowBuyBoosterWindow(3);
			break;
		case 4:
			if(boost4LockFlag == true) // locked
			{
				return;
			}
			
			if(boost4EnableFlag == true) // enabled
			{
				return;
			}
			break;
		default:
			break;
		}
	}
}
