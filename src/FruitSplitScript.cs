using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Fades and grows a split sprite over 25 frames at a random spin, then destroys itself; scale
/// starts at 0.8 tile size.
/// </summary>
public class FruitSplitScript : MonoBehaviour
{
    private UISprite _sprite;
    private const int LAST_FRAME = 24;
    private int frameIndex;
    private const float SCALE_STEP_FLIP = 0.002f;
    private float scaleStep = 0.04f;
    private float scaleAmt = 0.8f;
    // Use this for initialization
    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.transform.Rotate(new Vector3(0,0,1), UnityEngine.Random.Range(1,360));
    }

    // Update is called once per frame
    void Update()
    {
        frameIndex++;
        // Alpha stays at or above 1 until frame 12 (1.5 - 12/24 = 1.0), then falls to about 0.46
        // by frame 25.
        _sprite.alpha = 1.5f - (frameIndex*1.0f/LAST_FRAME);
        // Growth slows by 0.002 per frame but never drops to or below 0.002, so the sprite keeps
        // growing.
        if (scaleStep > SCALE_STEP_FLIP)
        {
            scaleStep -= SCALE_STEP_FLIP;
        }
        scaleAmt += scaleStep;
        _sprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*scaleAmt, GameEngine.GetInstance().tileHeight*scaleAmt, 1);
        // Frame 25 is the first past LAST_FRAME, so the object lives for 25 updates.
        if (frameIndex > LAST_FRAME)
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
        }
    }
}
