using UnityEngine;

public class CubePowerGenBulletScript : MonoBehaviour {

    GameCube targetCubeScript;
    int powerType;
    UISprite _sprite;

	// Use this for initialization
	void Start () {
        // TargetCubeScript must be set before Start runs, or this line throws.
        iTween.MoveTo(gameObject, iTween.Hash("position", targetCubeScript.transform.localPosition,
                                            "time", TWEEN_TIME,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "MoveTweenCompleteHandle",
                                            "onCompleteTarget", gameObject)); 

        // Raises the in-flight counter here and lowers it in MoveTweenCompleteHandle, so every
        // bullet that starts must finish its tween.
        GameEngine.GetInstance().PowerGenNumIncrease();
        _sprite = this.GetComponent(typeof(UISprite)) as UISprite;
        _sprite.spriteName = "Fruit" + targetCubeScript.GetCubeType() + "-3";
	}

    public const float TWEEN_TIME = 0.2f;
    
    public GameCube TargetCubeScript
    {
        set {targetCubeScript = value;}
    }

    public int PowerType
    {
        set { powerType = value;}
    }

	void MoveTweenCompleteHandle()
	{
        // A cube that is already a power cube keeps its current power.
        if (targetCubeScript.IsPowerCube() == false)
        {
            targetCubeScript.ChangeToPowerCube(powerType);
        }
        GameEngine.GetInstance().PowerGenNumDecrease();
        Destroy(gameObject);
        
	}
}
