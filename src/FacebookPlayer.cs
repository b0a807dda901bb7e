using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the player's avatar on the stage map, moves it between stage markers and keeps its name
/// and picture in PlayerPrefs.
/// </summary>
public class FacebookPlayer : MonoBehaviour {

	public static FacebookPlayer _instance;
	public GameObject _playerObj;
	public UILabel _playerName;
	public UITexture _playerIcon;
	public UISprite _defaultIcon;
	public UISprite _ringSprite;
	public ParticleEmitter _stageParticle;

	public Material _playerM;
	public Material _playerMDefault;

	public const int X_OFFSET_AMT = 2;
	public const int Y_OFFSET_AMT = -72;

	public const int X_OFFSET_PARTICLE = 2;
	public const int Y_OFFSET_PARTICLE = -72;
	
	private const string PLAYER_NAME_RECORD = "PlayerNameRecord";
	private const string PLAYER_PROFILE_RECORD = "PlayerProfileRecord";
	private string _name;
	private Texture2D _texture;
	
	private Vector3 targetPos;
	private bool _moving=false;
	private const float MOVE_FRAMES = 60;
	private float speedFactor = 0.2f;
	private int moveIndex;
	private float tweenTime=2.0f;
	private bool inited=false;

	// Use this for initialization
	void Start () {
		_instance = this;
		
		_name = PlayerPrefs.GetString(PLAYER_NAME_RECORD, "You");
		_playerName.text = _name;
		
		_ringSprite.transform.localPosition = ( new Vector3(X_OFFSET_AMT, Y_OFFSET_AMT, _ringSprite.transform.localPosition.z) );
		_stageParticle.transform.localPosition = ( new Vector3(X_OFFSET_PARTICLE, Y_OFFSET_PARTICLE, _stageParticle.transform.localPosition.z) );
		
		ReadTexture();
	}
	
	// Update is called once per frame
	void Update () {
		// Placement waits for the first Update so the map panel has set up its stage positions; it
		// runs only once.
		if(!inited)
		{
			inited=true;
			Vector3 t = MapPanel.GetInstance().GetStagePosition(StageManager.HighestStage);
			// The offsets are subtracted here but the ring was shifted by the same amounts, so the
			// ring lands on the stage marker.
			_playerObj.transform.localPosition = new Vector3(t.x - X_OFFSET_AMT, t.y-Y_OFFSET_AMT, -1);
		}
		
		if(_moving)
		{		
			Debug.Log("FacebookPlayer moving");
			moveIndex ++;
			// After MOVE_FRAMES frames the avatar snaps to the target, since each step covers only
			// a fraction of the remaining gap.
			if(moveIndex>MOVE_FRAMES)
			{
				_moving=false;
				_playerObj.transform.localPosition=targetPos;
			}
			else
			{
				Vector3 delta = targetPos-_playerObj.transform.localPosition;
				// Each frame covers 20% of the remaining distance, e.g. a 100 unit gap becomes 80,
				// then 64.
				delta *= speedFactor;
				_playerObj.transform.localPosition += delta;
			}
		}
		
		if(_playerIcon != null)
		{
			// Depth climbs by one each frame and drops by 500 once past 1000, so it stays roughly
			// in 500 to 1001.
			if(_playerIcon.depth > 1000) {
				_playerIcon.depth -= 500;
				_playerIcon.MarkAsChanged();
				_playerIcon.Update();
			} else {
				_playerIcon.depth = _playerIcon.depth + 1;
				_playerIcon.MarkAsChanged();
				_playerIcon.Update();
			}
		}
	}
	
	public static FacebookPlayer GetInstance() {
		return _instance;
	}
	
	/// <summary>
	/// Places the avatar at once with no tween, showing the ring and hiding the particle.
	/// </summary>
	public void SetToStagePosIm(int targetStage)
	{
		Debug.Log("FacebookPlayer  SetToStagePosIm  enter stage="+targetStage);
		if(targetStage > MapPanel.GetInstance().stageNum)
		{
			targetStage=MapPanel.GetInstance().stageNum;
		}
		
		Vector3 t = MapPanel.GetInstance().GetStagePosition(targetStage);
		
		_ringSprite.gameObject.SetActive(true);
		_stageParticle.gameObject.SetActive(false);
		
		_playerObj.transform.localPosition = new Vector3(t.x - X_OFFSET_AMT, t.y-Y_OFFSET_AMT, -1);		
	}
	
	public void GotoStage(int targetStage)
	{		
		Debug.Log("FacebookPlayer  GotoStage  enter  targetStage="+targetStage);
		
		// When the next stage is locked and no unlock move is pending, the avatar stays put; a
		// first move is still allowed at HighestStage 0.
		if(StageManager.StageLocked(StageManager.HighestStage+1)&&!UIManager.GetInstance().TweenToNextStageFlag&&StageManager.HighestStage>0)
		{
			return;
		}

		// Stage numbers past the map's last stage are clamped to it.
		if(targetStage > MapPanel.GetInstance().stageNum)
		{
			targetStage=MapPanel.GetInstance().stageNum;
		}
		
		Vector3 t = MapPanel.GetInstance().GetStagePosition(targetStage);	
	
		_ringSprite.gameObject.SetActive(false);
		_stageParticle.gameObject.SetActive(false);
		iTween.MoveTo(_playerObj, iTween.Hash("position", new Vector3(t.x - X_OFFSET_AMT, t.y-Y_OFFSET_AMT, -1), "time",tweenTime, "easetype",iTween.EaseType.spring, "islocal",true, "onComplete","GotoStageTweenComplete", "onCompleteTarget",this.gameObject));
	}
	
