using UnityEngine;

/// <summary>
/// Owns every pop-up, banner and tutorial hint. Each window is created as a child of this transform
/// and kept in its own field, so at most one of each kind exists at a time. The Show methods return
/// early while their window is still open.
/// </summary>
public class MessageWindow : MonoBehaviour {
	
	public GameObject messageWindowPrefab;
	
	public GameObject warningWindowPrefab;
	
	public GameObject purchaseDiamondsWindowPrefab;
	
	public GameObject purchaseCoinsWindowPrefab;
	
	public GameObject lifePurchaseWindowPrefab;
	
	public GameObject stageFailedWindowPrefab;
	
	public GameObject friendAppRequestWindowPrefab;
	
	public GameObject settingWindowPrefab;
	
	public GameObject houseAdWindowPrefab;
	
	public GameObject crossPromitionWindowPrefab;
	
	public GameObject miikWindowPrefab;
	
	public GameObject dailySpinWindowPrefab;
	
	public GameObject limitOfferWindowPrefab;
	
	public GameObject stageTargetBannerPrefab;
	
	public GameObject splashTimeBannerPrefab;
	
	public GameObject pauseWindowPrefab;
	
	public GameObject reviewWindowPrefab;
	
	public GameObject purchaseBoosterWindowPrefab;
	
	public GameObject trainingBoosterPrefab;
	
	public GameObject boostPurchasePrefab;
	
	public GameObject emailWindowPrefab;
	
	public GameObject firstPurchaseWindowPrefab;
	
	public GameObject fMessageWindowPrefab;
	
	public GameObject trainingWindowPrefab;
	
	public GameObject trainingWindowExPrefab;
	
	public GameObject trainingImageWindowExPrefab;
	
	public GameObject boostUnlockMessagePrefab;
	
	public GameObject boostTrainingPrefab;
	
	public GameObject bossStageSelectorWindowPrefab;
	
	public GameObject touchToUseWindowPrefab;
	
	public GameObject OutMovesWindowPrefab;
	
	public GameObject dailyBonusWindowPrefab;
	
	public GameObject bonusFlashWindowPrefab;
	
	public GameObject firstPurchaseFlashWindowPrefab;
	
	public GameObject christmasPurchaseWindowPrefab;
	
	public GameObject christmasPurchaseFlashWindowPrefab;
	
	public GameObject buyBoosterWindowPrefab;
	
	private GameObject _dialog;
	
	private GameObject _diamondPurchaseWindow;
	
	private GameObject _coinsPurchaseWindow;
	
	private GameObject _lifePurchaseWindow;
	
	private GameObject _stageFailedWindow;
	
	private GameObject _stagePlayDialog;
	
	private GameObject _friendAppRequestWindow;
	
	private GameObject _backupDialog;
	
	private GameObject _settingWindow;
	
	private GameObject _houseAdWindow;
	
	private GameObject _crossPromotionWindow;
	
	
	private GameObject _miikWindow;
	
	private GameObject _dailySpinWindow;
	
	
	private GameObject _LimitOfferWindow;
	
	private GameObject _stageTargetBanner;
	
	private GameObject _splashTimeBannerObject;
	
	private GameObject _pauseWindow;
	
	private GameObject _reviewWindow;
	
	private GameObject _boostPurchaseWindow;
	
	private GameObject _purchaseBoosterWindow;
	
	private GameObject _trainingBoosterWindow;
	
	private GameObject _emailWindow;
	
	private GameObject _firstPurchaseWindow;
	
	private GameObject _fMessageWindow;
	
	private GameObject _trainingWindow;
	
	private GameObject _boostUnlockMessageWindow;
	
	private GameObject _boostTrainingWindow;
	
	private GameObject _bossStageSelectorWindow;
	
	private GameObject _touchToUseWindow;
	
	private GameObject _outMovesWindow;
	
	private GameObject _dailyBonusWindow;
	
	private GameObject _bonusFlashWindow;
	
	
	private GameObject _firstPurchaseFlashWindow;
	
	private GameObject _christmasPurchaseWindow;
	
	private GameObject _christmasPurchaseFlashWindow;
	
	private GameObject _buyBoosterWindow;
	
	
	/// <summary>
	/// Z values used as local depth for each window kind. Several kinds share a value, so their
	/// relative order comes from the prefabs rather than from z.
	/// </summary>
	private const int MESSAGE_WINOW_Z_BASE					= -40;
	
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE	= -58;
	
	private const int MESSAGE_WINDOW_Z_ORDER				= -60;
	
	private const int MESSAGE_WINDOW_Z_SETTING_WINDOW		= -80;
	
	private const int MESSAGE_WINDOW_Z_HOUSEAD_WINDOW		= -80;

	private const int MESSAGE_WINDOW_Z_CROSSPROMOTION_WINDOW		= -80;
	
	private const int MESSAGE_WINDOW_Z_ORDER_1 				= -56;
	private const int MESSAGE_WINDOW_Z_ORDER_7 				= -57;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER 				= -79;
	private const int MESSAGE_WINDOW_Z_ORDER_8					= -85;
	private const int MESSAGE_WINDOW_Z_ORDER_9				= -59;
	private const int MESSAGE_WINDOW_Z_ORDER_12				= -62;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING_WINDOW = -85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE 	= -70;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_CORNS = -69;
	private const int MESSAGE_WINDOW_Z_ORDER_EMAIL			= -56;
	private const int MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE			= -56;
	private const int MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE			= -56;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING 		= -85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_COINS = -66;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS = -70;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK = -68;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING = -61;
	private const int MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR = -55;
	private const int MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE = -54;
	private const int MESSAGE_WINDOW_Z_ORDER_OUT_MOVES = -58;
	private const int MESSAGE_WINDOW_Z_ORDER_TRAINING = -66;
	
	private const int MESSAGE_WINDOW_Z_DAILY_BONUS = -62;
	
	private const int MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH = -73;
	
	private const int MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH = -73;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH = -73;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER = -72;

	public const string MESSAGE_UNLOCK_BOOSTER_1 = "新道具解锁：魔棒。帮助你收集一颗魅力元素。";
	
	public const string MESSAGE_UNLOCK_BOOSTER_2 = "新道具解锁：收割机。帮助你收集一行魅力元素。";
	
	public const string MESSAGE_UNLOCK_BOOSTER_3 = "新道具解锁：五彩箭。帮助你收集同一色的所有魅力元素。";
	
	public const string MESSAGE_UNLOCK_BOOSTER_4 = "新道具解锁：收获+1。所有元素的可收集数+1。";
	
	public const string MESSAGE_UNLOCK_BOOSTER_5 = "新道具解锁：+2步。当前关卡的步数+2。";

	public const string MESSAGE_BUY_BOOSTER_1 = "当前关卡额外增加5步";
	
	public const string MESSAGE_BUY_BOOSTER_2 = "花费600金币购买3个魔棒道具";
	
	public const string MESSAGE_BUY_BOOSTER_3 = "匹配元素的时候周围元素收集数x2";
	
	public const string MESSAGE_BUY_BOOSTER_4 = "Reserved";
	
	public const string MESSAGE_QUIT_LEVEL = "放弃本局，你将会失去当前生命，确认？";
	
	public const string MESSAGE_QUIT_GAME = "确认要退出游戏吗？";
	
	public const string MESSAGE_ALL_LEVELS_CLEAR = "可以啊，已经通过所有关卡，新的版本会很快升级，请稍候！";
	
	public const string MESSAGE_TRAINING_BOOSTER_1 = "点击一颗元素来收集它";
	
	public const string MESSAGE_TRAINING_BOOSTER_2 = "点击一颗元素来收集那一行";
	
	public const string MESSAGE_TRAINING_BOOSTER_3 = "点击一颗元素来收集所有同色的那些元素";
	
	public const string MESSAGE_TRAINING_BOOSTER_4 = "点击一颗元素来来使用";
	
	public const string MESSAGE_TRAINING_BOOSTER_EX_1 = "点击新道具“魔棒”来使用";
	
	public const string MESSAGE_TRAINING_BOOSTER_EX_2 = "点击新道具“收割机”来使用";
	
	public const string MESSAGE_TRAINING_BOOSTER_EX_3 = "点击新道具“五彩箭”来使用";
	
	public const string MESSAGE_TRAINING_BOOSTER_EX_4 = "点击新道具“收获+1”来使用";
	
	public const string MESSAGE_SHARE_REWARD = "分享成功，生命已经充满，祝游戏愉快！";
	
	public const string MESSAGE_PROCESSING_PREVIOUS_REQUEST = "正在处理上一次购买请求，请稍候！";
	
	public const string MESSAGE_PURCHASE_RESTORE_FAILED = "恢复失败，请重试！";
	
	public const string MESSAGE_PURCHASE_FAILED = "购买失败，请重试！";
	
	public const string MESSAGE_PURCHASE_SUCCEED = "购买成功，祝游戏愉快！";
	
	public const string MESSAGE_PURCHASE_LIMIT_OFFER_SUCCEED = "购买成功，所有道具已添加到游戏中，感谢购买！";
	
	public const string MESSAGE_LIFE_REFILLED = "生命已充满，祝游戏愉快！";
	
	public const string MESSAGE_LIFE_FULL_NONEED_REFILL = "你的生命值是满的，不需要再充值。";
	
	public const string MESSAGE_LIFE_EXPANDED = "最大生命值已扩充，并已充满所有生命，祝游戏愉快！";
	
	public const string MESSAGE_LIFE_FULL					= "充满";
	
	public const string MESSAGE_BUY_COINS_SUCCEED = "金币兑换成功，祝游戏愉快！";
	
