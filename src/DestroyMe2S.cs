using UnityEngine;

public class DestroyMe2S : MonoBehaviour {
    //这个只是起销毁对象作用
    const int LIFE_TIME_BY_FRAME_COUNT = 50;
    int _frames;
    
	// Use this for initialization
	void Start () {
        _frames = 0;
	}
	
	// Update is called once per frame
	void Update () {
        ++_frames;
        // Destroyed on frame 51, so the lifetime depends on frame rate, not seconds.
        if (_frames > LIFE_TIME_BY_FRAME_COUNT)
        {
            Destroy(this.gameObject);
        }
	}
}
