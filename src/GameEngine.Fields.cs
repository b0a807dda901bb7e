/*
 * GameEngine's fields: the prefabs and scene objects a scene assigns, the inspector settings, the
 * constants, the tutorial boards, the start-up and the small members other scripts read, and the
 * run-time state that the other partial files share.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

public partial class GameEngine : MonoBehaviour
{
    #region inspector prefabs

    // Board pieces and tiles.
    public GameObject cubePrefab, cubeTestPrefab, cubeBackgroundPrefab, cubeFramePrefab, cubePowerPrefab,
        volutionInPrefab, volutionOutPrefab, volutionCirclePrefab, diamondTipsPrefab;
    // Power pieces and boosters.
    public GameObject kingCubePowerPiecePrefab, cubePowerPiecePrefab, cubeIcePowerPiecePrefab, superPowerPiecePrefab,
        magicPowerPiecePrefab, cubePowerGenBulletPrefab, prop3BulletPrefab, splashBulletPrefab,
        booster2Prefab, booster3Prefab, booster4Prefab;
    public GameObject fishPowerPrefab_4_1, fishPowerPrefab_4_2, fishPowerPrefab_4_2_1, fishPowerPrefab_4_2_2,
        fishPowerPrefab_4_3, fishPowerPrefab_4_4, fishPowerPrefab_4_5, fishPowerPrefab_5_1, fishPowerPrefab_5_2,
        fishPowerPrefab_5_3, fishPowerPrefab_5_4, fishPowerPrefab_c_1;
    // Bullets that fly to the banner or to another cell.
    public GameObject gatherCandyBulletPrefab, gatherGeneralBulletPrefab, gatherGeneralSpriteBulletPrefab,
        mudBulletPrefab, pumpkinBulletPrefab, piggyBulletPrefab, ballBulletPrefab, eggyBulletPrefab, honeyBulletPrefab,
        spreadIceBulletPrefab, bossBulletPrefab;
    // Destroy, downgrade and drop effects.
    public GameObject mudDowngradePrefab, borderDowngradePrefab, DestroySandEffectPrefab, DestroyPaoEffectPrefab,
        candyPotBreakPrefab, candyPotCoverBreakPrefab1, candyPotCoverBreakPrefab2, candyPotCoverBreakPrefab3,
        candyPotCoverBreakPrefab4, candyPotCoverBreakPrefab5, candyPotCoverBreakPrefab6, flowerDowngradePrefab,
        spreadIceBreakPrefab, downgradeFoamPrefab, destroyUFOPrefab, destroyFoamEffectNormalPrefab,
        destroyFoamEffect1Prefab, destroyFoamEffect2Prefab, destroyFoamEffect3Prefab, destroyFoamEffect4Prefab,
        destroyFoamEffect5Prefab, destroyFoamEffect6Prefab, destroyFoamFixPrefab, mushroomDowngradePrefab,
        bowlingBallDropPrefab, bowlingBreakPrefab, panDropEffectPrefab_1, panDropEffectPrefab_2,
        panDropEffectPrefab_3, panDropEffectPrefab_4, panDropEffectPrefab_5, panDropEffectPrefab_6,
        panBreakEffectPrefab, bearDropEffectPrefab, eggyDowngradePrefab, enemyDowngradePrefab,
        piggyDowngradePrefab1, piggyDowngradePrefab2, wellDownPrefab, finalCatchPrefab, outputStarPrefab;
    // Texts, victory effects and the banner's star effects.
    public GameObject gameTextPrefab, gameMessagePrefab, victorySpritePrefab, gameVictoryParticlePrefab,
        myStarParticle1, starScaleInPrefab, starScaleOutPrefab, whiteSquareScaleOutPrefab;
    // The two star particles of the victory animation, cloned from myStarParticle1.
    private GameObject particleObj1, particleObj2;

    #endregion

    #region scene objects and inspector settings

    // Layers of the board: pieces, tile frames, tiles, power effects and particles.
    public UIPanel _gamePanel, _backgroundPanel, _backgroundTilePanel, _powerPanel, _background1Panel;
    public GameObject _gameParticleObjs, _cubeBackground;
    // Count of selected fruits shown beside the drag in colour-sequence stages.
    public UILabel _fruitsNumDraggedLabel;
    public UISprite _fruitNumDraggedBgSprite;

    // Board size; the stage overwrites it. A tile is 80 x 80, like GameCube.CUBE_SPRITE_WIDTH.
    public int row = 9;
    public int colum = 9;
    public float tileWidth = 80f;
    public float tileHeight = 80f;
    // Cube speed in pixels per second; cubes land only while it is above 0.
    public float _cubeMoveSpeed = 1000f;
    // Cubes slide diagonally into cells that nothing can fall into.
    public bool slideFlag = true;
    // Look up cells in cubesTypeReflection/cubesScriptReflection instead of scanning allCubes.
    public bool _userCubesReflection = true;
    public bool timeMode = false;
    public bool _timeBonus = false;
    public bool testCube = false;
    // Tile look: 1 = tileBg1/2, 2 = tileBg3/4, otherwise tileBg5/6; the border outline replaces the shadow.
    public int tileBgType = 1;
    public bool displayTileBgBorder = true;
    public Color tileBorderColor = Color.white;
    // Seconds between two frame-rate samples.
    public float updateInterval = 0.5f;
    // Automated player (GameEngine.AutoTestScores and GameEngine.AutoTest).
    public bool autoTest = false;
    public bool autoGenerateLevelData = false;
    public int autoTestStartLevel = 1;
    public int autoTestEndLevel = 1;
    public bool autoTestCaptureSnapshotFlag = false;

    #endregion

    #region constants

    // _gameState: 1 while the board fills row by row, 2 once it is ready.
    private const int STATE_GAME_INITING = 1;
    private const int GAME_STATE_INIT = 1;
    private const int STATE_READY = 2;
    // Bomb cubes of the layout (colours 1, 2, 3 and 5) and the windmill-5 cube.
    private const int TYPE_BACK_GROUND_1 = 111;
    private const int TYPE_BACK_GROUND_2 = 136;
    private const int TYPE_BACK_GROUND_3 = 161;
    private const int TYPE_BACK_GROUND_5 = 186;
    private const int TYPE_BACK_GROUND_WINDMILL5 = 790;
    // 12 is the pig mode and the fifth mushroom; 13 is the boss mode.
    private const int BLOCKS_POWER_COLUM = 12;
    private const int BLOCKS_POWER_BOMB3 = 13;
    private const int PENDING_CHECK_FRAME_GAP = 10;
    private const int DIMAOND_TIPS_FRAME_GAP_TOTAL = 60;
    private const int SPEED_DE_Y_POS_LEVEL_MAGIC = 150;
    private const float SPEED_FACTOR_ACC = 0.1f;
    private const float SPEED_MAX = 2.0f;
    private const float FRAME_ARROW_ALPHA_STEP = 0.02f;
    private const float MAX_DRAG_OFF = 40f;
    // Move scores of the automated player; SUPER_POWER_AND_BALL is also the retry count of the random pickers.
    private const int MOVE_SCORE_SUPER_POWER_SUPER_POWER = 5000;
    private const int MOVE_SCORE_SUPER_POWER_AND_BUTTERFLY = 3000;
    private const int MOVE_SCORE_SUPER_POWER_AND_BALL = 100;
    private const int MOVE_SCORE_FORM_SUPER = 100;
    private const int MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_MATCH = 240;
    private const int MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH = 20;
    private const int MOVE_SCORE_NON_NORMAL_TARGET_PAN_MATCH = 240;
    private const int MOVE_SCORE_NON_NORMAL_TARGET_FOAM_MATCH = 240;
    private const int OUTPUT_LOG_BUFFER_LEN = 4096;
    // PlayerPrefs keys of the purchase totals.
    private const string PURCHASE_TOTAL_AMT_RECORD = "PurchaseTotalAmountRecord";
    private const string PURCHASE_TOTAL_TIMES_RECORD = "PurchaseTotalTimesRecord";

    // Cube types this class names; the values are the layout codes.
    public static class CubeType
    {
        public const int Undefined = -1;
        public const int TYPE_NONE = 0;
        public const int UFOCUBE = 750;
    }

    #endregion

    #region tutorial boards

    // Colours [x, y] of the first fill while a stage's tutorial is not done, as x, y, colour triples
    // over TutorialBoard's base. Each holds the line that MessageWindow's hinted swap completes (in
    // the comment), no ready-made line and other legal moves.
    private int[,] stage1 = TutorialBoard(new int[] { 2, 3, 2, 3, 4, 2, 3, 5, 2 });              // (3,3)<->(2,3)
    // (3,3)<->(2,3) completes four in row 2.
    private int[,] stage2 = TutorialBoard(new int[] { 3, 3, 2, 2, 2, 2, 2, 4, 2, 2, 5, 2, 3, 5, 1 });
    private int[,] stage6 = TutorialBoard(new int[] { 4, 3, 1, 5, 4, 1, 5, 5, 1, 5, 3, 2 });     // (4,3)<->(5,3)
    private int[,] stage14 = TutorialBoard(new int[] { 5, 3, 1, 4, 2, 1, 6, 2, 1 });             // (5,2)<->(5,3)
    private int[,] stage21 = TutorialBoard(new int[] { 3, 3, 1, 2, 1, 1, 2, 2, 1 });             // (3,3)<->(2,3)
    private int[,] stage27 = TutorialBoard(new int[] { 2, 5, 1, 1, 3, 1, 1, 4, 1, 1, 5, 2 });    // (2,5)<->(1,5)
    private int[,] stage34 = TutorialBoard(new int[] { 5, 3, 1, 4, 2, 1, 4, 4, 1 });             // (5,3)<->(4,3)
    // (4,3)<->(3,3) completes rows 3 and 4 at once.
    private int[,] stage82 = TutorialBoard(new int[] { 4, 3, 4, 3, 2, 4, 3, 4, 4, 3, 3, 3, 4, 2, 3, 4, 4, 3 });

    /// <summary>
    /// Covers StageManager's largest layout (80 x 12) with a 4 x 4 tile of colours 1..4 that holds
    /// no line of three, then sets the cells given as x, y, colour triples.
    /// </summary>
    private static int[,] TutorialBoard(int[] cells)
    {
        int[,] tile = { { 3, 2, 2, 4 }, { 3, 1, 4, 1 }, { 2, 3, 1, 3 }, { 4, 2, 3, 3 } };
        int[,] board = new int[80, 12];
        for (int x = 0; x < 80; x++)
        {
            for (int y = 0; y < 12; y++)
            {
                board[x, y] = tile[x % 4, y % 4];
            }
        }
        for (int i = 0; i + 2 < cells.Length; i += 3)
        {
            board[cells[i], cells[i + 1]] = cells[i + 2];
        }
        return board;
    }

    #endregion

    #region start-up, methods and properties

    // Unity calls Awake when the engine joins the scene, before any Start, so the singleton exists
    // before StageManager's constructor reads row and colum.
    private void Awake()
    {
        _instance = this;
        timeleft = updateInterval;
        ReadPurchaseRecords();
    }

    public UIPanel GamePanel
    {
        get { return _gamePanel; }
    }

    // Power tips use the white flash overlay, whose alpha follows PowerTipsFrameIndex (0..100).
    public bool PowerTipsFlashWhiteFlag
    {
        get { return true; }
    }

    public int PowerTipsFrameIndex
    {
        get { return _powerTipsFrameIndex; }
    }

    public bool DestroyingCubes
    {
        get { return destroyingCubesFlag; }
    }

    public bool HaveDestroyingCubes()
    {
        return destroyingCubesFlag;
    }

    // Debug check from GameCube.TestFlags: a destroying state more than a second after the last
    // destroy is stale and is ended.
    public void TestHaveDestroyingCubes()
    {
        double ms = DateTime.Now.Subtract(destroyingTime).TotalMilliseconds;
        Debug.Log("TestHaveDestroyingCubes  ms since last destroy=" + ms);
        if (ms > 1000)
        {
            destroyingCubesFlag = false;
        }
    }

    // Started by name after the last destroy; ends the destroying state a moment later.
    private IEnumerator DestroyingCubesStopCo()
    {
        yield return new WaitForSeconds(0.1f);
        destroyingCubesFlag = false;
        destroyingCubesFrameIndex = 0;
        destroyingCubesLastIndex = 0;
    }

    // The stage-complete panel has faded out: GameView clears the board and goes on.
    public void GameClear()
    {
        GameView.GetInstance().NotifyGameClearFinish();
    }

    // Reshuffles move every cube except the fixed kinds GameCube lists.
    private bool IsCubeCanReinit(GameCube c)
    {
        return c != null && !c.IsNonCanReinitCube();
    }

    #endregion

    #region state

    private static GameEngine _instance;

    // Board: types, cube objects and their scripts, all [row, colum].
    private int[,] _data, cubesTypeReflection;
    private GameObject[,] _cubeData;
    private GameCube[,] cubesScriptReflection;
    public int _cubeTypeCount;
    private ArrayList allCubes, fallingCubes, allPossibleMovesList;
    private Queue birthQueue;
    private int birthQueueIndex;

    // Background layers ([row, colum], at least 10 x 9).
    private GameObject[,] _backgroundBlock, _backgroundBlockObjs, _backgroundFrameArrow, _backgroundFrameBorderRight,
        _backgroundFrameBorderBottom, _backgroundFrameColor, _backgroundFrameVolutionIn, _backgroundFrameVolutionOut,
        _backgroundFrameSand, _backgroundFramePao;
    private UISprite[,] _backgroundShadowBlock;
    private bool[,] backgroundBlockDestroyFlag, _backgroundFrameBorderBottomDestroyFlag,
        _backgroundFrameBorderRightDestroyFlag;
    private bool[] shadowRowFlag, shadowColumFlag;
    private UISprite[] diamondTipsSprites;
    private int diamondTipsNum, diamondTipsFrameIndex;

    // Game state and the initial fill.
    private int _gameState;
    private int _gameInitIndexX, _gameInitIndexY, _gameInitFrameIndex;
    private bool _gamePlaying, _gamePause, _gamePendingV, _newGameFlag, gameInitFinished;
    private bool _pendingGameLose, _pendingGameVictory, _loseAnimingFlag, victoryAnimingFlag, _victoryDialogAniming;
    private int _pendingFrameCount;
    private DateTime _gameStartTime, backupPauseTime, lastMatchTime, destroyingTime;
    private bool _userPlayedThisRound, _videoAdsBonusFlag;

    // View window of tall boards.
    private int _currentWindowStartRow;
    private bool _viewWindowSlipping;
    private float viewWindowSpeed;
    private Vector3 _orignalPosition;

    // Pending checks run from Update.
    private bool _pendingCheckIfCanSwitch, _pendingCheckEmpty, _pendingCheckFruitsMoveFlag, _checkFruitsMovingFlag;
    private int _pendingCheckFrameIndex, _pendingCheckEmptyFrameIndex, _pendingCheckFruitsFrameIndex;
    private bool _checkTraningPending;
    private int _checkTraningPendingFrameIndex;
    private bool destroyingCubesFlag, destroyCubeCurrentFrameFlag;
    private int destroyingCubesFrameIndex, destroyingCubesLastIndex;

    // Press, drag and swap.
    private int _pressedCubeX, _pressedCubeY, _draggedCubeX, _draggedCubeY, _lastDragX, _lastDragY;
    private bool _switching, _switchingPass, _userDragFlag, _userDragMatched;
    private int _switchingCount;
    private int _switchingCube1X, _switchingCube1Y, _switchingCube2X, _switchingCube2Y;
    private bool _powerCubesCombine;
    private int _powerCubeType1, _powerCubeType2;
    private GameCube _powerCubeScript1, _powerCubeScript2, _superTargetCubeScript, _lastEggScript;
    private GameObject _superBombTargetCube;
    private int _superBombTargetCubeType, _superBombTargetPowerType;
    private bool escPressed;

    // Matches, combos and scores.
    private int matchCombo, scoreFactor, magicFactor, scoreFactorMagic;
    private float speedFactor;
    private int totalJewels, _selectedJewels, _selectedJewelType;
    private int _5PowerX, _5PowerY, _5PowerCubeType;
    private bool _superPowerFlag;
    private int _superPowerFrameIndex, _superPowerBlockPosX, _superPowerBlockPosy;
    private bool stage2PowerFlag, stage3PowerFlag, _output2Flag;
    private int shadowPowerSelectedNum, shadowDirect, lastShadowDirect;
    private int powerAmtType1, powerAmtType2, powerAmtType3, powerAmtType4, powerAmtType5;

    // Power cube in flight and its effects.
    private GameObject cubePowerObj;
    private int _cubePower, _cubePowerX, _cubePowerY, _cubePower1Direction;
    private int _powerFlyNum, _powerGenNum, flyingCubePowerCount, _powerTipsFrameIndex;
    private bool powerAnimingFlag;
    private int fishPowerDisplayCount, fishPower5BulletNum, disType;
    private bool fishPowerDisplaying;
    private int fpx1, fpx2, fpx3, fpx4, fpx5, fpy1, fpy2, fpy3, fpy4, fpy5;

    // Counters of things in flight or moving.
    private int flyingGatherBulletNum, flyingGatherBulletSpriteNum, flyingBossBullet, flyingPropsNum;
    private int _eggFlyingNum, _flyingBeansNum, _flyingMudNum, _flyingHoneyNum, splashBulletNum;
    private int _moveMuskNum, _cubeColorChangingNum, _cubeColorTypeChangingNum, _cubeArrowMovingNum;
    private bool _boostAttackingFlag, _bugDestroyed, _spreadIceDestroyed;

    // Splash time after a win.
    private bool _splashTime;
    private int _splashTimeIndex, _splashMaxStep;

    // Reshuffle.
    private bool _gameReinitFlaging, _gameNewReinitFlaging;
    private int _gameReinitFrameIndex, _gameNewReinitFrameIndex, _gameReinitX, _gameReinitY, reinitTryTimes;

    // Stage content: gather types, diamonds, bombs and trapped fruits.
    private int gatherType1, gatherType2, gatherType3, gatherType4;
    private int _currentDiamondNum, _leftDiamondNum, _nextDiamondPos;
    private bool _stageBomb1Flag, _stageBomb2Flag, _stageBomb3Flag, _stageBomb5Flag;
    private int _stageBomb1CounterBase, _stageBomb2CounterBase, _stageBomb3CounterBase, _stageBomb5CounterBase;
    private GameObject _trappedFruit1, _trappedFruit2;
    private int _trappedFruit1Type, _trappedFruit2Type;
    private bool _trapped1FruitSelected, _trapped2FruitSelected;

    // Hint: the stored swap and the pair of StoreHint2.
    private bool _hintValid;
    private int hintX, hintY, hintDirection, hintX1, hintY1, hintX2, hintY2, hintCubeType;

    // Hammer booster.
    private bool chuiMode;
    private int chuiX, chuiY;

    // Frame-rate sampling.
    private float timeleft;
    private int frames, currentFrameRate;

    // Purchases and store prices.
    private int _purchaseTotalAmount, _purchaseTotalTimes;
    private bool _purchaseTestFlag, productLoaded;
    private string productPrice1, productPrice2, productPrice3, productPrice4, productPrice5, productPrice6,
        productPriceL;

    // Automated player and its files.
    private bool _waitingForNextStepFlag;
    private int loopTime, currentTestStage;
    private FileInfo testResultFileInfo, logResultFileInfo;
    private StreamWriter testResultWriter, logResultWriter;
    private string outputLogBufferString = string.Empty;

    #endregion
}
