using UnityEngine;

public class OutMoveWindow : MonoBehaviour {
	
	public UISprite _bossSprite;
	
	public UILabel _bossLifeLabel;
	
	public GameObject gatherObj;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// In stage mode 3 the gather goals are shown in place of boss life.
		if(StageManager.GetInstance().StageMode == 3)
		{
			_bossLifeLabel.alpha = 0;
			_bossSprite.alpha = 0;
			gatherObj.gameObject.SetActive(true);
		}
		else
		{		

			_bossLifeLabel.alpha = 1;
			_bossLifeLabel.text = StageManager.GetInstance().GetBossLifePercent()+"%";
			_bossSprite.alpha = 1;
			gatherObj.gameObject.SetActive(false);
		}
	}
}
