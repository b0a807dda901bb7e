using UnityEngine;

/// <summary>
/// Binds the three option checkboxes to SettingManager.
/// </summary>
public class OptionsPanel : MonoBehaviour
{
	
	UICheckbox _magicEffectCheckBox;
	UICheckbox _BGMCheckBox;
	UICheckbox _SECheckBox;
	bool _started;
	bool _magicActive;
	bool _bgmActive;
	bool _seActive;
	
	void Start()
	{
		// Setting isChecked below fires the activate callbacks, and _started keeps them from
		// writing settings back during Start.
		_started = false;
		_magicActive = false;
		_bgmActive = false;
		_seActive = false;
		
		GameObject checkBoxGO = transform.Find("MagicEffectCheckbox").gameObject;
		_magicEffectCheckBox = checkBoxGO.GetComponent(typeof(UICheckbox)) as UICheckbox;	
		
		checkBoxGO = transform.Find("BGMCheckbox").gameObject;
		_BGMCheckBox = checkBoxGO.GetComponent(typeof(UICheckbox)) as UICheckbox;
		
		checkBoxGO = transform.Find("SECheckbox").gameObject;
		_SECheckBox = checkBoxGO.GetComponent(typeof(UICheckbox)) as UICheckbox;
		
		_magicEffectCheckBox.isChecked = SettingManager.GetInstance().IsMagicEffectEnable();
		_BGMCheckBox.isChecked = SettingManager.GetInstance().IsBGMEnable();
		_SECheckBox.isChecked = SettingManager.GetInstance().IsSEEnable();
		// From here on, checkbox changes are saved.
		_started = true;
		Debug.Log("OptionPanel start end");
	}
	
	/// <summary>
	/// NGUI checkbox callback; it stores the checkbox's current state.
	/// </summary>
	public void OnActivateBGM()
	{	
		if (!_started)
		{
			return;
		}
		
		Debug.Log("OnActivateBGM");
		
		SettingManager.GetInstance().SetBGMEnable(_BGMCheckBox.isChecked);
	}
		        	
	public void OnActivateSE() {
		if (!_started)
		{
			return;
		}
		
		Debug.Log("OnActivateSE");
		
		SettingManager.GetInstance().SetSEEnable(_SECheckBox.isChecked);
	}

	public void OnActivateMagic() {
		if (!_started)
		{
			return;
		}
		
		Debug.Log("OnActivateMagic");
		
		SettingManager.GetInstance().SetMagicEffectEnable(_magicEffectCheckBox.isChecked);
	}
}