	private GameObject _window;
	
	private GameObject _purchaseWindow;

	
	/// <summary>
	/// Set in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	static MessageWindow _instance 				= null;
	/// <summary>
	/// Duration of one leg of a slide. Every enter or exit uses two legs, so a full slide takes 0.4
	/// seconds.
	/// </summary>
	private float tweenTime					    = 0.2f;
	
	
	/// <summary>
	/// Overshoot used for the bounce. Windows start at y 1136 above the screen, slide to y -40,
	/// then settle at y 0. Exits dip to y -40 before flying off upward.
	/// </summary>
	private float boundValue					= 40.0f;
	
	
	private int bonus;
	
	private int _type;
    public const int MESSAGE_WINDOW_NEW_GAME_CONFIRM = 1;
    public const int MESSAGE_WINDOW_BUY_CORNS_CONFIRM = 2;
    public const int MESSAGE_WINDOW_WARNING = 3;
    public const int MESSAGE_WINDOW_PRUCHASE_CORNS = 4;
    public const int MESSAGE_WINDOW_PURCHASE_IN_GAME = 5;
    public const int MESSAGE_WINDOW_CUSTOMER_REVIEW = 6;
    public const int MESSAGE_WINDOW_EXIT_GAME_CONFIRM = 7;
    public const int MESSAGE_WINDOW_QUIT_GAME = 8;
    public const int MESSAGE_WINDOW_GIVE_UP_GAME = 9;
    public const int MESSAGE_WINDOW_FACEBOOK_LOGIN = 10;
    private bool _splashTimeBanner = false;
    /// <summary>
    /// Counts frames, not time, while the splash-time banner rests on screen.
    /// </summary>
    private int _splashTimeTannerIndex = 0;
	
	
	/// <summary>
	/// The last boost index passed to ShowBoostPurchaseWindow. It starts at 1, so it reads 1 before
	/// any boost window has opened.
	/// </summary>
	private int _backBoostIndex = 1;
	/// <summary>
	/// Training banner y after the +20 offset, plus 42 more when an ad banner is shown for an
	/// untimed banner.
	/// </summary>
	private int trainingTargetPos = 0;
	
	/// <summary>
	/// Tutorial step for the current stage. ShowStageTargetBanner sets it to 1.
	/// CheckNextTrainingStep moves it from 1 to 2, so each follow-up hint appears once per stage
	/// entry.
	/// </summary>
	private int magicStepIndex = 0;
	private bool _timedFlag = false;
	
	
	/// <summary>
	/// Must be true for CloseTrainingBanner to act. Every training Show method sets it.
	/// </summary>
	private bool _trainingBannerShow = false;
	
	private const int TRAING_IMAGE_FLOWER = 1;
	
	private const int TRAING_IMAGE_EGG = 2;
	
	private const int TRAING_IMAGE_ENEMY = 3;
	
	private const int TRAING_IMAGE_KEY = 4;
	
	private const int TRAING_IMAGE_BUG = 5;
	private const int TRAING_IMAGE_TRAPPED = 6;
	private const int TRAING_IMAGE_TRAPPED_IN_MUD = 7;
	private const int TRAING_IMAGE_FIX_BORDER = 8;
	private const int TRAING_IMAGE_BEANS = 9;
	private const int TRAING_IMAGE_COLOR_MUSK = 10;
	private const int TRAING_IMAGE_MUSK = 11;
	private const int TRAING_IMAGE_BORDER = 12;
	private const int TRAING_IMAGE_SAND = 13;
	private const int TRAING_IMAGE_HONEY = 14;
	private const int TRAING_IMAGE_BUBBLE = 15;
	private const int TRAING_IMAGE_BALL = 16;
	private const int TRAING_IMAGE_PIGGY = 17;
	private const int TRAING_IMAGE_SUPER_BLOCK = 18;
	private const int TRAING_IMAGE_BOMB5 = 19;
	private const int TRAING_IMAGE_SPREAD_ICE = 20;
	private const int TRAING_IMAGE_CANDY_BOX = 21;
	private const int TRAING_IMAGE_HAT = 22;
	private const int TRAING_IMAGE_BALL_POT = 23;
	private const int TRAING_IMAGE_EGGY = 24;
	private const int TRAING_IMAGE_PUMPKIN = 25;
	private const int TRAING_IMAGE_FOAM_FIX = 27;
	private const int TRAING_IMAGE_CANDY_POT = 28;
	private const int TRAING_IMAGE_WASHER = 29;
	private const int TRAING_IMAGE_DIAMOND = 30;
	private const int TRAING_IMAGE_FOAM_NORMAL = 31;
	private const int TRAING_IMAGE_CHAIN = 32;
	private const int TRAING_IMAGE_FOAM_1 = 33;
	private const int TRAING_IMAGE_WINDMILL = 34;
	private const int TRAING_IMAGE_UFO = 35;
	private const int TRAING_IMAGE_BOWLING = 36;
	
	private bool _showBanner = false;
	private int _bannerIndex = 0;
	
	/// <summary>
	/// The stage target banner's on-screen time in frames. The check is "&gt;", so it closes on
	/// frame 121. That is about 2 seconds at 60 fps, and longer at lower frame rates.
	/// </summary>
	public const int BANNER_FRAME_MAX = 120;
	
	
	private bool _bannerClosing			= false;
	
	/// <summary>
	/// PlayerPrefs key prefix. The stage or constant number is appended, giving keys such as
	/// "StageTrainedRecordPrefix14".
	/// </summary>
	private const string STAGE_TRAINED_RECORD_PREFIX = "StageTrainedRecordPrefix";
	
	/// <summary>
	/// True while the target banner is sliding in. It blocks CloseStageTargetBanner until the slide
	/// has settled.
	/// </summary>
	private bool _showingStageTargetBanner = false;
	
	private int _crossPromotionIndex = 0;
	
	public const int FRIEND_APP_REQUEST_TYPE_NONE = 0;
	public const int FRIEND_APP_REQUEST_TYPE_LIFE = 1;
	public const int FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM = 2;
	
	private int friendAppRequestType = 0;
	
	private string friendId = null;
	
	private string appRequestMessage;
	
