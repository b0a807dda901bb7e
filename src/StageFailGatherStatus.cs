using UnityEngine;

public class StageFailGatherStatus : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each of up to four goal items shows how many are still needed, or a check mark once the
		// target is reached.
		UISprite gather1;
		UILabel gatherLabel1;
		UISprite gatherOk;
		
		GameObject item;
		
		int cntEnabled = 0;
		
		for(int i = 1; i <= 4; i++)
		{
			// Children gatherItem1 to gatherItem4 must exist or Find returns null and this throws.
			item = transform.Find("gatherItem"+i).gameObject;
			
			gather1 = item.transform.Find("gather1").GetComponent(typeof(UISprite)) as UISprite;
			
			gatherLabel1 = item.transform.Find("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel;
			
			gatherOk = item.transform.Find("gatherOk").GetComponent(typeof(UISprite)) as UISprite;
			
			if(StageManager.GetInstance().GatherTargetEnable(i))
			{
				item.SetActive(true);
				
				gather1.spriteName = GameTopBannerView.GetInstance().GetGatherSprite(StageManager.GetInstance().GetGatherType(i));				
				// This can go negative when the count passes the target, but the label is then
				// hidden.
				gatherLabel1.text = (StageManager.GetInstance().GetGatherTarget(i) - StageManager.GetInstance().GetGatherNum(i)).ToString();
				
				cntEnabled ++;
				
				if(StageManager.GetInstance().GetGatherNum(i) >= StageManager.GetInstance().GetGatherTarget(i))
				{
					gatherOk.alpha = 1; // finished				
					gatherLabel1.alpha = 0;
				}
				else
				{
					gatherOk.alpha = 0;
					gatherLabel1.alpha = 1;
				}
			}
			else
			{
				item.active = false;
			}			
		}
		
		// The parent shifts 50 units left per enabled item to keep the row centred; zero enabled
		// items leave the position unchanged.
		switch(cntEnabled)
		{
		case 1: // one 					
			transform.localPosition = new Vector3(-15, transform.localPosition.y, transform.localPosition.z);
			break;
		case 2: // two					
			transform.localPosition = new Vector3(-65, transform.localPosition.y, transform.localPosition.z);
			break;
		case 3: // three					
			transform.localPosition = new Vector3(-115, transform.localPosition.y, transform.localPosition.z);
			break;
		case 4: // four					
			transform.localPosition = new Vector3(-165, transform.localPosition.y, transform.localPosition.z);
			break;			
		} 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
