using UnityEngine;
using Umeng;
/// <summary>
/// Singleton-style controller for the in-game screen; the instance is set in Start, so GetInstance
/// returns null before that runs.
/// </summary>
public class GameView : MonoBehaviour {

	public UIPanel _gameoverPanel;
	public UIPanel _nextStagePanel;
	public UIPanel _completeLevelPanel;

	private static GameView _instance;

	public UIPanel _timeupPanel;
	private Vector3 _timeupPanelOrigPosition;
	private UIPanel _gameOverPanel;
	public UIPanel _newScorePanel;
	public UIPanel _pausePanel;

	private Vector3 _stagePanelPos = new Vector3 (-55, 426, -1);

	private bool _pause;
	private int _stage;
	private int _target;
	private int _score;

	void Start()
	{
		_instance = this;
		_gameOverPanel = _gameoverPanel;

		_pause = false;
	}

	/// <summary>
	/// Counts frames, not seconds, once the time-up sequence starts; after TIME_UP_LAST_FRAMES (60)
	/// frames it runs the time-up completion once.
	/// </summary>
	void Update() {

		if (timeupStart) {
			timeupFrameCount++;
			if(timeupFrameCount > TIME_UP_LAST_FRAMES ) {
			    OnTimeupFadeInComplete();
			}
		}
	}

	void OnApplicationPause( bool pause )
	{
		if (pause) {
			return;
		}
	}
	void OnApplicationFocus (bool lose)
	{
	}

	public static GameView GetInstance() {
		return _instance;
	}

	public void TimeUp() {
		Debug.Log ("TimeUp  enter");

		// Chained tween: scale in over tweenInTime, then the completion callback scales back out
		// to near zero.
		iTween.ScaleTo(_gameOverPanel.gameObject, iTween.Hash("scale",new Vector3(1f,1f,1f),  "time", tweenInTime, "islocal", true, "onComplete", "OnGameOverScaleInComplete", "onCompleteTarget", gameObject));

	}

	public void OnGameOverScaleInComplete() {
		Debug.Log ("OnGameOverScaleInComplete  enter");
		// Scales to 0.001 rather than zero, leaving the panel effectively hidden.
		iTween.ScaleTo(_gameOverPanel.gameObject, iTween.Hash("scale",scaleToAmt,  "time", tweenOutTime, "islocal", true, "onComplete", "OnGameOverScaleOutComplete", "onCompleteTarget", gameObject));
	}

	public void OnGameOverScaleOutComplete() {
		Debug.Log ("OnGameOverScaleOutComplete  enter");
		// The game is torn down before switching views so the main view does not appear over a
		// running game.
		GameEngine.GetInstance().GameDestroy();

		UIManager.GetInstance().ShowView(UIViewID.MainView);
	}

	private const int TIME_UP_LAST_FRAMES = 60;
	private bool timeupStart;
	private int timeupFrameCount;
	/// <summary>
	/// Arms the frame counter that Update checks; the counter restarts at zero on each call.
	/// </summary>
	public void OnTimeupFadeInCompleteEx() {
		timeupStart = true;
		timeupFrameCount = 0;
	}

	public float tweenInTime = 2f;
	public float tweenOutTime = 1f;
	Vector3 scaleToAmt = new Vector3(0.001f,0.001f,0.001f);

	public void StageLose() {

		MessageWindow.GetInstance().ShowOutMovesWindow();
	}

	/// <summary>
	/// Ignored unless the game view is current, so a late victory call after leaving the screen
	/// does nothing.
	/// </summary>
	public void StageVictory() {
		if (UIManager.GetInstance ().CurrentView () != UIViewID.GameView) {
			return;
		}
		// Order matters: the game is destroyed and the pass panel preloaded before the main view
		// and pass view are shown.
		GameEngine.GetInstance ().GameDestroy ();

		StagePassPanel.GetInstance ().PanelPreload ();
		UIManager.GetInstance ().ShowView (UIViewID.MainView);
		MainView.GetInstance ().HideStageView ();
		MainView.GetInstance ().ShowStagePassView ();

		AdBannerManager.GetInstance ().ShowInterstitialAD ();
		// HighestStage takes the user's current stage, and the map is told the following stage,
		// Stage + 1, is now reachable.
		StageManager.HighestStage = UserManager.GetInstance ().Stage;
		RoadBlockManager.GetInstance().NotifyStagePassed(UserManager.GetInstance ().Stage);
		LifeManager.GetInstance ().AddLife ();

		// Reports the finished level to analytics as "Level N", e.g. "Level 12".
		GA.FinishLevel (string.Concat("Level ",UserManager.GetInstance ().Stage));
		MapPanel.GetInstance ().UpdateStageStatus (UserManager.GetInstance ().Stage +1);
	}

