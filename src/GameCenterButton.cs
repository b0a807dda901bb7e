using UnityEngine;

public class GameCenterButton : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // Opens the leaderboard through GameCenterConnection.
        GameCenterConnection.GetInstance().ShowLeaderboard();
    }
}
