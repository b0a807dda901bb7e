// Stand-in for NGUI 2.x's controls: UISlider, UICheckbox, UIPopupList, UIInput and UIButtonColor (the
// base of the project's own UIButton). Each keeps its value and calls back the way NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    [SerializeField] float rawValue = 1f;

    public float sliderValue { get { return rawValue; } set { rawValue = Mathf.Clamp01(value); } }

    // redraws the foreground at the current value; nothing is drawn here
    public void ForceUpdate() { }
}

public class UICheckbox : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public bool startsChecked = true;

    bool mChecked = true;
    bool mStarted;

    public bool isChecked { get { return mChecked; } set { Set(value); } }

    void Start()
    {
        if (eventReceiver == null) eventReceiver = gameObject;
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick() { if (enabled) isChecked = !isChecked; }

    // before Start the value only becomes the starting state; after it, a change calls
    // eventReceiver's functionName with the new state
    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
        }
        else if (mChecked != state)
        {
            mChecked = state;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";

    [SerializeField] string mSelectedItem;

    // a new selection calls eventReceiver's functionName with it
    public string selection
    {
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public string text = "";
}

public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
    public Color pressed = Color.grey;
    public float duration = 0.2f;

    protected Color mColor = Color.white;
    protected bool mStarted;
    protected bool mHighlighted;

    // the tween target's color at start, which the button returns to
    public Color defaultColor
    {
        get { Start(); return mColor; }
    }

    void Start()
    {
        if (!mStarted)
        {
            Init();
            mStarted = true;
        }
    }

    // no pointer hovers here, so a highlighted button goes back to its color when enabled again
    protected virtual void OnEnable() { if (mStarted && mHighlighted) OnHover(false); }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenColor tc = tweenTarget.GetComponent<TweenColor>();
            if (tc != null)
            {
                tc.color = mColor;
                tc.enabled = false;
            }
        }
    }

    protected void Init()
    {
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget widget = tweenTarget.GetComponent<UIWidget>();
        if (widget != null) mColor = widget.color;
        OnEnable();
    }

    public virtual void OnHover(bool isOver)
    {
        if (!enabled) return;
        Start();
        TweenColor.Begin(tweenTarget, duration, isOver ? hover : mColor);
        mHighlighted = isOver;
    }

    public virtual void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Start();
        TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : mColor);
    }
}