	public void OnCompleteLevelFadeInComplete() {
		StageManager.GetInstance().GotoNextStage();

		iTween.ScaleTo(_completeLevelPanel.gameObject, iTween.Hash("scale",scaleToAmt,  "time", tweenOutTime, "islocal", true, "onComplete", "OnCompleteLevelFadeOutComplete", "onCompleteTarget", gameObject));
	}

	public void NotifyGameClearFinishExt() {

		UIManager.GetInstance ().ShowView (UIViewID.GameView);

		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		_nextStagePanel.transform.localPosition = new Vector3(0, 0, -2);
		iTween.ScaleTo(_nextStagePanel.gameObject, iTween.Hash("scale",new Vector3(1f,1f,1f),  "time", tweenInTime, "islocal", true, "onComplete", "OnNextStagePanelFadeInComplete", "onCompleteTarget", gameObject));
		
	}

	public void NotifyGameClearFinish() {
		
		Debug.Log ("NotifyGameClearFinish   stage=" + UserManager.GetInstance ().Stage);
		
		// Every eighth stage (1, 9, 17, ...) goes to the score view instead of the next-stage
		// panel.
		if(UserManager.GetInstance ().Stage % 8 == 1) {
			GameEngine.GetInstance().GameDestroy();
			UIManager.GetInstance().ShowView(UIViewID.ScoreView);
			return;
		}
		
		GameEngine.GetInstance ().GameDestroy ();
		
		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);
		
