using System;
using UnityEngine;

/// <summary>
/// Shows a message for 80 frames, then fades it by 0.01 per frame (about 100 frames). Once hidden,
/// it picks a random tip with a 1 in 300 chance each frame.
/// </summary>
public class GameMessage : MonoBehaviour
{
    private static GameMessage _instance;
    private UILabel _label;
    private int _frameIndex;
    // Use this for initialization
    void Start()
    {
        _instance = this;
        _label = GetComponent(typeof(UILabel)) as UILabel;
    }

    // Update is called once per frame
    void Update()
    {
        if (_frameIndex > 80)
        {
            if (_label.alpha > 0)
            {
                _label.alpha -= 0.01f;
            }
            else
            {
                if (HitRandom())
                {
                    ShowMessage(GameTipManager.GetInstance().GetRandomTip());
                }
            }
        }
        else
        {
            _frameIndex++;
        }

    }

    private bool HitRandom()
    {
        // Range(0, 300) gives 0 to 299, so only one value in 300 hits.
        int p = UnityEngine.Random.Range(0, 300);
        if (p == 5)
        {
            return true;
        }
        return false;
    }

    public static GameMessage GetInstance()
    {
        return _instance;
    }

    public void ShowMessage(string s)
    {
        // Guard for calls made before Start has cached the label.
        if (_label == null)
        {
            return;
        }
        _label.alpha = 1;
        _frameIndex = 0;
        _label.text = s;
    }

    public void Clear()
    {
        if (_label == null)
        {
            return;
        }
        _label.text = string.Empty;
    }
}
