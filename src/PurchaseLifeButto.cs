using UnityEngine;

/// <summary>
/// The class name lacks the final n, so it does not match its file name.
/// </summary>
public class PurchaseLifeButto : MonoBehaviour
{
    UISprite _targetSprite;

    // Use this for initialization
    void Start()
    {
        _targetSprite = (UISprite) GetComponent(typeof(UISprite));
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        MusicManager.GetInstance().PlayButtonClickSound();
        // Opens the life purchase window whatever the current life count.
        MessageWindow.GetInstance().PurchaseLife();
    }
}
