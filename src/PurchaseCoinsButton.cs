using UnityEngine;

public class PurchaseCoinsButton : MonoBehaviour
{
    UISprite _targetSprite;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        MusicManager.GetInstance().PlayButtonClickSound();
        // Opens the gem purchase window.
        MessageWindow.GetInstance().PurchaseDiamonds();
    }
}
