/*
 * Captures the screen to a per-stage PNG, hands it to Android's share chooser with the game's page
 * link and name, and pays a one-time coin reward per stage. Update polls a PlayerPrefs flag every
 * few frames to show or hide coinsObj and set haveReward. OnClick deletes any old image, requests
 * a capture and starts delayedShare, which waits for the file, opens the chooser and starts
 * rewardCoins, which stores the flag.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class ShareLevelSnapshotEarnCoinsButton : MonoBehaviour {
	public GameObject coinsObj;
	
	/// <summary>
	/// Prefix of the per-stage PlayerPrefs key: for stage 3 the key is this string followed by 3,
	/// and a stored 1 means that stage's reward was taken.
	/// </summary>
	private const string REWARD_FLAG_RECORD = "LvB";
	private const int REWARD_COINS_NUM = 2;
	private const string GAME_PAGE_URL = "http://www.studio.example/game-charmheroes-detail.html";
	private const string GAME_NAME = "Charm Heroes";
	private const int LOOP_FRAME_GAP = 5;
	private int _frameIndex = 0;
	private Boolean haveReward = false;
	/// <summary>
	/// True while delayedShare waits for the file, so repeated clicks do not start a second
	/// capture.
	/// </summary>
	private bool _waitingCaptureFlag;
	private string ScreenshotNamePrefix = "Charm-Heroes-Level";
	private string shareText = "Play this game : \"Charm Heroes\"!";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		// Checks only every fifth frame (5, 10, 15...) for whatever stage is current, so a stage
		// change updates the coin icon within five frames.
		if(_frameIndex % LOOP_FRAME_GAP == 0){
			int havaGetRewardFlag = PlayerPrefs.GetInt (REWARD_FLAG_RECORD + UserManager.GetInstance ().Stage, 0);
			if(havaGetRewardFlag == 1){
				//已经领取过奖励
				coinsObj.SetActive(false);
				haveReward = false;
			}else{
				//没有领取过奖励
				coinsObj.SetActive(true);
				haveReward = true;
			}
		}
		
	}

	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// The click sound plays before this check, so a blocked click is still heard.
		if (_waitingCaptureFlag)
			return;
		
		string imageName = this.ScreenshotNamePrefix + "-" + UserManager.GetInstance().Stage + ".png";
		string screenshotPath = Path.Combine(Application.persistentDataPath, imageName);

		// 如果已经存在就删除原来的图片
		if(File.Exists(screenshotPath)){
			File.Delete(screenshotPath);
		}
		
		// Only the bare name is passed; on mobile Unity writes it under persistentDataPath, the
		// path the coroutine polls, some frames later.
		ScreenCapture.CaptureScreenshot(imageName);
		StartCoroutine(this.delayedShare(screenshotPath, this.shareText));
	}
	
    private IEnumerator delayedShare(string screenShotPath, string text)
    {
		Debug.Log ("delayedShare  enter");
        // Set before the first yield, so it is already true when StartCoroutine returns to
        // OnClick.
        this._waitingCaptureFlag = true;
       
        while (!File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(0.1f);
        }
		
		Debug.Log ("delayedShare  do");
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenShotPath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
		
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), GAME_PAGE_URL);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), GAME_NAME);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), GAME_NAME);
		
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, GAME_NAME);
		
		currentActivity.Call ("startActivity", jChooser);
	
		
		// The busy flag is cleared right after this, without waiting for the reward coroutine.
		StartCoroutine (rewardCoins());
		
        this._waitingCaptureFlag = false;
		
		
    }
	
	IEnumerator rewardCoins(){
		//延时1秒
       	yield return new WaitForSeconds(1);
		
		
		// Pays 2 via AddDiamonds only if the flag was unset at the last poll, then stores and
		// saves 1 at once so the reward is not paid again after a restart.
		if(haveReward){
			//奖励游戏币
			UserManager.GetInstance().AddDiamonds (REWARD_COINS_NUM);
			//记录已经领取
			PlayerPrefs.SetInt (REWARD_FLAG_RECORD + UserManager.GetInstance().Stage, 1);
			PlayerPrefs.Save ();
			haveReward = false;
			coinsObj.SetActive(false);
		}
	}
}
