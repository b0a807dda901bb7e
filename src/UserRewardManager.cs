using UnityEngine;

/// <summary>
/// Persists one-time reward flags in PlayerPrefs as 0/1 ints; any value other than 1 reads as
/// false.
/// </summary>
public class UserRewardManager : MonoBehaviour {
	
	static UserRewardManager _instance;
	
	const string FACEBOOK_LOGIN_REWARD_RECORD = "FacebookLoginRewardRecord";

	const string REVIEW_REWARD_RECORD = "ReviewRewardRecord";

	const string APP_VERTION_RECORD = "AppVersionRecord";

	// Use this for initialization
	void Start () {	
		
		// This runs on every Start, overwriting any stored value.
		PlayerPrefs.SetString(UserRewardManager.APP_VERTION_RECORD, "1.0.0"); // record current app version.
		PlayerPrefs.Save();
		
		// GetInstance returns null until this Start has run.
		_instance = this;
	}
	
	public static UserRewardManager GetInstance()
	{
		return _instance;
	}
	
	public bool ReviewRewarded{
		get{
			int reviewed = PlayerPrefs.GetInt(UserRewardManager.REVIEW_REWARD_RECORD, 0);
			return reviewed == 1;
		}
		
		set
		{
			PlayerPrefs.SetInt(UserRewardManager.REVIEW_REWARD_RECORD, value == true ? 1 : 0);
			// Each set is saved at once, so a crash right after the reward cannot grant it twice.
			PlayerPrefs.Save();
		}
	}
	
	public bool FacebookLoginRewarded{
		get{
			int loginRewarded = PlayerPrefs.GetInt(UserRewardManager.FACEBOOK_LOGIN_REWARD_RECORD, 0);
			return loginRewarded == 1;
		}
		
		set
		{
			PlayerPrefs.SetInt(UserRewardManager.FACEBOOK_LOGIN_REWARD_RECORD, value == true ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Clears both flags, so both rewards can be claimed again.
	/// </summary>
	public void ResetRecords()
	{
		PlayerPrefs.SetInt(UserRewardManager.REVIEW_REWARD_RECORD, 0);
		PlayerPrefs.SetInt(UserRewardManager.FACEBOOK_LOGIN_REWARD_RECORD, 0);
		PlayerPrefs.Save();
	}
}
