// Stand-in for NGUI 2.x's NGUITools helper: SetActive.
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
