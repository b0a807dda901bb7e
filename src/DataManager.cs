using UnityEngine;
using UnityEngine.SocialPlatforms;
	

public class DataManager : MonoBehaviour {
	private static DataManager _instance;
	
	public const string GAMECENTER_DATA = "ArrowsGameCenterData";
	
	public const string GAME_DATA = "ArrowsGameData";
	
	public const string USER_DATA = "ArrowsUserData";
	
	public const string SETTING_DATA = "ArrowsSettingData";
	
	public static bool _init = false;
	
	// Use this for initialization
	void Start () {
		// The instance is only set once Start runs, so GetInstance returns null before then.
		_instance = this;
		InitData();
	}
	
	public static DataManager GetInstance() {
		return _instance;
	}
	
	public static void InitData() {
		// The static flag makes InitData run its body once per process, even across several
		// DataManager objects.
		if (_init) {
			return;	
		}
		_init = true;
		
		Debug.Log("DataManager InitData....");
	
	}
	
	public static byte[] loadRecord(string name) {
		// A missing key gives an empty string, which decodes to an empty array; a value that is
		// not valid Base64 throws FormatException.
		string base64 = PlayerPrefs.GetString(name);
		byte[] data = System.Convert.FromBase64String(base64);
		return data;
	}
	public static void saveRecord(string name, byte[] data) {
		// Base64 turns the bytes into a string because PlayerPrefs stores only strings, ints and
		// floats.
		string base64 = System.Convert.ToBase64String(data);
		PlayerPrefs.SetString(name, base64);
		PlayerPrefs.Save();
	}
}
