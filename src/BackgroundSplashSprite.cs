/*
 * A sprite over the game background that glows while the victory particles play (and while a
 * booster's background effect runs): StartVictorySplash makes its alpha pulse between 0 and the
 * given alpha until HideSplash hides it again. Awake registers the instance, so GetInstance is set
 * as soon as the game view's objects exist.
 */
using UnityEngine;

public class BackgroundSplashSprite : MonoBehaviour {
    static BackgroundSplashSprite _instance;

    const float ALPHA_STEP = 0.02f;

    UISprite _sprite;
    bool _splash;
    bool _rising;
    float _maxAlpha;

    void Awake () {
        _instance = this;
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.alpha = 0;
    }

    public static BackgroundSplashSprite GetInstance () {
        return _instance;
    }

    void Update () {
        if (!_splash) {
            return;
        }
        if (_rising) {
            _sprite.alpha = Mathf.Min(_sprite.alpha + ALPHA_STEP, _maxAlpha);
            _rising = _sprite.alpha < _maxAlpha;
        } else {
            _sprite.alpha = Mathf.Max(_sprite.alpha - ALPHA_STEP, 0);
            _rising = _sprite.alpha <= 0;
        }
    }

    public void StartVictorySplash (float maxAlpha) {
        _maxAlpha = maxAlpha;
        _rising = true;
        _splash = true;
    }

    public void HideSplash () {
        _splash = false;
        _sprite.alpha = 0;
    }
}
