/*
 * Tracks a fifteen-day login streak in PlayerPrefs, where each day has a stored status and check
 * time. At Start the saved records decide which single day, if any, can be claimed now. Claiming
 * that day saves it as checked with the current time, pays its reward through UserManager or
 * GameBottomBannerView, and shows MessageWindow's bonus window. Missing a day or finishing every
 * day wipes the records and reopens day 1. The claimable state lives only in memory and is
 * recomputed on each Start.
 */
using UnityEngine;
using System;

public class DailyBonusManager : MonoBehaviour {


  /// <summary>
  /// Set in Start, so GetInstance returns null until this component has started.
  /// </summary>
  private static DailyBonusManager _instance;

  /// <summary>
  /// Public, so it can be changed in the Inspector. The arrays are sized one larger and index 0 is
  /// never used, which keeps days at 1 through bonusItemsCount.
  /// </summary>
  public int bonusItemsCount = 15;
  private int[] bonusItemsStatus ;
  private DateTime[] bonusItemsCheckTime;
  /// <summary>
  /// Keys are a prefix plus the day number, e.g. BonusItemCheckTimePrefix3 for day 3.
  /// </summary>
  public const string BONUS_ITEM_STATUS_RECORD_PREFIX = "BonusItemStatusRecordPrefix";
  public const string BONUS_ITEM_CHECK_TIME_PREFIX = "BonusItemCheckTimePrefix";

  /// <summary>
  /// Only UNCHECK and CHECKED are ever written to PlayerPrefs; CAN_CHECK is derived in memory.
  /// </summary>
  public const int BONUS_ITEM_STATUS_UNCHECK = 0;
  public const int BONUS_ITEM_STATUS_CHECKED = 1;
  public const int BONUS_ITEM_STATUS_CAN_CHECK = 2;

  void Start () {
    _instance = this;
    bonusItemsStatus = new int [bonusItemsCount + 1];
    bonusItemsCheckTime = new DateTime [bonusItemsCount + 1];
    // Records must be loaded before the status pass, which reads both arrays.
    ReadRecords ();
    UpdateAllItemsStatusSinceLastTime();
  }
  
  // Update is called once per frame
  void Update () {
  
  }

  public static DailyBonusManager GetInstance(){
    return _instance;
  }

  public void ReadRecords(){
    for (int i = 1; i <= bonusItemsCount; i++) {
      // A missing key reads as UNCHECK. A day with an empty or unreadable saved time keeps the
      // default DateTime.
      bonusItemsStatus [i] = PlayerPrefs.GetInt (BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString (), BONUS_ITEM_STATUS_UNCHECK);
      String savedLogTime = PlayerPrefs.GetString (BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString (), String.Empty);
      if(!savedLogTime.Equals(String.Empty)){
        DateTime.TryParse (savedLogTime, out bonusItemsCheckTime[i]);
      }
    }

  }


  /// <summary>
  /// Debug helper. It stores days 1 to dIndex as checked at a fixed past time and every later day
  /// as unchecked, but only in PlayerPrefs. The in-memory check times and the CAN_CHECK state are
  /// not recomputed until the next Start.
  /// </summary>
  public void TestToDay(int dIndex){
    DateTime lockTime  =  new DateTime(2014, 12, 1);
    for (int i = 1; i <= dIndex; i++) {
      bonusItemsStatus [i] = BONUS_ITEM_STATUS_CHECKED;
      PlayerPrefs.SetInt (BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString (), bonusItemsStatus [i]);
      PlayerPrefs.SetString (BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString (), lockTime.ToString ());
    }

    for (int i = dIndex+1; i <= bonusItemsCount; i++) {
      bonusItemsStatus [i] = BONUS_ITEM_STATUS_UNCHECK;
      PlayerPrefs.SetInt (BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString (), bonusItemsStatus [i]);
      PlayerPrefs.SetString (BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString (),String.Empty);
    }
    PlayerPrefs.Save ();
  }

  /*
   * The first p days are checked and the (p + 1)th day is unchecked.
   * If all days are checked, the records are reset.
   * Otherwise the check date of the pth day is compared with the system date:
   * same day - nothing to do; the day before - the (p + 1)th day can be checked;
   * else all records are reset.
   */

  public void UpdateAllItemsStatusSinceLastTime(){
    // Stops at the first day not CHECKED, or ends at bonusItemsCount + 1 when all days are
    // checked.
    int firstUnCheckIndex ; 
    for(firstUnCheckIndex = 1; firstUnCheckIndex <= bonusItemsCount; firstUnCheckIndex++){
      if(bonusItemsStatus[firstUnCheckIndex] != BONUS_ITEM_STATUS_CHECKED){
        break;
      }
    }

    // Nothing claimed yet, so day 1 opens right away whatever the time.
    if(firstUnCheckIndex == 1){

      bonusItemsStatus[1] = BONUS_ITEM_STATUS_CAN_CHECK;
      return;
    }

    // The full track was claimed. The reset path reopens day 1.
    if(firstUnCheckIndex == bonusItemsCount + 1)
    {
      ResetAllRecords();
      return;
    }
 
    DateTime currentTime = DateTime.Now;
    DateTime  preDay  =   bonusItemsCheckTime[firstUnCheckIndex - 1].AddDays(1);
    // Only month and day are compared, not year. If the last claim was on day D, opening again on
    // D changes nothing, opening on D+1 opens the next item, and any other day resets the streak.
    if(bonusItemsCheckTime[firstUnCheckIndex - 1].Month == currentTime.Month && bonusItemsCheckTime[firstUnCheckIndex - 1].Day == currentTime.Day)
    {
        //today has been checked .
    
    }
    else if(preDay.Month == currentTime.Month && preDay.Day == currentTime.Day)
    {
      bonusItemsStatus[firstUnCheckIndex] = BONUS_ITEM_STATUS_CAN_CHECK;
    }else{
      ResetAllRecords();
    }
    return;
  }

