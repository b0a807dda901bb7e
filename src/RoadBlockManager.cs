using UnityEngine;
using System;

/// <summary>
/// Tracks the timed blocks. Block i (1-based) is saved under the prefix plus i as a DateTime
/// string; no key means locked, and a time at least 32 hours old means unlocked.
/// </summary>
public class RoadBlockManager : MonoBehaviour {
	
	public GameObject[] blocksObjs;
	
	const int UNLOCK_PRICE_COINS = 20;

	public const int BLOCK_CD_TIME_BY_HOURS = 32;

	GameObject[] blocksInnerObj;
	
	const string BLOCK_CD_TIME_RECORD_PREFIX = "BlockCDTimeRecordPrefix";
	
	UILabel[] blocksTimeLabel;
	
	UISprite[] blocksBg;
	
	DateTime[] blocksStartTime;
	
	int[] blocksStatus;

	public int BLOCK_STATUS_UNLOCKED = 1;
	public int BLOCK_STATUS_CDING = 2;
	public int BLOCK_STATUS_LOCKED = 3;
	
	static RoadBlockManager _instance;
	
	int frameIndex;
	
	const int UPDATE_FRAME_GAP = 10;
	
	void Awake()
	{
		_instance = this;
		
		// All per-block arrays follow blocksObjs order, so element 0 is block 1.
		blocksInnerObj = new GameObject[blocksObjs.Length];
		
		blocksBg = new UISprite[blocksObjs.Length];
		
		blocksTimeLabel = new UILabel[blocksObjs.Length];
		
		blocksStatus = new int[blocksObjs.Length];
		
		blocksStartTime = new DateTime[blocksObjs.Length];
		
		for(int i = 0; i < blocksObjs.Length; i++)
		{
			blocksInnerObj[i] = blocksObjs[i].transform.Find("UnlockOption").gameObject;
			blocksBg[i] = blocksObjs[i].transform.Find("keyBg").GetComponent(typeof(UISprite)) as UISprite;
			blocksTimeLabel[i] = blocksInnerObj[i].transform.Find("UnlockTimeLabel").GetComponent(typeof(UILabel)) as UILabel;
		}
		
		// Runs in Awake so the statuses exist before another Start can call into this manager.
		ReadRecords();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void ReadRecords()
	{
		
		// read from cache.
		for(int i = 1; i < blocksObjs.Length+1; i++)
		{
			string blockRecord = PlayerPrefs.GetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+i, string.Empty);
			
			if(blockRecord.Equals(string.Empty))
			{
				// locked
				blocksStatus[i-1] = BLOCK_STATUS_LOCKED;
			}
			else
			{
				DateTime now = DateTime.Now;
				// Parsing uses the current culture, the same one DateTime.ToString used when
				// saving.
				DateTime oldTime = DateTime.Parse(blockRecord);			
				
				blocksStartTime[i-1] = oldTime;
				
				if((now.Subtract(oldTime)).TotalHours >= BLOCK_CD_TIME_BY_HOURS)
				{
					blocksStatus[i-1] = BLOCK_STATUS_UNLOCKED;
					// A wait that ended while the game was closed opens the stage behind the block
					// (block 1 stands after stage 40, block 2 after 60 …).
					if(StageManager.HighestStage == 20 + 20 * i)
					{
						StageManager.SetStageLocked(StageManager.HighestStage+1, false);
					}
				}
				else
				{
					blocksStatus[i-1] = BLOCK_STATUS_CDING;
				}
			}
		}
		
		// Only blocks still counting down show the unlock option; locked blocks are grey.
		for(int i = 0; i < blocksObjs.Length; i++)
		{
			if(blocksStatus[i] == this.BLOCK_STATUS_UNLOCKED)
			{
				blocksBg[i].color = new Color(1f, 1f, 1f, 1f);
				blocksInnerObj[i].SetActive(false);
			}
			else if(blocksStatus[i] == this.BLOCK_STATUS_LOCKED)
			{
				blocksBg[i].color = new Color(0.3f, 0.3f, 0.3f, 1f);
				blocksInnerObj[i].SetActive(false);
			}
			else
			{
				blocksBg[i].color = new Color(1f, 1f, 1f, 1f);
				blocksInnerObj[i].SetActive(true);
			}
		}
		
		UpdateBlocksStatus();
	}
	
