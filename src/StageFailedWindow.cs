using UnityEngine;

public class StageFailedWindow : MonoBehaviour {
	
	public GameObject gatherObj;
	public GameObject bossObj;
	
	public UILabel bossLifeLabel;
	
	public UILabel lvLabel;
	
	// Use this for initialization
	void Start () {
		if(StageManager.GetInstance().StageMode == 3)
		{
			bossObj.SetActive(false);
			bossLifeLabel.alpha = 0;
			gatherObj.gameObject.SetActive(true);
		}
		else
		{
			bossObj.SetActive(true);
			bossLifeLabel.alpha = 1;
			bossLifeLabel.text = StageManager.GetInstance().GetBossLifePercent()+"%";
			gatherObj.gameObject.SetActive(false);
		}
		
		lvLabel.text = UserManager.GetInstance().Stage.ToString();
	}
}