		_nextStagePanel.transform.localPosition = new Vector3(0, 0, -2);
		iTween.ScaleTo(_nextStagePanel.gameObject, iTween.Hash("scale",new Vector3(1f,1f,1f),  "time", tweenInTime, "islocal", true, "onComplete", "OnNextStagePanelFadeInComplete", "onCompleteTarget", gameObject));
		
	}

	public void OnCompleteLevelFadeOutComplete() {
		GameEngine.GetInstance().GameClear();
	}

	/// <summary>
	/// Clears the flag first so Update does not call this again on later frames.
	/// </summary>
	public void OnTimeupFadeInComplete() {

		timeupStart = false;

		GameEngine.GetInstance().GameDestroy();

		iTween.MoveTo(_timeupPanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 2, "islocal", true, "onComplete", "OnTimeupFadeOutComplete", "onCompleteTarget", gameObject));

		// At or above target, nothing is shown here; below target, a score at or above the stored
		// high score opens name entry, otherwise the game-over panel.
		if(_score >= _target) {

		}
		else if( _score >= UserManager.GetInstance().GetHighScore() ) {
			UserManager.GetInstance().SetNewHighScore(_score);
			iTween.MoveTo(_newScorePanel.gameObject, iTween.Hash("position",new Vector3(0f,0f,-2f),  "time", 2, "islocal", true, "onComplete", "OnNewScorePanelFadeInComplete", "onCompleteTarget", gameObject));
		}
		else {
			iTween.MoveTo(_gameOverPanel.gameObject, iTween.Hash("position",new Vector3(0f,0f,-2f),  "time", 2, "islocal", true));
		}
	}

	public void OnGameOverPanelFadeOutComplete() {
		GameEngine.GetInstance().GameStart();
	}

	public void OnGameOverPanelFadeInComplete() {

	}

	public void OnTimeupFadeOutComplete() {
	}

	public void OnNextStagePanelFadeInComplete() {

		NextStage();
	}
	
	/// <summary>
	/// Stage advances only after the panel has finished scaling out.
	/// </summary>
	public void OnNextStagePanelFadeOutComplete() {
		_stage++;
		GameEngine.GetInstance ().GameStart ();
	}

	public void FirstStage() {

	}

	public void NextStage() {
		MusicManager.GetInstance().PlaySE(AudioName.STAGE_COMPLETE_SOUND, 100, AudioType.STAGE_COMPLETE_SOUND);
		iTween.ScaleTo(_nextStagePanel.gameObject, iTween.Hash("scale",new Vector3(0.2f,0.2f,0.2f),  "time", tweenOutTime, "islocal", true, "onComplete", "OnNextStagePanelFadeOutComplete", "onCompleteTarget", gameObject));
	}

	/// <summary>
	/// Pauses only while play time is running and neither this view nor the engine is already
	/// paused, so repeated taps have no effect.
	/// </summary>
	public void GamePause() {
		if (!GameEngine.GetInstance ().GameTimePlaying ()) {
			return;
		}

		if (_pause) {
			return;
		}

		if (GameEngine.GetInstance ().IsGamePause ()) {
			return;
		}
		GameEngine.GetInstance ().GamePause ();
	
		_pause = true;
		
		iTween.MoveTo(_pausePanel.gameObject, iTween.Hash("position",new Vector3(0f,0f,-2f),  "time", 1, "islocal", true));
	}

	/// <summary>
	/// Only acts while paused; clears the flag and slides the pause panel off to the left at x =
	/// -768.
	/// </summary>
	public void RestartLevel() {
		if (!_pause) {
			return;
		}

		_pause = false;
		iTween.MoveTo(_pausePanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 1, "islocal", true));

		GameEngine.GetInstance ().GameDestroy ();
	
		UIManager.GetInstance ().ShowView (UIViewID.GameView);
	}

	public void NewGame() {
		if (!_pause) {
			return;
		}
		
		_pause = false;
		iTween.MoveTo(_pausePanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 1, "islocal", true));

		GameEngine.GetInstance().GameDestroy();
		GameStart();
	}

	public void OnPausePanelFadeOutCompleteForNewGame() {
	}

	/// <summary>
	/// The pause flag stays set until the slide-out finishes, so a second resume during the tween
	/// still passes the check.
	/// </summary>
	public void GameResume() {
		if (!_pause) {
			return;
		}

		iTween.MoveTo(_pausePanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 1, "islocal", true, "onComplete", "OnPausePanelFadeOutComplete", "onCompleteTarget", gameObject));
	}

	public void OnPausePanelFadeOutComplete() {
		GameEngine.GetInstance().GameResume();
		_pause = false;
	}
	
	public void GameStartFromRecord() {

		_stage = 1;
		StageManager.GetInstance().GotoStage(_stage);
	}

	public void GameStartFromStage(int stage) {

		_stage = stage;
		_score = 0;

		StageManager.GetInstance().GotoStage(_stage);

		GameEngine.GetInstance().GameStart();
	}

	/// <summary>
	/// Resets to stage 0 so the next-stage panel shows stage 1.
	/// </summary>
	public void GameStart() {

		Debug.Log ("GameStart   enter");

		_stage = 0;
		_score = 0;

		(_nextStagePanel.GetComponent(typeof(NextStageClick)) as NextStageClick).SetStage(_stage+1);

		_nextStagePanel.transform.localPosition = new Vector3(0, 0, -2);
		iTween.ScaleTo(_nextStagePanel.gameObject, iTween.Hash("scale",new Vector3(1f,1f,1f),  "time", tweenInTime, "islocal", true, "onComplete", "OnNextStagePanelFadeInComplete", "onCompleteTarget", gameObject));
	}

	public void Replay() {

		GameStart();
	}

	public void BackMainMenuEx() {
		
		iTween.MoveTo(_pausePanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 2, "islocal", true));
		_pause = false;
		
		UIManager.GetInstance ().ShowView (UIViewID.MainView);

	}

	public void BackMainMenu() {

		iTween.MoveTo(_gameOverPanel.gameObject, iTween.Hash("position",new Vector3(768f,0f,0f),  "time", 2, "islocal", true));

		UIManager.GetInstance ().ShowView (UIViewID.MainView);
	}

	/// <summary>
	/// Hides the name-entry panel and brings in the game-over panel together.
	/// </summary>
	public void NewScoreInputComplete(string name) {
		
		UserManager.GetInstance().SetUserName(name);

		iTween.MoveTo(_newScorePanel.gameObject, iTween.Hash("position",new Vector3(-768f,0f,0f),  "time", 2, "islocal", true, "onComplete", "OnNewScorePanelFadeInComplete", "onCompleteTarget", gameObject));
		
		iTween.MoveTo(_gameOverPanel.gameObject, iTween.Hash("position",new Vector3(0f,0f,-2f),  "time", 2, "islocal", true));
	}

	public int Stage {
		get { return _stage; } 
		set { _stage = value; }
	}

	public int Target {
		get { return _target; }
		set { _target = value; }
	}
	
	public int Score {
		get { return _score; }
		set { _score = value; }
	}

	/// <summary>
	/// Zero or negative values are dropped. Praise tiers by value: over 300, over 200, over 120,
	/// over 80; 80 or less shows only the "+v" text.
	/// </summary>
	public void AddScoreByCombo( int v ) {

		if (v <= 0) {
			return;
		}
		FloatingTextManager.GetInstance ().DisplayTextAt (transform, 280, 280,"+" + v.ToString () );

		if (v > 300) {
			FloatingTextManager.GetInstance ().DisplayTextAt (transform, 220, 200, "Wowooooo!", 1.5f, 0.2f);
		} else if (v > 200) {
			FloatingTextManager.GetInstance ().DisplayTextAt (transform, 220, 200, "Excelent!", 1.5f, 0.2f);
		} else if (v > 120) {
			FloatingTextManager.GetInstance ().DisplayTextAt (transform, 220, 200, "Great!", 1.5f, 0.2f);
		} else if (v > 80) {
			FloatingTextManager.GetInstance ().DisplayTextAt (transform, 220, 200, "Good!", 1.5f, 0.2f);
		}

		AddScore (v);
	}

	public void UpdateScoreTo( int c ) {
		_score = c;
	}

	public void AddScore( int v ) {
		_score += v;
	}

}
