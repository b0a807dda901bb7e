/*
 * Tracks two timers from timestamps kept in PlayerPrefs: a daily share that is ready again once
 * the calendar day changes, and a free-continue window of FREE_CONTINUE_REWARD_TIME minutes from
 * its start. Start registers the instance and loads both timestamps; each frame Update recomputes
 * the ready flags and the hour, minute and second fields that the string getters format.
 * Timestamps are written with DateTime.ToString and read back with DateTime.TryParse.
 */
using UnityEngine;
using System;

public class ShareManager : MonoBehaviour {

    private static ShareManager _instance;

    public const int FREE_CONTINUE_REWARD_TIME = 30;

    public const string DAILY_SHARE_TIME_PREFIX = "DailyShareTimePrefix";
    public const string FREE_CONTINUE_TIME_PREFIX = "FreeContinueTimePrefix";

    private bool isShareReady;

    private bool isFreeContinue;

    private System.DateTime shareTime;

    private System.DateTime freeContinueStartTime;

    private int nextTimeH;
    private int nextTimeM;
    private int nextTimeS;

    private int nextFREECTimeH;
    private int nextFREECTimeM;
    private int nextFREECTimeS;

    public bool IsShareReady
    {
        get { return isShareReady; }
    }

    public bool IsFreeContinue
    {
        get { return isFreeContinue; }
    }

    public string GetFreeContinueTimeString()
    {
        return string.Empty + nextFREECTimeH.ToString("00") + ":" + nextFREECTimeM.ToString("00") + ":" + nextFREECTimeS.ToString("00");
    }

    public string GetLeftTimeString()
    {
        return string.Empty + nextTimeH.ToString("00") + ":" + nextTimeM.ToString("00") + ":" + nextTimeS.ToString("00");
    }

    /// <summary>
    /// Writes a year-2000 timestamp for both timers, so the next Update finds the share ready and
    /// the free-continue window long over.
    /// </summary>
    public void ResetTimeRecord()
    {
        shareTime = new System.DateTime (2000, 1, 1);
        freeContinueStartTime = new System.DateTime (2000, 1, 1);
        PlayerPrefs.SetString(DAILY_SHARE_TIME_PREFIX, shareTime.ToString());
        PlayerPrefs.SetString(FREE_CONTINUE_TIME_PREFIX, freeContinueStartTime.ToString());
        PlayerPrefs.Save();

    }

    /// <summary>
    /// An empty or unreadable stored string means nothing was recorded; it falls back to the same
    /// year-2000 value that ResetTimeRecord writes.
    /// </summary>
    public void ReadTimeRecord()
    {
        string sts = PlayerPrefs.GetString(DAILY_SHARE_TIME_PREFIX, string.Empty);
        if (sts.Equals(string.Empty))
        {
            shareTime = new System.DateTime (2000, 1, 1);
        }
        else if (!System.DateTime.TryParse(sts, out shareTime))
        {
            shareTime = new System.DateTime (2000, 1, 1);
        }

        sts = PlayerPrefs.GetString(FREE_CONTINUE_TIME_PREFIX, string.Empty);
        if (sts.Equals(string.Empty))
        {
            freeContinueStartTime = new System.DateTime(2000, 1, 1);
        }
        else if (!System.DateTime.TryParse(sts, out freeContinueStartTime))
        {
            freeContinueStartTime = new System.DateTime(2000, 1, 1);
        }
    }

    /// <summary>
    /// Persists now as the window start and sets the countdown to 00:30:00 at once, before Update
    /// starts recomputing it.
    /// </summary>
    public void StartFreeContinue()
    {
        System.DateTime now = System.DateTime.Now;
        freeContinueStartTime = now;
        PlayerPrefs.SetString(FREE_CONTINUE_TIME_PREFIX, freeContinueStartTime.ToString());
        PlayerPrefs.Save ();

        isFreeContinue = true;

        nextFREECTimeH = 0;
        nextFREECTimeM = FREE_CONTINUE_REWARD_TIME;
        nextFREECTimeS = 0;
    }

    public void UpdateShareTime()
    {
        System.DateTime now = System.DateTime.Now;
        shareTime = now;

        PlayerPrefs.SetString(DAILY_SHARE_TIME_PREFIX, shareTime.ToString());
        PlayerPrefs.Save();

        // shareTime was just set to now, so the first branch runs: not ready with a zero
        // countdown, until Update recomputes the fields next frame.
        if (now.Year == shareTime.Year && now.Month == shareTime.Month && now.Day == shareTime.Day)
        {
            isShareReady = false;
            nextTimeH = nextTimeM = nextTimeS = 0;
        }
        else
        {
            isShareReady = true;
            nextTimeH = 23 - now.Hour;
            nextTimeM = 59 - now.Minute;
            nextTimeS = 60 - now.Second;
        }


    }

	// Use this for initialization
	void Start () {

        _instance = this;

        ReadTimeRecord();

	}

    /// <summary>
    /// Returns null until Start has run on the scene's instance.
    /// </summary>
    public static ShareManager GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Once a day the share refills the lives; the next share waits for the next day.
    /// </summary>
    public void ShareDailyLife()
    {
        if (isShareReady)
        {
            LifeManager.GetInstance().RefillLives();
            MessageWindow.GetInstance().ShowWarning(MessageWindow.MESSAGE_SHARE_REWARD);
            UpdateShareTime();
        }
    }
	
	// Update is called once per frame
	void Update () {

        DateTime now = System.DateTime.Now;

        // Same calendar day as the last share means not ready and a countdown to midnight, e.g.
        // 14:20:15 gives 09:39:45; any other day, including the year-2000 default, means ready.
        if (now.Year == shareTime.Year && now.Month == shareTime.Month && now.Day == shareTime.Day)
        {
            isShareReady = false;
            nextTimeH = 23 - now.Hour;
            nextTimeM = 59 - now.Minute;
            nextTimeS = 60 - now.Second;
            if (nextTimeS == 60) { nextTimeS = 0; nextTimeM++; }
            if (nextTimeM == 60) { nextTimeM = 0; nextTimeH++; }
        }
        else
        {
            isShareReady = true;
            nextTimeH = nextTimeM = nextTimeS = 0;
        }

        TimeSpan tspan = now.Subtract(freeContinueStartTime);

        double mins = tspan.TotalMinutes;
		
		// has 30 min free continue
		if (mins >= FREE_CONTINUE_REWARD_TIME)
		{
			isFreeContinue = false;
		}
		else 
		{
			isFreeContinue = true;
			nextFREECTimeH = 0;
            // E.g. 5 min 10 s after the start, minutes are 30-1-5=24 and seconds 60-10=50, shown
            // as 00:24:50.
            nextFREECTimeM = FREE_CONTINUE_REWARD_TIME - 1 - (int)now.Subtract(freeContinueStartTime).TotalMinutes;
			nextFREECTimeS = 60 - (int)(now.Subtract(freeContinueStartTime).TotalSeconds % 60);
			if (nextFREECTimeS == 60) { nextFREECTimeS = 0; nextFREECTimeM++; }
		}

	}
}
