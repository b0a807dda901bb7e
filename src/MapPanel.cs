using UnityEngine;

/// <summary>
/// Scrollable stage map; it caches the Stage1..StageN children under "AAATempO" and scrolls to a
/// stage.
/// </summary>
public class MapPanel : MonoBehaviour
{
	public static int STAGE_NUM = 500;
	public int stageNum = 300;
	public const int CAMERA_Z_BASE_DEPTH = 835;
	public GameObject bossIconPrefab;
	GameObject[] stages;
	UIPanel _dragPannel;
	private  static  MapPanel _instance;
	//Magic Num，禁止修改
	private int magicMapYOffset;
	private bool _initFlag;
	private const int VISIBLE_GAP = 1000;
	GameObject playerObj;

	public GameObject contentWrapperObj;
	
	private float yOffMax = 8782f ;
	private float yOffMin = 103f;

	UIPanel mapPanel;
	
	void Start()
	{
		stages = new GameObject[stageNum];
		_instance = this;
		for (int i = 0; i < stageNum; i ++)
		{
			// The hierarchy must contain Stage1 to Stage<stageNum>, or Find returns null and
			// .gameObject throws.
			stages[i] = transform.Find("AAATempO").Find("Stage" + (i + 1).ToString()).gameObject;
		}
		
		_dragPannel = base.GetComponent(typeof(UIPanel)) as UIPanel;
		playerObj = transform.Find("AAATempO").Find("Player-Obj").gameObject;
		
		
		UpdateCloudMusk();

		// Opens on the stage after the highest one cleared.
		GoStage(StageManager.HighestStage + 1);
		
		mapPanel = base.GetComponent(typeof(UIPanel)) as UIPanel;
	}
	
	/**
	 * 初始化Map的参数，这个参数的计算作用其实蛮大，不能轻易修改
	 * */
	private void InitMaps()
	{
		// The clip height equals the screen height in UI units and the clip width is fixed at
		// 2000.
		mapPanel.clipRange = new Vector4(0, mapPanel.clipRange.y, 2000, Screen.height * MyUIRoot.GetInstance().UICameraSize());
		//适配低分辨率的
		if (Screen.height * 2f / 3 > Screen.width) {
			transform.parent.localPosition = new Vector3(0, 0, CAMERA_Z_BASE_DEPTH * (Screen.height * MyUIRoot.GetInstance().UICameraSize()) / 960f);
		} else {
			transform.parent.localPosition = new Vector3(0, 0, 534400f / (Screen.width * MyUIRoot.GetInstance().UICameraSize()));
		}
		
		// Scroll limits: the first stage sits half a screen minus 510 above the bottom, and the
		// top limit mirrors it from 23040.
		yOffMin = Screen.height * MyUIRoot.GetInstance().UICameraSize() / 2f - 510;
		yOffMax = 23040f - yOffMin;
		
		contentWrapperObj.transform.localPosition = new Vector3(0, magicMapYOffset, 0);
		HideNoNeedStages();
	}

	void Update()
	{
		// Runs once on the first Update, after MyUIRoot.Start has set the camera size.
		if (!_initFlag) {
			InitMaps();
			_initFlag = true;
		}
	}
	
	public void UpdateStageVisibility()
	{
		for (int i = 0; i < stageNum; i ++)
		{
			Vector3 pos;
			pos = stages[i].transform.localPosition;
			// Only stages within 1000 units of the panel's current scroll offset stay active.
			if ( Mathf.Abs(pos.y + transform.localPosition.y) > VISIBLE_GAP) {
				stages[i].gameObject.SetActive(false);
			} else {
				stages[i].gameObject.SetActive(true);
				UpdateStageStatus(i + 1);
			}
		}
	}
	
	/// <summary>
	/// Disables any StageN children beyond STAGE_NUM until the first missing index.
	/// </summary>
	public void HideNoNeedStages()
	{
		int idx = STAGE_NUM;
		while(true) {
			if ( transform.Find("AAATempO").Find("Stage" + (idx + 1).ToString()) != null ) {
				transform.Find("AAATempO").Find("Stage" + (idx + 1).ToString()).gameObject.SetActive(false);
			} else {
				break;
			}
			idx++;
		}
	}
	
	public static MapPanel GetInstance()
	{
		return _instance;
	}
	
	public GameObject GetStageObject(int targetStage)
	{
		// Out-of-range requests fall back to stage 1.
		if (targetStage < 1 || targetStage > stageNum) {
			Debug.Log("MapPanel   GetStageObject  000");
			return stages[0];
		}
		return stages[targetStage - 1];
	}
	
	public Vector3 GetStagePosition(int targetStage)
	{
		if (targetStage < 1 || targetStage > stageNum) {
			Debug.Log("MapPanel   GetStagePosition  000");
			return new Vector3(0, 0, 0);
		}
		return stages[targetStage - 1].transform.localPosition;
	}
	
	public void GoStage(int targetStage)
	{
		float offset;
		
		//不是玩家可选关卡直接停在最后一个关卡
		if (targetStage > stageNum) {
			targetStage = stageNum;
		}
	
		//越界安全判断
		if (targetStage < 1 || targetStage > stageNum) {
			return;
		}
		
		// The target is activated before reading its position.
		if (!stages[targetStage -1].gameObject.active) {
			stages[targetStage -1].gameObject.SetActive(true);
		}
		
		Vector3 pos = stages[targetStage - 1].transform.localPosition;
		//代表当前关的Y位置
	
		offset = pos.y * contentWrapperObj.transform.localScale.y;
		
		if (offset < yOffMin) {
			offset = yOffMin;
		}
		
		if (offset > yOffMax) {
			offset = yOffMax;
		}
		
		// The panel moves down by the offset while the clip centre moves up by it, so the view
		// stays fixed on screen.
		transform.localPosition = new Vector3(transform.localPosition.x, -offset, transform.localPosition.z);
		_dragPannel.clipRange = new Vector4(_dragPannel.clipRange.x, offset, _dragPannel.clipRange.z, _dragPannel.clipRange.w);
		UpdateCloudMusk();
		UpdateStageVisibility();	
	}
	
	public void UpdateAllStageStatus()
	{
		for (int stage = 0; stage <= stageNum; stage ++) {
			UpdateStageStatus(stage);
		}
	}
	
	/// <summary>
	/// Ignores stage numbers outside 1..stageNum.
	/// </summary>
	public void UpdateStageStatus(int stage)
	{
		if (stage < 1 || stage > stageNum) {
			return;
		}
		
		StageClickScript stageClickScriptScript = stages[stage - 1].GetComponent(typeof(StageClickScript)) as StageClickScript;
		stageClickScriptScript.UpdateStatus();
			
		UpdateCloudMusk();
	}
	
	/**
	 * 标记过关区域与未过关区域的分界线
	 * */
	public void UpdateCloudMusk()
	{
		
	}

}
