/*
 * The slider under the combo label: it shows how much of the combo window is left, 1 right after
 * a successful action down to 0 when the window has run out (ComboManager sets it). Awake
 * registers the instance, so GetInstance is set as soon as the game view's objects exist.
 */
using UnityEngine;

public class ComboSlider : MonoBehaviour {
    static ComboSlider _instance;

    UISlider _slider;

    void Awake () {
        _instance = this;
        _slider = GetComponent(typeof(UISlider)) as UISlider;
    }

    public static ComboSlider GetInstance () {
        return _instance;
    }

    public void UpdateAmt (float amt) {
        _slider.sliderValue = amt;
    }
}