	/// <summary>
	/// Called by iTween by name, so renaming it breaks the tween callback.
	/// </summary>
	private void GotoStageTweenComplete()
	{
		_ringSprite.gameObject.SetActive(true);
		_stageParticle.gameObject.SetActive(true);
		if(UIManager.GetInstance().TweenToNextStageFlag)
		{
			StartCoroutine("UnlockStageCo");
		}
	}
	
	/// <summary>
	/// Unlocks HighestStage+1 and marks it on the map before the particle is spawned on that stage
	/// object.
	/// </summary>
	IEnumerator UnlockStageCo()
	{
		StageManager.SetStageLocked(StageManager.HighestStage+1, false);
		
		//if the limit time product are valid, check
		LimitTimeProductManager.GetInstance().CheckLimitOffer(StageManager.HighestStage+1);
		
		MapPanel.GetInstance().UpdateStageStatus(StageManager.HighestStage+1);
		
		GameObject obj = GameObject.Instantiate(StagePassPanel.GetInstance().stageUnlockParticlePrefab) as GameObject;
		obj.transform.localScale = new Vector3(1, 1, 1);
		GameObject target = MapPanel.GetInstance().GetStageObject(StageManager.HighestStage+1);
		// The particle sits 0.1 in front of the stage object on z so it draws over it.
		obj.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 0.1f);
		
		// When the banner shows a boost message, the flag stays set and the stage view is not
		// opened here.
		if(GameBottomBannerView.GetInstance().DisplayBoostUnlockMessage(StageManager.HighestStage+1))
		{
		}
		else
		{
			yield return new WaitForSeconds(0.6f);
			UIManager.GetInstance().TweenToNextStageFlag = false;
			MainView.GetInstance().ShowStageView();
		}
	}
	
	void MoveTo(Vector3 t)
	{
		_moving = true;
		targetPos = t;
		moveIndex = 0;
		
		if(_playerIcon != null)
		{
			_playerIcon.depth = 600;
			_playerIcon.MarkAsChanged();
			_playerIcon.Update();
		}
	}
	
	public string PlayerName {
		get { return _name;}
	}
	
	public void SetPlayerName(string name)
	{
		PlayerPrefs.SetString(PLAYER_NAME_RECORD, name);
		PlayerPrefs.Save();
		_name = name;
		_playerName.text = _name;
	}
	
	/// <summary>
	/// A null texture is ignored, so the current picture and save stay unchanged.
	/// </summary>
	public void SetPlayerTexture(Texture2D tex)
	{
		if(tex == null)
		{
			return;
		}
		
		_texture = tex;
		
		_playerIcon.material = _playerM;
		_playerIcon.material.mainTexture = tex;
		_playerIcon.alpha = 1;

		_defaultIcon.alpha = 0;

		_playerIcon.depth = 600;
		_playerIcon.MarkAsChanged();
		
		
		SaveTexture();

		Debug.Log("SetPlayerTexture  leave");
	}
	
	public bool HavePlayerTexture()
	{
		string str = PlayerPrefs.GetString(PLAYER_PROFILE_RECORD, null);
		
		if(str==null || str.Equals(string.Empty)){
			return false;
		}
		
		return true;
	}
	
	void ClearSavedTexture()
	{
		PlayerPrefs.SetString(PLAYER_PROFILE_RECORD, string.Empty);
		PlayerPrefs.SetInt(PLAYER_PROFILE_RECORD+"_w", 0);
		PlayerPrefs.SetInt(PLAYER_PROFILE_RECORD+"_h", 0);
		PlayerPrefs.Save();
	}
	
	void SaveTexture()
	{
		// The picture is saved as Base64 PNG text since PlayerPrefs stores only strings and
		// numbers; width and height go under "_w" and "_h".
		byte[] bytes = _texture.EncodeToPNG();
		string ss = System.Convert.ToBase64String(bytes);
		
		PlayerPrefs.SetString(PLAYER_PROFILE_RECORD, ss);
		PlayerPrefs.SetInt(PLAYER_PROFILE_RECORD+"_w", _texture.width);
		PlayerPrefs.SetInt(PLAYER_PROFILE_RECORD+"_h", _texture.height);
		PlayerPrefs.Save();
	}
	
	Texture2D ReadTexture()
	{
		
		string str = PlayerPrefs.GetString(PLAYER_PROFILE_RECORD, null);
		
		// With nothing saved, the default icon is shown and the player icon hidden.
		if(str==null || str.Equals(string.Empty))
		{
			_playerIcon.material = _playerMDefault;
			_playerIcon.alpha = 0;

			_defaultIcon.alpha = 1;

			return null;
		}
		
		int w = PlayerPrefs.GetInt(PLAYER_PROFILE_RECORD+"_w");
		int h = PlayerPrefs.GetInt(PLAYER_PROFILE_RECORD+"_h");
		
		byte[] bytes = System.Convert.FromBase64String(str);
		
		// LoadImage replaces the size given here with the PNG's own size.
		Texture2D tex = new Texture2D(w, h);
		tex.LoadImage(bytes);
		
		_texture = tex;
		
		_playerIcon.material = _playerM;
		_playerIcon.material.mainTexture = tex;
		_playerIcon.alpha = 1;
		_defaultIcon.alpha = 0;
		_playerIcon.depth = 600;
		_playerIcon.MarkAsChanged();
		
		return tex;
	}
}
