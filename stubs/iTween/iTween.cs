// Stand-in for the iTween tweening plugin: MoveTo, ScaleTo, RotateTo and ColorTo take a Hash of
// arguments (keys case-insensitive: position, scale, rotation, color, time, delay, islocal, easetype,
// onComplete, onCompleteTarget, onCompleteParams). A tween is a component on the tweened object that
// moves the value to its target over `time` seconds of game time (linear easing), then sends onComplete
// to onCompleteTarget (the tweened object by default) and removes itself. As in iTween, a new tween of
// the same kind on an object stops the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutBack }

    string _kind;
    Hashtable _args;
    float _time = 1f, _delay, _elapsed;
    bool _local, _begun;
    Vector3 _from, _to;
    UIWidget[] _widgets;
    Color[] _fromColors;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation"); }
    // tweens the color of the NGUI widgets on the object and below it
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color"); }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLower()] = e.Value;
        foreach (iTween old in target.GetComponents<iTween>())
            if (old._kind == kind)
            {
                old._args = null;
                Destroy(old);
            }
        iTween t = target.AddComponent<iTween>();
        t._kind = kind;
        t._args = a;
        if (a.Contains("time")) t._time = Convert.ToSingle(a["time"]);
        if (a.Contains("delay")) t._delay = Convert.ToSingle(a["delay"]);
        t._local = a.Contains("islocal") && (bool)a["islocal"];
    }

    void Begin()
    {
        _begun = true;
        if (_kind == "color")
        {
            _widgets = GetComponentsInChildren<UIWidget>();
            _fromColors = Array.ConvertAll(_widgets, w => w.color);
            return;
        }
        _to = (Vector3)_args[_kind];
        if (_kind == "position") _from = _local ? transform.localPosition : transform.position;
        else if (_kind == "scale") _from = transform.localScale;
        else _from = _local ? transform.localEulerAngles : transform.eulerAngles;
    }

    void Update()
    {
        // a copy made by Instantiate carries no tween
        if (_args == null)
        {
            Destroy(this);
            return;
        }
        _elapsed += Time.deltaTime;
        if (_elapsed < _delay) return;
        if (!_begun) Begin();
        float p = _time > 0f ? Mathf.Clamp01((_elapsed - _delay) / _time) : 1f;
        Apply(p);
        if (p < 1f) return;

        Hashtable a = _args;
        _args = null;
        Destroy(this);
        if (a["oncomplete"] is string)
        {
            GameObject target = a["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)a["oncomplete"], a["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }

    void Apply(float p)
    {
        if (_kind == "color")
        {
            Color to = (Color)_args["color"];
            for (int i = 0; i < _widgets.Length; i++)
                if (_widgets[i] != null) _widgets[i].color = Color.Lerp(_fromColors[i], to, p);
            return;
        }
        Vector3 v = p >= 1f ? _to : Vector3.Lerp(_from, _to, p);
        if (_kind == "position")
        {
            if (_local) transform.localPosition = v;
            else transform.position = v;
        }
        else if (_kind == "scale") transform.localScale = v;
        else
        {
            // each angle turns the short way round
            if (p < 1f) v = new Vector3(Turn(_from.x, _to.x, p), Turn(_from.y, _to.y, p), Turn(_from.z, _to.z, p));
            if (_local) transform.localEulerAngles = v;
            else transform.eulerAngles = v;
        }
    }

    static float Turn(float from, float to, float p) { return from + (((to - from) % 360f + 540f) % 360f - 180f) * p; }
}