	private Material _profileMaterial;

	
	public const int BONUS_TYPE_COINS		= 1;
	public const int BONUS_TYPE_DIAMOND		= 2;
	public const int BONUS_TYPE_PROP1		= 3;
	public const int BONUS_TYPE_PROP2		= 4;
	public const int BONUS_TYPE_PROP3		= 5;
	public const int BONUS_TYPE_PROP4		= 6;
	public const int BONUS_TYPE_LIFE		= 7;
	
	
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// The counter only runs after OnBannerInComplete2, so the 120-frame wait starts once the
		// banner has settled.
		if (_showBanner) {
			_bannerIndex++;
			if (_bannerIndex > BANNER_FRAME_MAX) {
				_showBanner = false;
				CloseStageTargetBanner();
				}
			}
		if (_splashTimeBanner)
        	{
			_splashTimeTannerIndex++;
			// The splash-time banner closes after 61 counted frames, about 1 second at 60 fps.
			if (_splashTimeTannerIndex > 60)
            	{
				_splashTimeBanner = false;
				CloseSplashTimeBanner();
				}
			}
		}
	
	public static MessageWindow GetInstance() {
		return _instance;
		}
	
	/// <summary>
	/// Replaces any plain message window with a warning. _dialog is destroyed at once without its
	/// exit tween.
	/// </summary>
	public void ShowWarning(string message) {
		Hide();
		
		if (_dialog != null) {
			Destroy(_dialog);
			_dialog = null;
			}
		
		
		_window = (GameObject)Instantiate(warningWindowPrefab);
		_window.transform.parent = transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		// Placed directly at y 0 with no slide-in.
		_window.transform.localPosition = new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_WARNING);
		UILabel l = _window.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		l.text = message;
		
		_type = MESSAGE_WINDOW_WARNING;
		}
	
	/// <summary>
	/// Uses the same z as warnings and records the caller's type, so Type reports it afterwards.
	/// </summary>
	public void ShowMessage(string title, string message, int type) {
		Hide();
		
		
		// For Message	
		if (_dialog != null) {
			Destroy(_dialog);
			_dialog = null;
			}
		
		
		_window = (GameObject)Instantiate(messageWindowPrefab);
		_window.transform.parent = transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		_window.transform.localPosition = new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_WARNING);
		UILabel l = _window.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		l.text = message;
		
		_type = type;
		}
	
	/// <summary>
	/// Two-leg exit for _dialog: down to y -40, then up to y 1136, then destroy. Does nothing if
	/// there is no dialog.
	/// </summary>
	public void CloseDialog() {
		if (_dialog != null) {
			iTween.MoveTo(_dialog,
						  iTween.Hash("position", new Vector3(0, -boundValue, -8), "time", tweenTime, "islocal", true,
						 "onComplete", "OnOutComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
			}
		}
	
	void OnOutComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_dialog,
						  iTween.Hash("position", new Vector3(0,1136, -8), "time", tweenTime, "islocal", true,
						 "onComplete", "OnOutComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	/// <summary>
	/// _dialog may have been destroyed by ShowWarning or ShowMessage during the tween, hence the
	/// null check.
	/// </summary>
	void OnOutComplete2() {
		Debug.Log("OnOutComplete2 enter");
		
		if (_dialog != null) {
        	Debug.Log("OnOutComplete2 destroy dialog");
			Destroy(_dialog);
			_dialog = null;
			}
		}
	
	/////Boost Purchase Window///////
	public void CloseBoostPurchaseWindow() {
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_boostPurchaseWindow,
						  iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseBoostPurchaseWindowComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		
		}
	
	void OnCloseBoostPurchaseWindowComplete1() {
		iTween.MoveTo(_boostPurchaseWindow,
						  iTween.Hash("position", new Vector3(0, 1400, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseBoostPurchaseWindowComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnCloseBoostPurchaseWindowComplete2() {
		if (_boostPurchaseWindow != null) {
			Destroy(_boostPurchaseWindow);
			_boostPurchaseWindow = null;
			}
		
		// Runs after the boost window is gone, so any _dialog starts its own exit only then.
		CloseDialog();
		}
	
	public int BackBoostIndex {
		get {
			return _backBoostIndex;
			}
		}
	
	/// <summary>
	/// Index 1 to 5 selects the icon and price label. Any other index leaves the prefab's icon and
	/// label as they are, but the window still opens and the index is still stored.
	/// </summary>
	public void ShowBoostPurchaseWindow(int boostIndex) {
		
		if (_boostPurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		_backBoostIndex = boostIndex;
		
		_boostPurchaseWindow = (GameObject)Instantiate(boostPurchasePrefab);
		_boostPurchaseWindow.transform.parent = transform;
		_boostPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		// Starts above the visible area at y 1136 so the tween slides it down.
		_boostPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE);
		UISprite s = _boostPurchaseWindow.transform.Find("boostIcon").GetComponent(typeof(UISprite)) as UISprite;
		UILabel boostPrice = _boostPurchaseWindow.transform.Find("price-Label").GetComponent(typeof(UILabel)) as UILabel;
		switch(boostIndex) {
		case 1:
			s.spriteName = "PropItem1";
			boostPrice.text = TRAING_IMAGE_BUBBLE.ToString();
			break;
		case 2:
			s.spriteName = "PropItem2";
			boostPrice.text = TRAING_IMAGE_EGGY.ToString();
			break;
		case 3:
			s.spriteName = "PropItem3";
			boostPrice.text = TRAING_IMAGE_BOWLING.ToString();
			break;
		case 4:
			s.spriteName = "PropItem4";
			boostPrice.text = TRAING_IMAGE_EGGY.ToString();
			break;
		case 5:
			s.spriteName = "PropItem5";
			boostPrice.text = TRAING_IMAGE_BUBBLE.ToString();
			break;
			}
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_boostPurchaseWindow,
						  iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBoostPurchaseWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBoostPurchaseWindowInComplete1() {
		iTween.MoveTo(_boostPurchaseWindow,
						  iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBoostPurchaseWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBoostPurchaseWindowInComplete2() {
		}
	
	/////Review Purchase Window///////
	public void CloseReviewWindow() {
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_reviewWindow,
						  iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseReviewWindowComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		
		}
	
	void OnCloseReviewWindowComplete1() {
		iTween.MoveTo(_reviewWindow,
						  iTween.Hash("position", new Vector3(0, 1400, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseReviewWindowComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnCloseReviewWindowComplete2() {
		if (_reviewWindow != null) {
			Destroy(_reviewWindow);
			_reviewWindow = null;
			}
		
		CloseDialog();
		}
	
	/// <summary>
	/// Review prompt. OnCloseBannerComplete2 opens it automatically on qualifying stages.
	/// </summary>
	public void ShowReviewWindow() {
		
		if (_reviewWindow != null) {
			return;
			}
		
		Hide();
		
		
		_reviewWindow = (GameObject)Instantiate(reviewWindowPrefab);
		_reviewWindow.transform.parent = transform;
		_reviewWindow.transform.localScale = new Vector3(1, 1, 1);
		_reviewWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnReviewWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	
	void OnReviewWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnReviewWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnReviewWindowInComplete2() {
		}
	
	////////////Pause Window///////////
	public void ClosePauseWindow() {
		if (_pauseWindow != null) {
			Destroy(_pauseWindow);
			_pauseWindow = null;
			}
		CloseDialog();
		GameEngine.GetInstance().GameResume();
		
		}
	
	void OnClosePauseWindowComplete1() {
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_pauseWindow,
						  iTween.Hash("position", new Vector3(0, 1400, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnClosePauseWindowComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnClosePauseWindowComplete2() {
		if (_pauseWindow != null) {
			Destroy(_pauseWindow);
			_pauseWindow = null;
			}
		CloseDialog();
		GameEngine.GetInstance().GameResume();
		}
	
	public void ShowPauseWindow() {
		
		if (_pauseWindow != null) {
			return;
			}
		
		Hide();
		
		// The game is paused before the window exists, so no gameplay runs during the slide-in.
		GameEngine.GetInstance().GamePause();
		_pauseWindow = (GameObject)Instantiate(pauseWindowPrefab);
		_pauseWindow.transform.parent = transform;
		_pauseWindow.transform.localScale = new Vector3(1, 1, 1);
		_pauseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_pauseWindow,
						  iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPauseWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPauseWindowInComplete1() {
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPauseWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPauseWindowInComplete2() {
		}
	
	///Splash Time Banner///////////
	public void CloseSplashTimeBanner() {
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_splashTimeBannerObject,
						  iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseSplashTimeBannerComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		
		}
	
	void OnCloseSplashTimeBannerComplete1() {
		iTween.MoveTo(_splashTimeBannerObject,
						  iTween.Hash("position", new Vector3(0, 1400, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseSplashTimeBannerComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	/// <summary>
	/// Splash time is only reported as started after the banner has fully left. That is 0.4 s in,
	/// 61 frames resting, and 0.4 s out.
	/// </summary>
	void OnCloseSplashTimeBannerComplete2() {
		if (_splashTimeBannerObject != null) {
			Destroy(_splashTimeBannerObject);
			_splashTimeBannerObject = null;
			}
		CloseDialog();
        // Must come last so the engine starts splash time with the banner already gone.
        GameEngine.GetInstance().NotifySplashTimeStart();
		}
	
	public void ShowSplashTimeBanner() {
		
		if (_splashTimeBannerObject != null) {
			return;
			}
		
		Hide();
		
		
		_splashTimeBannerObject = (GameObject)Instantiate(splashTimeBannerPrefab);
		_splashTimeBannerObject.transform.parent = transform;
		_splashTimeBannerObject.transform.localScale = new Vector3(1, 1, 1);
		_splashTimeBannerObject.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnSplashTimeBannerInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	
	void OnSplashTimeBannerInComplete1() {
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnSplashTimeBannerInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	/// <summary>
	/// The resting timer starts only once the banner has settled at y 0.
	/// </summary>
	void OnSplashTimeBannerInComplete2() {
        _splashTimeBanner = true;
        _splashTimeTannerIndex = 0;
		}
	
	////////////////Training Banner////////////
	public bool IsShowTrainingBanner() {
		return (_trainingWindow != null);
		}
	
	/// <summary>
	/// Places a hint banner at a given point with no slide. The y is raised by 20, and by 42 more
	/// when untimed and an ad will show. For example, targetY 100 becomes 120, or 162 with an ad.
	/// </summary>
	public void ShowTrainingBannerEx(string text, bool timed, int targetX, int targetY) {
		
		// Only one training banner can exist. A second call while one is open is ignored,
		// including follow-up hints.
		if (_trainingWindow != null) {
			return;
			}
		
		_trainingBannerShow = true;
		
		
		Hide();
		
		Debug.Log("ShowTrainingBannerEx  enter");
		
		
		_timedFlag = timed;
		
		
		targetY = (targetY + 20);
		trainingTargetPos = targetY;
		if (!timed) {
			if (AdBannerManager.WillDisplayAD()) {
				trainingTargetPos	= trainingTargetPos + 42;
				targetY = targetY + 42;
				}
			}
		
		
		_trainingWindow = (GameObject)Instantiate(trainingWindowExPrefab);
		_trainingWindow.transform.parent = transform;
		_trainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_trainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		UILabel l = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		l.text = text;
		// Overrides the off-screen start position, so the banner appears in place immediately.
		_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		
		}
	
	/// <summary>
	/// Same placement rules as ShowTrainingBannerEx, with an obstacle icon chosen by imageType. An
	/// unlisted imageType keeps the prefab's sprite.
	/// </summary>
	public void ShowImageTrainingBannerEx(string text, bool timed, int targetX, int targetY, int imageType) {
		
		if (_trainingWindow != null) {
			return;
			}
		
		_trainingBannerShow = true;
		
		
		Hide();
		
		Debug.Log("ShowImageTrainingBannerEx  enter");
		
		
		_timedFlag = timed;
		
		
		targetY = (targetY + 20);
		trainingTargetPos = targetY;
		if (!timed) {
			if (AdBannerManager.WillDisplayAD()) {
				trainingTargetPos	= trainingTargetPos + 42;
				targetY = targetY + 42;
				}
			}
		
		
		_trainingWindow = (GameObject)Instantiate(trainingImageWindowExPrefab);
		_trainingWindow.transform.parent = transform;
		_trainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_trainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		UISprite sp = _trainingWindow.transform.Find("icon").GetComponent(typeof(UISprite)) as UISprite;
		switch(imageType) {
		case TRAING_IMAGE_FLOWER:
			sp.spriteName = "cubeFlower3";
			break;
		case TRAING_IMAGE_EGG:
			sp.spriteName = "cubeEgg4";
			break;
		case TRAING_IMAGE_ENEMY:
			sp.spriteName = "CubeEnemy3";
			break;
		case TRAING_IMAGE_KEY:
			sp.spriteName = "CubeDiamond";
			break;
		case TRAING_IMAGE_BUG:
			sp.spriteName = "CubeBug";
			break;
		case TRAING_IMAGE_TRAPPED:
			sp.spriteName = "TrappedAll";
			break;
		case TRAING_IMAGE_TRAPPED_IN_MUD:
			sp.spriteName = "TrappedAllInMude";
			break;
		case TRAING_IMAGE_FIX_BORDER:
			sp.spriteName = "CubeBlockBorderFix";
			break;
		case TRAING_IMAGE_BEANS:
			sp.spriteName = "cubePumpkin4";
			break;
		case TRAING_IMAGE_COLOR_MUSK:
			sp.spriteName = "CubeColorMusk";
			break;
		case TRAING_IMAGE_MUSK:
			sp.spriteName = "CubeMusk1";
			break;
		case TRAING_IMAGE_BORDER:
			sp.spriteName = "CubeBlockBorder1";
			break;
		case TRAING_IMAGE_SAND:
			sp.spriteName = "CubeSand2";
			break;
		case TRAING_IMAGE_HONEY:
			sp.spriteName = "TrainingHoney";
			break;
		case TRAING_IMAGE_BUBBLE:
			sp.spriteName = "CubeMud1";
			break;
		case TRAING_IMAGE_BALL:
			sp.spriteName = "CubeBallGather";
			break;
		case TRAING_IMAGE_PIGGY:
			sp.spriteName = "CubePiggyGather";
			break;
		case TRAING_IMAGE_SUPER_BLOCK:
			sp.spriteName = "CubePowerSuper";
			break;
		case TRAING_IMAGE_BOMB5:
			sp.spriteName = "CubePowerBomb5";
			break;
		case TRAING_IMAGE_SPREAD_ICE:
			sp.spriteName = "CubeSpreadIce";
			break;
		case TRAING_IMAGE_CANDY_BOX:
			sp.spriteName = "CubeCandyBox1";
			break;
		case TRAING_IMAGE_HAT:
			sp.spriteName = "CubeHatAll";
			break;
		case TRAING_IMAGE_BALL_POT:
			sp.spriteName = "CubeBallSpot";
			break;
		case TRAING_IMAGE_EGGY:
			sp.spriteName = "CubeEggy-1";
			break;
		case TRAING_IMAGE_PUMPKIN:
			sp.spriteName = "cubePumpkin2";
			break;
		case TRAING_IMAGE_FOAM_FIX:
			sp.spriteName = "CubeFoam_Fix_3";
			break;
		case TRAING_IMAGE_CANDY_POT:
			sp.spriteName = "CubeCandyPot_1_3";
			break;
		case TRAING_IMAGE_WASHER:
			sp.spriteName = "CubeWasher";
			break;
		case TRAING_IMAGE_DIAMOND:
			sp.spriteName = "CubeDiamondTotalGather";
			break;
		case TRAING_IMAGE_FOAM_NORMAL:
			sp.spriteName = "CubeFoam_normal_1";
			break;
		case TRAING_IMAGE_CHAIN:
			sp.spriteName = "Chain1-3";
			break;
		case TRAING_IMAGE_FOAM_1:
			sp.spriteName = "CubeFoam_1_1";
			break;
		case TRAING_IMAGE_WINDMILL:
			sp.spriteName = "CubeWindmill-full";
			break;
		case TRAING_IMAGE_UFO:
			sp.spriteName = "CubeUFOGather";
			break;
		case TRAING_IMAGE_BOWLING:
			sp.spriteName = "CubeBowling-Gather";
			break;
			}
		// Resizes the sprite to the chosen image's native size.
		sp.MakePixelPerfect();
		
		UILabel l = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		
		
		l.text = text;
		_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		
		}
	
	/// <summary>
	/// Same y offsets as ShowTrainingBannerEx but uses the plain training prefab.
	/// </summary>
	public void ShowTrainingBanner(string text, bool timed, int targetX, int targetY) {
		
		if (_trainingWindow != null) {
			return;
			}
		
		_trainingBannerShow = true;
		
		
		Hide();
		
		
		targetY = (targetY + 20);
		_timedFlag = timed;
		
		trainingTargetPos = targetY;
		if (!timed) {
			if (AdBannerManager.WillDisplayAD()) {
				trainingTargetPos	= trainingTargetPos + 42;
				targetY = targetY + 42;
				}
			}
		
		
		_trainingWindow = (GameObject)Instantiate(trainingWindowPrefab);
		_trainingWindow.transform.parent = transform;
		_trainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_trainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		UILabel l = _trainingWindow.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		l.text = text;
		_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		
		}
	
	/// <summary>
	/// Acts only when a banner exists and the show flag is set. It uncovers the board and then lets
	/// the engine run any pending training.
	/// </summary>
	public void CloseTrainingBanner() {
		if (_trainingWindow == null) {
			return;
			}
		
		if (!_trainingBannerShow) {
			return;
			}
		
		_trainingBannerShow = false;
		
		if (_trainingWindow != null) {
			Destroy(_trainingWindow);
			_trainingWindow = null;
			// Covering cells is done by the stage tutorial, so the board is uncovered whenever the
			// hint goes away.
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		
		CloseDialog();
		
		// Called last so the next pending step sees no training window open.
		GameEngine.GetInstance().CheckTrainingPending();
		}
	
	public void CheckNextTrainingStepForStage4() {
		}
	
	public void CheckNextTrainingStepForStage3() {
		}
	
	/// <summary>
	/// Runs the second tutorial hint for a stage whose first hint has just been used (step 1). The
	/// constants compare as plain stage numbers: 14, 21, 27 and 34. Any other state reports the
	/// target banner as hidden to the engine.
	/// </summary>
	public void CheckNextTrainingStep() {
		if ((UserManager.GetInstance().Stage == 1) && (magicStepIndex == 1)) {
			// Timed, at offset 0,0. It only appears if no training banner is still open.
			ShowTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			magicStepIndex = 2;
			}
		else if ((UserManager.GetInstance().Stage == 2) && (magicStepIndex == 1)) {
			ShowTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！", true, 0, 0);
			
			
			GameEngine.GetInstance().UnCoverAllCubes();
			magicStepIndex = 2;
			}
		else if ((UserManager.GetInstance().Stage == 6) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			
			ShowTrainingBannerEx("好棒，清除所有泥块并收集需要的元素来完成这个关卡！",true, 0,0);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_HONEY) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			ShowTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！",true, 0,0);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_CANDY_BOX) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			
			ShowImageTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！",true, 0,0, TRAING_IMAGE_FLOWER);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_FOAM_FIX) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			
			ShowImageTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！",true, 0,0, TRAING_IMAGE_EGG);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_WINDMILL) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			
			ShowTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！",true, 0,0);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == 82) && (magicStepIndex == 1)) {
			magicStepIndex = 2;
			
			ShowTrainingBannerEx("干得好，继续收集需要的元素来完成这个关卡！",true, 0,0);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else {
			GameEngine.GetInstance().NotifyStageTargetBannerHidden();
			}
		}
	
	//////Stage Target Banner///
	public bool IsShowStargetTargetBanner() {
		return (_stageTargetBanner != null);
		}
	
	/// <summary>
	/// Skips both exit legs and runs the completion at once, even while the banner is still sliding
	/// in.
	/// </summary>
	public void CloseStageTargetBannerIm() {
		OnCloseBannerComplete2();
		}
	
	/// <summary>
	/// Ignored while the banner is sliding in or already closing, so the exit tween and its
	/// completion run once.
	/// </summary>
	public void CloseStageTargetBanner() {
		if (_stageTargetBanner == null) {
			return;
			}
		
		if (_showingStageTargetBanner) {
			return;
			}
		
		if (_bannerClosing) {
			return;
			}
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		_bannerClosing = true;
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseBannerComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnCloseBannerComplete1() {
		iTween.MoveTo(_stageTargetBanner,
						  iTween.Hash("position", new Vector3(0, 1400, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCloseBannerComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	/// <summary>
	/// Clears the closing flag first so a later banner can be closed.
	/// </summary>
	void OnCloseBannerComplete2() {
		_bannerClosing = false;
		
		if (_stageTargetBanner != null) {
			Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
			}
		
		CloseDialog();
		
		// The review prompt shows on stages that are multiples of 4, above 9 and not 16. Examples
		// are 12, 20 and 24; 8 and 16 are excluded. It is also skipped once the reward has been
		// given and during automated testing.
		if ((UserManager.GetInstance().Stage % 4 == 0)
			&& (UserManager.GetInstance().Stage > 9)
			&& (UserManager.GetInstance().Stage != TRAING_IMAGE_BALL)
			&& !UserRewardManager.GetInstance().ReviewRewarded
			&& (GameEngine.GetInstance().AutoTest != true)) {
			ShowReviewWindow();
			}
		
		GameBottomBannerView.GetInstance().CheckBoostHint();
		
		GameEngine.GetInstance().StartupViewWindowMove();
		
		// Always sent, whether or not a review window opened.
		GameEngine.GetInstance().NotifyStageTargetBannerHidden();
		}
	
	
	// Stage Trained Method
	public bool IsStageTrained(int t) {
		int isTainedValue = PlayerPrefs.GetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 0);
		return (isTainedValue == 1);
		}
	
	/// <summary>
	/// Saved immediately so the flag survives an abrupt quit.
	/// </summary>
	public void SetStageTrained(int t) {
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 1);
		PlayerPrefs.Save();
		}
	
	/// <summary>
	/// Clears only keys 1, 2, 3, 6, 13, 14, 21, 27, 34, 43 and 202. Other trained keys keep their
	/// value.
	/// </summary>
	public void ResetStageTrainFlag() {
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_FLOWER, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_EGG, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_ENEMY, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_TRAPPED, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_SAND, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_HONEY, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_CANDY_BOX, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_FOAM_FIX, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + TRAING_IMAGE_WINDMILL, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + 43, 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + 202, 0);
		PlayerPrefs.Save();
		}
	
	//Stage Banner
	public void ShowStageTargetBanner() {
		
		if ((UserManager.GetInstance().Stage == 1) && !IsStageTrained(TRAING_IMAGE_FLOWER)) {
			// Untimed, so the ad banner offset of 42 can apply.
			ShowTrainingBanner("交换元素来匹配三消！", false, 0, MESSAGE_WINDOW_Z_ORDER_1);
			
			// Everything except the listed cells is covered so the player must make the hinted
			// swap. CheckNextTrainingStep uncovers the board afterwards.
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {2, 3, 3, 3, 3, 4, 3, 5});
			
			GameHint.GetInstance().Show(new int[] {3,3,2,3});
			
			// Moves to step 1 so CheckNextTrainingStep shows the follow-up hint.
			magicStepIndex = 1;
			// Marked as trained as soon as the hint is shown, so leaving the stage early still
			// counts as trained.
			SetStageTrained(TRAING_IMAGE_FLOWER);
			}
		else if ((UserManager.GetInstance().Stage == 2) && !IsStageTrained(TRAING_IMAGE_EGG)) {
			ShowTrainingBanner("一次匹配四个或者更多，可以增加周围元素的产出！", false, 0, MESSAGE_WINDOW_Z_ORDER);
			
			magicStepIndex = 1;
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {2, 2, 2, 3, 2, 4, 2, 5,3, 3});
			
			GameHint.GetInstance().Show(new int[]{3,3,2,3});
			
			SetStageTrained(TRAING_IMAGE_EGG);
			}
		else if ((UserManager.GetInstance().Stage == 6) && !IsStageTrained(TRAING_IMAGE_TRAPPED)) {
			
			magicStepIndex = 1;
			
			
			ShowTrainingBanner("匹配元素可以清除背后的泥块。", false, MESSAGE_WINOW_Z_BASE, 100);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {5, 3, 5, 4, 5, 5, 4, 3});
			
			GameHint.GetInstance().Show(new int[]{4,3,5,3});
			
			SetStageTrained(TRAING_IMAGE_TRAPPED);
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_SAND) && !IsStageTrained(TRAING_IMAGE_SAND)) {
			magicStepIndex = 1;
			
			ShowTrainingBannerEx("匹配元素击败萌萌哒小Boss",true, 0,0);
			GameEngine.GetInstance().UnCoverAllCubes();
			
			SetStageTrained(TRAING_IMAGE_SAND);
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_HONEY) && !IsStageTrained(TRAING_IMAGE_HONEY)) {
			
			magicStepIndex = 1;
			
			ShowTrainingBanner("匹配元素可以清除周围的障碍！", false, -80, 100);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {4, 2, 5, 2, 6, 2, 5, 3});
			GameHint.GetInstance().Show(new int[]{5,2,5,3});
			
			SetStageTrained(TRAING_IMAGE_HONEY);
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_CANDY_BOX) && !IsStageTrained(TRAING_IMAGE_CANDY_BOX)) {
			magicStepIndex = 1;
			
			
			ShowTrainingBanner("匹配元素来拯救困住的豆芽。", false, -120, -140);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {2, 1, 2, 2, 2, 3, 3, 3, 3, 2});
			
			GameHint.GetInstance().Show(new int[] {3, 3, 2, 3});
			
			SetStageTrained(TRAING_IMAGE_CANDY_BOX);
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_FOAM_FIX) && !IsStageTrained(TRAING_IMAGE_FOAM_FIX)) {
			magicStepIndex = 1;
			
			ShowTrainingBanner("匹配蛋使它破壳出生！", false, 40, -220);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{1, 3, 1, 4, 1, 5, 2, 5});
			GameHint.GetInstance().Show(new int[]{2, 5, 1, 5});
			
			SetStageTrained(TRAING_IMAGE_FOAM_FIX);
			}
		else if ((UserManager.GetInstance().Stage == TRAING_IMAGE_WINDMILL) && !IsStageTrained(TRAING_IMAGE_WINDMILL)) {
			magicStepIndex = 1;
			
			
			ShowTrainingBanner("匹配元素可以解除某些冰封的元素。", false, MESSAGE_WINOW_Z_BASE, TRAING_IMAGE_SPREAD_ICE);
			
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]  {4, 2, 4, 3, 4, 4, 5, 3});
			
			GameHint.GetInstance().Show(new int[]  {5, 3, 4, 3});
			
			SetStageTrained(TRAING_IMAGE_WINDMILL);
			}
		else if ((UserManager.GetInstance().Stage == 43) && !IsStageTrained(43)) {
			ShowImageTrainingBannerEx("把钥匙带到最下面一行就可以收集起来啦！",true, 0,0, TRAING_IMAGE_KEY);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(43);
			}
		else if ((UserManager.GetInstance().Stage == 82) && !IsStageTrained(82)) {
			
			magicStepIndex = 1;
			
			ShowTrainingBanner("匹配元素使它旁边的豆荚生长并产生豌豆，豌豆可以收集起来。", false,MESSAGE_WINOW_Z_BASE,MESSAGE_WINDOW_Z_ORDER);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[] {3, 2, 4, 2, 4, 3, 4, 4, 3, 3, 3, 4});
			GameHint.GetInstance().Show(new int[] {4, 3, 3, 3});
			
			SetStageTrained(82);
			}
		else if ((UserManager.GetInstance().Stage == 100) && !IsStageTrained(100)) {
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("旁边消除可以消灭这些云怪，小心云怪会繁殖！",true, 0,0, TRAING_IMAGE_BUG);
			SetStageTrained(100);
			}
		else if ((UserManager.GetInstance().Stage == 103) && !IsStageTrained(103)) {
			GameEngine.GetInstance().UnCoverAllCubes();
			ShowImageTrainingBannerEx("旁边消除可以消灭这些巧克力小怪物！",true, 0,0, TRAING_IMAGE_ENEMY);
			SetStageTrained(103);
			}
		else if ((UserManager.GetInstance().Stage == 202) && !IsStageTrained(202)) {
			ShowImageTrainingBannerEx("继续匹配直到数字为0来解救被困住的小伙伴。",true, 0,0, TRAING_IMAGE_TRAPPED);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(202);
			}
		else if ((UserManager.GetInstance().Stage == 203) && !IsStageTrained(203)) {
			ShowImageTrainingBannerEx("继续匹配直到数字为0来解救泥潭里的小伙伴。",true, 0,0, TRAING_IMAGE_TRAPPED_IN_MUD);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(203);
			}
		else if ((UserManager.GetInstance().Stage == 301) && !IsStageTrained(301)) {
			ShowImageTrainingBannerEx("旁边消除一次点亮UFO，继续再消除一次就可以收集起来！",true, 0,0, TRAING_IMAGE_UFO);
			SetStageTrained(301);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == 331) && !IsStageTrained(331)) {
			ShowImageTrainingBannerEx("在蜂蜜罐子旁边匹配可以产出蜂蜜！",true, 0,0, TRAING_IMAGE_HONEY);
			SetStageTrained(331);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else if ((UserManager.GetInstance().Stage == 351) && !IsStageTrained(351)) {
			ShowImageTrainingBannerEx("保龄球桌旁边消除可以击倒保龄球瓶！",true, 0,0, TRAING_IMAGE_BOWLING);
			SetStageTrained(351);
			GameEngine.GetInstance().UnCoverAllCubes();
			}
		else {
			// Only one target banner at a time. A call while one exists does nothing.
			if (_stageTargetBanner != null) {
				return;
				}
			
			Hide();
			
			
			_stageTargetBanner = (GameObject)Instantiate(stageTargetBannerPrefab);
			_stageTargetBanner.transform.parent = transform;
			_stageTargetBanner.transform.localScale = new Vector3(1, 1, 1);
			_stageTargetBanner.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
			StageTargetGatherObj shp = _stageTargetBanner.GetComponent(typeof(StageTargetGatherObj)) as StageTargetGatherObj;
			// Stage mode 13 shows the boss layout; every other mode shows the gather targets.
			if (StageManager.GetInstance().StageMode == TRAING_IMAGE_SAND) {
				shp.ShowBoss();
				}
			else {
				shp.ShowGather();
				}
				
			
			UILabel l = _stageTargetBanner.transform.Find("Label").GetComponent(typeof(UILabel)) as UILabel;
			switch (StageManager.GetInstance().StageMode) {
			
			case 3:
				l.text = "收集以下数量的元素来完成当前关卡";
				// The moves line is added only when the stage has a positive move count.
				if (StageManager.GetInstance().StageMoves > 0) {
					l.text += "\n你有 " + StageManager.GetInstance().StageMoves + " 步";
					}
				break;
					
			case TRAING_IMAGE_SAND:
				l.text = "击败萌萌哒小Boss!";
				break;
			default:
				break;
				}
			MusicManager.GetInstance().PlaySE(46, 100, 4);
			iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBannerInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
			// Set after the tween starts and cleared in OnBannerInComplete2. Until then close
			// requests are ignored.
			_showingStageTargetBanner = true;
			}
		}
	
	
	void OnBannerInComplete1() {
		iTween.MoveTo(_stageTargetBanner,
						  iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBannerInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBannerInComplete2() {
		// Starts the 120-frame auto-close countdown in Update.
		_showBanner = true;
		_bannerIndex = 0;
		_showingStageTargetBanner = false;
		}
	
	////////////////////Cross Promotion Window////////////
	public int CrossPromotionIndex {
		get {
			return _crossPromotionIndex;
			}
		
		set {
			_crossPromotionIndex = value;
			}
		}
	
	public void CloseCrossPromotionWindow() {
		
		if (_crossPromotionWindow != null) {
			Destroy(_crossPromotionWindow);
			_crossPromotionWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowCrossPromotionWindow(int cIndex) {
		
		if (_crossPromotionWindow != null) {
			return;
			}
		
		Hide();
		
		// Selects the snapshot sprite "CP_" plus the index, for example "CP_2".
		CrossPromotionIndex = cIndex;
		
		
		_crossPromotionWindow = (GameObject)Instantiate(crossPromitionWindowPrefab);
		_crossPromotionWindow.transform.parent = transform;
		_crossPromotionWindow.transform.localScale = new Vector3(1, 1, 1);
		_crossPromotionWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_CROSSPROMOTION_WINDOW);
		UISprite s = _crossPromotionWindow.transform.Find("snapshot").GetComponent(typeof(UISprite)) as UISprite;
		s.spriteName = "CP_" + CrossPromotionIndex;
		
		
		iTween.MoveTo(_crossPromotionWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_CROSSPROMOTION_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCrossPromotionWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnCrossPromotionWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_crossPromotionWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_CROSSPROMOTION_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnCrossPromotionWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnCrossPromotionWindowInComplete2() {
		}
	
	
	////////////////////House Ad Window////////////
	public void CloseHouseAdWindow() {
		
		if (_houseAdWindow != null) {
			Destroy(_houseAdWindow);
			_houseAdWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowHouseAdWindow() {
		
		if (_houseAdWindow != null) {
			return;
			}
		
		Hide();
		
		
		_houseAdWindow = (GameObject)Instantiate(houseAdWindowPrefab);
		_houseAdWindow.transform.parent = transform;
		_houseAdWindow.transform.localScale = new Vector3(1, 1, 1);
		_houseAdWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_HOUSEAD_WINDOW);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_houseAdWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_HOUSEAD_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnHouseAdWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnHouseAdWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_houseAdWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_HOUSEAD_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnHouseAdWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnHouseAdWindowInComplete2() {
		}
	
	               
	////////////Setting Window//////////////
	public void CloseSettingWindow() {
		
		if (_settingWindow != null) {
			Destroy(_settingWindow);
			_settingWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowSettingWindow() {
		
		if (_settingWindow != null) {
			return;
			}
		
		Hide();
		
		
		_settingWindow = (GameObject)Instantiate(settingWindowPrefab);
		_settingWindow.transform.parent = transform;
		_settingWindow.transform.localScale = new Vector3(1, 1, 1);
		_settingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_SETTING_WINDOW);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_SETTING_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnSettingWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnSettingWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_SETTING_WINDOW), "time", tweenTime, "islocal", true,
						 "onComplete", "OnSettingWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnSettingWindowInComplete2() {
		}
	
	//////////Miik Window////////////
	public void CloseMiikWindow() {
		
		if (_miikWindow != null) {
			Destroy(_miikWindow);
			_miikWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowMiikWindow() {
		
		if (_miikWindow != null) {
			return;
			}
		
		Hide();
		
		
		_miikWindow = (GameObject)Instantiate(miikWindowPrefab);
		_miikWindow.transform.parent = transform;
		_miikWindow.transform.localScale = new Vector3(1, 1, 1);
		_miikWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnMiikWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnMiikWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnMiikWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnMiikWindowInComplete2() {
		}
	
	///// Daily Spin //////
	public void CloseDailySpinWindow() {
		
		if (_dailySpinWindow != null) {
			Destroy(_dailySpinWindow);
			_dailySpinWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowDailySpinWindow() {
		
		if (_dailySpinWindow != null) {
			return;
			}
		
		Hide();
		
		
		_dailySpinWindow = (GameObject)Instantiate(dailySpinWindowPrefab);
		_dailySpinWindow.transform.parent = transform;
		_dailySpinWindow.transform.localScale = new Vector3(1, 1, 1);
		_dailySpinWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnDailySpinWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnDailySpinWindowInComplete1() {
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnDailySpinWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnDailySpinWindowInComplete2() {
		}
	
	///// Limit Offer //////
	public void CloseLimitOfferWindow() {
		
		if (_LimitOfferWindow != null) {
			Destroy(_LimitOfferWindow);
			_LimitOfferWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowLimitOfferWindow() {
		// No window while the offer is disabled. The offer is marked as notified only when the
		// window is actually built.
		if (!LimitTimeProductManager.GetInstance().IsOfferEnable()) {
			return;
			}
		
		if (_LimitOfferWindow != null) {
			return;
			}
		
		Hide();
		
		
		LimitTimeProductManager.GetInstance().OfferNotifyed = true;
		
		_LimitOfferWindow = (GameObject)Instantiate(limitOfferWindowPrefab);
		_LimitOfferWindow.transform.parent = transform;
		_LimitOfferWindow.transform.localScale = new Vector3(1, 1, 1);
		_LimitOfferWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnLimitOfferWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnLimitOfferWindowInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnLimitOfferWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnLimitOfferWindowInComplete2() {
		}
	
	
	////////Friend AppRequest Window///////////
	public void ConfirmFriendAppRequest() {
		}
	
	public void CloseFriendAppRequest() {
		
		if (_friendAppRequestWindow != null) {
			Destroy(_friendAppRequestWindow);
			_friendAppRequestWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowFriendAppRequest(string fid, string friendName, string message, int requestType) {
		if (_friendAppRequestWindow != null) {
			return;
			}
		
		Hide();
		
		// A null message keeps the previous request's message in the label.
		if (message != null) {
			appRequestMessage = message;
			}
		
		friendId = fid;
		
		Debug.Log("ShowFriendAppRequest  request type=" + requestType);
		
		_friendAppRequestWindow = (GameObject)Instantiate(friendAppRequestWindowPrefab);
		_friendAppRequestWindow.transform.parent = transform;
		_friendAppRequestWindow.transform.localScale = new Vector3(1, 1, 1);
		_friendAppRequestWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		UILabel
			nameLabel			= _friendAppRequestWindow.transform.Find("FriendName-Label").GetComponent(typeof(UILabel)) as UILabel;
		UILabel
			messageLabel			= _friendAppRequestWindow.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		UITexture
			profileTexture		= _friendAppRequestWindow.transform.Find("FriendProfile-Texture").GetComponent(typeof(UITexture)) as UITexture;
			
		nameLabel.text			= friendName;
		messageLabel.text = appRequestMessage;
		
		Texture2D
			playerTexture = UserProfileImageManager.GetInstance().GetProfile(fid);
		
		// Unity treats a null or destroyed texture as false here, so the default material is used
		// instead.
		if (playerTexture) {
			if (_profileMaterial == null) {
				_profileMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
				}
			profileTexture.material					= _profileMaterial;
			profileTexture.material.mainTexture		= playerTexture;
			}
		else {
			profileTexture.material					= FacebookPlayer.GetInstance()._playerMDefault;
			}
		
		// Shares type 4 with the stage failed, life, diamond and coin windows.
		_type = 4;
		friendAppRequestType = requestType;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFriendAppRequestInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFriendAppRequestInComplete1() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFriendAppRequestInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFriendAppRequestInComplete2() {
		}
	
	///////////Stage Failed Window///////
	public void StageFailedClose() {
		if (_stageFailedWindow != null) {
			Destroy(_stageFailedWindow);
			_stageFailedWindow = null;
			}
		
		CloseDialog();
		}
	
	
	/// <summary>
	/// Not shown while the out-of-moves window is up. Unless the player quit, it is also not shown
	/// while moves remain, so only a count of 0 or below lets it open.
	/// </summary>
	public void StageFailed(bool userExit = false) {
		if (_stageFailedWindow != null) {
			return;
			}
		
		if (_outMovesWindow != null) {
			return;
			}
		
		if (!userExit) {
			if (StageManager.GetInstance().StageMoves > 0) {
				return;
				}
			}
		
		Hide();
		
		
		_stageFailedWindow = (GameObject)Instantiate(stageFailedWindowPrefab);
		_stageFailedWindow.transform.parent = transform;
		_stageFailedWindow.transform.localScale = new Vector3(1, 1, 1);
		_stageFailedWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_7);
		_type = 4;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_7), "time", tweenTime, "islocal", true,
						 "onComplete", "OnStageFailedInComplete", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnStageFailedInComplete() {
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_7), "time", tweenTime, "islocal", true,
						 "onComplete", "OnStageFailedOutComplete", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	/// <summary>
	/// Runs once the window has settled. The first-fail hint shows at most once because its trained
	/// flag is set right after.
	/// </summary>
	void OnStageFailedOutComplete() {
		LifeManager.GetInstance().NotifyStageFailed();
		
		if (LifeManager.GetInstance().IsFirstFailling() && !LifeManager.GetInstance().IsFirstFailedTrained()) {
			ShowTrainingBannerEx("你失败了，不过别担心，第一个小时内是不会消耗生命的，放心玩吧！",true,0,0);
			LifeManager.GetInstance().SetFirstFailedTrained();
			}
		
		GameEngine.GetInstance().NotifyStageFailedWindowShowed();
		}
	
	public int PurchaseBoosterIndex {
		get {
			return purchaseBoosterIndex;
			}
		}
	
	int purchaseBoosterIndex = 1;
	
	////////////Purchase Life Window //////////
	public void PurchaseLifeClose() {
		if (_lifePurchaseWindow != null) {
			Destroy(_lifePurchaseWindow);
			_lifePurchaseWindow = null;
			}
		
		CloseDialog();
		}
	
	public void PurchaseLife() {
		if (_lifePurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		
		_lifePurchaseWindow = (GameObject)Instantiate(lifePurchaseWindowPrefab);
		
		_lifePurchaseWindow.transform.parent = transform;
		
		_lifePurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_lifePurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE);
		_type = 4;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseLifeInComplete", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseLifeInComplete() {
		Debug.Log("OnOutComplete1 enter");
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseLifeOutComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseLifeOutComplete2() {
		}
	
	////////////Purchase Diamonds Window //////////
	public void PurchaseDiamondsClose() {
		if (_diamondPurchaseWindow != null) {
			Destroy(_diamondPurchaseWindow);
			_diamondPurchaseWindow = null;
			}
		
		CloseDialog();
		}
	
	public void PurchaseDiamonds() {
		if (_diamondPurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		// Also runs CloseDialog, so any open _dialog starts its exit too.
		PurchaseLifeClose();
		
		
		_diamondPurchaseWindow = (GameObject)Instantiate(purchaseDiamondsWindowPrefab);
		
		_diamondPurchaseWindow.transform.parent = transform;
		
		_diamondPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_diamondPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS);
		_type = 4;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseDiamondsInComplete", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseDiamondsInComplete() {
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseDiamondsOutComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseDiamondsOutComplete2() {
		}
	
	////////////Purchase Coins Window //////////
	public void PurchaseCoinsClose() {
		if (_coinsPurchaseWindow != null) {
			Destroy(_coinsPurchaseWindow);
			_coinsPurchaseWindow = null;
			}
		
		CloseDialog();
		}
	
	public void PurchaseCoins() {
		if (_coinsPurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		PurchaseLifeClose();
		
		
		_coinsPurchaseWindow = (GameObject)Instantiate(purchaseCoinsWindowPrefab);
		
		_coinsPurchaseWindow.transform.parent = transform;
		
		_coinsPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		// Uses the diamond window's z value.
		_coinsPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS);
		_type = 4;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseCoinsInComplete", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseCoinsInComplete() {
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnPurchaseCoinsOutComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnPurchaseCoinsOutComplete2() {
		}
	
	
	////////////Email Window //////////
	public void CloseEmailWindow() {
		if (_emailWindow != null) {
			Destroy(_emailWindow);
			_emailWindow = null;
			}
		CloseDialog();
		}
	
	
	public void ShowEmailWindow() {
		if (_emailWindow != null) {
			return;
			}
		
		Hide();
		
		_emailWindow = (GameObject)Instantiate(emailWindowPrefab);
		
		_emailWindow.transform.parent = transform;
		
		_emailWindow.transform.localScale = new Vector3(1, 1, 1);
		_emailWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_EMAIL);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_EMAIL), "time", tweenTime, "islocal", true,
						 "onComplete", "OnEmailWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnEmailWindowInComplete1() {
		iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_EMAIL), "time", tweenTime, "islocal", true,
						 "onComplete", "OnEmailWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnEmailWindowInComplete2() {
		}
	
	
	////////First Purchase Splash Window /////////
	
	public void CloseFirstPurchaseSplashWindow() {
		if (_firstPurchaseFlashWindow != null) {
			Destroy(_firstPurchaseFlashWindow);
			_firstPurchaseFlashWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowFirstPurchaseSplashWindow() {
		if (_firstPurchaseFlashWindow != null) {
			return;
			}
		
		Hide();
		
		_firstPurchaseFlashWindow = (GameObject)Instantiate(firstPurchaseFlashWindowPrefab);
		
		_firstPurchaseFlashWindow.transform.parent = transform;
		
		_firstPurchaseFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_firstPurchaseFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFirstPurchaseSplashWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFirstPurchaseSplashWindowInComplete1() {
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFirstPurchaseSplashWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFirstPurchaseSplashWindowInComplete2() {
		}
	
	////////Christmas Flash Window /////////
	
	public void CloseChristmasPurchaseSplashWindow() {
		if (_christmasPurchaseFlashWindow != null) {
			Destroy(_christmasPurchaseFlashWindow);
			_christmasPurchaseFlashWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowChristmasPurchaseSplashWindow(int amt) {
		if (_christmasPurchaseFlashWindow != null) {
			return;
			}
		
		Hide();
		
		_christmasPurchaseFlashWindow = (GameObject)Instantiate(christmasPurchaseFlashWindowPrefab);
		
		_christmasPurchaseFlashWindow.transform.parent = transform;
		
		_christmasPurchaseFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_christmasPurchaseFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH);
		UILabel l = _christmasPurchaseFlashWindow.transform.Find("AmtLabel").GetComponent(typeof(UILabel)) as UILabel;
		l.text = "+" + amt;
		
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnChristmasPurchaseSplashWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnChristmasPurchaseSplashWindowInComplete1() {
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnChristmasPurchaseSplashWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnChristmasPurchaseSplashWindowInComplete2() {
		}
	
	
	///////Bonus Flash Window //////
	public void CloseBonusFlashWindow() {
		if (_bonusFlashWindow != null) {
			Destroy(_bonusFlashWindow);
			_bonusFlashWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowBonusFlashWindow(int bonusType, int bonusAmount, bool spinBonus = false) {
		if (_bonusFlashWindow != null) {
			return;
			}
		
		Hide();
		
		_bonusFlashWindow = (GameObject)Instantiate(bonusFlashWindowPrefab);
		
		_bonusFlashWindow.transform.parent = transform;
		
		_bonusFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_bonusFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH);
		// bonusType follows the BONUS_TYPE constants 1 to 7. The scales are the icon sizes in UI
		// units, and an unlisted type keeps the prefab's icon.
		UISprite s = _bonusFlashWindow.transform.Find("bonusIcon").GetComponent(typeof(UISprite)) as UISprite;
		UILabel l = _bonusFlashWindow.transform.Find("bonusAmount").GetComponent(typeof(UILabel)) as UILabel;
		switch(bonusType) {
		case 1:
			s.spriteName = "PopWindowCoins";
			s.transform.localScale = new Vector3(130, 108, 1);
			break;
		case 2:
			s.spriteName = "PopWindowCash";
			s.transform.localScale = new Vector3(133, 113, 1);
			break;
		case 3:
			s.spriteName = "PropItem1";
			s.transform.localScale = new Vector3(150, 150, 1);
			break;
		case 4:
			s.spriteName = "PropItem2";
			s.transform.localScale = new Vector3(150, 150, 1);
			break;
		case 5:
			s.spriteName = "PropItem3";
			s.transform.localScale = new Vector3(150, 150, 1);
			break;
		case 6:
			s.spriteName = "PropItem4";
			s.transform.localScale = new Vector3(150, 150, 1);
			break;
		case 7:
			s.spriteName = "PopWindowLifeHeart";
			s.transform.localScale = new Vector3(144, 154, 1);
			break;
			}
		// For example, an amount of 50 shows "+ 50".
		l.text = "+ " + bonusAmount;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBonusFlashWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBonusFlashWindowInComplete1() {
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBonusFlashWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBonusFlashWindowInComplete2() {
		}
	
	
	/////////////////Daily Bonus Window /////////////
	public void CloseDailyBonusWindow() {
		
		if (_dailyBonusWindow != null) {
			Destroy(_dailyBonusWindow);
			_dailyBonusWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowDailyBonusWindow() {
		if (_dailyBonusWindow != null) {
			return;
			}
		
		Hide();
		
		_dailyBonusWindow = (GameObject)Instantiate(dailyBonusWindowPrefab);
		
		_dailyBonusWindow.transform.parent = transform;
		
		_dailyBonusWindow.transform.localScale = new Vector3(1, 1, 1);
		_dailyBonusWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_DAILY_BONUS);
		int
			index				= DailyBonusManager.GetInstance().GetNextUnCheckedItem();
		
		// From item 10 on, the panel moves up 275 while its clip centre moves down 275. The clip
		// area stays where it was and the later items scroll into view.
		if (index > 9) {
			UIPanel p = _dailyBonusWindow.transform.Find("bonusPanel").GetComponent(typeof(UIPanel)) as UIPanel;
			p.transform.localPosition = new Vector3(p.transform.localPosition.x, p.transform.localPosition.y + 275, p.transform.localPosition.z);
			p.clipRange = new Vector4(p.clipRange.x, p.clipRange.y - 275, p.clipRange.z, p.clipRange.w);
			}
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_DAILY_BONUS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnDailyBonusWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnDailyBonusWindowInComplete1() {
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_DAILY_BONUS), "time", tweenTime, "islocal", true,
						 "onComplete", "OnDailyBonusWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnDailyBonusWindowInComplete2() {
		}
	
	/////////////////Out Moves Window /////////////
	public void CloseOutMovesWindow() {
		
		if (_outMovesWindow != null) {
			Destroy(_outMovesWindow);
			_outMovesWindow = null;
			}
		
		CloseDialog();
		}
	
	public bool IsShowOutMovesWindow() {
		return (_outMovesWindow != null);
		}
	
	/// <summary>
	/// Not shown over a stage failed window. StageFailed refuses to open while this one is up, so
	/// the two exclude each other.
	/// </summary>
	public void ShowOutMovesWindow() {
		if (_outMovesWindow != null) {
			return;
			}
		
		if (_stageFailedWindow != null) {
			return;
			}
		
		
		Hide();
		
		_outMovesWindow = (GameObject)Instantiate(OutMovesWindowPrefab);
		
		_outMovesWindow.transform.parent = transform;
		
		_outMovesWindow.transform.localScale = new Vector3(1, 1, 1);
		_outMovesWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES), "time", tweenTime, "islocal", true,
						 "onComplete", "OnOutMovesWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnOutMovesWindowInComplete1() {
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES), "time", tweenTime, "islocal", true,
						 "onComplete", "OnOutMovesWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnOutMovesWindowInComplete2() {
		// Sent only after the window has settled at y 0.
		GameEngine.GetInstance().NotifyOutmoveWindowShowed();
		}
	
	/////////////////Touch To Use Window /////////////
	public void CloseTouchToUseWindow() {
		
		if (_touchToUseWindow != null) {
			Destroy(_touchToUseWindow);
			_touchToUseWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowTouchToUseWindow() {
		if (_touchToUseWindow != null) {
			return;
			}
		
		Hide();
		
		_touchToUseWindow = (GameObject)Instantiate(touchToUseWindowPrefab);
		
		_touchToUseWindow.transform.parent = transform;
		
		_touchToUseWindow.transform.localScale = new Vector3(1, 1, 1);
		_touchToUseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnTouchToUseWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnTouchToUseWindowInComplete1() {
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnTouchToUseWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnTouchToUseWindowInComplete2() {
		}
	
	/////////////////Boss Selector Window /////////////
	public void CloseBossSelectorWindow() {
		
		if (_bossStageSelectorWindow != null) {
			Destroy(_bossStageSelectorWindow);
			_bossStageSelectorWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowBossSelectorWindow() {
		if (_bossStageSelectorWindow != null) {
			return;
			}
		
		Hide();
		
		_bossStageSelectorWindow = (GameObject)Instantiate(bossStageSelectorWindowPrefab);
		
		_bossStageSelectorWindow.transform.parent = transform;
		
		_bossStageSelectorWindow.transform.localScale = new Vector3(1, 1, 1);
		_bossStageSelectorWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBossSelectorWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBossSelectorWindowInComplete1() {
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBossSelectorWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBossSelectorWindowInComplete2() {
		}
	
	/////////////////Boost Unlock Message Window /////////////
	public void CloseBoostUnlockWindow() {
		
		if (_boostUnlockMessageWindow != null) {
			Destroy(_boostUnlockMessageWindow);
			_boostUnlockMessageWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowBoostUnlockWindow(int bIndex, string message) {
		if (_boostUnlockMessageWindow != null) {
			return;
			}
		
		Hide();
		
		_boostUnlockMessageWindow = (GameObject)Instantiate(boostUnlockMessagePrefab);
		
		_boostUnlockMessageWindow.transform.parent = transform;
		
		_boostUnlockMessageWindow.transform.localScale = new Vector3(1, 1, 1);
		_boostUnlockMessageWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK);
		UILabel l = _boostUnlockMessageWindow.transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		l.text = message;
		
		UISprite s = _boostUnlockMessageWindow.transform.Find("propIcon").GetComponent(typeof(UISprite)) as UISprite;
		// For example, bIndex 3 selects "PropItem3".
		s.spriteName = "PropItem" + bIndex;
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBoostUnlockWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBoostUnlockWindowInComplete1() {
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBoostUnlockWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBoostUnlockWindowInComplete2() {
		}
	
	
	/////////////////Boost Training Message Window /////////////
	public bool IsBoostTrainingWindowShow() {
		return (_boostTrainingWindow != null);
		}
	
	public void CloseBoostTrainingWindow() {
		
		if (_boostTrainingWindow != null) {
			Destroy(_boostTrainingWindow);
			_boostTrainingWindow = null;
			}
		
		CloseDialog();
		}
	
	/// <summary>
	/// fx and fy give the window's position. fy is lowered by the UI root's magic height and raised
	/// 42 when an ad will show. For example, fy 300 with height 100 gives 200, or 242 with an ad.
	/// </summary>
	public void ShowBoostTrainingWindow(string message, int fx, int fy) {
		if (_boostTrainingWindow != null) {
			return;
			}
		
		Hide();
		
		if (AdBannerManager.WillDisplayAD()) {
			fy = fy + 42 - MyUIRoot.GetInstance().GetMagicHeight();
			}
		else {
			fy = fy - MyUIRoot.GetInstance().GetMagicHeight();
			}
		
		_boostTrainingWindow = (GameObject)Instantiate(boostTrainingPrefab);
		
		_boostTrainingWindow.transform.parent = transform;
		
		_boostTrainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_boostTrainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING);
		UILabel l;
		GameObject coinsObj		= _boostTrainingWindow.transform.Find("cObjs").gameObject;
		l						= coinsObj.transform.Find("message").GetComponent(typeof(UILabel)) as UILabel;
		l.text					= message;
		// Placed directly with no slide; the earlier off-screen position is overwritten.
		_boostTrainingWindow.transform.localPosition	= new Vector3(fx, fy, MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING);
		// Cancels the window's x offset so the message group sits 80 left of this transform's
		// origin. For example, fx 150 gives a cObjs x of -230.
		coinsObj.transform.localPosition		= new Vector3(-coinsObj.transform.parent.localPosition.x - 80, coinsObj.transform.localPosition.y, coinsObj.transform.localPosition.z);
		}
	
	////////////First Purchase Window//////////
	public void CloseFirstPurchaseWindow() {
		if (_firstPurchaseWindow != null) {
			Destroy(_firstPurchaseWindow);
			_firstPurchaseWindow = null;
			}
		CloseDialog();
		}
	
	
	public void ShowFirstPurchaseWindow() {
		if (_firstPurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		_firstPurchaseWindow = (GameObject)Instantiate(firstPurchaseWindowPrefab);
		
		_firstPurchaseWindow.transform.parent = transform;
		
		_firstPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_firstPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFirstPurchaseWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFirstPurchaseWindowInComplete1() {
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFirstPurchaseWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFirstPurchaseWindowInComplete2() {
		}
	
	////////////Buy 3 Boosters Window //////////
	public void CloseBuyBoosterWindow() {
		if (_buyBoosterWindow != null) {
			Destroy(_buyBoosterWindow);
			_buyBoosterWindow = null;
			}
		
		CloseDialog();
		}
	
	public void ShowBuyBoosterWindow(int bIndex) {
		if (_buyBoosterWindow != null) {
			return;
			}
		
		Hide();
		
		_buyBoosterWindow = (GameObject)Instantiate(buyBoosterWindowPrefab);
		
		_buyBoosterWindow.transform.parent = transform;
		
		_buyBoosterWindow.transform.localScale = new Vector3(1, 1, 1);
		_buyBoosterWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER);
		// The prefab must carry JMBuyBoosterWindow, or bw is null at the next line.
		JMBuyBoosterWindow bw = _buyBoosterWindow.GetComponent(typeof(JMBuyBoosterWindow)) as JMBuyBoosterWindow;
		bw.SetBoosterIndex(bIndex);
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBuyBoosterWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBuyBoosterWindowInComplete1() {
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER), "time", tweenTime, "islocal", true,
						 "onComplete", "OnBuyBoosterWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnBuyBoosterWindowInComplete2() {
		}
	
	////////////Christmas Purchase Window//////////
	public void CloseChristmasPurchaseWindow() {
		if (_christmasPurchaseWindow != null) {
			Destroy(_christmasPurchaseWindow);
			_christmasPurchaseWindow = null;
			}
		
		CloseDialog();
		}
	
	
	public void ShowChristmasPurchaseWindow() {
		if (_christmasPurchaseWindow != null) {
			return;
			}
		
		Hide();
		
		_christmasPurchaseWindow = (GameObject)Instantiate(christmasPurchaseWindowPrefab);
		
		_christmasPurchaseWindow.transform.parent = transform;
		
		_christmasPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_christmasPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnChristmasPurchaseWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnChristmasPurchaseWindowInComplete1() {
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnChristmasPurchaseWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnChristmasPurchaseWindowInComplete2() {
		}
	//////////////Facebook Message Window
	public void CloseFacebookMessageWindow() {
		if (_fMessageWindow != null) {
			Destroy(_fMessageWindow);
			_fMessageWindow = null;
			}
		CloseDialog();
		}
	
	
	public void ShowFacebookMessageWindow() {
		if (_fMessageWindow != null) {
			return;
			}
		
		Hide();
		
		_fMessageWindow = (GameObject)Instantiate(fMessageWindowPrefab);
		
		_fMessageWindow.transform.parent = transform;
		
		_fMessageWindow.transform.localScale = new Vector3(1, 1, 1);
		_fMessageWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE);
		
		MusicManager.GetInstance().PlaySE(46, 100, 4);
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFacebookMessageWindowInComplete1", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFacebookMessageWindowInComplete1() {
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE), "time", tweenTime, "islocal", true,
						 "onComplete", "OnFacebookMessageWindowInComplete2", // Callback function
						 "onCompleteTarget", gameObject)); // Deletegate target=this context
		}
	
	void OnFacebookMessageWindowInComplete2() {
		}
	
	/// <summary>
	/// Removes only the plain message or warning window. Other windows stay until their own Close
	/// method runs.
	/// </summary>
	public void Hide() {
		if (_window != null) {
			Destroy(_window);
			_window = null;
			}
		}
	
	/// <summary>
	/// The last type recorded by ShowMessage, ShowWarning or a purchase-style window. It is not
	/// reset when those close.
	/// </summary>
	public int Type {
		get {
			return _type;
			}
		
		}
	
	/// <summary>
	/// True only while _dialog exists, including during its exit tween.
	/// </summary>
	public bool DialogOn {
		get {
			return _dialog != null;
			}
		}
	
	public bool IsMessageWindowOn() {
		if (_window != null) {
			return true;
			}
		
		return false;
		}
	
	}
