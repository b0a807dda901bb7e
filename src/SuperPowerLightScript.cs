using UnityEngine;

/// <summary>
/// Flash that spins while it grows from 10 to 80 and then shrinks to 1, then removes itself.
/// </summary>
public class SuperPowerLightScript : MonoBehaviour
{
    private UISprite _sprite;
    private const int ROTATE_SPEED = 300;
    private const float TWEEN_TIME_1 = 0.08f;
    private const float TWEEN_TIME_2 = 0.16f;

    void Start()
    {
        _sprite = (UISprite) GetComponent(typeof(UISprite));
        _sprite.alpha = 0.8f;
        _sprite.depth = 130;
        transform.localScale = new Vector3(10f, 10f, 1);
        // The two tweens run in sequence through the named callbacks, for about 0.24 s in total.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(80, 80, 1), "time", TWEEN_TIME_1
            , "islocal", true
            , "easetype", iTween.EaseType.linear
            , "onComplete", "TweenComplete1", "onCompleteTarget", gameObject));
    }

    void TweenComplete1()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", TWEEN_TIME_2,
            "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "TweenComplete2",
            "onCompleteTarget", gameObject));
    }

    void TweenComplete2()
    {
        Destroy(gameObject, 0F);
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 300 degrees per second, independent of frame rate.
        transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
    }
}