  /// <summary>
  /// Clears every saved status and time, then reruns the status pass. That pass now stops at day 1
  /// and returns, which marks day 1 claimable and ends the recursion.
  /// </summary>
  public void ResetAllRecords(){
    for (int i = 1; i <= bonusItemsCount; i++) {
      bonusItemsStatus [i] = BONUS_ITEM_STATUS_UNCHECK;
      PlayerPrefs.SetInt (BONUS_ITEM_STATUS_RECORD_PREFIX + i.ToString (), bonusItemsStatus [i]);
      PlayerPrefs.SetString (BONUS_ITEM_CHECK_TIME_PREFIX + i.ToString (),String.Empty);
    }
    PlayerPrefs.Save ();
    UpdateAllItemsStatusSinceLastTime ();

  }
 
  /// <summary>
  /// First day not CHECKED, or 1 when all days are checked.
  /// </summary>
  public int  GetNextUnCheckedItem(){
   
    for (int i = 1; i <= bonusItemsCount; i++) {
      if(bonusItemsStatus[i] != BONUS_ITEM_STATUS_CHECKED){
        return i;
      }
    }
   
    return 1;
  }

  public Boolean HaveBonusItemCanCheck(){
    for (int i = 1; i <= bonusItemsCount; i++) {
      if(bonusItemsStatus[i] == BONUS_ITEM_STATUS_CAN_CHECK){
        return true;
      }
    }
    
    return false;
  }

  /// <summary>
  /// Returns -1 for any index outside 1 to bonusItemsCount.
  /// </summary>
  public int GetBonusItemStatus(int bIndex){
    if(bIndex < 1 || bIndex > bonusItemsCount){
      return -1;
    }
    return bonusItemsStatus [bIndex];
  }
  
  /// <summary>
  /// bIndex must be within 1 to bonusItemsCount, since the array is indexed here without a range
  /// check.
  /// </summary>
  public void NotifyBonusItemClicked(int bIndex, JMDailyBonusItemScript itemScript){
    
   
    // Only a claimable day reacts. It becomes CHECKED at once, so further clicks that day do
    // nothing, and the next day opens only on a later Start.
    if(bonusItemsStatus[bIndex] == BONUS_ITEM_STATUS_CAN_CHECK){
      bonusItemsStatus[bIndex] = BONUS_ITEM_STATUS_CHECKED;
      PlayerPrefs.SetInt(BONUS_ITEM_STATUS_RECORD_PREFIX+ bIndex.ToString(), bonusItemsStatus[bIndex]);
      bonusItemsCheckTime[bIndex] = DateTime.Now;
      PlayerPrefs.SetString(BONUS_ITEM_CHECK_TIME_PREFIX +bIndex.ToString(), bonusItemsCheckTime[bIndex].ToString());
      PlayerPrefs.Save();
      MusicManager.GetInstance().PlayButtonClickSound();
      // Called after the new status is set.
      itemScript.UpdateStatus();
      // Reward table. Coins use window kind 1 and diamonds kind 2. Boosts of kind 1, 2 and 3 use
      // window kinds 3, 4 and 5, with the count as the second argument. Any day past 15 pays
      // nothing.
      switch(bIndex){
        case 1:
          UserManager.GetInstance().AddCorns(50);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 50,false);
          break;
        case 2:
          UserManager.GetInstance().AddCorns(100);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 100,false);
          break;
        case 3:
          UserManager.GetInstance().AddCorns(150);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 150,false);
          break;
        case 4:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 1);
          MessageWindow.GetInstance().ShowBonusFlashWindow(3, 1,false);
          break;
        case 5:
          UserManager.GetInstance().AddCorns(200);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 200,false);
          break;
        case 6:
          UserManager.GetInstance().AddCorns(300);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 300,false);
          break;
        case 7:
          UserManager.GetInstance().AddDiamonds(4);
          MessageWindow.GetInstance().ShowBonusFlashWindow(2, 4,false);
          break;
        case 8:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 2);
          MessageWindow.GetInstance().ShowBonusFlashWindow(3, 2,false);
          break;
        case 9:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, 1);
          MessageWindow.GetInstance().ShowBonusFlashWindow(4, 1,false);
          break;
        case 10:
          UserManager.GetInstance().AddCorns(400);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 400,false);
          break;
        case 11:
          UserManager.GetInstance().AddCorns(500);
          MessageWindow.GetInstance().ShowBonusFlashWindow(1, 500,false);
          break;
        case 12:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 3);
          MessageWindow.GetInstance().ShowBonusFlashWindow(3, 3,false);
          break;
        case 13:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, 2);
          MessageWindow.GetInstance().ShowBonusFlashWindow(4, 2,false);
          break;
        case 14:
          GameBottomBannerView.GetInstance().AddBoostByNumberEx(3, 1);
          MessageWindow.GetInstance().ShowBonusFlashWindow(5, 1,false);
          break;
        case 15:
          UserManager.GetInstance().AddDiamonds(8);
          MessageWindow.GetInstance().ShowBonusFlashWindow(2, 8,false);
          break;
        default :
          break;
      }
    }

  }
}
