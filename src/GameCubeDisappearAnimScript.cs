using UnityEngine;

/// <summary>
/// Plays frames CubeDisappear1 to 3 for four updates each, then destroys itself after 12 updates.
/// </summary>
public class GameCubeDisappearAnimScript : MonoBehaviour
{
    private UISprite _sprite;
    private int frameIndex;
    private int spriteIndex = 1;

    public const int ANIM_SIZE = 90;
    public const int ANIM_FRAME_GAP = 4;
    // Use this for initialization
    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        // Scale is set again on each frame change so every frame keeps the 90 by 90 size.
        _sprite.transform.localScale = new Vector3(ANIM_SIZE, ANIM_SIZE, 1);
        _sprite.spriteName = "CubeDisappear" + 1;
        frameIndex = 0;
        spriteIndex = 1;
    }

    // Update is called once per frame
    void Update()
    {
        frameIndex ++;
        if (frameIndex%ANIM_FRAME_GAP == 0)
        {
            spriteIndex++;
            if (spriteIndex > 3)
            {
                UnityEngine.GameObject.Destroy(this.gameObject);
                return;
            }
            
            _sprite.spriteName = "CubeDisappear" + spriteIndex;
            _sprite.transform.localScale = new Vector3(ANIM_SIZE, ANIM_SIZE, 1);
        }
    }
}
