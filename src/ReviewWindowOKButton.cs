using UnityEngine;

public class ReviewWindowOKButton : MonoBehaviour {

	static AndroidJavaObject activity;
	/// <summary>
	/// The AndroidJavaClass is kept in a field and never disposed here, unlike the inner one, which
	/// a using block releases.
	/// </summary>
	AndroidJavaClass jc;
	static AndroidJavaRunnable da;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// add 30 diamonds immediately.
		UserManager.GetInstance().AddDiamonds(30);
		Umeng.GA.Bonus(30, Umeng.GA.BonusSource.Source3);
		
		UserRewardManager.GetInstance().ReviewRewarded = true;
		
		MessageWindow.GetInstance().CloseReviewWindow();
		
		// The reward is granted and recorded before the native rating call, so it does not depend
		// on what the Java side does.
		if (this.jc == null)
			this.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		// The Java call is posted to the Android UI thread, and the lambda reads the static
		// activity when it runs, not when it is posted.
		activity.Call("runOnUiThread", new AndroidJavaRunnable( () =>{
			using(AndroidJavaClass jcT = new AndroidJavaClass("com.my.HeroesCN.sll.AdMobUnityActivity"))  
			{  		 
				jcT.CallStatic("UserRate", activity);	
			}
			
		}));		
	}
}
