/*
 * Lazily created singleton that stores three switches (magic effects, background music and sound
 * effects) as a three-byte record. The constructor loads and parses the record. A missing or
 * wrongly sized record falls back to all-enabled defaults and is saved at once. Each setter
 * changes one switch and rewrites the whole record immediately.
 */
using UnityEngine;
using System;

public class SettingManager  {
	private static SettingManager _instance;
	
	private const string RECORD_NAME = "SettingRecord";
	
	private const int RECORD_LEN = sizeof(bool) * 3;
	
	private bool _magicEffectEnable;
	private bool _bgmEnable;
	private bool _seEnable;

	private SettingManager () {
		// GetInstance assigns _instance again after the constructor returns; both assignments hold
		// the same object.
		_instance = this;
		Init ();
	}

	public static SettingManager GetInstance () {
		if (_instance == null) {
			_instance = new SettingManager ();
		}
		
		return _instance;
	}
	
	void InitDefault() {
		_magicEffectEnable = true;
		_bgmEnable = true;
		_seEnable = true;
	}

	void Init () {
		ParseRecord(DataManager.loadRecord(RECORD_NAME));
	}
	
	void ParseRecord (byte[] data) {
		if (data.Length == 0 ||
		    data.Length != RECORD_LEN) {
			// Defaults are set before Flush so that the saved record holds the all-enabled values.
			InitDefault();
			Debug.Log("Setting data parse record failed.");
			Flush ();
			return;
		}
		
		// Byte 0 holds magic effects, byte 1 music and byte 2 sound effects; Flush writes them in
		// the same order.
		_magicEffectEnable = BitConverter.ToBoolean(data, 0);
		_bgmEnable = BitConverter.ToBoolean(data, sizeof(bool));
		_seEnable = BitConverter.ToBoolean(data, sizeof(bool) * 2);
	}

	public void Flush() {
		byte[] data = new byte[RECORD_LEN];
		
		BufferTool.CopyMemory(data, 0,                       BitConverter.GetBytes(_magicEffectEnable), 0, sizeof(bool));
		BufferTool.CopyMemory(data, sizeof(bool),            BitConverter.GetBytes(_bgmEnable), 0, sizeof(bool));
		BufferTool.CopyMemory(data, sizeof(bool) * 2,        BitConverter.GetBytes(_seEnable), 0, sizeof(bool));
		
		DataManager.saveRecord(RECORD_NAME, data);
		
		Debug.Log("Setting data Flush:" + _magicEffectEnable + ","
			+ _bgmEnable + ","
			+ _seEnable);
		
	}
	
	
	public bool IsMagicEffectEnable()	{
		return _magicEffectEnable;
	}
	
	public bool IsBGMEnable()	{
		return _bgmEnable;
	}
	
	public bool IsSEEnable()	{
		return _seEnable;
	}
	 
	
	public void SetMagicEffectEnable(bool enable)	{
		_magicEffectEnable = enable;
		
		Flush();
	}
	
	public void SetBGMEnable(bool enable)	{
		_bgmEnable = enable;
		
		Flush();
	}
	
	public void SetSEEnable(bool enable)	{
		_seEnable = enable;
		
		Flush();
	}
}
