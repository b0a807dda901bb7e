// Stand-in for NGUI 2.x's tweens: UITweener, which runs a factor from 0 to 1 over `duration` seconds of
// game time and then switches itself off, and TweenColor, which moves the color of the widget on its
// object (or the first one below it).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    float mFactor;

    void Update()
    {
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        OnUpdate(mFactor);
        if (mFactor >= 1f) enabled = false;
    }

    protected abstract void OnUpdate(float factor);

    // restarts the object's tween of this kind, adding one if there is none
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.enabled = true;
        return comp;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color color
    {
        get
        {
            UIWidget w = GetComponentInChildren<UIWidget>();
            return w != null ? w.color : Color.black;
        }
        set
        {
            UIWidget w = GetComponentInChildren<UIWidget>();
            if (w != null) w.color = value;
        }
    }

    protected override void OnUpdate(float factor) { color = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.color;
        comp.to = color;
        if (duration <= 0f)
        {
            comp.color = color;
            comp.enabled = false;
        }
        return comp;
    }
}
