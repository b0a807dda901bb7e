/*
 * Lazily created singleton that keeps the player's lives. Starting a stage uses a life and a
 * victory gives it back, so a failed stage costs one. Below the maximum, one life comes back every
 * LIFE_ADD_MINUTES, counted from the saved start of the current wait; the wait starts when lives
 * drop below the maximum. Within the first hour after the first start of the game a failed stage
 * costs nothing. Lives, maximum, wait start, first start and the first-fail hint flag are kept in
 * PlayerPrefs; times are written with DateTime.ToString and read back with DateTime.Parse.
 */
using UnityEngine;
using System;

public class LifeManager {
    static LifeManager _instance;

    const string LIVES_RECORD = "LivesRecord";
    const string MAX_LIVES_RECORD = "MaxLivesRecord";
    const string LIFE_WAIT_TIME_RECORD = "LifeWaitTimeRecord";
    const string FIRST_START_TIME_RECORD = "FirstStartTimeRecord";
    const string FIRST_FAILED_TRAINED_RECORD = "FirstFailedTrainedRecord";

    public const int DEFAULT_MAX_LIVES = 5;
    public const int LIFE_ADD_MINUTES = 30;
    public const int FREE_FAIL_MINUTES = 60;

    int _lives;
    int _maxLives;
    DateTime _waitStartTime;
    DateTime _firstStartTime;

    private LifeManager() {
        Init();
    }

    public static LifeManager GetInstance() {
        if (_instance == null) {
            _instance = new LifeManager();
        }
        return _instance;
    }

    void Init() {
        _maxLives = PlayerPrefs.GetInt(MAX_LIVES_RECORD, DEFAULT_MAX_LIVES);
        _lives = PlayerPrefs.GetInt(LIVES_RECORD, _maxLives);
        string wait = PlayerPrefs.GetString(LIFE_WAIT_TIME_RECORD, string.Empty);
        _waitStartTime = wait.Equals(string.Empty) ? DateTime.Now : DateTime.Parse(wait);
        // No first start saved means this is the first start: it is saved now.
        string first = PlayerPrefs.GetString(FIRST_START_TIME_RECORD, string.Empty);
        _firstStartTime = first.Equals(string.Empty) ? DateTime.Now : DateTime.Parse(first);
        Flush();
    }

    void Flush() {
        PlayerPrefs.SetInt(LIVES_RECORD, _lives);
        PlayerPrefs.SetInt(MAX_LIVES_RECORD, _maxLives);
        PlayerPrefs.SetString(LIFE_WAIT_TIME_RECORD, _waitStartTime.ToString());
        PlayerPrefs.SetString(FIRST_START_TIME_RECORD, _firstStartTime.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds the lives that came back since the wait started, e.g. 65 minutes with 2 of 5 lives
    /// gives 4, and the wait for the fifth started 60 minutes after the old start.
    /// </summary>
    void RegenerateLives() {
        if (_lives >= _maxLives) {
            return;
        }
        int n = (int)(DateTime.Now - _waitStartTime).TotalMinutes / LIFE_ADD_MINUTES;
        if (n > 0) {
            _lives = Math.Min(_lives + n, _maxLives);
            _waitStartTime = _waitStartTime.AddMinutes(n * LIFE_ADD_MINUTES);
            Flush();
        }
    }

    /// <summary>
    /// Lives are kept between 0 and the maximum. Coming down from full starts the wait now.
    /// </summary>
    void SetLives(int lives, int maxLives) {
        if (_lives >= _maxLives) {
            _waitStartTime = DateTime.Now;
        }
        _maxLives = maxLives;
        _lives = Math.Max(0, Math.Min(lives, maxLives));
        Flush();
    }

    public int CurrentLives {
        get {
            RegenerateLives();
            return _lives;
        }
    }

    public int MaxLives {
        get { return _maxLives; }
    }

    public void UseLife() {
        SetLives(CurrentLives - 1, _maxLives);
    }

    public void AddLife() {
        AddLife(1);
    }

    public void AddLife(int n) {
        SetLives(CurrentLives + n, _maxLives);
    }

    public void RefillLives() {
        SetLives(_maxLives, _maxLives);
    }

    /// <summary>
    /// Raises the maximum and fills every life.
    /// </summary>
    public void ExpandMaxLivesTo(int maxLives) {
        SetLives(maxLives, maxLives);
    }

    public void SetMaxLivesTo(int maxLives) {
        SetLives(CurrentLives, maxLives);
    }

    /// <summary>
    /// "mm:ss" until the next life comes back, or the full text.
    /// </summary>
    public string GetTimeSinceLastGame() {
        if (CurrentLives >= _maxLives) {
            return MessageWindow.MESSAGE_LIFE_FULL;
        }
        TimeSpan left = _waitStartTime.AddMinutes(LIFE_ADD_MINUTES) - DateTime.Now;
        return left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
    }

    /// <summary>
    /// "hh:mm:ss" until every life is back, or the full text.
    /// </summary>
    public string GetTimeSinceLastGameEx() {
        if (CurrentLives >= _maxLives) {
            return MessageWindow.MESSAGE_LIFE_FULL;
        }
        TimeSpan left = _waitStartTime.AddMinutes(LIFE_ADD_MINUTES * (_maxLives - _lives)) - DateTime.Now;
        return ((int)left.TotalHours).ToString("00") + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
    }

    /// <summary>
    /// The life used at the start of the failed stage is given back within the first hour.
    /// </summary>
    public void NotifyStageFailed() {
        if (IsFirstFailling()) {
            AddLife();
        }
    }

    public bool IsFirstFailling() {
        return (DateTime.Now - _firstStartTime).TotalMinutes < FREE_FAIL_MINUTES;
    }

    public bool IsFirstFailedTrained() {
        return PlayerPrefs.GetInt(FIRST_FAILED_TRAINED_RECORD, 0) == 1;
    }

    public void SetFirstFailedTrained() {
        PlayerPrefs.SetInt(FIRST_FAILED_TRAINED_RECORD, 1);
        PlayerPrefs.Save();
    }
}
