using UnityEngine;

public class StageTargetGatherStatus : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UISprite gather1;
		UILabel gatherLabel1;
		
		GameObject item;
		
		int cntEnabled = 0;
		
		for(int i = 1; i <= 4; i++)
		{
			item = transform.Find("gatherItem"+i).gameObject;
			
			gather1 = item.transform.Find("gather1").GetComponent(typeof(UISprite)) as UISprite;
			
			gatherLabel1 = item.transform.Find("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel;
			
			if(StageManager.GetInstance().GatherTargetEnable(i))
			{
				item.SetActive(true);
				
				gather1.spriteName = GameTopBannerView.GetInstance().GetGatherSprite(StageManager.GetInstance().GetGatherType(i));				
				// Shows the full target, not the remaining amount as in the fail window.
				gatherLabel1.text = StageManager.GetInstance().GetGatherTarget(i).ToString();
				
				cntEnabled ++;
			}
			else
			{
				item.SetActive(false);
			}			
		}
		
		// Offsets of 111, 71, 30 and 0 centre one to four items; zero items leaves the position
		// unchanged.
		switch(cntEnabled)
		{
		case 1: // one 		
			
			transform.localPosition = new Vector3(111, transform.localPosition.y, transform.localPosition.z);
			break;
		case 2: // two 
					
			transform.localPosition = new Vector3(71, transform.localPosition.y, transform.localPosition.z);
			break;
		case 3: // three 					
			transform.localPosition = new Vector3(30, transform.localPosition.y, transform.localPosition.z);
			break;
		case 4: // four 			
			transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
			break;			
		}
	}
}
