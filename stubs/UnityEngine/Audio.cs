// Stand-in for Unity's audio: there is no sound device, so an AudioSource writes to the log what it
// plays and a later change of its volume while it plays. No sound file ships: a clip is a blank
// placeholder, no time long, so only a looping source goes on playing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float _volume = 1f;
        bool _playing;
        public AudioClip clip;
        public bool loop;

        public float volume
        {
            get { return _volume; }
            set
            {
                value = Mathf.Clamp01(value);
                if (_playing && loop && value != _volume) Debug.Log("Audio: " + name + " " + clip.name + " at volume " + value);
                _volume = value;
            }
        }

        public void Play()
        {
            _playing = true;
            Debug.Log("Audio: " + name + " plays " + clip.name + " at volume " + _volume);
        }
    }
}
