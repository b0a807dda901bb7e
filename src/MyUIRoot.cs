using UnityEngine;

/// <summary>
/// Scales the UI camera and the game area to the current screen.
/// </summary>
public class MyUIRoot : MonoBehaviour
{
	UIRoot _uiRoot;
	UnityEngine.Camera _uiCamera;
	private UIPanel _fixViewPanel;
	GameObject gameEngine;
	GameObject gameAnchor;
	float pixelDist;
	static MyUIRoot _instance;

	public const int EDITOR_TEST_SCREEN_WIDTH = 640;
	public const int EDITOR_TEST_SCREEN_HEIGHT = 1136;
	public const float GAME_ENGINE_Y_OFFSET = -760;

	private float GAME_PANEL_SCALE = 0.93f;
	
	public float PixelDist
	{
		get { return pixelDist; }
	}
	
	public static MyUIRoot GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Extra height of the screen over 960 when the width is scaled to 640, minus 85 for a banner
	/// and 20 of margin, clamped at 0 and halved.
	/// </summary>
	public int GetMagicHeight()
	{
		int magicOffset = 0;

		// Example: 1136 * 640 / 640 - 960 = 176, then 176 - 20 = 156 without an ad, which returns
		// 78.
		magicOffset = Screen.height * EDITOR_TEST_SCREEN_WIDTH / Screen.width - 960;
		
		if (AdBannerManager.WillDisplayAD()) {
			magicOffset = magicOffset - 85;
		}
		
		magicOffset = magicOffset - 20;

		if (magicOffset <= 0) {
			magicOffset = 0;
		}

		return magicOffset / 2;
	}

	void Start()
	{
		_instance = this;
		_uiRoot = base.GetComponent(typeof(UIRoot)) as UIRoot;
		_uiCamera = _uiRoot.transform.Find("Camera").GetComponent(typeof(UnityEngine.Camera)) as UnityEngine.Camera;
		// Pixels become units on an orthographic camera 2 units high.
		pixelDist = 2.0f / Screen.height;

		gameEngine = GameObject.Find("GameEngine").gameObject;
		gameAnchor = gameEngine.transform.Find("Anchor").gameObject;
		
		// Must run after gameEngine and gameAnchor are found.
		ResetGameEnginePos();
	}
	
	public void ResetGameEnginePos()
	{
		SetAutoScreenParams();
		gameAnchor.transform.localScale = new Vector3(GAME_PANEL_SCALE, GAME_PANEL_SCALE, 1);
		
		// Centres the 0.93-scaled anchor horizontally in 640 and shifts it up within 720, minus 5.
		gameAnchor.transform.localPosition = new Vector3((EDITOR_TEST_SCREEN_WIDTH * (1 - GAME_PANEL_SCALE)) / 2f, 
			(720f * (1 - GAME_PANEL_SCALE)) / 2f - 5, 
			0);
	}
	
	public void DisplayTestText()
	{
		Debug.Log("screen.height=" + Screen.height + ",uiroot height=" + _uiRoot.manualHeight + ", camera size=" + _uiCamera.orthographicSize);
	}

	void SetAutoScreenParams()
	{
		_uiRoot.manualHeight = Screen.height;
		float adjustRatio1 = EDITOR_TEST_SCREEN_WIDTH / (float) Screen.width;
		float adjustRatio2 = 960f / (float) Screen.height;
		// The larger ratio wins, so a 640x960 layout always fits, e.g. at 320x480 the size is 2.
		if (adjustRatio1 > adjustRatio2) {
			_uiCamera.orthographicSize = adjustRatio1;
		} else {
			_uiCamera.orthographicSize = adjustRatio2;
		}
		
		// 2 / manualHeight maps one pixel of the game engine to one screen pixel.
		gameEngine.transform.localScale = new Vector3(2f / _uiRoot.manualHeight,
			2f / _uiRoot.manualHeight,
			2f / _uiRoot.manualHeight);
			
		// With a banner the engine sits at -675 instead of -760, leaving room for the ad.
		if (AdBannerManager.WillDisplayAD()) {
			gameEngine.transform.localPosition = new Vector3(-640f / _uiRoot.manualHeight, -675f / _uiRoot.manualHeight, gameEngine.transform.localPosition.z);
			
		} else {
			gameEngine.transform.localPosition = new Vector3(-640f / _uiRoot.manualHeight, GAME_ENGINE_Y_OFFSET / _uiRoot.manualHeight, gameEngine.transform.localPosition.z);
		}
		
	}
	
	public float UICameraSize()
	{
		return _uiCamera.orthographicSize;
	}
	
	void Update()
	{
	}
	
}