	public void UpdateBlocksStatus()
	{
		DateTime now = DateTime.Now;
		
		for(int i = 0; i < blocksObjs.Length; i++)
		{
			if(blocksStatus[i] == BLOCK_STATUS_CDING)
			{
				TimeSpan span = now.Subtract(blocksStartTime[i]);
				if(span.TotalHours < BLOCK_CD_TIME_BY_HOURS)
				{
					// Example: 10.5 hours elapsed gives (31-10)/24 = 0 days, (31-10)%24 = 21
					// hours, 59-(630%60) = 29 minutes.
					int days = ((BLOCK_CD_TIME_BY_HOURS-1) - (int)(now.Subtract(blocksStartTime[i]).TotalHours)) / 24;
					
					int hours = ((RoadBlockManager.BLOCK_CD_TIME_BY_HOURS-1) - (int)(now.Subtract(blocksStartTime[i]).TotalHours)) % 24;
					
					int minutes = 59 - (int)(now.Subtract(blocksStartTime[i]).TotalMinutes) % 60;
					
					// Seconds count down from 59 to 00, in step with the minutes.
					int seconds = 59 - (int)(now.Subtract(blocksStartTime[i]).TotalSeconds) % 60;
					
					blocksTimeLabel[i].text = days.ToString()+" days "+hours.ToString("00")+":"+minutes.ToString("00")+":"+seconds.ToString("00");
				}
				else
				{
					blocksBg[i].color = new Color(1f, 1f, 1f, 1f);
					blocksInnerObj[i].SetActive(false);
					
					// The status is changed before ReadRecords, and the saved time is already past
					// 32 hours, so this branch runs only once per block.
					blocksStatus[i] = BLOCK_STATUS_UNLOCKED;
					
					// read records again.
					ReadRecords();
					
					
					StageManager.SetStageLocked(StageManager.HighestStage+1, false); // unlock stage.
					MapPanel.GetInstance().UpdateStageStatus(StageManager.HighestStage+1);
					// redirect
					FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);
				}				
			}
		}
	}
	
	public void NotifyStagePassed(int stage)
	{
		Debug.Log ("NotifyStagePassed  enter  stage="+stage);
		
		// Block n starts its countdown when stage 20 + 20n is passed (40 → block 1, 180 → block
		// 8). The check on LOCKED keeps a replay from restarting the timer.
		if(stage == 40)
		{
			if(blocksStatus[0] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"1", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[0] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 60)
		{
			if(blocksStatus[1] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"2", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[1] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 80)
		{
			if(blocksStatus[2] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"3", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[2] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 100)
		{
			if(blocksStatus[3] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"4", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[3] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 120)
		{
			if(blocksStatus[4] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"5", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[4] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 140)
		{
			if(blocksStatus[5] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"6", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[5] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 160)
		{
			if(blocksStatus[6] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"7", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[6] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}
		else if(stage == 180)
		{
			if(blocksStatus[7] == BLOCK_STATUS_LOCKED)
			{
				PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+"8", DateTime.Now.ToString());
				PlayerPrefs.Save();
				
				blocksStatus[7] = BLOCK_STATUS_CDING;
				
				// read records again.
				ReadRecords();
			}			
		}		
	}
	
	/// <summary>
	/// Example: stage 41–60 maps to block index 0, and stage 61–80 to index 1. The price constant
	/// of 20 doubles as the stage span per block. Stages above 200 index beyond the eight blocks.
	/// </summary>
	public bool IsStageAllowedToUnlock(int stage)
	{
		// the blocks guard the stages after 40, 60 … as far as there are blocks
		if(stage <= 40 || (stage - 41) / UNLOCK_PRICE_COINS >= blocksStatus.Length)
			return true;
		
		if(blocksStatus[(stage - 41) / UNLOCK_PRICE_COINS] == BLOCK_STATUS_UNLOCKED)
			return true;		
	
		return false;
	}
	
	public static RoadBlockManager GetInstance()
	{
		return _instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		frameIndex ++;
		// The countdown labels are refreshed every 10 frames, not every frame.
		if(frameIndex >= UPDATE_FRAME_GAP)
		{
			frameIndex = 0;
			
			UpdateBlocksStatus();
		}
	}
	
	public void NotifyBlockItemUnlockButtonClicked(int blockIndex)
	{
		// The coin check runs before the index check, so an invalid index with few coins still
		// opens the purchase window.
		if (UserManager.GetInstance().Corns < UNLOCK_PRICE_COINS)
		{
			MessageWindow.GetInstance().PurchaseDiamonds();
			return;
		}		
		
		if(blockIndex < 1 || blockIndex > 8)
		{
			return;
		}
		
		Debug.Log ("NotifyBlockItemUnlockButtonClicked  enter  blockIndex="+blockIndex);
		
		// Saving 1970 makes the elapsed time far over 32 hours, so ReadRecords treats the block as
		// unlocked.
		DateTime time = new DateTime(1970,1,1); 
		
		PlayerPrefs.SetString(RoadBlockManager.BLOCK_CD_TIME_RECORD_PREFIX+blockIndex.ToString(), time.ToString());
		PlayerPrefs.Save();
		
		blocksStatus[blockIndex - 1] = BLOCK_STATUS_UNLOCKED;
		
		// read records again.
		ReadRecords();
		
		// The coins are taken only after the unlock is saved.
		UserManager.GetInstance().UseCorns(UNLOCK_PRICE_COINS);
		
		MusicManager.GetInstance().PlaySE(19, 100, 2);
		
		StageManager.SetStageLocked(StageManager.HighestStage+1, false); // unlock stage.
		
		MapPanel.GetInstance().UpdateStageStatus(StageManager.HighestStage+1);
		// redirect
		FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);
	}
}
