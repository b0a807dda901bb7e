using UnityEngine;

/// <summary>
/// Star that shrinks from three times its target scale down to the target while it fades in, then
/// tells the pass panel it has finished.
/// </summary>
public class StarScaleInEffect : MonoBehaviour
{
    private float scaleAmt = 3.0f;
    private const float SCALE_STEP = 0.1f;
    private const float ALPHA_STEP = 0.05f;
    private float alphaAmt = 0f;
    private Vector3 targetScale;
    UISprite _sprite;

    /// <summary>
    /// Must be set before the first Update, or the star scales from a zero vector.
    /// </summary>
    public Vector3 TargetScale
    {
        set { targetScale = value; }
        get { return targetScale; }
    }

    void Start()
    {
        _sprite = (UISprite) GetComponent(typeof(UISprite));
    }

    // Update is called once per frame
    void Update()
    {
        scaleAmt -= SCALE_STEP;
        // Alpha goes from 0 to 1 as scale drops from 3 to 1; for example a scale of 2 gives
        // (3-2)/2 = 0.5.
        alphaAmt = (3f - scaleAmt) / 2f;
        // Steps are per frame, so about 20 frames reach the end. Destroy is deferred, so the lines
        // below still run once more on this frame.
        if (scaleAmt <= 1f)
        {
            StagePassPanel.GetInstance().StageStarScaleFinish();
            Destroy(gameObject);
        }
        _sprite.alpha = alphaAmt;
        transform.localScale = new Vector3(targetScale.x * scaleAmt, targetScale.y * scaleAmt, targetScale.z * scaleAmt);
    }
}
