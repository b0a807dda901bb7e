/*
 * Stands in for the native in-app store plugin. No store can be reached here, so it answers as the
 * native store answers a purchase that was not paid: on the next frame it sends "FAIL" (or
 * "RESTORE-F" for a restore) to the object "GameEngine"'s PurchaseCorns, as the plugin's
 * UnitySendMessage does. Only code among the tests may set PaidAnswer, to answer a purchase paid.
 * There are never unfinished orders.
 */
using UnityEngine;

public class NativeStore : MonoBehaviour
{
    public static System.Func<string, string> PaidAnswer;

    string _answer;

    public static void Buy(string productId)
    {
        Debug.Log("Store: buy " + productId);
        Answer(PaidAnswer != null ? PaidAnswer(productId) : "FAIL");
    }

    public static void Restore()
    {
        Debug.Log("Store: restore purchases");
        Answer("RESTORE-F");
    }

    public static void CheckUnfinishedOrders()
    {
        Debug.Log("Store: no unfinished orders");
    }

    static void Answer(string answer)
    {
        NativeStore store = new GameObject("NativeStore").AddComponent<NativeStore>();
        store._answer = answer;
    }

    void Update()
    {
        Debug.Log("Store: answers " + _answer);
        GameObject.Find("GameEngine").SendMessage("PurchaseCorns", _answer);
        Destroy(gameObject);
    }
}
