using UnityEngine;

/// <summary>
/// Same flight as SuperPowerScript: a stretch-and-move to targetPos, then a squash, then it powers
/// up the cube and destroys itself. trailPrefab is not used here.
/// </summary>
public class SuperPowerScript1 : MonoBehaviour{
    private const float TWEEN_TIME = 0.15f;

    public GameObject trailPrefab;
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
        // Moving and stretching run side by side for TWEEN_TIME; only the move's callback goes on
        // to the squash.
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
        // The squash lasts 0.075 s, half of TWEEN_TIME, and its callback applies the power.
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
            // Flags 1 to 3 become the power type; flag 5 and any other value change nothing.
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
            // Set before the destroy call so that call sees the flag.
            tempGameCubeCopy.PowerFruitsLiveOneStepFlag = true;
            tempGameCubeCopy.DestroyMeBySuperPower(false);
        }
        // Removed in every case, including when cubeObj is null.
        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
    }
}
