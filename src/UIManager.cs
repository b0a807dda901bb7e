using UnityEngine;

/// <summary>
/// Switches screens with a fade. ShowView fades the mask to black and stores the target. When that
/// finishes, ShowViewEx swaps views and fades back out, then OnCameraFadeOutComplete runs per-view
/// hooks.
/// </summary>
public class UIManager : MonoBehaviour
{
	public bool NewGameFlag
	{
		get
		{
			return this.newGameFlag;
		}
		set
		{
			this.newGameFlag = value;
		}
	}

	private void Start()
	{
		this._uiRoot = GameObject.Find("UI2DRoot");
		this._camera = (this._uiRoot.transform.Find("Camera").GetComponent(typeof(Camera)) as Camera);
		this._uiCamera = (this._uiRoot.transform.Find("Camera").GetComponent(typeof(UICamera)) as UICamera);
		UIManager._instance = this;
		this._camera.transform.localPosition = new Vector3(0f, 0f, 0f);
		// _pendingView is set before the splash screen shows, so the fade-out hooks run for view
		// 13.
		this._pendingView = 13;
		this.ShowViewEx(13);
		IAPConnection.GetInstance().CheckUnfinishedOrders();
	}

	private void Update()
	{
	}

	public void OnGameTweenComplete()
	{
		Debug.Log("OnGameTweenComplete  start");
	}

	public UICamera GetUICamera()
	{
		return this._uiCamera;
	}

	public static UIManager GetInstance()
	{
		return UIManager._instance;
	}

	public Camera GetCamera()
	{
		return this._camera;
	}

	/// <summary>
	/// Inactive views are also moved far off screen. The main view is moved but stays active, which
	/// keeps the map objects alive.
	/// </summary>
	private void HideAllViews()
	{
		if (this._stageVector != null)
		{
			this._stageVector.transform.localPosition = new Vector3(5000f, 5000f, 0f);
			this._stageVector.gameObject.SetActive(false);
		}
		if (this._splashView != null)
		{
			this._splashView.transform.localPosition = new Vector3(0f, -2272f, 0f);
			this._splashView.gameObject.SetActive(false);
		}
		if (this._mainView != null)
		{
			this._mainView.transform.localPosition = new Vector3(2272f, 2272f, 0f);
		}
		if (this._aboutView != null)
		{
			this._aboutView.gameObject.SetActive(false);
			this._aboutView.transform.localPosition = new Vector3(1136f, 0f, 0f);
		}
		if (this._stageView != null)
		{
			this._stageView.gameObject.SetActive(false);
			this._stageView.transform.localPosition = new Vector3(-1136f, -1136f, 0f);
		}
		if (this._gameView != null)
		{
			this._gameView.gameObject.SetActive(false);
			this._gameView.transform.localPosition = new Vector3(0f, 1136f, 0f);
		}
		if (this._boostView != null)
		{
			this._boostView.gameObject.SetActive(false);
			this._boostView.transform.localPosition = new Vector3(-1136f, 0f, 0f);
		}
		if (this._chapterView != null)
		{
			this._chapterView.gameObject.SetActive(false);
			this._chapterView.transform.localPosition = new Vector3(-2272f, 0f, 0f);
		}
		if (this._stagePassView != null)
		{
			this._stagePassView.gameObject.SetActive(false);
			this._stagePassView.transform.localPosition = new Vector3(-1136f, -1136f, 0f);
		}
		if (this._globalScoresView != null)
		{
			this._globalScoresView.gameObject.SetActive(false);
			this._globalScoresView.transform.localPosition = new Vector3(-1136f, -2272f, 0f);
		}
		if (this._moreAppView != null)
		{
			this._moreAppView.gameObject.SetActive(false);
			this._moreAppView.transform.localPosition = new Vector3(-2272f, -2272f, 0f);
		}
		if (this._gameOverView != null)
		{
			this._gameOverView.gameObject.SetActive(false);
			this._gameOverView.transform.localPosition = new Vector3(-3408f, -2272f, 0f);
		}
	}

