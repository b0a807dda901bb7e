// Stand-in for NGUI 2.x's UICamera: the event system that sends OnPress(bool) and OnClick to the object
// under the finger. There is no raycast; the start (or a test) names the touched object through Press,
// Release and Click. As with a raycast, an inactive object or one whose collider is disabled is missed.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    // true while a text input is selected; keyboard shortcuts stand aside
    public static bool inputHasFocus;

    static GameObject _pressed;
    static Vector2 _pressPos;

    static bool Hit(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        Collider[] cols = go.GetComponents<Collider>();
        return cols.Length == 0 || cols[0].enabled;
    }

    public static void Press(GameObject target, Vector2 screenPos)
    {
        Input.SetTouch(screenPos);
        if (!Hit(target)) return;
        _pressed = target;
        _pressPos = screenPos;
        target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
    }

    // as in NGUI, OnPress(false) goes to the object that got the press; a release on that same object
    // within 10 pixels of the press is also a click
    public static void Release(GameObject target, Vector2 screenPos)
    {
        Input.SetTouch(screenPos);
        GameObject pressed = _pressed;
        _pressed = null;
        if (pressed == null) return;
        pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (pressed == target && Hit(target) && Vector2.Distance(_pressPos, screenPos) <= 10f)
            target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public static void Click(GameObject target)
    {
        Vector2 pos = Input.GetTouch(0).position;
        Press(target, pos);
        Release(target, pos);
    }
}
