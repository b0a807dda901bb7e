using System.Diagnostics;
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
    public GameObject eggGrowStarPrefab;
    public GameObject cubeDestroyStarBurstPrefab;
    public GameObject bombPowerStarBurstPrefab;
    public GameObject kingPowerDisplayPrefab;
    public GameObject kingRowPowerDisplayPrefab;
    UISprite kingPowerDisplaySprite;
    public GameObject superPowerLightPrefab;
    public GameObject boost2BulletPrefab;
    public GameObject boost3BulletPrefab;
    public GameObject bombCounterLabelPrefab;
    public GameObject CubeDisappearAnimPrefab;
    public GameObject bombEffectPrefab;
    public GameObject soapPaoEffectPrefab;
    public GameObject DestroyEffectCube1;
    public GameObject DestroyEffectCube2;
    public GameObject DestroyEffectCube3;
    public GameObject DestroyEffectCube4;
    public GameObject DestroyEffectCube5;
    public GameObject DestroyEffectCube6;
    public GameObject DestroyEffectRed;
    public GameObject DestroyEffectBlue;
    public GameObject DestroyEffectYellow;
    public GameObject DestroyEffectGreen;
    public GameObject DestroyEffectOri;
    public GameObject DestroyEffectPurple;
    public GameObject SelecteEffect;
    public GameObject iceDestroyPrefab;
    public GameObject chainDestroyPrefab;
    public GameObject cloudDestroyPrefab;
    public GameObject muskDestroyPrefab;
    public GameObject rockDestroyEffectPrefab;
    public GameObject mushroomDowngradePrefab;
    public GameObject lightRingPrefab;
    public GameObject EggBulletPrefab;
    public GameObject fruitTrappedBulletPrefab;
    public GameObject cubePowerPrefab;
    GameObject _cubePowerObj;
	public GameObject DestroyingEffectPrefab;
    public GameObject FruitScorePrefab;
    public GameObject GatherBulletPrefab;
    public GameObject TrappedPrefab;
    public GameObject TrappedLabelPrefab;
    public GameObject FruitChainPrefab;
    public GameObject SliderSpritePrefab;
	public GameObject TrappedEffectPrefab;
    public GameObject bombSplashPrefab;
    int _xCo = 0;
    int _yCo = 0;
    int _dragCurrentX = 0;
    int _dragCurrentY = 0;
    int _currentPosX;
    int _currentPosY;
    int _lastCOX = -1;
    int _lastCOY = -1;
    int _lastXTemp = -1;
    int _lastYTemp = -1;
    public const int ARROW_MOVE_NONE = 0;
    public const int ARROW_MOVE_LEFT = 1;
    public const int ARROW_MOVE_RIGHT = 2;
    public const int ARROW_MOVE_UP = 3;
    public const int ARROW_MOVE_DOWN = 4;
    int _arrowMovingDirection = ARROW_MOVE_NONE;
    bool _arrowMovingHalfFlag = false;
    int _arrowMovingTargetY = 1;
    bool _volutionMovingFlag = false;
    bool _volutionHalfFlag = false;
    Vector3 volutionP1;
    Vector3 volutionP2;
    Vector3 _arrowMovingHalfPos;
    int _arrowMovingTargetX;
    bool _moving = false;
    float _moveSpeed = 0;
    bool _reinitFlying = false;
    public const int CUBE_SPRITE_WIDTH = 80;
    public const int CUBE_SPRITE_HEIGHT = 80;
    int _reinitFlyDirectionX;
    int _reinitFlyDirectionY;
    int _reinitFlyFrameIndex;
    public const int REINIT_FLY_FRAMES = 30;
    int _powerFrameIndex;
    public const int POWER_FRAME_GAP = 3;
    int _cubeRandomIndex = -1;
    public const int POWER_SNIFF_MAX = 10;
    const float SPEED_FACTOR_STEP = 1f;
    float destroyingTweenTime = 0.5f;
    float _speedFactor = 1f;
    bool _falled = false;
    float destroyingShakeFactor = 0.6f;
    bool _focus = false;
    int _type = 0;
    int _outputNum = 1;
    int _pendingOutput = 1;
    bool _pendingDestroy = false;
    int _pendingDestroyFrameCount = 0;
    bool _destroying = false;
    const int PENDING_DESTROY_FRAME_COUNT = 4;
    const int PENDING_DESTROY_FRAME_COUNT_FALL = 12;
    bool _pendingFall = false;
    bool _falling = false;
    int _pendingFallFrameCount = 0;
    const int PENDING_FALL_FRAME_COUNT = 6;
    bool _fallingClear = false;
    int _delayFrames = 0;
    public int _cubePowerDirection = CUBE_POWER_DIRECTION_LR;
    public const int CUBE_POWER_DIRECTION_LR = 1;
    public const int CUBE_POWER_DIRECTION_UD = 2;
    public GameObject _cubePowerObjEx;
    UISprite _cubeLine;
    Vector3 lastPosition;
    Quaternion cubeLineOrigRotation;
    bool _trapped = false;
    int _trappedCredit = 0;
    int _targetTrappedCredit = 0;
    int _trappedType = TRAPPED_TYPE_1;
    UIFilledSprite _trappedFillSprite;
    UILabel _trappedLabel;
    public const int TRAPPED_TYPE_1 = 1;
    public const int TRAPPED_TYPE_IN_MUD = 2;
    public const int RECUSE_TYPE_BLANK = TRAPPED_TYPE_1;
    public const int RECUSE_TYPE_MUD = TRAPPED_TYPE_IN_MUD;
    UILabel testLabel;
    bool testCube = false;

    int _sniff = 0;
    bool _sniffFlag = false;
    float _sniffHorAmt = 0;
    float _sniffHorAmtMax = 0;
    Vector3 _sniffOriPosition;
    Quaternion _sniffOriRotate;
    Vector3 _sniffOriScale;
    float _sniffRotateAmt = 0;
    float _sniffRotateAmttMax = 0;
    const int SNIFF_TYPE_NONE = 0;
    const int SNIFF_TYPE_FALL_JUMP = 1;
    const int SNIFF_TYPE_SELECT_JUMP = 2;
    const int SNIFF_TYPE_STAGE_JUMP = 3;
    const int SNIFF_TYPE_DRAG_SWIPE = 4;
    const int SNIFF_TYPE_VER_SCALE = 5;
    const int SNIFF_TYPE_ROTATE = 6;
    const int SNIFF_TYPE_DESTROY_SCALE = 7;
    const int SNIFF_TYPE_OUTPUT_INCREASE = 8;
    const int SNIFF_RATE_MAX = 10000;

    bool sniffOutputIncreaseDirection = true;
    float sniffOutputIncreaseWScaleAmt = 1;
    const float sniffOutputIncreaseScaleStep = 3f;
    int sniffOutputIncreaseScaleTimes = 1;
    const float sniffOutputIncreaseStep = 1.16f;
    float sniffOutputIncreaseAmt = 1;

    bool sniffFallJumpDirection = true;
    float sniffFallJumpWScaleAmt = 1;
    const float sniffFallJumpScaleStep = 3f;
    int sniffFallJumpScaleTimes = 1;

    bool sniffSelectJumpDirection = false;
    float sniffSelectJumpWScaleAmt = 1;
    const float sniffSelectJumpScaleStep = 1f;
    int sniffSelectJumpScaleTimes = 1;

    bool sniffStageJumpDirection = true;
    float sniffStageJumpWScaleAmt = 1;
    const float sniffStageJumpScaleStep = 0.075f;
    int sniffStageJumpScaleTimes = 1;

    bool sniffDragSwipLeft = true;
    bool sniffDragSwipMagicFlag = true;
    bool sniffDragSwiping = false;

    bool sniffDragSwipeDirection = true;
    float sniffDragSwipeWScaleAmt = 1;
    const float sniffDragSwipeScaleStep = 0.04f;
    int sniffDragSwipeScaleTimes = 1;

    bool sniffDestroyScaleDirection = true;
    float sniffDestroyScaleAmt = 1;
    const float sniffDestroyScaleStep = 1.16f;
    int sniffDestroyScaleTimes = 1;

    bool sniffHintFlag = false;
    int sniffHintTimes = 0;
    int maxSniffHintTimes = 0;
    int sniffHintFrameIndex = 0;
    const int SNIFF_HINT_FRAME = 30;
    const int SNIFF_HINT_OFFSET = 8;
    const int SNIFF_HINT_FRAME_GAP = 3;
    int sniffHintDirection = 4;

    int shakeSniffIndex;
    const int SNIFF_SHAKE_FRAME_COUNT = 80;
    const float SNIFF_SHAKE_SCALE_STEP = 0.001f;

    int _backupDragDirection = 0;

    bool _pendingDiamondGather = false;
    int _pendingDiamondFrameIndex = 0;
    const int DIAMOND_GATHER_PENDING_FRAMES = 12;

    bool _backupedPos = false;

    bool _splitting = false;

    bool _fruitsDragFlag = false;
    public int DragCurrentX
    {
        get { return _dragCurrentX; }
        set { _dragCurrentX = value; }
    }

    public int DragCurrentY
    {
        get { return _dragCurrentY; }
        set { _dragCurrentY = value; }
    }

    /// <summary>
    /// Lazily picks a random index in 1..5 (Random.Range with int bounds excludes the upper bound)
    /// the first time it is asked, then returns the same value for the life of this tile.
    /// </summary>
    public int GetCubeRandomIndex()
    {
        if (_cubeRandomIndex < 0)
        {
            _cubeRandomIndex = Random.Range(1, 6);
        }
        return _cubeRandomIndex;
    }

    private bool _fruitsMoveFlag = false;
    bool _pendingSlide = false;
    int _pendingSlideFrameIndex = 0;
    int _pendingSlideX = 0;
    int _pendingSlideY = 0;
    
    bool _colorTypeChanging = false;
    const float ALPHA_STEP_COLOR_TYPE = 0.1f;
    const float X_MOVE_SPEED_FACTOR = 1f;
    bool _colorTypeChangingDownFlag = false;
    bool _colorTypeChangedFlag = false;
    GameObject _diamondLightRing;

    //---------------------------------------------------------------------
    //挂件道具
    //---------------------------------------------------------------------
    int muskType = MUSK_NONE;
    public const int MUSK_NONE = 0;
    public const int MUSK_1 = 1;
    public const int MUSK_2 = 2;
    public const int MUSK_3 = 3;
    public const int MUSK_D = 4;
    public const int MUSK_SPREAD_ICE = 5;
    const float MUSK_ALPHA_SPEED = 2.5f;

    int chainType = CHAIN_NONE;
    public const int CHAIN_NONE = 0;
    public const int CHAIN_1 = 1;
    public const int CHAIN_2 = 2;
    public const int CHAIN_3 = 3;
    public const int CHAIN_4 = 4;
    public const int CHAIN_5 = 5;
    public const int CHAIN_HONEY = 6;
    public const int CHAIN_CLOUD_1 = 7;
    public const int CHAIN_CLOUD_2 = 8;
    public const int CHAIN_CLOUD_3 = 9;

    UISprite _spreadIceSprite;

    bool _press = false;
    Vector3 _touchStartPosition = Vector3.zero;

    int _muskMoveType = MUSK_MOVE_NONE;
    public const int MUSK_MOVE_NONE = 0;
    public const int MUSK_MOVE_NORMAL = 1;
    public const int MUSK_MOVE_D = 2;
    int _muskMoveFrameIndex = 0;
    public const int MUSK_MOVE_FRAME_NORMAL = 26;
    public const int MUSK_MOVE_FRAME_D = 50;
    public const float MUSK_D_MOVE_OFFSET_FACTOR = 1f;
    int _muskMoveDirection = MUSK_MOVE_DIRECTION_LEFTRIGHT;

    UISprite _muskSprite;
    public const int MUSK_MOVE_DIRECTION_LEFTRIGHT = 1;
    public const int MUSK_MOVE_DIRECTION_UPDOWN = 2;

    public const int TOUCH_DIRECTION_NONE = 0;
    public const int TOUCH_DIRECTION_UP = 1;
    public const int TOUCH_DIRECTION_DOWN = 2;
    public const int TOUCH_DIRECTION_LEFT = 3;
    public const int TOUCH_DIRECTION_RIGHT = 4;

    UILabel _label;
    UISprite _foregroundSprite;

    //---------------------------------------------------------------------
    //特殊水果动画元素
    //---------------------------------------------------------------------
    Quaternion _muskOrigRotation;
    Quaternion _windmillOrigRotation;
    Quaternion _washerOrigRotation;
    Quaternion _ballSpotOrigRotation;
    Vector3 _bowlingOrigPosition;
    Quaternion _bowlingBallOrigRotation;
    Vector3[] _bowlingBallOrigPosition;
    Vector3 _panOrigPosition;
    Vector3[] _panBallOrigPosition;
    Vector3 _bearOrigPosition;
    bool _flowerRotating = false;
    const float FLOWER_ROATE_STEP = 300;
    const int FLOWER_ROTATE_FRAME_MAX = 30;
    int _flowerRotateFrameIndex = 0;
    Quaternion origRotation;

    GameCube _panBaseCube;
    int _panFrameIndex = 0;
    bool _panShakeFlag = false;
    const int PAN_SHAKE_FRAME_COUNT = 90;
    const int PAN_SHAKE_FRAME_GAP = 3;
    float _panShakeGap = 0;
    const float PAN_SHAKE_ACC = 1f;
    const float PAN_SHAKE_BG_GAP = 2f;
    const float PAN_SHAKE_BALL_GAP = 1f;
    const float PAN_SHAKE_BALL_ROTATE_GAP = 2f;
    const int PAN_BALL_COUNT = 6;
    UISprite[] _panSprites;

    GameCube _bearBaseCube;
    int _bearFrameIndex = 0;
    bool _bearShakeFlag = false;
    const int BEAR_SHAKE_FRAME_COUNT = 75;
    const int BEAR_SHAKE_FRAME_GAP = 2;
    float _bearShakeGap = 0;
    const float BEAR_SHAKE_ACC = 1f;
    const float BEAR_SHAKE_GAP = 2f;

    UISprite _bearLifeBarBg_1;
    UISprite _bearLifeBarFg_1;
    UISprite _bearLifeBarBg_2;
    UISprite _bearLifeBarFg_2;
    UISprite _bearLifeBarBg_3;
    UISprite _bearLifeBarFg_3;
    UISprite _bearLifeBarBg_4;
    UISprite _bearLifeBarFg_4;

    const float BEAR_BAR_ALPHA_SPEED = 0.1f;
    int _bearAttackCounter = 3;
    const int BEAR_ATTACK_COUNTER = 3;

    UISprite _piggySprite;
    const int PIGGY_ROTATE_SPEED = 90;

    GameObject _windmillWrapperObj;
    int _windmillSecNum = 6;
    float _windmillRotateSpeed = 40f;
    UISprite _windmillSec1;
    UISprite _windmillSec2;
    UISprite _windmillSec3;
    UISprite _windmillSec4;
    UISprite _windmillSec5_1;
    UISprite _windmillSec5_2;
    UISprite _windmillSec6;
    UISprite _windmillBall;
    bool _windmillSec1Flag = false;
    bool _windmillSec2Flag = false;
    bool _windmillSec3Flag = false;
    bool _windmillSec4Flag = false;
    bool _windmillSec5Flag = false;
    bool _windmillSec6Flag = false;
    const float WINDMILL_ROTATE_MIN_SPEED = 40f;
    const float WINDMILL_ROTATE_MAX_SPEED = 500f;
    const float WINDMILL_ROTATE_MINUSE_ACC = 200f;
    const float WINDMILL_ALPHA_MINUSE_ACC = 0.8f;

    UISprite _eggyPotBg;
    UISprite _eggyEgg1;
    UISprite _eggyEgg2;
    UISprite _eggyEgg3;
    int _eggyPotLevel = 1;
    Vector3 _eggyEggOrigPosition1;
    Vector3 _eggyEggOrigPosition2;
    Vector3 _eggyEggOrigPosition3;
    const float EGGY_VIBORATE_GAP = 0.6f;

    UISprite _ballSpotSprite;
    int _ballSpotLevel = 1;
    bool _ballScaleDirectionFlag = false;
    const float BALL_SPOT_SCALE_TWEEN_TIME = 0.2f;

    const int BALL_SPOT_ROTATE_SPEED = 360;
    const int BALL_SPOT_SCALE_1 = 10;
    const int BALL_SPOT_SCALE_2 = 20;
    const int BALL_SPOT_SCALE_3 = 10;
    const int BALL_SPOT_SCALE_4 = 20;
    const int BALL_SPOT_SCALE_5 = 40;
    const int BALL_SPOT_SCALE_6 = 50;

    UISprite _washerSprite;
    const int WASHER_BIRTH_NUM = 3;
    const int WASHER_SPEED_1 = 1000;
    const int WASHER_SPEED_2 = 2000;
    const int WASHER_FIBORATE_1 = 2;
    const int WASHER_FIBORATE_2 = 4;
    int _washerLevel = 1;

    UISprite[] _bowlingBallSprites;
    int _bowlingLevel = 1;
    int _bowlingFrameIndex = 0;
    bool _bowlingShakeFlag = false;
    const int BOWLING_SHAKE_FRAME_COUNT = 60;
    const int BOWLING_SHAKE_FRAME_GAP = 3;
    float _bowlingShakeGap = 0;
    const float BOWLING_SHAKE_ACC = 1f;
    const float BOWLING_SHAKE_BG_GAP = 2f;
    const float BOWLING_SHAKE_BALL_GAP = 1f;
    const float BOWLING_SHAKE_BALL_ROTATE_GAP = 2f;
    const int BOWLING_BALL_COUNT = 10;

    int _panLevel = 1;
    int _bearLevel = 1;
    int _bearMaxLevel = 1;

    UISprite _cubeBackgroundSprite;
    const float SPLIT_ALPHA_STEP = 0.04f;
    const float SPLIT_SCALE_STEP = 1.01f;
    const float SPLIT_SCALE_MAX = 1.1f;

    bool _piggyTarget = false;
    bool _pumpkinTarget = false;

    public GameObject cubeLinePrefab;

    GameCube _lastEggScript = null;
    const float BLOCK_FALL_ROTATE_SPEED = 480f;

    bool _cubeDragging = false;
    /// <summary>
    /// Setting the same value again returns early, so the scale animation and highlight are only
    /// restarted on a real change of drag state.
    /// </summary>
    public bool CubeDragging {
        get {
            return _cubeDragging;
        }
        set {
            if (_cubeDragging == value) {
                return;
            }

            _cubeDragging = value;
            // Starting a drag begins the grow-scale, shows the rotating highlight ring and removes
            // any focus cover, because a tile is never meant to show both at once.
            if (_cubeDragging) {
                _cubeDragScaleUp = true;
                _cubeDragScaleDown = false;
                ShowHightlight();
                HideDragFocus();
            }
            else {
                // Ending a drag reverses the scale toward 1 and removes the highlight; the focus
                // cover is not restored here.
                _cubeDragScaleUp = false;
                _cubeDragScaleDown = true;
                HideHighlight();
                
            }
        }
    }

    /// <summary>
    /// Looks the child up by name, so the cover must keep the name "CubeFocusCover" that
    /// ShowDragFocus gives it; calling this with no cover present does nothing.
    /// </summary>
    public void HideDragFocus() {
        if (transform.Find("CubeFocusCover") == null) {
            return;
        }
        Destroy(transform.Find("CubeFocusCover").gameObject);
    }

    /// <summary>
    /// A tile being dragged never gets a focus cover: any existing one is removed instead.
    /// </summary>
    public void ShowDragFocus() {
        if (CubeDragging) {
            HideDragFocus();
            return;
        }
        HideHighlight();
        // The name lookup keeps repeated calls from stacking several covers on one tile.
        if (transform.Find("CubeFocusCover") != null) {
            return;
        }


        GameObject cloneObj = Instantiate(FruitChainPrefab) as GameObject;
        cloneObj.transform.parent = transform;
        cloneObj.transform.localPosition = new Vector3(0, 0, 0);
        // Scaled to the engine's tile size so the cover exactly fills one board cell.
        cloneObj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
        cloneObj.name = "CubeFocusCover";
        UISprite sprite = cloneObj.GetComponent(typeof(UISprite)) as UISprite;
        sprite.spriteName = "CubeFocusCover";
        sprite.depth = 200;
        // Black at 0.3 alpha darkens the tile underneath rather than hiding it.
        sprite.color = new Color(0, 0, 0, 0.3f);
    }

    public void ShowHint() {
        SniffSelectJump();
    }

    /// <summary>
    /// Uses the same prefab as the focus cover but a different child name, so the two can be found
    /// and removed independently.
    /// </summary>
    public void ShowHightlight() {
        if (transform.Find("CubeHightlight") != null) {
            return;
        }
        GameObject cloneObj = Instantiate(FruitChainPrefab) as GameObject;
        cloneObj.transform.parent = transform;
        cloneObj.transform.localPosition = new Vector3(0, 0, 0);
        // Ten units larger than the tile on each axis, so the ring shows around the tile's edge.
        cloneObj.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth + 10, GameEngine.GetInstance().tileHeight + 10, 1);
        cloneObj.name = "CubeHightlight";
        UISprite sprite = cloneObj.GetComponent(typeof(UISprite)) as UISprite;
        sprite.spriteName = "CubeHighlight";
        // Reuses the windmill alpha constant, so the ring is drawn at 0.8 alpha; changing that
        // constant changes this highlight too.
        sprite.alpha = WINDMILL_ALPHA_MINUSE_ACC;
        sprite.depth = 0;
        // Spins the ring at 45 degrees-per-unit speed via RotateMyself for as long as it exists.
        RotateMyself rm = cloneObj.AddComponent<RotateMyself>();
        rm.speed = 45;
    }

    public void HideHighlight() {
        if (transform.Find("CubeHightlight") == null) {
            return;
        }
        Destroy(transform.Find("CubeHightlight").gameObject);
    }

    bool _cubeDragScaleUp = false;
    bool _cubeDragScaleDown = false;
    const float CUBE_DRAGGING_HIGHLIGHT_SCALE_STEP = 0.6f;
    const float CUBE_DRAGGING_HIGHLIGHT_SCALE_MAX = 1.1f;

    /// <summary>
    /// Meant to be called every frame; steps are scaled by Time.deltaTime so the growth rate, 0.6
    /// per second, does not depend on frame rate.
    /// </summary>
    public void UpdateDragHighlightScale() {
        if (_cubeDragScaleUp) {
            transform.localScale = new Vector3(transform.localScale.x + CUBE_DRAGGING_HIGHLIGHT_SCALE_STEP * Time.deltaTime, transform.localScale.y + CUBE_DRAGGING_HIGHLIGHT_SCALE_STEP * Time.deltaTime, 1);
            // Growth stops after the scale first passes 1.1, so it can overshoot slightly, e.g.
            // 1.09 plus one 0.02 step at 30 fps ends at 1.11.
            if (transform.localScale.x > CUBE_DRAGGING_HIGHLIGHT_SCALE_MAX) {
                _cubeDragScaleUp = false;
            }
        }
        else if (_cubeDragScaleDown) {
            transform.localScale = new Vector3(transform.localScale.x - CUBE_DRAGGING_HIGHLIGHT_SCALE_STEP * Time.deltaTime, transform.localScale.y - CUBE_DRAGGING_HIGHLIGHT_SCALE_STEP * Time.deltaTime, 1);
            // Shrinking is clamped back to exactly 1 so repeated drags don't accumulate rounding
            // drift.
            if (transform.localScale.x < 1) {
                _cubeDragScaleDown = false;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    bool _matchRowFlag = false;
    public bool MatchRowFlag { 
        get {
            return _matchRowFlag;
        }
        set {
            _matchRowFlag = value;
        }
    }

    bool _matchColumFlag = false;
    public bool MatchColumFlag {
        get {
            return _matchColumFlag;
        }
        set {
        	
            _matchColumFlag = value;
        }
    }

    UISprite _outputNumSprite;

    int _fruitScore = 200;

    public void OutputUpdate() {

    }

    public int PendingOutput
    {
        get {
            return _pendingOutput;
        }
        set {
            _pendingOutput = value;
        }
    }

    /// <summary>
    /// Chained or musked tiles report zero output whatever the stored count, so they add nothing to
    /// gathering.
    /// </summary>
    public int OutputNum
    {
        get
        {
            if (IsChained())
            {
                return 0;
            }

            if (IsMusked())
            {
                return 0;
            }

            return _outputNum;
        }
        set
        {
            // Writes are ignored while the tile is selected, destroying or about to become a power
            // tile, so its count is frozen then.
            if (_selected || IsDestroying()) {
                return;
            }
            if (PowerToBeFlag) {
                return;
            }
            _outputNum = value;
            // The count is capped at 9, the largest value the "+N" badge sprite names cover.
            if (_outputNum > 9) {
                _outputNum = 9;
            }
            // These special tiles always keep a count of 1 whatever value is assigned.
            if (IsMushroomCube() || IsFlowerCube() || IsFoamCubeFix() || IsFoamCube() || IsWasherCube() || IsSoapCube() ||
			    IsCandyBoxCube() || IsCandyPotCube() || IsBallCube() || IsBallSpotCube() ||IsPiggyCube()||IsUFOCube()|| IsHatCube() || IsWindmillCube() || IsEggyCube() || IsEggyPotCube() || IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll())
            {
                _outputNum = 1;
            }
            if (IsChained())
            {
                _outputNum = 1;
            }
            if (IsMusked())
            {
                _outputNum = 1;
            }
            // Without a badge sprite the value is stored but nothing is displayed or animated.
            if (_outputNumSprite == null) {
                return;
            }
            if (_outputNum > 1) {
                SniffOutputIncrease();
            }
            // The badge shows only for a count above 1 on a tile type the stage gathers, and never
            // on trapped or power tiles; e.g. a count of 3 shows sprite "+3".
            if (_outputNum <= 1 || !StageManager.GetInstance().CubeTypeInGather(_type) || Trapped || IsPowerCube()) {
                _outputNumSprite.alpha = 0;
                _outputNumSprite.gameObject.SetActive(false);
            }
            else {
                _outputNumSprite.gameObject.SetActive(true);
                _outputNumSprite.alpha = 1;
                _outputNumSprite.spriteName = "+" + _outputNum;
            }
        }
    }

    public void HideOutputNum() {
        if (_outputNumSprite != null) {
            _outputNumSprite.alpha = 0;
            _outputNumSprite.gameObject.active = false;
        }
    }

    bool _covered = false;
    /// <summary>
    /// Changes the covered flag without touching the background colour, unlike Covered.
    /// </summary>
    public bool CoveredEx {
        get {
            return _covered;
        }
        set {
            _covered = value;
        }
    }
    public bool Covered
    {
        get
        {
            return _covered;
        }
        set
        {
            // Requires a child named "Background"; if it is missing, Find returns null and the
            // next line throws.
            _covered = value;
            GameObject cloneObj = transform.Find("Background").gameObject;
            UISprite sprite = cloneObj.GetComponent(typeof(UISprite)) as UISprite;
            if (_covered) {
                // The null case is only logged; the colour assignment after it still runs and will
                // throw on a missing sprite.
                if (sprite == null) {
                    UnityEngine.Debug.Log("Sprite null ["+_xCo+","+_yCo+"]");
                }
                // Covered tiles are tinted to 30% grey at full opacity; uncovering restores plain
                // white.
                sprite.color = new Color(0.3f, 0.3f, 0.3f, 1);
            }
            else {
                sprite.color = new Color(1, 1, 1, 1);
            }
        }
    }

    public void NotifyCubePowerGen(GameObject cubeObj,int direct) {
        // Tile types above 7 cannot take a power object, so the supplied object is destroyed and
        // nothing else changes.
        if (_type > 7) {
            Destroy(cubeObj);
            return;
        }
        _cubePowerObjEx = cubeObj;
        _cubePowerDirection = direct;
        // Re-applies the current type and selection so the new power object and direction are
        // picked up.
        SetCubeType(_type, _selected);
    }

    public void NotifyCubePowerGenEx(int pType) {
        ChangeToPowerCube(pType);
        // After the tile turns into a power tile, every tile's power tips are refreshed so hints
        // reflect the new board.
        PowerFruitsLiveOneStepFlag = true;
        GameEngine.GetInstance().UpdateAllCubesPowerTips();
    }

    public bool IsDiamondCube() {
        // Type 64 identifies the diamond tile.
        if (_type == 64) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any of these special tiles, or a tile trapped in mud, cannot be cleared from mud.
    /// </summary>
    public bool IsNonCanDestroyMudCube()
    {
        return IsBugCube() || IsMushroomCube() || IsCloudWallCube() || IsPigCube() || IsFlowerCube() ||
                IsPumpkinCube() || IsHoneyPotCube() || IsCandyBoxCube() || IsCandyPotCube() || IsHatCube() ||
                IsWindmillCube() || IsWasherCube() || IsEggyPotCube() || IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll() || IsBallSpotCube() || IsSoapCube() ||
                IsEnemyCube() || IsPiggyCube() || IsEggyCube() || IsUFOCube() || IsBallCube() ||
                IsFoamCube() || IsFoamCubeFix() || IsDiamondCube() || IsTrappedInMudCube();
    }

    /// <summary>
    /// Tiles kept in place when the board is reshuffled; this list also includes chained, musked
    /// and bomb tiles, which the mud list does not.
    /// </summary>
    public bool IsNonCanReinitCube()
    {
        return IsBugCube() || IsFlowerCube() || IsWasherCube() || IsEggyPotCube() || IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll() || IsBallSpotCube() || IsSoapCube() ||
			   IsPumpkinCube() || IsHoneyPotCube() || IsCandyBoxCube() || IsCandyPotCube() || IsWindmillCube() || IsHatCube() || IsPigCube() || IsEnemyCube() ||
               IsPiggyCube() || IsEggyCube() || IsUFOCube() || IsBallCube() || IsMushroomCube() || IsFoamCube() || IsFoamCubeFix() || IsCloudWallCube() || IsDiamondCube() ||
			   IsChained() || IsMusked() || IsBombCube() || IsTrappedInMudCube();
             
    }

    bool _selected = false;
    int _selectedType = SELECTED_NONE;

    const int SELECTED_NONE = 0;
    const int SELECTED_LEFT = 1;
    const int SELECTED_RIGHT = 2;
    const int SELECTED_UP = 3;
    const int SELECTED_DOWN = 4;
    const int SELECTED_LEFTUP = 5;
    const int SELECTED_LEFTDOWN = 6;
    const int SELECTED_RIGHTUP = 7;
    const int SELECTED_RIGHTDOWN = 8;

    int _bombCounter;
    UILabel _bombCounterLabel;
    bool _bombLabelDownFlag = false;
    bool _bombLabelUpFlag = false;
    const float BOMB_LABEL_ALPHA_STEP = 0.08f;
    bool _trappedFill = false;
    bool haveDestroyed = false;
    int destroyedTimesThisRound = 0;

    bool haveDestroyedByPower = false;

    bool powerFruitsLiveOneStepFlag = false;

    public const float REINIT_TWEEN_TIME = 0.3f;
    public const float NEW_REINIT_TWEEN_TIME = 0.3f;

    bool _eggGrowFlag = false;
    int _eggBulletNum;
    int _liveLives = 0;

    bool _powerFlag = false;
    bool _powerToBeFlag = false;
    public const int POWER_TIPS_FRAME_COUNT = 100;
    bool _powerTipsFlag = false;
    GameCube _powerTipsTargetCube;
    int _powerTipsTargetBlockNum = 0;
    UISprite _powerTipsSprite;
    int _powerTipsType = 0;

    const float POWER_TIPS_SHOW_ALPHA_MIN = 0.05f;
    const float POWER_TIPS_SHOW_ALPHA_MAX = 0.6f;
    bool _powerTipsAlphaIncreaseFlag = true;
    const float POWER_TIPS_SHOW_ALPHA_SPEED = 0.7f;
    const float POWER_TIPS_HIDE_ALPHA_SPEED = 1.5f;
    const int POWER_TIPES_SPRITE_SIZE = 50;
    const float POWER_TIPS_SPRITE_POS_Y = -5f;
    const float POWER_TIPS_SPRITE_POS_X_GAP = 5;

    public const int POWER_NONE = 0;
    public const int POWER_BOMB = 1;
    public const int POWER_DESTROY_ROW = 2;
    public const int POWER_DESTROY_COLUM = 3;
    public const int POWER_DESTROY_CROSS = 4;
    public const int POWER_DESTROY_THIS_TYPE = 5;
    public const int POWER_BOMB5 = 6;
    public const int POWER_LIGHT = 7;
    public const int POWER_BUTTERFLY = 8;
    public const int POWER_DESTROY_ALL = 9;

    bool _powerBomb = false;
    bool _powerBomb5 = false;
    bool _powerDestroyRow = false;
    bool _powerDestroyColum = false;
    bool _powerDestroyCross = false;
    bool _powerDestroyThisType = false;
    bool _powerDestroyAll = false;

    GameObject _cubePowerObject;

    public GameObject _powerBombPrefab;
    public GameObject _powerDestroyRowPrefab;
    public GameObject _powerDestroyColumPrefab;
    public GameObject _powerDestroyThisTypePrefab;
}
