using UnityEngine;

/// <summary>
/// Square that grows by 4% of its start size and fades by 0.04 each frame, so it lasts about 25
/// frames.
/// </summary>
public class WhiteSquareScaleOut : MonoBehaviour
{
    private const float ALPHA_STEP = 0.04f;
    private const float SCALE_STEP = 0.04f;
    private float scaleAmt = 1f;
    private float alphaAmt = 1f;
    private Vector3 origScale;
    UISprite _sprite;

    void Start()
    {
        origScale = transform.localScale;
        _sprite = (UISprite) GetComponent(typeof(UISprite));
    }

    // Update is called once per frame
    void Update()
    {
        scaleAmt += SCALE_STEP;
        alphaAmt -= ALPHA_STEP;
        // Destroy takes effect at the end of the frame, so the last update below still applies.
        if (alphaAmt <= 0f)
        {
            Destroy(gameObject);
        }

        transform.localScale = new Vector3(origScale.x * scaleAmt, origScale.y * scaleAmt, origScale.z * scaleAmt);
        _sprite.alpha = alphaAmt;
    }
}
