/*
 * Floating texts over the game ("+40", "Great!"): each one is a copy of textPrefab, a label with
 * LabelUpInDownOut, placed under the given parent at (x, y); it drops in, holds and fades out by
 * itself, as GameEngine's ShowGameTextAt texts do. Awake registers the instance, so GetInstance is
 * set as soon as the game view's objects exist.
 */
using UnityEngine;

public class FloatingTextManager : MonoBehaviour {
    static FloatingTextManager _instance;

    public GameObject textPrefab;

    void Awake () {
        _instance = this;
    }

    public static FloatingTextManager GetInstance () {
        return _instance;
    }

    public void DisplayTextAt (Transform parent, int x, int y, string text) {
        DisplayTextAt(parent, x, y, text, 0.4f, 0.4f);
    }

    /// <summary>
    /// lastTime is how long the text holds, inTime how long it takes to drop in.
    /// </summary>
    public void DisplayTextAt (Transform parent, int x, int y, string text, float lastTime, float inTime) {
        GameObject floatingText = (GameObject)Instantiate(textPrefab);
        floatingText.transform.parent = parent;
        floatingText.transform.localScale = new Vector3(0, 0, 0);
        floatingText.transform.localPosition = new Vector3(x, y, -10f);

        LabelUpInDownOut upInDownOut = floatingText.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
        upInDownOut.LabelText = text;
        upInDownOut.Depth = 100;
        upInDownOut.InYOffsetPos = 80;
        upInDownOut.InTime = inTime;
        upInDownOut.LastTime = lastTime;
    }
}
