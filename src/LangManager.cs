using UnityEngine;
using System.Text;
using System;

/// <summary>
/// Lazy singleton holding the string tables for the current language; each table is one text
/// resource split on '&amp;', and a string's id is its position in that split.
/// </summary>
public class LangManager {
	private static LangManager _instance;
	
	public const int STR_ID_NONE = 0;
	public const int STR_ID_PLAY = 1;
	public const int STR_ID_MY_HEROS = 2;
	public const int STR_ID_ACHIEVEMENT = 3;
	public const int STR_ID_THE_CHARTS = 4;
	public const int STR_ID_THE_OPTIONS = 5;
	public const int STR_ID_THE_ABOUT = 6;
	public const int STR_ID_OK = 7;
	public const int STR_ID_BACK = 8;
	public const int STR_ID_VERSION = 9;
	public const int STR_ID_IGAME = 10;
	public const int STR_ID_DEVELOPER = 11;
	public const int STR_ID_TESTER = 12;
	public const int STR_ID_MAGIC_EFFECT = 13;
	public const int STR_ID_BGM = 14;
	public const int STR_ID_SE = 15;
	public const int STR_ID_PLAY_AGAIN = 16;
	public const int STR_ID_NEXT_LEVEL = 17;
	public const int STR_ID_EXP = 18;
	public const int STR_ID_CORNS = 19;
	public const int STR_ID_AWARD = 20;
	public const int STR_ID_WIN = 21;
	public const int STR_ID_LOSE = 22;
	public const int STR_ID_HERO_TYPE_METAL = 23;
	public const int STR_ID_HERO_TYPE_WOOD = 24;
	public const int STR_ID_HERO_TYPE_WATER = 25;
	public const int STR_ID_HERO_TYPE_FIRE = 26;
	public const int STR_ID_HERO_TYPE_STONE = 27;
	public const int STR_ID_HERO_TYPE_BLACK = 28;
	public const int STR_ID_HERO_TYPE_LIGHT = 29;
	public const int STR_ID_GAME_END_PROMPT = 30;
	public const int STR_ID_CONTINUE_GAME = 31;
	public const int STR_ID_BACK_MAIN_MENU = 32;
	public const int STR_ID_LEVEL = 33;
	public const int STR_ID_ATTACK_AMT = 34;
	public const int STR_ID_LIFE = 35;

	public const int STR_ID_ATTACK_TYPE = 36;
	public const int STR_ID_SPECIAL_SKILL = 37;
	public const int STR_ID_HERO_TIP = 38;
	public const int STR_ID_ATTACK_TYPE_SINGLE = 39;
	public const int STR_ID_ATTACK_TYPE_ALL = 40;
	public const int STR_ID_COMBO = 41;
	public const int STR_ID_SYSTEM_MENU = 42;
	public const int STR_ID_NEW_GAME = 43;
	public const int STR_ID_HEAL_AMT = 44;
	public const int STR_ID_HERO_TYPE = 45;

	public const int STR_ID_HELP = 46;
	public const int STR_ID_HELP_CONTENT = 47;
	
	public const int STR_ID_DODGE = 48;
	public const int STR_ID_CRITICAL = 49;
	public const int STR_ID_VAMPIRE = 50;
	
	public const int STR_ID_DIAOCHAN_SPECIAL_SKILL = 51;
	public const int STR_ID_ZHANGJIAO_SPECIAL_SKILL = 52;
	public const int STR_ID_ZHAOYUN_SPECIAL_SKILL = 53;
	
	public const int STR_ID_AT_LEAST_ONE_HERO = 54;
	public const int STR_ID_AT_MOST_FIVE_HERO = 55;
	public const int STR_ID_NO_ENOUGH_CORNS = 56;
	public const int STR_ID_LEVEL_LOCK = 57;
	
