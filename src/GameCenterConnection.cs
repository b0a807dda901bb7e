using UnityEngine;

/// <summary>
/// Start registers the instance, so GetInstance returns null before this component has started.
/// </summary>
public class GameCenterConnection : MonoBehaviour {

	static GameCenterConnection _instance;
    string _leaderBoardID;
    long _score;

	void Start () {
		_instance = this;

		InitGameCenter();	
	}
	void Update () {}

	public static GameCenterConnection GetInstance(){
		return _instance;
	}

	public void InitGameCenter () {
		Debug.Log("*** InitGameCenter: start = ");
		// Authentication runs asynchronously; the other calls here check localUser.authenticated
		// and do nothing until it succeeds.
		Social.localUser.Authenticate (HandleAuthenticated);
	}

	void HandleAuthenticated (bool success){
		Debug.Log ("*** HandleAuthenticated: success = " + success);
		
		if (success == true) {}
	}

	public void ReportProgress(string achievementId, double progress)
	{
        //progerss % = progress/100

		if(Social.localUser.authenticated){
            // The progress value is a percentage, so 100 means complete.
            Social.ReportProgress(achievementId, progress, HandleProgressReported);
		}
	}

	void HandleProgressReported (bool success)
	{
		Debug.Log ("*** HandleProgressReported: success = " + success);
	}

	public void ShowAchievements()
	{
		if(Social.localUser.authenticated){
			Social.ShowAchievementsUI();
		}
	}
    
	public void ReportScore(string leaderboardId, long score)
	{
		if(Social.localUser.authenticated){
			Social.ReportScore(score, leaderboardId, HandleScoreReported);
		}else{
			// Kept for the retry once signed in.
			_leaderBoardID = leaderboardId;
			_score = score;
			Social.localUser.Authenticate(HandleAuthenticatedReportScore);
		}
	}

	void HandleAuthenticatedReportScore(bool success){
		if(success){
			ReportScore(_leaderBoardID, _score);
		}
	}

	public void HandleScoreReported(bool success) {
		Debug.Log ("*** HandleScoreReported: success = " + success);
	}

	void HandleAuthenticatedShowLeaderboard(bool success){
		if(success){
			Social.ShowLeaderboardUI();
		}
	}

	public void ShowLeaderboard()
	{
		if(Social.localUser.authenticated){
			Social.ShowLeaderboardUI();
		}else{
			Social.localUser.Authenticate(HandleAuthenticatedShowLeaderboard);
		}
	}
	

}
