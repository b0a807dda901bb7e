using UnityEngine;

/// <summary>
/// Stacks random clouds vertically from startPos up to MAX_POS.
/// </summary>
public class MapCloudManager : MonoBehaviour
{
	public int startPos = 1500;
	/// <summary>
	/// 800 pixels above the last stage node.
	/// </summary>
	public int yAboveTopStage = 800;//最后一个节点以上800像素
	public int cloudSizeMin = 400;
	public int cloudSizeMax = 600;
	public float cloudAlphaMin = 0.5f;
	public float cloudAlphaMax = 0.9f;
	public GameObject cloudBaseObj;
	
	public int MAX_POS = 9700;
	private static MapCloudManager _instance;
	
	public static MapCloudManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		// The singleton is set in Start, so GetInstance returns null before that.
		_instance = this;
		InitAllClouds();
	}
	
	//Generate all cloud here
	public void InitAllClouds()
	{
		float curPos = startPos;
		int scale = 0;
		GameObject newObj;
		int cloudCount = 1;
		float alpha = Random.Range(cloudAlphaMin, cloudAlphaMax);
		scale = Random.Range(cloudSizeMin, cloudSizeMax);
		cloudBaseObj.transform.localPosition = new Vector3(0, curPos, 0);
		cloudBaseObj.transform.localScale = new Vector3(scale, scale, 1);
		cloudBaseObj.name = "cloud" + cloudCount.ToString("00");
		
		UISprite _sprite = cloudBaseObj.GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = alpha;
		
		while (curPos < MAX_POS) {
			alpha = Random.Range(cloudAlphaMin, cloudAlphaMax);
			scale = Random.Range(cloudSizeMin, cloudSizeMax);
			// Each step rises by half the new cloud's size, e.g. a scale of 500 gives +250.
			curPos += (int) (scale*0.5f);
			newObj = (GameObject)Instantiate(cloudBaseObj);
			cloudCount++;	
			newObj.transform.parent = cloudBaseObj.transform.parent;
			newObj.name = "cloud" + cloudCount.ToString("00");
			newObj.transform.localPosition = new Vector3(0, curPos, 0);
			newObj.transform.localScale = new Vector3(scale, scale, 1);
			_sprite = newObj.GetComponent(typeof(UISprite)) as UISprite;
			_sprite.alpha = alpha;
		}
	}
	

	void Update()
	{
		
	}
}