	public void ShowViewEx(int viewIndex)
	{
		// The fade-out starts first, but the view swap below happens in the same frame while the
		// mask is still black.
		iTween.ColorTo(this._cameraMask.gameObject, iTween.Hash(new object[]
		{
			"color",
			new Color(0f, 0f, 0f, 0f),
			"time",
			this._cameraFadeTweenTime,
			"onComplete",
			"OnCameraFadeOutComplete",
			"onCompleteTarget",
			base.gameObject
		}));
		this.HideAllViews();
		switch (viewIndex)
		{
		case 1:
		{
			this._mainView.gameObject.SetActive(true);
			this._mapObjs.SetActive(true);
			this._mainView.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (BackgroundPanel.GetInstance() != null)
			{
				BackgroundPanel.GetInstance().ShowMapBg();
			}
			if (MapPanel.GetInstance() != null)
			{
				// Centres the map one stage past the highest one cleared.
				MapPanel.GetInstance().GoStage(StageManager.HighestStage + 1);
			}
			MainView.GetInstance().ResetPos();
			break;
		}
		case 2:
			this._gameView.gameObject.SetActive(true);
			this._mainView.gameObject.SetActive(false);
			this._mapObjs.SetActive(false);
			this._gameView.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (StageManager.GetInstance().StageMode == 13)
			{
				MusicManager.GetInstance().PlayBGM(1, 36);
			}
			else
			{
				MusicManager.GetInstance().PlayBGM(2, 100);
			}
			if (BackgroundPanel.GetInstance() != null)
			{
				BackgroundPanel.GetInstance().ShowGameBg();
			}
			MyUIRoot.GetInstance().ResetGameEnginePos();
			if (GameBackgroundSprite.GetInstance() != null)
			{
				GameBackgroundSprite.GetInstance().SetRandomSprite();
			}
			GameView.GetInstance().GameStartFromStage(UserManager.GetInstance().Stage);
			break;
		case 3:
			break;
		case 4:
			this._aboutView.gameObject.SetActive(true);
			this._aboutView.transform.localPosition = new Vector3(0f, 0f, 0f);
			AutoScrollLabel.GetInstance().ScrollFromStart();
			break;
		case 6:
			this._boostView.gameObject.SetActive(true);
			this._boostView.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 7:
			this._chapterView.gameObject.SetActive(true);
			this._chapterView.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (BackgroundPanel.GetInstance() != null)
			{
				BackgroundPanel.GetInstance().ShowMainBg();
			}
			break;
		case 8:
			this._stagePassView.gameObject.SetActive(true);
			this._stagePassView.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 9:
			this._globalScoresView.gameObject.SetActive(true);
			this._globalScoresView.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 10:
			this._moreAppView.gameObject.SetActive(true);
			this._moreAppView.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 11:
			this._gameOverView.gameObject.SetActive(true);
			this._gameOverView.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case 13:
			this._splashView.gameObject.SetActive(true);
			this._splashView.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (BackgroundPanel.GetInstance() != null)
			{
				BackgroundPanel.GetInstance().ShowMainBg();
			}
			break;
		case 14:
			this._stageVector.gameObject.SetActive(true);
			this._stageVector.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (BackgroundPanel.GetInstance() != null)
			{
				BackgroundPanel.GetInstance().ShowMainBg();
			}
			break;
		}
	}

	/// <summary>
	/// Returns the requested view, which can be one whose fade has not finished yet.
	/// </summary>
	public int CurrentView()
	{
		return this._pendingView;
	}

	public void OnCameraFadeInComplete()
	{
		this.ShowViewEx(this._pendingView);
	}

	public bool TweenToNextStageFlag
	{
		get
		{
			return this._tweenToNextStageFlag;
		}
		set
		{
			this._tweenToNextStageFlag = value;
		}
	}

	public void CheckUserNotify()
	{
		if (DailyBonusManager.GetInstance().HaveBonusItemCanCheck() && !MainView.GetInstance().IsStagePassViewShow())
		{
			Debug.Log("CheckUserNotify   ShowDailyBonusWindow");
			MessageWindow.GetInstance().ShowDailyBonusWindow();
		}
		else if (LimitTimeProductManager.GetInstance().IsOfferEnable() && !LimitTimeProductManager.GetInstance().OfferNotifyed && !MainView.GetInstance().IsStagePassViewShow())
		{
			Debug.Log("CheckUserNotify   ShowLimitOfferWindow");
			LimitTimeProductManager.GetInstance().OfferNotifyed = true;
			MessageWindow.GetInstance().ShowLimitOfferWindow();
		}
	}

