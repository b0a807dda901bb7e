using UnityEngine;

public class GameTitle : MonoBehaviour
{
    UISprite _sprite;

    public GameTitle()
    {
    }
    void Start()
    {
        _sprite = (UISprite)GetComponent(typeof(UISprite));
        // Uses the Chinese title sprite; every other language gets the English one.
        if(LangManager.GetInstance().IsChinese())
        {
            _sprite.spriteName = "Title";
        }
        else
        {
            _sprite.spriteName = "Title-en";
        }
    }

    void Update()
    {

    }
}
