/*
 * Scrolls the parent UIPanel upward at scrollSpeed units per second while moving its clip range
 * the other way, so the visible window stays put as the content slides through it. Start records
 * the starting position and clip centre, ScrollFromStart restores them and begins scrolling, and
 * Update stops once the panel passes scrollYLevel.
 */
using UnityEngine;

public class AutoScrollLabel : MonoBehaviour {

    private static AutoScrollLabel _instance;

    private bool scrolling;

    private float scrollSpeed = 20f;

    private float scrollYLevel = 2624;

    private Vector3 _panelOrigPosition;

    private UIPanel _panel;

    private float _origClipY;

    private float _yGap;

	// Use this for initialization
	void Start () {

        _instance = this;

        _panelOrigPosition = transform.parent.localPosition;

        _panel = transform.parent.GetComponent(typeof(UIPanel)) as UIPanel;

        _origClipY = _panel.clipRange.y;

        _yGap = _panelOrigPosition.y - _origClipY;
	}
	
	// Update is called once per frame
	void Update () {

        if (scrolling)
        {
            Vector3 result = transform.parent.localPosition;
            if (result.y > scrollYLevel)
            {
                transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, scrollYLevel,transform.parent.localPosition.z);
                scrolling = false;
            }
            else
            {
                transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y + scrollSpeed * Time.deltaTime, transform.parent.localPosition.z);
                // Offsetting clip y by the panel's rise keeps the window fixed, e.g. after 3 s at
                // 20 units/s the panel is 60 higher and clip y is 60 lower.
                _panel.clipRange = new Vector4(_panel.clipRange.x, _origClipY - (transform.parent.localPosition.y - _panelOrigPosition.y), _panel.clipRange.z, _panel.clipRange.w);
            }
        }

	}

    public static AutoScrollLabel GetInstance()
    {
        return _instance;
    }

    public void ScrollFromStart()
    {
        transform.parent.localPosition = _panelOrigPosition;
        _panel.clipRange = new Vector4(_panel.clipRange.x, _origClipY, _panel.clipRange.z, _panel.clipRange.w);
        scrolling = true;
    }
}
