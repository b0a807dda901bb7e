using UnityEngine;

/// <summary>
/// Countdown slider and label. Times are passed in milliseconds elapsed, with totalTime in seconds.
/// </summary>
public class GameClock : MonoBehaviour
{
    private static GameClock _instance;
    private UIFilledSprite _fillSprite;
    private UISlider _slider;
    private UILabel _timeLabel;
    private int _lastSecond;
    // Use this for initialization
    void Start()
    {
        _instance = this;
        _timeLabel = (transform.Find("Label").GetComponent(typeof(UILabel)) as UILabel);
        _timeLabel.text = "0";
        _slider = GetComponent(typeof(UISlider)) as UISlider;

        _lastSecond = 60;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static GameClock GetInstance()
    {
        return _instance;
    }

    public void UpdateTime(double mSecs, int totalTime)
    {
        // The slider drains from 1 to 0. Example: 15000 ms of 60 s gives 0.75.
        _slider.sliderValue = 1 - (float)(mSecs / (totalTime * 1000));

        int curSecond = totalTime - (int)Mathf.Floor((float)(mSecs / 1000));
        // Seconds are not zero-padded: 65 remaining shows as "1:5".
        _timeLabel.text = (curSecond/60).ToString() + ":" + ((curSecond )%60).ToString();
    }

    /// <summary>
    /// Updates the slider only, leaving the label untouched.
    /// </summary>
    public void UpdateTimeEx(double mSecs, int totalTime)
    {
        _slider.sliderValue = 1 - (float)(mSecs / (totalTime * 1000));
    }
}
