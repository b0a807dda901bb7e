using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Picks a random background sprite; the most recent Start wins the static instance.
/// </summary>
public class GameBackgroundSprite : MonoBehaviour
{
    private UISprite _sprite;
    private static GameBackgroundSprite _instance;
    // Use this for initialization
    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _instance = this;
        // Random.Range with ints excludes the upper bound, so this picks bg1 to bg4.
        _sprite.spriteName = "bg"+(UnityEngine.Random.Range(1,5).ToString());
    }

    public static GameBackgroundSprite GetInstance()
    {
        return _instance;
    }

    public void SetRandomSprite()
    {
        // Picks bg1 to bg16; the upper bound 17 is excluded.
        _sprite.spriteName = "bg" + (UnityEngine.Random.Range(1, 17).ToString());
    }
    
}
