// Stand-in for NGUI's renderer: the "screen" as text. One line per visible label ("label PATH (x,y) text")
// and sprite ("sprite PATH (x,y) spriteName"), in hierarchy order. A widget is visible when it is
// enabled and active in the hierarchy and its alpha is not 0. PATH runs from the object's root, and
// x,y is its world position in UI pixels (world units times half the UIRoot's manualHeight, as the
// UIRoot scales the UI down by that much), rounded.
using System;
using System.Text;
using UnityEngine;

public static class NGUIScreen
{
    public static string Text()
    {
        UIRoot root = UnityEngine.Object.FindObjectOfType<UIRoot>();
        float pixels = root != null ? root.manualHeight / 2f : 1f;
        StringBuilder sb = new StringBuilder();
        foreach (UIWidget w in UnityEngine.Object.FindObjectsOfType<UIWidget>())
        {
            if (!w.enabled || w.alpha == 0f) continue;
            string what;
            if (w is UILabel) what = "label";
            else if (w is UISprite) what = "sprite";
            else continue;
            string path = w.name;
            for (Transform t = w.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            Vector3 p = w.transform.position * pixels;
            string value = w is UILabel ? ((UILabel)w).text.Replace("\n", "\\n") : ((UISprite)w).spriteName;
            sb.Append(what + " " + path + " (" + (int)Math.Round(p.x) + "," + (int)Math.Round(p.y) + ") " + value + "\n");
        }
        return sb.ToString();
    }
}
