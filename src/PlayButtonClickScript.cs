using UnityEngine;

public class PlayButtonClickScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnClick ()
	{				
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// A first launch starts at stage 1 and opens view 2; later launches resume at the highest
		// stage in view 1.
		if(StageManager.GetInstance().IsFirstLaunch())
		{
			UserManager.GetInstance().Stage = 1;
			StageManager.GetInstance().DisableFirstLaunch();

			UIManager.GetInstance().ShowView(2);
		}
		else
		{
			UserManager.GetInstance().Stage = StageManager.HighestStage;

			UIManager.GetInstance().ShowView(1);
		}
	}
}
