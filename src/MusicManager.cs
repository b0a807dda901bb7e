/*
 * Lazily created singleton that plays the background music and the sound effects by id. One
 * music plays at a time and keeps playing while muted, at volume 0; a sound effect plays on one
 * of the channels 1-4, and not at all while sound is off. A level is the caller's volume (0-100)
 * scaled by the master volume that the mute buttons set (0 = muted, 60 = on); SettingManager's
 * music and sound switches mute too. There is no sound device here: what plays is kept in the
 * properties below and written to the log.
 */
using UnityEngine;

public class MusicManager {
    static MusicManager _instance;

    const int BUTTON_CLICK_SOUND = 1;
    const int BUTTON_CLICK_CHANNEL = 4;

    static float _bgmVolume = 60f;
    static float _soundVolume = 60f;

    int _bgmBaseVolume;

    public int BGMId { get; private set; }
    public float BGMVolume { get; private set; }
    public int SEId { get; private set; }
    public float SEVolume { get; private set; }
    public int SEChannel { get; private set; }

    public static MusicManager GetInstance() {
        if (_instance == null) {
            _instance = new MusicManager();
        }
        return _instance;
    }

    public static void SetBGMVolume(float volume) {
        _bgmVolume = volume;
        GetInstance().ApplyBGMVolume();
    }

    public static void SetSoundVolume(float volume) {
        _soundVolume = volume;
        Debug.Log("Sound volume " + volume);
    }

    /// <summary>
    /// 1 is the boss music, 2 the game music and 3 (AudioName.MENU_BGM) the map music.
    /// </summary>
    public void PlayBGM(int id, int volume) {
        BGMId = id;
        _bgmBaseVolume = volume;
        ApplyBGMVolume();
    }

    void ApplyBGMVolume() {
        BGMVolume = SettingManager.GetInstance().IsBGMEnable() ? _bgmBaseVolume * _bgmVolume / 100f : 0f;
        if (BGMId > 0) {
            Debug.Log("BGM " + BGMId + " at volume " + BGMVolume);
        }
    }

    public void PlaySE(int id, int volume, int channel) {
        float v = SettingManager.GetInstance().IsSEEnable() ? volume * _soundVolume / 100f : 0f;
        if (v <= 0) {
            return;
        }
        SEId = id;
        SEVolume = v;
        SEChannel = channel;
        Debug.Log("SE " + id + " at volume " + v + " on channel " + channel);
    }

    public void PlayButtonClickSound() {
        PlaySE(BUTTON_CLICK_SOUND, 100, BUTTON_CLICK_CHANNEL);
    }
}
