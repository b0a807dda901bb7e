using UnityEngine;

using System;
using System.Text;

/// <summary>
/// Lazy singleton that holds the player record. Most setters write the whole record to storage
/// right away.
/// </summary>
public class UserManager {
	static UserManager _instance;
	const string RECORD_NAME = "UserRecord";
	const int RECORD_LEN = 29;
	const int NAME_LEN = 10;
    
	int _highScore;
	string _name;
	int _stage;
	int _corns;
	int _diamonds;
    bool _plus2Min;
    bool _plus5Min;
    bool _notifiedForReview;

    string _lastPlayDate;

    public int CONTINUE_COST_CORNS = 500;
    public int CHUI_COST_CORNS = 300;
    public int HINT_COST_CORNS = 50;
    public int REFRESH_COST_CORNS = 50;
    public int TIMEPLUS_COST_CORNS = 100;

    const string AD_DISABLE_RECORD = "AdDisableRecord";
    /// <summary>
    /// Stored apart from the byte record in PlayerPrefs; any stored value other than 1 reads as
    /// false.
    /// </summary>
    public bool AdDisabled
    {
        get
        {
            int v = PlayerPrefs.GetInt(AD_DISABLE_RECORD, 0);
            return v == 1;
        }
        set
        {
            PlayerPrefs.SetInt(AD_DISABLE_RECORD, value == true ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public static void DisalbeAd()
    {
        PlayerPrefs.SetInt(AD_DISABLE_RECORD, 1);
        PlayerPrefs.Save();
    }
    
	private UserManager(){
		Init();
	}

	public static UserManager GetInstance(){
		if(_instance == null){
			_instance = new UserManager();
		}

		return _instance;
	}

	#region Write Read
	private void InitDefault(){
		_highScore = 0;
		_name = "HIGH SCORE";
		_stage = 1;
		_corns = 200;
		_diamonds = 30;
		_plus2Min = false;
		_plus5Min = false;
        _notifiedForReview = false;
	}

	private void Init(){
		ParseRecord(DataManager.loadRecord(RECORD_NAME));
	}
    
	private void ParseRecord(byte[] data){
		// Any record that is not exactly RECORD_LEN bytes, empty included, is replaced with
		// defaults, and those defaults are saved at once.
		if(data.Length == 0 || data.Length != RECORD_LEN){
			Debug.Log("User data parse record failed.");

			InitDefault();
			Flush();

			return;
		}
		Debug.Log("User data parse record succeed.");

		// Layout: name 0-9, high score 10-13, stage 14-17, coins 18-21, diamonds 22-25, then one
		// byte each for the three flags at 26, 27 and 28. The ints use the machine's byte order.
		_name = Encoding.Default.GetString(data, 0, NAME_LEN);
		_highScore = BitConverter.ToInt32(data, NAME_LEN);
		_stage = BitConverter.ToInt32(data, 14);
		_corns = BitConverter.ToInt32(data, 18);
		_diamonds = BitConverter.ToInt32(data, 22);
		_plus2Min = BitConverter.ToBoolean(data, 26);
		_plus5Min = BitConverter.ToBoolean(data, 27);
	    _notifiedForReview = BitConverter.ToBoolean(data, 28);
	}

	public void Flush(){
		byte[] data = new byte[RECORD_LEN];

		// Drops whole characters from the end until the encoded name fits the name slot.
		string storedName = _name;
		while (Encoding.Default.GetByteCount(storedName) > NAME_LEN) storedName = storedName.Substring(0, storedName.Length - 1);
		byte[] nameBytes = Encoding.Default.GetBytes(storedName);
		BufferTool.CopyMemory(data, 0, nameBytes, 0, nameBytes.Length);
		BufferTool.CopyMemory(data, NAME_LEN, BitConverter.GetBytes(_highScore), 0, 4);
		BufferTool.CopyMemory(data, 14, BitConverter.GetBytes(_stage), 0, 4);
		BufferTool.CopyMemory(data, 18, BitConverter.GetBytes(_corns), 0, 4);
		BufferTool.CopyMemory(data, 22, BitConverter.GetBytes(_diamonds), 0, 4);
		BufferTool.CopyMemory(data, 26, BitConverter.GetBytes(_plus2Min), 0, 1);
		BufferTool.CopyMemory(data, 27, BitConverter.GetBytes(_plus5Min), 0, 1);
        BufferTool.CopyMemory(data, 28, BitConverter.GetBytes(_notifiedForReview), 0, 1);

		for(int i = 0 ; i < RECORD_LEN ; ++ i){
		}
		DataManager.saveRecord(RECORD_NAME, data);
	}
	#endregion

	#region Behevior
	public void SetUserName(string name){
		// A null name throws here; an empty name becomes the default name.
		if(name.Equals(string.Empty)){
			_name = "HIGH SCORE";	
		}
		else if(name.Length > NAME_LEN){
			// Cut to NAME_LEN characters so the name fits its slot; for example a 14-character
			// name keeps its first 10.
			_name = name.Substring(0, NAME_LEN);
		}else{
			_name = name;
		}

		Flush();
	}

	public string GetUserName(){
		if(_name == null){
			return "HIGH SCORE";
		}

		if(_name.Equals(string.Empty)){
			return "HIGH SCORE";
		}

		if(_name.Length <= 0){
			return "HIGH SCORE";
		}

		return _name;
	}

	public void ResetCoins(){
		_corns = 0;
		_diamonds = 0;
		Flush();

		GameEngine.GetInstance().ResetPurchaseRecords();
		// Resetting coins also clears purchase records and sets max lives back to 5.
		LifeManager.GetInstance().SetMaxLivesTo(5);
	}
	
	public void SetNewHighScore(int newHighScore){
		_highScore = newHighScore;
		Flush();
	}
	
	public int GetHighScore(){
		return _highScore;
	}

	public int Stage{
		get { return _stage; }
		set { 
			_stage = value;
			Flush();
		}
	}

	public void AddCorns(int v){
		_corns += v;
		// AddCorns caps at 999999, like the Corns setter.
		if (_corns > 999999) {
			_corns = 999999;
		}
		Flush();
        DataServerManager.GetInstance().UploadUserData();
	}
	
	public void UseCorns(int v){
		_corns -= v;
		if(_corns < 0){
			_corns = 0;
		}
		
		Flush();
        DataServerManager.GetInstance().UploadUserData();
	}

	public int Corns{
		get { return _corns; }
		set {
			_corns = value;
			if(_corns < 0){
				_corns = 0;
			}
			if (_corns > 999999) {
				_corns = 999999;
			}
			Flush();
            DataServerManager.GetInstance().UploadUserData();
		}
	}

	public void AddDiamonds(int v){
		_diamonds += v;
		if (_diamonds > 99999) {
			_diamonds = 99999;
		}
		Flush();
        DataServerManager.GetInstance().UploadUserData();
	}
    
	public void UseDiamonds(int v){
		_diamonds -= v;
		if(_diamonds < 0){
			_diamonds = 0;
		}
		Flush();
        DataServerManager.GetInstance().UploadUserData();
	}
    
	public int Diamonds{
		get { return _diamonds; }
		set {
			_diamonds = value;
			if(_diamonds < 0){
				_diamonds = 0;
			}
			if (_diamonds > 99999) {
				_diamonds = 99999;
			}
			Flush();
            DataServerManager.GetInstance().UploadUserData();
		}
	}

	public bool Plus2Min{
		get {return _plus2Min;}
		set { 
			_plus2Min = value; 
			Flush();
		}
	}

	public bool Plus5Min{
		get {return _plus5Min;}
		set { 
			_plus5Min = value; 
			Flush();
		}
	}

	public bool NotifiedForReview {
		get {return _notifiedForReview;}
		set { 
			// Unlike the other setters, this one does not call Flush, so the value is only stored
			// when something else saves the record.
			_notifiedForReview = value; 
		}
	}
	#endregion

}
