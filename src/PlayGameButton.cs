using System.Collections;
using UnityEngine;

/// <summary>
/// Spends a life and flies a heart to the shadow spot, then starts the stage.
/// </summary>
public class PlayGameButton : MonoBehaviour
{
    static PlayGameButton _instance;
    public UISprite _lifeHeartBulletSprite;
    public GameObject _lifeHeartStartObj, _lifeHeartShadowObj;
    private bool _startGamingFlag, _lifeHeartFlying;
    private Vector3 _lifeHeartOrigPos;
    public const int HEART_FLY_FRAMES = 45;
    private int heartFlyFrameIndex;
    private const float FLY_UP_TWEEN_TIME = 1.1f;

    public static PlayGameButton GetInstance()
    {
        return _instance;
    }

    public bool LifeHeartFlying
    {
        set { _lifeHeartFlying = value; }
    }


    void Start()
    {
        _lifeHeartBulletSprite.alpha = 0;
        _instance = this;
    }

    /// <summary>
    /// Each frame the heart moves 1/(frames left) of the remaining gap, so it lands exactly on the
    /// last frame. For example, 45 frames from the start it moves 1/45, then 1/44 of what is left.
    /// </summary>
    void Update()
    {
        if (_lifeHeartFlying)
        {
            if (heartFlyFrameIndex >= HEART_FLY_FRAMES)
            {
                _lifeHeartFlying = false;
                StartCoroutine("StartGameCo");
                return;
            }

            Vector3 diffV = (_lifeHeartShadowObj.transform.position -
                             _lifeHeartBulletSprite.transform.position);
            // Frames left is never zero here, because the check above returns first once the count
            // reaches 45.
            diffV /= (HEART_FLY_FRAMES - heartFlyFrameIndex);
            _lifeHeartBulletSprite.transform.position += diffV;

            heartFlyFrameIndex++;
        }
    }

    /// <summary>
    /// The flag blocks clicks during the 0.2 s pause before the stage loads.
    /// </summary>
    IEnumerator StartGameCo()
    {
        _startGamingFlag = true;
        yield return new WaitForSeconds(0.2f);
        StageManager.GetInstance().GotoStage(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView(2);
        _startGamingFlag = false;
    }

    void OnClick()
    {

        MusicManager.GetInstance().PlayButtonClickSound();
        // Clicks during the flight or the start delay are ignored, so a second life is not spent.
        if (_lifeHeartFlying || _startGamingFlag)
        {
            return;
        }

        if (LifeManager.GetInstance().CurrentLives <= 0)
        {
            MessageWindow.GetInstance().PurchaseLife();
            return;
        }

        // Boss stages take no life here and open the boss selector instead.
        if (StageManager.GetInstance().StageMode == StageManager.MODE_BOSS)
        {
            MainView.GetInstance().HideStageView();
            MessageWindow.GetInstance().ShowBossSelectorWindow();
        }
        else
        {
            // The life is spent before the flight starts.
            LifeManager.GetInstance().UseLife();
            _lifeHeartOrigPos = _lifeHeartBulletSprite.transform.position;
            _lifeHeartBulletSprite.alpha = 1f;
            _lifeHeartBulletSprite.transform.position = _lifeHeartStartObj.transform.position;
            _lifeHeartFlying = true;
            heartFlyFrameIndex = 0;
        }
    }

    public void ResetHeartBullet()
    {
        _lifeHeartBulletSprite.alpha = 0;
    }

    void FlyUpTweenCompleteHandle()
    {
        StageManager.GetInstance().GotoStage(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView(2);
    }

}