	public const int STR_ID_CANCEL = 58;
	public const int STR_ID_GET_CORNS = 59;
	
	
	public const int STR_ID_GAME_TIP_START = 60;
	
	/// <summary>
	/// Tip texts occupy ids 60 through 88 inclusive, 29 entries; the next fixed id is 89, so
	/// widening this range means renumbering the ids that follow.
	/// </summary>
	public const int STR_ID_GAME_TIP_END = STR_ID_GAME_TIP_START + 28;
	
	
	public const int STR_ID_PURCHASE_OK = 89;
	public const int STR_ID_PURCHASE_FAIL = 90;
	public const int STR_ID_PURCHASE_RESTORE = 91;
	public const int STR_ID_LOSE_AGAIN_PICK_HEROS = 92;
	public const int STR_ID_PICK_HEROS = 93;
	public const int STR_ID_ENABLE_IA_SETTING = 94;
	public const int STR_ID_REQUEST_PRODUCT_INFO = 95;
	public const int STR_ID_BUY_PRODUCT = 96;
	
	public const int STR_ID_TIME_OUT = 97;
	
	public const int LANG_NONE = 0;
	public const int LANG_ENGLISH = 1;
	public const int LANG_S_CHINESE = 2;
	public const int LANG_T_CHINESE = 3;
	
	private int _currentLangIndex = 0;
	
	private string[] _strings = null;
	
	private string[] _levelStrings = null;
	
	private string[] _heroStrings = null;
	
	private string[] _achievementStrings = null;
	
	private LangManager() {
		
		// GetString returns an empty string when the key is absent, so a missing setting falls to
		// the final else branch.
		string lang = PlayerPrefs.GetString("YourLanguageKey");
		
		Debug.Log("GetCurrentLanguage  lang=" + lang);
		
		// Every branch picks English, so LANG_NONE, the Chinese tables and IsChinese returning
		// true are not reached from this constructor.
		if (lang.Equals("en")) {
			_currentLangIndex = LANG_ENGLISH;
		} else if (lang.Equals("zh-Hant")) {
			_currentLangIndex = LANG_ENGLISH;
		} else if (lang.Equals("zh-Hans")) {
			_currentLangIndex = LANG_ENGLISH;
		} else {
			_currentLangIndex = LANG_ENGLISH;
		}
		
		// Tables are loaded before the instance is stored, so a missing resource throws out of
		// GetInstance and leaves _instance null.
		ReInit();
	}
	
	public static LangManager GetInstance() {
		if (_instance == null) {
			_instance = new LangManager();
		}
		return _instance;
	}
	
	public bool IsChinese() {
		if (_currentLangIndex == LANG_S_CHINESE || 
			_currentLangIndex == LANG_T_CHINESE) {
				return true;
		}
			
		return false;
	}
	
	public string GetString(int id) {
		// Out-of-range or not-yet-loaded ids give an empty string instead of throwing.
		if (_strings == null || id < 0 || id >= _strings.Length) {
			return string.Empty;
		}
		
		return _strings[id];
	}
	
