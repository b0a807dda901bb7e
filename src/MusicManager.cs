/*
 * Lazily created singleton that plays the background music and the sound effects by id, through
 * the AudioSources of its own object: one for the music and one for each sound channel 1-4. One
 * music plays at a time and keeps playing while muted, at volume 0; a sound effect plays on its
 * channel, and not at all while sound is off. A level is the caller's volume (0-100) scaled by the
 * master volume that the mute buttons set (0 = muted, 60 = on); SettingManager's music and sound
 * switches mute too. The clips are Resources/Audio/BGM<id> and Resources/Audio/SE<id>.
 */
using UnityEngine;

public class MusicManager {
    static MusicManager _instance;

    const int BUTTON_CLICK_SOUND = 1;
    const int BUTTON_CLICK_CHANNEL = 4;
    const int SE_CHANNEL_NUM = 4;

    static float _bgmVolume = 60f;
    static float _soundVolume = 60f;

    int _bgmId;
    int _bgmBaseVolume;
    AudioSource _bgmSource;
    AudioSource[] _seSources = new AudioSource[SE_CHANNEL_NUM];

    public static MusicManager GetInstance() {
        if (_instance == null) {
            _instance = new MusicManager();
        }
        return _instance;
    }

    MusicManager() {
        GameObject go = new GameObject("MusicManager");
        Object.DontDestroyOnLoad(go);
        _bgmSource = go.AddComponent<AudioSource>();
        _bgmSource.loop = true;
        for (int i = 0; i < SE_CHANNEL_NUM; i++) {
            _seSources[i] = go.AddComponent<AudioSource>();
        }
    }

    public static void SetBGMVolume(float volume) {
        _bgmVolume = volume;
        GetInstance().ApplyBGMVolume();
    }

    public static void SetSoundVolume(float volume) {
        _soundVolume = volume;
    }

    /// <summary>
    /// 1 is the boss music, 2 the game music and 3 (AudioName.MENU_BGM) the map music. The music
    /// already playing goes on; another one starts from its beginning.
    /// </summary>
    public void PlayBGM(int id, int volume) {
        _bgmBaseVolume = volume;
        ApplyBGMVolume();
        if (id != _bgmId) {
            _bgmId = id;
            _bgmSource.clip = Resources.Load<AudioClip>("Audio/BGM" + id);
            _bgmSource.Play();
        }
    }

    void ApplyBGMVolume() {
        _bgmSource.volume = SettingManager.GetInstance().IsBGMEnable() ? _bgmBaseVolume * _bgmVolume / 10000f : 0f;
    }

    public void PlaySE(int id, int volume, int channel) {
        float v = SettingManager.GetInstance().IsSEEnable() ? volume * _soundVolume / 10000f : 0f;
        if (v <= 0) {
            return;
        }
        AudioSource source = _seSources[channel - 1];
        source.clip = Resources.Load<AudioClip>("Audio/SE" + id);
        source.volume = v;
        source.Play();
    }

    public void PlayButtonClickSound() {
        PlaySE(BUTTON_CLICK_SOUND, 100, BUTTON_CLICK_CHANNEL);
    }
}
