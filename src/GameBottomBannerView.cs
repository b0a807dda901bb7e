using UnityEngine;

/// <summary>
/// Bottom bar of five boosters, indexed 1 to 5 here and 0 to 4 in boosterScripts, so boosterScripts
/// needs at least five entries. Counts and hint flags persist in PlayerPrefs under the prefix plus
/// the index.
/// </summary>
public class GameBottomBannerView : MonoBehaviour
{
    public GameObject boosterBulletPrefab;
    private static GameBottomBannerView _instance;
    private float origShowPosY;
    public KingBoosterItemScript[] boosterScripts;
    public const string BOOST_RECORD_NAME_PREFIX = "BoostRecordNamePrefix";
    public const int BOOST_PRICE_1 = 15;
    public const int BOOST_PRICE_2 = 24;
    public const int BOOST_PRICE_3 = 36;
    public const int BOOST_PRICE_4 = 24;
    public const int BOOST_PRICE_5 = 15;

    public const string BOOST_HINT_RECORD_PREFIX = "BoostHintRecordNamePrefix";
    /// <summary>
    /// Hint flags are 1 once the unlock hint was shown, 0 otherwise.
    /// </summary>
    private int _boost1Hinted;
    private int _boost2Hinted;
    private int _boost3Hinted;
    private int _boost4Hinted;
    private int _boost5Hinted;

    public const int BOOST_1_UNLOCK_LEVEL = 4;
    public const int BOOST_2_UNLOCK_LEVEL = 7;
    public const int BOOST_3_UNLOCK_LEVEL = 16;
    public const int BOOST_4_UNLOCK_LEVEL = 33;
    /// <summary>
    /// Booster 5 unlocks before boosters 3 and 4, so the unlock order is 1, 2, 5, 3, 4.
    /// </summary>
    public const int BOOST_5_UNLOCK_LEVEL = 9;

    private int _boost1Num;
    private int _boost2Num;
    private int _boost3Num;
    private int _boost4Num;
    private int _boost5Num;

    /// <summary>
    /// At most one of boosters 1 to 4 is pressed at a time; booster 5 is used at once and is never
    /// pressed.
    /// </summary>
    private bool _boost1Pressed = false;
    private bool _boost2Pressed = false; 
    private bool _boost3Pressed = false; 
    private bool _boost4Pressed = false;
    private bool _boost5Pressed = false;

