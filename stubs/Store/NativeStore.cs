/*
 * Stands in for the native in-app store plugin. No store can be reached here, so it answers as the
 * native store answers a purchase that was not paid: after a second of game time, as a store takes
 * time to answer, it sends "FAIL" (or "RESTORE-F" for a restore) to the object "GameEngine"'s
 * PurchaseCorns, as the plugin's UnitySendMessage does. Only the tests' assembly may set
 * PaidAnswer, to answer a purchase paid. There are never unfinished orders.
 */
using UnityEngine;

public class NativeStore : MonoBehaviour
{
    internal static System.Func<string, string> PaidAnswer;

    const float ANSWER_SECONDS = 1f;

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

    void Start()
    {
        Invoke("SendAnswer", ANSWER_SECONDS);
    }

    void SendAnswer()
    {
        Debug.Log("Store: answers " + _answer);
        GameObject.Find("GameEngine").SendMessage("PurchaseCorns", _answer);
        Destroy(gameObject);
    }
}
