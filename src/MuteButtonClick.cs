using UnityEngine;

/// <summary>
/// Toggles background music, or sound effects when _forMusic is set.
/// </summary>
public class MuteButtonClick : MonoBehaviour
{
    public bool _forMusic;
    UISprite _sprite;
    // Use this for initialization
    void Start()
    {
        // The sprite name is the only store of the on/off state in this class, so OnClick reads it
        // back.
        _sprite = (UISprite)transform.GetComponent(typeof(UISprite));
        if (_forMusic)
        {
            if (SettingManager.GetInstance().IsBGMEnable())
            {
                _sprite.spriteName = "MapMuteBGMOn";
            }
            else
            {
                _sprite.spriteName = "MapMuteBGMOff";
            }
        }
        else
        {
            if (SettingManager.GetInstance().IsSEEnable())
            {
                _sprite.spriteName = "MapMuteSEOn";
            }
            else
            {
                _sprite.spriteName = "MapMuteSEOff";
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // The click sound plays before the change, so turning effects off still plays it this one
        // time.
        MusicManager.GetInstance().PlayButtonClickSound();
        if (_forMusic)
        {
            if (_sprite.spriteName.Equals("MapMuteBGMOn"))
            {
                SettingManager.GetInstance().SetBGMEnable(false);
                _sprite.spriteName = "MapMuteBGMOff";
                MusicManager.SetBGMVolume(0);
            }
            else
            {
                SettingManager.GetInstance().SetBGMEnable(true);
                _sprite.spriteName = "MapMuteBGMOn";
                // Volume is restored to 60, not to any earlier level.
                MusicManager.SetBGMVolume(60f);
            }
        }
        else
        {
            if (_sprite.spriteName.Equals("MapMuteSEOn"))
            {
                SettingManager.GetInstance().SetSEEnable(false);
                _sprite.spriteName = "MapMuteSEOff";
                MusicManager.SetSoundVolume(0);
            }
            else
            {
                SettingManager.GetInstance().SetSEEnable(true);
                _sprite.spriteName = "MapMuteSEOn";
                MusicManager.SetSoundVolume(60);
            }
        }
    }
    void OnPress(bool pressed)
    {
        
    }
}
