using System;
using UnityEngine;

/// <summary>
/// Lazy singleton, created on first use and not thread safe.
/// </summary>
public class GameTipManager
{
    private static GameTipManager _instance;

    private GameTipManager()
    {
    }

    public static GameTipManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameTipManager();
        }
        return _instance;
    }

    public string GetRandomTip()
    {
        // The int range excludes 89, so this picks string ids 60 to 88.
        int p = UnityEngine.Random.Range(60, 89);
        return LangManager.GetInstance().GetString(p).Trim();
    }

    
}