	/// <summary>
	/// Only level names are stored; award and description types and unknown types all give an empty
	/// string.
	/// </summary>
	public string GetLevelString(int level, int type) {
		switch (type) {
			case LevelManager.TYPE_LEVEL_NAME:
				if (_levelStrings == null || level < 0 || level >= _levelStrings.Length) {
					return string.Empty;
				}
				
				return _levelStrings[level];		
			case LevelManager.TYPE_LEVEL_AWARD:
				break;
			case LevelManager.TYPE_LEVEL_DESC:
				break;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The hero file holds three blocks of GetHeroCount() entries each: names, then awards, then
	/// descriptions. With 10 heroes, hero 3's award is entry 13 and its description entry 23.
	/// </summary>
	public string GetHeroString(int id, int type) {
		switch (type) {
			case HeroManager.TYPE_HERO_NAME:
				if (_heroStrings == null || id < 0 || id >= _heroStrings.Length) {
					return string.Empty;
				}
				
				return _heroStrings[id];		
			case HeroManager.TYPE_HERO_AWARD:
				// The bound check uses the offset index, so a file shorter than three full blocks
				// returns empty for the missing entries.
				if (_heroStrings == null || (id + HeroManager.GetInstance().GetHeroCount()) < 0 || (id + HeroManager.GetInstance().GetHeroCount()) >= _heroStrings.Length) {
					return string.Empty;
				}
				
				return _heroStrings[id + HeroManager.GetInstance().GetHeroCount()];			
			case HeroManager.TYPE_HERO_DESC:
				if (_heroStrings == null || (id + HeroManager.GetInstance().GetHeroCount() * 2) < 0 || (id + HeroManager.GetInstance().GetHeroCount() * 2) >= _heroStrings.Length) {
					return string.Empty;
				}
				
				return _heroStrings[id + HeroManager.GetInstance().GetHeroCount() * 2];		
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Only achievement names are stored; other types give an empty string.
	/// </summary>
	public string GetAchievementString(int id, int type) {
		switch (type) {
			case AchievementManager.TYPE_ACHIEVEMENT_NAME:
				if (_achievementStrings == null || id < 0 || id >= _achievementStrings.Length) {
					return string.Empty;
				}
				
				return _achievementStrings[id];		
			case AchievementManager.TYPE_ACHIEVEMENT_AWARD:
				break;			
			case AchievementManager.TYPE_ACHIEVEMENT_DESC:
				break;		
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Calling this again replaces all four tables; LANG_NONE and unknown indices load the
	/// simplified Chinese files.
	/// </summary>
	public void ReInit() {
		
		switch (_currentLangIndex) {
			case LANG_ENGLISH:
				readStr("uiStr_en.txt");
				readLevelStr("levelStr_en.txt");
				readHeroStr("heroStr_en.txt");
				readAchievementStr("achievementStr_en.txt");
				break;
			case LANG_NONE:
			case LANG_S_CHINESE:
				readStr("uiStr_cn.txt");
	            readLevelStr("levelStr_cn.txt");
    	        readHeroStr("heroStr_cn.txt");
				readAchievementStr("achievementStr_cn.txt");
				break;
			case LANG_T_CHINESE:
				readStr("uiStr_tn.txt");
				readLevelStr("levelStr_tn.txt");
				readHeroStr("heroStr_tn.txt");
				readAchievementStr("achievementStr_tn.txt");
				break;
			default:
				readStr("uiStr_cn.txt");
				readLevelStr("levelStr_cn.txt");
				readHeroStr("heroStr_cn.txt");
				readAchievementStr("achievementStr_cn.txt");
				break;
		}
	}
	
	private void readAchievementStr(string filename) {
		// The as-cast gives null when the resource is missing or not a TextAsset, and reading
		// .text then throws; the null check below never sees that case.
		TextAsset binAsset = Resources.Load(filename) as TextAsset;
		string str = binAsset.text;
		if (str != null) {
			// Split keeps empty pieces, so a trailing '&' or a doubled '&' adds an empty entry and
			// shifts nothing before it.
			_achievementStrings = str.Split('&');
		}
	}
	
	private void readHeroStr(string filename) {
		TextAsset binAsset = Resources.Load(filename) as TextAsset;
		string str = binAsset.text;
		if (str != null) {
			_heroStrings = str.Split('&');
		}
	}
	
	private void readLevelStr(string filename) {
		TextAsset binAsset = Resources.Load(filename) as TextAsset;
		string str = binAsset.text;
		if (str != null) {
			_levelStrings = str.Split('&');
		}
	}
	
	private void readStr(string filename) {
		TextAsset binAsset = Resources.Load(filename) as TextAsset;
		string str = binAsset.text;
		if (str != null) {
			 _strings = str.Split('&');
		}
	}
	
}
