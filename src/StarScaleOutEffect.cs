using UnityEngine;

/// <summary>
/// Star that shrinks from 200 to 32 over 0.25 s while its alpha rises, then refreshes the banner
/// stars.
/// </summary>
public class StarScaleOutEffect : MonoBehaviour
{
    private const float ALPHA_STEP = 0.1f;
    private const float SCALE_STEP = 0.1f;
    private float scaleAmt = 1f;
    private float alphaAmt = 1f;
    private Vector3 origScale;
    UISprite _sprite;

    void Start()
    {
        origScale = transform.localScale;
        _sprite = (UISprite) GetComponent(typeof(UISprite));
        _sprite.transform.localScale = new Vector3(200, 200, 1);
        _sprite.alpha = 0.1f;
        // The completion callback is looked up by name on this object, so renaming
        // ScaleTweenCompleteHandle breaks it silently.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(32, 32, 1), "time", 0.25F, "islocal", true,
            "onComplete", "ScaleTweenCompleteHandle", "onCompleteTarget", gameObject));
    }

    void ScaleTweenCompleteHandle()
    {
        GameTopBannerView.GetInstance().UpdateStarVisibility();
        Destroy(gameObject, 0F);
    }


    void Update()
    {
        // Alpha climbs by 0.1 each frame from 0.1 and is not capped here.
        _sprite.alpha += ALPHA_STEP;
    }
}