    /// <summary>
    /// Unknown indexes return false, so they count as locked.
    /// </summary>
    public bool IsBoostUnlock(int bIndex)
    {
        int stageNum = UserManager.GetInstance().Stage;
        if (bIndex == 1 && stageNum >= BOOST_1_UNLOCK_LEVEL)
        {
            return true;
        }
        if (bIndex == 2 && stageNum >= BOOST_2_UNLOCK_LEVEL)
        {
            return true;
        }
        if (bIndex == 3 && stageNum >= BOOST_3_UNLOCK_LEVEL)
        {
            return true;
        }
        if (bIndex == 4 && stageNum >= BOOST_4_UNLOCK_LEVEL)
        {
            return true;
        }
        if (bIndex == 5 && stageNum >= BOOST_5_UNLOCK_LEVEL)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any value other than 1 reads as not hinted; an index outside 1 to 5 returns true, so it
    /// never triggers a hint.
    /// </summary>
    public bool IsBoostHintted(int bIndex)
    {
        if (bIndex == 1)
        {
            if (_boost1Hinted == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (bIndex == 2 )
        {
            if (_boost2Hinted == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (bIndex == 3)
        {
            if (_boost3Hinted == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (bIndex == 4)
        {
            if (_boost4Hinted == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (bIndex == 5)
        {
            if (_boost5Hinted == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// These reset counts differ from the defaults in GetBoostsRecord for boosters 3 and 4 (1 and 4
    /// here, 3 and 3 there).
    /// </summary>
    public void ResetBoostData()
    {
        _boost1Hinted = 0;
        _boost2Hinted = 0;
        _boost3Hinted = 0;
        _boost4Hinted = 0;
        _boost5Hinted = 0;

        PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 1, _boost1Hinted);
        PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 2, _boost2Hinted);
        PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 3, _boost3Hinted);
        PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 4, _boost4Hinted);
        PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 5, _boost5Hinted);

        _boost1Num = 4;
        _boost2Num = 4;
        _boost3Num = 1;
        _boost4Num = 4;
        _boost5Num = 3;

        PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 1, _boost1Num);
        PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 2, _boost2Num);
        PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 3, _boost3Num);
        PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 4, _boost4Num);
        PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 5, _boost5Num);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saves at once so the hint is not shown again after a restart; unknown indexes are ignored.
    /// </summary>
    public void SetBoostHintted(int bIndex)
    {
        if (bIndex == 1)
        {
            _boost1Hinted = 1;
            PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 1, _boost1Hinted);
            PlayerPrefs.Save();
        }
        else if (bIndex == 2)
        {
            _boost2Hinted = 1;
            PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 2, _boost2Hinted);
            PlayerPrefs.Save();
        }
        else if (bIndex == 3)
        {
            _boost3Hinted = 1;
            PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 3, _boost3Hinted);
            PlayerPrefs.Save();
        }
        else if (bIndex == 4)
        {
            _boost4Hinted = 1;
            PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 4, _boost4Hinted);
            PlayerPrefs.Save();
        }
        else if (bIndex == 5)
        {
            _boost5Hinted = 1;
            PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + 5, _boost5Hinted);
            PlayerPrefs.Save();
        }
    }

    public void ReadBoostHintFlag()
    {
        _boost1Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + 1, 0);
        _boost2Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + 2, 0);
        _boost3Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + 3, 0);
        _boost4Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + 4, 0);
        _boost5Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + 5, 0);
    }

    public int Boost1Num
    {
        get { return _boost1Num; }
    }
    public int Boost2Num
    {
        get { return _boost2Num; }
    }
    public int Boost3Num
    {
        get { return _boost3Num; }
    }
    public int Boost4Num
    {
        get { return _boost4Num; }
    }
    public int Boost5Num
    {
        get { return _boost5Num; }
    }

    /// <summary>
    /// Shows at most one window per call, checked in index order, and only on the exact unlock
    /// level. It does not set the hint flag; CheckBoostHint does that.
    /// </summary>
    public bool DisplayBoostUnlockMessage(int level )
    {
        if (level == BOOST_1_UNLOCK_LEVEL && !IsBoostHintted(1))
        {
            MessageWindow.GetInstance().ShowBoostUnlockWindow(1,"新道具解锁：魔棒。帮助你收集一颗魅力元素。");
            return true;
        }
        if (level == BOOST_2_UNLOCK_LEVEL && !IsBoostHintted(2))
        {
            MessageWindow.GetInstance().ShowBoostUnlockWindow(2, "新道具解锁：收割机。帮助你收集一行魅力元素。");
            return true;
        }
        if (level == BOOST_3_UNLOCK_LEVEL && !IsBoostHintted(3))
        {
            MessageWindow.GetInstance().ShowBoostUnlockWindow(3, "新道具解锁：五彩箭。帮助你收集同一色的所有魅力元素。");
            return true;
        }
        if (level == BOOST_4_UNLOCK_LEVEL && !IsBoostHintted(4))
        {
            MessageWindow.GetInstance().ShowBoostUnlockWindow(4, "新道具解锁：收获+1。所有元素的可收集数+1。");
            return true;
        }
        if (level == BOOST_5_UNLOCK_LEVEL && !IsBoostHintted(5))
        {
            MessageWindow.GetInstance().ShowBoostUnlockWindow(5, "新道具解锁：+2步。当前关卡的步数+2。");
            return true;
        }
        return false;
        
        
    }

    /// <summary>
    /// Default counts apply only when no record exists yet.
    /// </summary>
    public void GetBoostsRecord()
    {
        _boost1Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + 1, 4);
        _boost2Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + 2, 4);
        _boost3Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + 3, 3);
        _boost4Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + 4, 3);
        _boost5Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + 5, 3);
    }

    /// <summary>
    /// Only spawns the flying bullets and never changes counts. Each bullet waits one more frame
    /// than the last so they fly out staggered. boostIndex must be 1 to 5 or the array lookup
    /// fails.
    /// </summary>
    public void AddBoostByNumber(int boostIndex, int boostCount, GameObject startObj)
    {
        for (int i=0; i<boostCount; i++)
        {
           GameObject obj = (GameObject)GameObject.Instantiate(boosterBulletPrefab);
           obj.transform.parent = this.transform;
           obj.transform.position = startObj.transform.position;
           BoosterBulletScript b_script = obj.GetComponent(typeof(BoosterBulletScript)) as BoosterBulletScript;
           b_script.BoosterIndex = boostIndex;
           b_script.DelayFrame = i;
           b_script.SetStartEndTarget(startObj, boosterScripts[boostIndex-1].gameObject);
        }

    }

    /// <summary>
    /// Updates the count and saves it; an unknown index only saves and refreshes the bar. A
    /// negative count is not checked and can make the total negative.
    /// </summary>
    public void AddBoostByNumberEx(int boostIndex, int boostCount)
    {
        if (boostIndex == 1)
        {
            _boost1Num += boostCount;
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 1, _boost1Num);
        }
        if (boostIndex == 2)
        {
            _boost2Num += boostCount;
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 2, _boost2Num);
        }
        if (boostIndex == 3)
        {
            _boost3Num += boostCount;
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 3, _boost3Num);
        }
        if (boostIndex == 4)
        {
            _boost4Num += boostCount;
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 4, _boost4Num);
        }
        if (boostIndex == 5)
        {
            _boost5Num += boostCount;
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 5, _boost5Num);
        }
        PlayerPrefs.Save();
        UpdateAllBoosterStatus();
    }


    /// <summary>
    /// Counts clamp at zero, so extra use calls never go negative. Each use also sends an analytics
    /// event with the booster index and its value.
    /// </summary>
    public void UseBoost(int boostIndex )
    {
       if (boostIndex == 1)
        {
            _boost1Num--;
            if (_boost1Num < 0)
            {
                _boost1Num = 0;
            }
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 1, _boost1Num);
            Umeng.GA.Use("boostMove", 1, 5d);
        }
        if (boostIndex == 2)
        {
            _boost2Num--;
            if (_boost2Num < 0)
            {
                _boost2Num = 0;
            }
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 2, _boost2Num);
            Umeng.GA.Use("boostDSingle", 2, 8d);
        }
        if (boostIndex == 3)
        {
            _boost3Num--;
            if (_boost3Num < 0)
            {
                _boost3Num = 0;
            }
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 3, _boost3Num);
            Umeng.GA.Use("boostDRow", 3, 12d);
        }
        if (boostIndex == 4)
        {
            _boost4Num--;
            if (_boost4Num < 0)
            {
                _boost4Num = 0;
            }
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 4, _boost4Num);
            Umeng.GA.Use("boostDType", 4, 8d);
        }
        if (boostIndex == 5)
        {
            _boost5Num--;
            if (_boost5Num < 0)
            {
                _boost5Num = 0;
            }
            PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + 5, _boost5Num);
            Umeng.GA.Use("boostOutput", 5, 5d);
        }
        PlayerPrefs.Save();
        UpdateAllBoosterStatus();
    }

    public bool Boost1Pressed
    {
        get { return _boost1Pressed; }
    }
    public bool Boost2Pressed
    {
        get { return _boost2Pressed; }
    }
    public bool Boost3Pressed
    {
        get { return _boost3Pressed; }
    }
    public bool Boost4Pressed
    {
        get { return _boost4Pressed; }
    }
    public bool Boost5Pressed
    {
        get { return _boost5Pressed; }
    }

    // Use this for initialization
    void Start()
    {
        _instance = this;
        _boost1Pressed = false;
        _boost2Pressed = false;
        _boost3Pressed = false;
        _boost4Pressed = false;
        _boost5Pressed = false;

        ReadBoostHintFlag();
        GetBoostsRecord();
        // Bar display needs the counts and flags loaded first.
        UpdateAllBoosterStatus();
        // Saves the layout Y once so ShowWindow can re-offset from it each time.
        origShowPosY = SHOW_POS_Y;
    }

    public void ResetAllBoosters()
    {
        _boost1Pressed = false;
        _boost2Pressed = false;
        _boost3Pressed = false;
        _boost4Pressed = false;
        _boost5Pressed = false;

        UpdateAllBoosterStatus();
    }

    /// <summary>
    /// Clicks are ignored while locked. An empty booster opens the purchase window instead of
    /// toggling. Pressing a booster clears the other pressed ones, and the background particle
    /// follows the pressed state.
    /// </summary>
    public void NotifyBoosterClicked(int bIndex)
    {
        if (bIndex == 1)
        {
            if (!IsBoostUnlock(1) )
            {
                return;
            }

            // A click during the training window closes it and shows the next tutorial banner,
            // before the count check.
            if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
            {
                MessageWindow.GetInstance().CloseBoostTrainingWindow();
                MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗元素来收集它", true, 1, 1);
            }

            if (Boost1Num <= 0)
            {
                MusicManager.GetInstance().PlayButtonClickSound();
                MessageWindow.GetInstance().ShowBoostPurchaseWindow(1);
                return;
            }

            {
                _boost1Pressed = !_boost1Pressed;
                if (_boost1Pressed)
                {
                    _boost2Pressed = false;
                    _boost3Pressed = false;
                    _boost4Pressed = false;
                    GameEngine.GetInstance().ShowGameBackgroundParticle();
                    MessageWindow.GetInstance().ShowTouchToUseWindow();
                }
                else
                {
                    GameEngine.GetInstance().HideGameBackgroundParticle();
                }
                
            }
         }
        if (bIndex==2)
        {
            if (!IsBoostUnlock(2) )
            {
                return;
            }
            if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
            {
                MessageWindow.GetInstance().CloseBoostTrainingWindow();
                MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗元素来收集那一行", true, 1, 1);
            }

            if (Boost2Num <= 0)
            {
                MusicManager.GetInstance().PlayButtonClickSound();
                MessageWindow.GetInstance().ShowBoostPurchaseWindow(2);
                return;
            }

            {
                _boost2Pressed = !_boost2Pressed;
                if (_boost2Pressed)
                {
                    _boost1Pressed = false;
                    _boost3Pressed = false;
                    _boost4Pressed = false;
                    GameEngine.GetInstance().ShowGameBackgroundParticle();
                    MessageWindow.GetInstance().ShowTouchToUseWindow();
                }
                else
                {
                    GameEngine.GetInstance().HideGameBackgroundParticle();
                }


            }
        }
        if (bIndex==3)
        {
            if (!IsBoostUnlock(3) )
            {
                return;
            }
            if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
            {
                MessageWindow.GetInstance().CloseBoostTrainingWindow();
                MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗元素来收集所有同色的那些元素", true, 1, 1);
            }

            if (Boost3Num <= 0)
            {
                MusicManager.GetInstance().PlayButtonClickSound();
                MessageWindow.GetInstance().ShowBoostPurchaseWindow(3);
                return;
            }

            {
                _boost3Pressed = !_boost3Pressed;
                if (_boost3Pressed)
                {
                    _boost1Pressed = false;
                    _boost2Pressed = false;
                    _boost4Pressed = false;
                    GameEngine.GetInstance().ShowGameBackgroundParticle();
                    MessageWindow.GetInstance().ShowTouchToUseWindow();
                }
                else
                {
                    GameEngine.GetInstance().HideGameBackgroundParticle();
                }


            }
        }
        if (bIndex==4)
        {
            if (!IsBoostUnlock(4) )
            {
                return;
            }
            if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
            {
                MessageWindow.GetInstance().CloseBoostTrainingWindow();
                MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗元素来来使用", true, 1, 1);
            }

            if (Boost4Num <= 0)
            {
                MusicManager.GetInstance().PlayButtonClickSound();
                MessageWindow.GetInstance().ShowBoostPurchaseWindow(4);
                return;
            }

            {
                _boost4Pressed = !_boost4Pressed;
                if (_boost4Pressed)
                {
                    _boost1Pressed = false;
                    _boost2Pressed = false;
                    _boost3Pressed = false;
                    GameEngine.GetInstance().ShowGameBackgroundParticle();
                    MessageWindow.GetInstance().ShowTouchToUseWindow();
                }
                else
                {
                    GameEngine.GetInstance().HideGameBackgroundParticle();
                }


            }
        }

        if (bIndex==5)
        {
            if (!IsBoostUnlock(5) )
            {
                return;
            }

            // Booster 5 is ignored when no moves remain and is used at once with no press state.
            if (StageManager.GetInstance().StageMoves <= 0)
            {
                return;
            }

            if (Boost5Num <= 0)
            {
                MusicManager.GetInstance().PlayButtonClickSound();
                MessageWindow.GetInstance().ShowBoostPurchaseWindow(5);
                return;
            }

            {
                {
                    GameEngine.GetInstance().InvokeMagicBoosterAt(5,0,0,0);
                    UseBoost(5);
                }
            }

        }

        UpdateAllBoosterStatus();
    }

    /// <summary>
    /// Booster 5 gets no training window. Each hint is marked at once so it shows only once.
    /// </summary>
    public void CheckBoostHint()
    {
        if (UserManager.GetInstance().Stage == BOOST_1_UNLOCK_LEVEL && !IsBoostHintted(1))
        {
            MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“魔棒”来使用", -195, -345);
            SetBoostHintted(1);
        }
        if (UserManager.GetInstance().Stage == BOOST_2_UNLOCK_LEVEL && !IsBoostHintted(2))
        {
            MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“收割机”来使用", -80, -345);
            SetBoostHintted(2);
        }
        if (UserManager.GetInstance().Stage == BOOST_3_UNLOCK_LEVEL && !IsBoostHintted(3))
        {
            MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“五彩箭”来使用", 35, -345);
            SetBoostHintted(3);
        }
        if (UserManager.GetInstance().Stage == BOOST_4_UNLOCK_LEVEL && !IsBoostHintted(4))
        {
            MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“收获+1”来使用", 150, -345);
            SetBoostHintted(4);
        }
    }

    /// <summary>
    /// Only boosters 1 to 4 have a selected state; all five show their count and lock.
    /// </summary>
    public void UpdateAllBoosterStatus()
    {
        if (_boost1Pressed)
        {

            boosterScripts[0].SetSelected(true);
        }
        else
        {
            boosterScripts[0].SetSelected(false);
        }

        if (_boost2Pressed)
        {
            boosterScripts[1].SetSelected(true);
        }
        else
        {
            boosterScripts[1].SetSelected(false);
        }

        if (_boost3Pressed)
        {
            boosterScripts[2].SetSelected(true);
        }
        else
        {
            boosterScripts[2].SetSelected(false);
        }

        if (_boost4Pressed)
        {
            boosterScripts[3].SetSelected(true);
        }
        else
        {
            boosterScripts[3].SetSelected(false);
        }

        boosterScripts[0].SetNumber(_boost1Num);
        boosterScripts[1].SetNumber(_boost2Num);
        boosterScripts[2].SetNumber(_boost3Num);
        boosterScripts[3].SetNumber(_boost4Num);
        boosterScripts[4].SetNumber(_boost5Num);
        boosterScripts[0].SetLock( !IsBoostUnlock(1));
        boosterScripts[1].SetLock( !IsBoostUnlock(2));
        boosterScripts[2].SetLock( !IsBoostUnlock(3));
        boosterScripts[3].SetLock( !IsBoostUnlock(4));
        boosterScripts[4].SetLock( !IsBoostUnlock(5));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static GameBottomBannerView GetInstance()
    {
        return _instance;
    }

    private float HIDE_POS_Y = -1250;
    private float SHOW_POS_Y = -955;

    public void HideWindow()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, HIDE_POS_Y, transform.localPosition.z), "time", tweenTime, "islocal", true, "onComplete", "OnWindowHideComplete", "onCompleteTarget", gameObject));
    }

    private void OnWindowHideComplete()
    {
        
    }

    public float tweenTime = 1f;
    public void ShowWindow()
    {
        UpdateAllBoosterStatus();
        // Moves the bar down by half the screen height beyond 960 UI units. Example: 1136 UI units
        // gives 1136 - 960 = 176, so the bar sits 88 lower.
        SHOW_POS_Y = origShowPosY - ((Screen.height * MyUIRoot.GetInstance().UICameraSize() - 960) / 2f);
        // Raises the bar 42 units to clear the ad banner.
        if(AdBannerManager.WillDisplayAD())SHOW_POS_Y+=42;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, SHOW_POS_Y, transform.localPosition.z), "time", tweenTime, "islocal", true, "onComplete", "OnWindowShowComplete", "onCompleteTarget", gameObject));
    }
    private void OnWindowShowComplete()
    {
        
    }
}
