using UnityEngine;

/// <summary>
/// Controls the map screen layout, the slide-in stage view, the stage pass view and the dim
/// background.
/// </summary>
public class MainView : MonoBehaviour
{
    static MainView _instance;
    public UISprite blackBg; 
    public GameObject stageViewObj, stagePassObj, topObjs, bottomObjs;
    /// <summary>
    /// Each slide leg takes this long, so a full show or hide of the stage view takes twice this.
    /// </summary>
    public const float STAGE_VIEW_TWEEN_TIME = 0.2f;
    private bool stageViewShow, stagePassShow;
    private const int HIDE_OFFSET_X = 800;
    private float tweenTime = 0.66f;
    private float boundValue = 20f;
    private Vector3 origPosTop, origPosBottom;
    public static MainView GetInstance()
    {
        return _instance;
    }

    void Start()
    {
        _instance = this;
        // The original positions must be captured before ResetPos, which offsets from them.
        HideBlackBg();
        origPosTop = topObjs.transform.localPosition;
        origPosBottom = bottomObjs.transform.localPosition;
        ResetPos();
    }

    void Update()
    {

    }

    /// <summary>
    /// Pushes the top and bottom bars apart by half the screen height beyond 960 UI units. For
    /// example, 1136 units gives 88 each. The bottom bar is raised 85 more when an ad banner will
    /// show.
    /// </summary>
    public void ResetPos()
    {
        float extraHeight = (Screen.height * MyUIRoot.GetInstance().UICameraSize() - 960) / 2f;
        topObjs.transform.localPosition = new Vector3(topObjs.transform.localPosition.x, origPosTop.y + extraHeight, topObjs.transform.localPosition.z);
        bottomObjs.transform.localPosition = new Vector3(bottomObjs.transform.localPosition.x, origPosBottom.y - extraHeight + (AdBannerManager.WillDisplayAD() ? 85 : 0), bottomObjs.transform.localPosition.z);
    }
    /// <summary>
    /// Slides in from the left, overshoots 20 units to the right, then settles at 0.
    /// </summary>
    public void ShowStageView()
    {
        stageViewShow = true;
        PlayGameButton.GetInstance().ResetHeartBullet();
        ShowBlackBg(0.6f);
        JMBoosterPanel.GetInstance().UpdateAllBoosterStatus();
        stageViewObj.transform.localPosition = new Vector3(-HIDE_OFFSET_X, 0, stageViewObj.transform.localPosition.z);
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position", new Vector3(boundValue, 0, stageViewObj.transform.localPosition.z), "time", STAGE_VIEW_TWEEN_TIME
            , "islocal", true
            , "onComplete", "ShowStageViewTweenComplete1", "onCompleteTarget", gameObject));
    }

    void ShowStageViewTweenComplete1()
    {
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position", new Vector3(0, 0, stageViewObj.transform.localPosition.z), "time", STAGE_VIEW_TWEEN_TIME,
            "islocal", true, "onComplete", "ShowStageViewTweenComplete2", "onCompleteTarget", gameObject));
    }

    void ShowStageViewTweenComplete2()
    {

    }

    /// <summary>
    /// Repeated calls are ignored while the view is already hidden.
    /// </summary>
    public void HideStageView()
    {
        if (!stageViewShow)
        {
            return;
        }

        stageViewShow = false;
        HideBlackBg();
        // Backs up 20 units to the left first, then slides out to the right.
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position", new Vector3(-boundValue, 0, stageViewObj.transform.localPosition.z), "time", STAGE_VIEW_TWEEN_TIME,
            "islocal", true, "onComplete", "HideStageViewTweenComplete1", "onCompleteTarget", gameObject));
    }

    void HideStageViewTweenComplete1()
    {
        iTween.MoveTo(stageViewObj.gameObject, iTween.Hash("position", new Vector3(HIDE_OFFSET_X, 0, stageViewObj.transform.localPosition.z), "time", STAGE_VIEW_TWEEN_TIME,
            "islocal", true, "onComplete", "HideStageViewTweenComplete2", "onCompleteTarget", gameObject));
    }

    void HideStageViewTweenComplete2()
    {
        // After the slide the view is parked far off-screen at 1136,-1136.
        stageViewObj.transform.localPosition = new Vector3(1136, -1136, stageViewObj.transform.localPosition.z);
    }

    public bool IsStageViewShow()
    {
        return stageViewShow;
    }
    public void ShowStagePassView()
    {
        stagePassShow = true;
        stagePassObj.transform.localPosition = new Vector3(0, 0, stagePassObj.transform.localPosition.z);
    }

    public void HideStagePassView()
    {
        stagePassShow = false;
        stagePassObj.transform.localPosition = new Vector3(-1136, -1136, stagePassObj.transform.localPosition.z);
    }

    public bool IsStagePassViewShow()
    {
        return stagePassShow;
    }
    /// <summary>
    /// The argument a sets the dim level, from 0 for clear to 1 for opaque.
    /// </summary>
    public void ShowBlackBg(float a)
    {
        blackBg.gameObject.SetActive(true);
        blackBg.alpha = a;
    }

    public void HideBlackBg()
    {
        blackBg.gameObject.SetActive(false);
    }
}
