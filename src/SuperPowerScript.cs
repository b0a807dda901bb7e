using UnityEngine;

/// <summary>
/// Flies to targetPos in local space while stretching, then squashes, then turns the target cube
/// into a power cube and removes itself.
/// </summary>
public class SuperPowerScript : MonoBehaviour{
    private const float TWEEN_TIME = 0.15f;

    private int targetX;
    private int targetY;
    private Vector3 targetPos;
    private int powerFalg;
    private GameObject cubeObj;
    private GameCube cubeBaseScript;

    public Vector3 TargetPos
    {
        get {return targetPos;}
        set {targetPos = value;}
    }

    public int PowerFlag
    {
        get {return powerFalg;}
        set {powerFalg = value;}
    }

    public GameObject CubeObj
    {
        get {return cubeObj;}
        set {cubeObj = value;}
    }

    public GameCube CubeBaseScript
    {
        get {return cubeBaseScript;}
        set {cubeBaseScript = value;}
    }

	// Use this for initialization
	void Start () {
        // Move and stretch run together for TWEEN_TIME; only the move's completion starts the next
        // step.
        iTween.MoveTo(gameObject, iTween.Hash("position", targetPos,
                                            "time", TWEEN_TIME,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.linear,
                                            "onComplete", "MoveTweenCompleteHandle",
                                            "onCompleteTarget", gameObject)); 

        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(100, 40, 1),
                                                "time", TWEEN_TIME,
                                                "islocal", true,
                                                "easetype", iTween.EaseType.linear));
    }

    void MoveTweenCompleteHandle()
    {
        // Second stage: a shorter squash (half of TWEEN_TIME) whose completion applies the power.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(8, 2, 1),
                                                "time", 0.075f,
                                                "islocal", true,
                                                "easetype", iTween.EaseType.linear,
                                                "onComplete", "ScaleTweenCompleteHandle",
                                                "onCompleteTarget", gameObject));
    }

    void ScaleTweenCompleteHandle()
    {
        if (cubeObj != null)
        {
            GameCube tempGameCubeCopy = cubeObj.GetComponent(typeof(GameCube)) as GameCube;
            tempGameCubeCopy.DisplaySuperPowerLightAnim();                
            // Flags 1 to 3 pass straight to ChangeToPowerCube; flag 5 and any other value leave
            // the cube type unchanged.
            switch (powerFalg)
            {
                case 3:
                    {
                        tempGameCubeCopy.ChangeToPowerCube(3);
                    }
                    break;
                case 2:
                    {
                        tempGameCubeCopy.ChangeToPowerCube(2);
                    }
                    break;
                case 1:
                    {
                        tempGameCubeCopy.ChangeToPowerCube(1);
                    }
                    break;
                case 5:
                    {
                    }
                    break;
            }
            // The flag is set before DestroyMeBySuperPower is called, so that call already sees
            // it.
            tempGameCubeCopy.PowerFruitsLiveOneStepFlag = true;
            tempGameCubeCopy.DestroyMeBySuperPower(false);
        }
        // The effect object is always destroyed, even when no cube was assigned.
        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
    }
}