	public void OnCameraFadeOutComplete()
	{
		// When coming back from a cleared stage, the results panel is loaded now that the screen
		// is visible.
		if (this._pendingView == 1)
		{
			if (MainView.GetInstance().IsStagePassViewShow())
			{
				StagePassPanel.GetInstance().PanelLoaded();
				PlayGameButton.GetInstance().ResetHeartBullet();
			}
			MapPanel.GetInstance().UpdateAllStageStatus();
			this.CheckUserNotify();
			MainView.GetInstance().ResetPos();
		}
		if (this._pendingView == 1)
		{
			// If the player moved past the highest stage and no next-stage tween is flagged, the
			// map only recentres when nothing has been cleared yet. Otherwise it always jumps to
			// the next stage.
			if (UserManager.GetInstance().Stage > StageManager.HighestStage && !this.TweenToNextStageFlag)
			{
				if (StageManager.HighestStage == 0)
				{
					FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage + 1);
					MapPanel.GetInstance().GoStage(StageManager.HighestStage + 1);
				}
			}
			else
			{
				FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage + 1);
				MapPanel.GetInstance().GoStage(StageManager.HighestStage + 1);
			}
		}
		if (this._pendingView == 13)
		{
			GameEngine.GetInstance().NotifySplashViewShowed();
			// The ad banner is told only on the first splash display of this session.
			if (!this.viewLoaded)
			{
				this.viewLoaded = true;
				AdBannerManager.GetInstance().NotifySplashViewShowed();
			}
		}
		if (this._pendingView == 1)
		{
			GameEngine.GetInstance().NotifyMapViewShowed();
		}
		if (this._pendingView == 2)
		{
			GameEngine.GetInstance().NotifyGameViewShowed();
		}
	}

	/// <summary>
	/// Only starts the fade to black. The actual switch waits for OnCameraFadeInComplete, one
	/// _cameraFadeTweenTime later.
	/// </summary>
	public void ShowView(int viewIndex)
	{
		iTween.ColorTo(this._cameraMask.gameObject, iTween.Hash(new object[]
		{
			"color",
			new Color(0f, 0f, 0f, 1f),
			"time",
			this._cameraFadeTweenTime,
			"onComplete",
			"OnCameraFadeInComplete",
			"onCompleteTarget",
			base.gameObject
		}));
		this._pendingView = viewIndex;
		if (this._pendingView == 1)
		{
			// The main view is activated early so it exists when ShowViewEx runs.
			this._mainView.gameObject.SetActive(true);
		}
	}

	public float tweenTime;

	public UIPanel _mainView;

	public GameObject _mapObjs;

	public UIPanel _aboutView;

	public GameObject _stageView;

	public GameObject _gameView;

	public UIPanel _boostView;

	public UIPanel _chapterView;

	public GameObject _stagePassView;

	public UIPanel _globalScoresView;

	public UIPanel _moreAppView;

	public UIPanel _gameOverView;

	public GameObject _splashView;

	public GameObject _stageVector;

	public GameObject _cameraMask;

	public const int VIEW_MAIN = 1;

	public const int VIEW_GAME = 2;

	public const int VIEW_CHART = 3;

	public const int VIEW_ABOUT = 4;

	public const int VIEW_STORE = 5;

	public const int VIEW_BOOST = 6;

	public const int VIEW_CHAPTER = 7;

	public const int VIEW_STAGE_PASS = 8;

	public const int VIEW_GLOBAL_SCORES = 9;

	public const int VIEW_MORE_APP = 10;

	public const int VIEW_GAME_OVER = 11;

	public const int VIEW_STAGE = 12;

	public const int VIEW_SPLASH = 13;

	public const int VIEW_STAGE_VECTOR = 14;

	private int _pendingView;

	private static UIManager _instance;

	private int _currentWindowState;

	private GameObject _uiRoot;

	private Camera _camera;

	private UICamera _uiCamera;

	public float _cameraFadeTweenTime = 1f;

	private bool newGameFlag = true;

	private bool _tweenToNextStageFlag;

	private int launchCheckDailyBonus;

	private bool viewLoaded;
}
