/*
 * Holds the state of the level being played and the player's saved level records, all behind one
 * lazily created instance. Construction first loads the static lock, star and highest-level
 * records. It then has StageData fill the nine board layers, mode, moves and colour count for
 * level 1, and copies that level's row and column counts into GameEngine. During play, callers
 * adjust moves, colour-sequence count and boss life through the setters here. CaculateScores and
 * GetStarsFillAmount turn gather and boss progress into a percentage and three star-bar fills. The
 * static record members read and write PlayerPrefs and work without an instance, because each one
 * first calls InitRecords.
 */
using UnityEngine;

public partial class StageManager
{
    static StageManager _instance;

    /// <summary>
    /// Static record cache shared by every instance and by the static accessors; InitRecords fills
    /// it once, and the arrays are indexed by level number starting at 1.
    /// </summary>
    static int _highestStage;
    static bool[] _stageLockFlag;
    static int[] _stageStarts;
    static bool _initFlag;

    /// <summary>
    /// row and colum start as GameEngine's values and are replaced by the loaded level's size in
    /// the constructor.
    /// </summary>
    int row, colum, _cubeTypeCount;

    int _currentStage;

    /// <summary>
    /// Nine parallel board layers, all 80 by 12 and indexed [row, column]; GetStageData fills them
    /// together, and only the first row by colum cells are read here.
    /// </summary>
    int[,] _stageData;
    int[,] _stageDataArrow;	//表层：箭头
    int[,] _stageDataBorder;
    int[,] _stageDataColor;
    int[,] _stageDataVolution;
    int[,] _stageDataSand;
    int[,] _stageDataMud;
    int[,] _stageDataPao;
    int[,] _stageDataChain;	//链
    /// <summary>
    /// Holds the value returned by GetStageData when the level is loaded.
    /// </summary>
    int wallNum;

    int _stageMode = 1;	//1：普通。2： 消除泥土。3：搜集。

    /// <summary>
    /// _stageMoves counts down during play and is clamped at zero by StageMoves; _stageOrigMoves
    /// keeps the level's starting value and is exposed as TargetMoves.
    /// </summary>
    int _stageMoves;
    int _stageOrigMoves;

    int _fullScore;
    int _targetScore;

    public const int STAGE_MODE_SCORE = 1;
    public const int STAGE_MODE_MUD_CLEAR = 2;
    public const int STAGE_MODE_GATHER = 3;
    public const int STAGE_MODE_DIAMOND = 4;
    public const int STAGE_MODE_MUSHROOM = 5;
    public const int STAGE_MODE_RESCUE = 6;
    public const int STAGE_MODE_ENEMY = 7;
    public const int STAGE_MODE_RESCUE_FROM_MUD = 8;
    public const int STAGE_MODE_COLOR_SQE = 9;		//单点彩色泡泡模式
    public const int STAGE_MODE_EGG = 10;		//收集维尼熊
    public const int STAGE_MODE_FLOWER = 11;		//收集小花
    public const int STAGE_MODE_PIG = 12;		//收集小猪猪
    public const int STAGE_MODE_BOSS = 13;		//boss消除
    // the same modes under the names StageTargetObj and PlayGameButton use
    public const int MODE_SCORE = STAGE_MODE_SCORE;
    public const int MODE_MUD = STAGE_MODE_MUD_CLEAR;
    public const int MODE_GATHER = STAGE_MODE_GATHER;
    public const int MODE_DIAMOND = STAGE_MODE_DIAMOND;
    public const int MODE_MUSHRROM = STAGE_MODE_MUSHROOM;
    public const int MODE_RESCUE = STAGE_MODE_RESCUE;
    public const int MODE_ENEMY = STAGE_MODE_ENEMY;
    public const int MODE_FROM_MUD_RESCUE = STAGE_MODE_RESCUE_FROM_MUD;
    public const int MODE_COLOR_SEQ = STAGE_MODE_COLOR_SQE;
    public const int MODE_EGG = STAGE_MODE_EGG;
    public const int MODE_FLOWER = STAGE_MODE_FLOWER;
    public const int MODE_PIG = STAGE_MODE_PIG;
    public const int MODE_BOSS = STAGE_MODE_BOSS;

    const int MAX_COLOR_SEQ_COUNT = 7;	//彩色泡泡的总数量，目前就只有七种
    int _colorSeqCount;
    int _targetColorSeqCount;
    public int[] _colorSeq;
    int[] _colorSeqCubeType;

    /// <summary>
    /// The four gather slots are numbered 1 to 4, each with a count, a target and an enabled flag;
    /// GatherTargetEnable, DiamondNum, CaculateScores and GetStarsFillAmount treat them as parallel
    /// sets.
    /// </summary>
    int _gatherNum1;		//收集模式杉鼠1收集的数量
    int _gatherNum2;		//收集模式杉鼠2收集的数量
    int _gatherNum3;		//收集模式杉鼠3收集的数量
    int _gatherNum4;		//收集模式杉鼠4收集的数量

    int _gatherTarget1;		//收集模式杉鼠1目标数量
    int _gatherTarget2;		//收集模式杉鼠2目标数量
    int _gatherTarget3;		//收集模式杉鼠3目标数量
    int _gatherTarget4;		//收集模式杉鼠4目标数量

    bool _gatherTarget1Enabel;		//收集模式杉鼠1启用
    bool _gatherTarget2Enabel;		//收集模式杉鼠2启用
    bool _gatherTarget3Enabel;		//收集模式杉鼠3启用
    bool _gatherTarget4Enabel;		//收集模式杉鼠4启用

    int _diamondNum;		//钻石收集数
    int _targetDiamondNum;	//目标钻石收集数
    int _mushroomNum;		//蘑菇收集数
    int _targetMushroomNum;	//目标蘑菇收集数
    int _targetEnemyNum;	//目标杉鼠消除数

    int _eggNum;
    int _targetEggNum;
    int _flowerNum;
    int _targetFlowerNum;
    int _pigNum;
    int _targetPigNum;

    int _bossTarget;
    int _bossCubeNum;
    int _bossCubeType1;
    int _bossCubeType2;
    int _bossCubeType3;
    /// <summary>
    /// Scales _bossTarget inside BossTarget; its starting value of 1 gives the full target until a
    /// caller lowers it.
    /// </summary>
    float _bossLifePercent = 1f;

    int _rescueNum;		//杉鼠消除数
    int _targetRescueNum;		//目标杉鼠消除数

    int _rescueCredit1;		//救出杉鼠1的条件-个数
    int _rescueCredit2;		//救出杉鼠2的条件-个数
    int _rescueCredit3;		//救出杉鼠3的条件-个数
    int _rescueCredit4;		//救出杉鼠4的条件-个数

    /// <summary>
    /// PlayerPrefs key prefixes; the per-level ones have the level number appended, so level 12's
    /// play count is stored under SPT12.
    /// </summary>
    const string STAGE_PLAY_TIMES_RECORD = "SPT";
    const string STAGE_PLAY_BEST_MOVES = "SPB";
    const string HIGHEST_STAGE_RECORD_PREFIX = "HighestStageRecord";
    const string LOCK_RECORD_PREFIX = "StageLockRecord";
    const string STAR_RECORD_PREFIX = "StarLockRecord";
    const string SCORE_RECORD_PREFIX = "StarScoreRecord";

    StageManager()
    {
        // Loads the static level records unless a static accessor already did; the once-only flag
        // makes a repeat call do nothing.
        InitRecords();

        row = GameEngine.GetInstance().row;
        colum = GameEngine.GetInstance().colum;
        _currentStage = 1;
        _stageData = new int[80, 12];
        _stageDataArrow = new int[80, 12];
        _stageDataVolution = new int[80, 12];
        _stageDataColor = new int[80, 12];
        _stageDataBorder = new int[80, 12];
        _stageDataSand = new int[80, 12];
        _stageDataMud = new int[80, 12];
        _stageDataPao = new int[80, 12];
        _stageDataChain = new int[80, 12];
        // Always loads level 1 here; the out parameters overwrite the mode, move budget and colour
        // count, and the return value becomes wallNum.
        wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, ref _stageDataArrow, ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution, ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain, out _stageMode, out _stageMoves, out _cubeTypeCount);

        // Copied before any move is spent, so TargetMoves keeps the level's starting budget.
        _stageOrigMoves = _stageMoves;
        // Read only after GetStageData, so they reflect the loaded level; each value is written to
        // GameEngine and also kept here for the board scans.
        row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
        colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
        GetStageParams();
        // Defaults to 1 when nothing is stored, so a fresh install counts as a first launch until
        // DisableFirstLaunch writes 0.
        firstLaunch = PlayerPrefs.GetInt(FIRST_LAUNCH_RECORD_PREFIX, 1);
    }

    public int cubeTypeCount {
        get { return _cubeTypeCount; }
    }

    public int ColorSeqCount {
        get { return _colorSeqCount; }
        set
        {
            _colorSeqCount = value;
            // Caps at the target only: setting 9 with a target of 7 stores 7, while lower values,
            // including negatives, are kept as given.
            if (_colorSeqCount > _targetColorSeqCount)
                _colorSeqCount = _targetColorSeqCount;
        }
    }

    //最大泡泡数量
    public int CubeTypeCount
    {
        get { return _cubeTypeCount; }
    }

    //目标
    public int TargetColorSeqCount
    {
        get { return _targetColorSeqCount; }
    }

    public int GetColorSeq(int ti)
    {
        // The bound is the fixed maximum of seven, and any index outside 0 to 6 yields 0 instead
        // of throwing.
        if (ti < 0 || ti >= MAX_COLOR_SEQ_COUNT)
            return 0;

        return _colorSeq[ti];
    }

    public int GetColorSeqCubeType(int ti)
    {
        if (ti < 0 || ti >= MAX_COLOR_SEQ_COUNT)
            return 0;

        return _colorSeqCubeType[ti];
    }

    //收集模式：启用
    public bool GatherTargetEnable(int i)
    {
        // Slots are numbered from 1; any other index reports disabled.
        switch (i)
        {
            case 1: return _gatherTarget1Enabel;
            case 2: return _gatherTarget2Enabel;
            case 3: return _gatherTarget3Enabel;
            case 4: return _gatherTarget4Enabel;
            default: return false;
        }
    }

    public int BossTarget
    {
        // Truncates the scaled target: _bossTarget 200 at life 0.75 gives 150, and at 0.333 gives
        // 66.
        get { return (int)(_bossTarget * BossLifePercent); }
    }

    //收集模式：救出杉鼠条件
    public int GetRescueCredit(int ind)
    {
        switch (ind)
        {
            case 1: return _rescueCredit1;
            case 2: return _rescueCredit2;
            case 3: return _rescueCredit3;
            case 4: return _rescueCredit4;
            // An unknown index falls back to slot 1's credit rather than zero, unlike
            // GatherTargetEnable.
            default: return _rescueCredit1;
        }
    }

    //收集杉鼠数量	
    public int RescueNum
    {
        get { return _rescueNum; }
        set { _rescueNum = value; }
    }

    //目标
    public int TargetRescueNum
    {
        get { return _targetRescueNum; }
    }

    public int PigNum
    {
        get { return _pigNum; }
    }

    public int PigTarget
    {
        get { return _targetPigNum; }
    }

    public int FlowerNum
    {
        get { return _flowerNum; }
    }

    public int FlowerTarget
    {
        get { return _targetFlowerNum; }
    }

    public int EggNum
    {
        get { return _eggNum; }
    }

    public int EggTarget
    {
        get { return _targetEggNum; }
    }

    public int EnemyNum
    {
        // Asks GameEngine on every read, so the value follows the live board rather than a stored
        // field.
        get { return GameEngine.GetInstance().CubeEnemyNum(); }
    }

    public int CloudWallNum
    {
        get
        {
            // Recounts on every read, scanning only the loaded level's row by colum cells of
            // _stageData for the three listed codes; a 9 by 9 level takes 81 checks.
            int num = 0;
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < colum; j++)
                {
                    if (_stageData[i, j] == 96 || _stageData[i, j] == 97 || _stageData[i, j] == 98)
                        num++;
                }
            }
            return num;
        }
    }

    public int MushroomNum
    {
        get
        {
            // Same scan as CloudWallNum, counting cells of _stageData that hold any of the five
            // listed codes.
            int num = 0;
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < colum; j++)
                {
                    if (_stageData[i, j] == 8 || _stageData[i, j] == 9 || _stageData[i, j] == 10 || _stageData[i, j] == 11 || _stageData[i, j] == 12)
                        num++;
                }
            }
            return num;
        }
    }

    //目标
    public int TargetMushroomNum
    {
        get { return _targetMushroomNum; }
    }

    //目标
    public int TargetEnemyNum
    {
        get { return _targetEnemyNum; }
    }

    //目标
    public bool IsDiamondGather()
    {
        // Tries gather slots 1 to 4 through GameEngine and stops at the first whose type matches;
        // DiamondNum and TargetDiamondNum test the same type value through GetGatherType.
        if (GameEngine.GetInstance().GetGatherType(1) == 64)
            return true;
        if (GameEngine.GetInstance().GetGatherType(2) == 64)
            return true;
        if (GameEngine.GetInstance().GetGatherType(3) == 64)
            return true;
        if (GameEngine.GetInstance().GetGatherType(4) == 64)
            return true;
        return false;
    }

    /// <summary>
    /// 判断该列钻石是否能够孵化
    /// </summary>
    /// <param name='c'>
    /// @true：不能孵化
    /// </param>
    public bool IsDiamondForbiddenBirthInColum(int c)
    {
        return StageData.GetInstance().DiamondForbiddenBirthInColum(c);
    }

    public int DiamondNum
    {
        // Tries slots in order 1 to 4 and returns the count of the first slot with the diamond
        // type, or 0 if no slot has it.
        get
        {
            //找出钻石挂件的数量
            if (GetGatherType(1) == 64)
                return _gatherNum1;
            if (GetGatherType(2) == 64)
                return _gatherNum2;
            if (GetGatherType(3) == 64)
                return _gatherNum3;
            if (GetGatherType(4) == 64)
                return _gatherNum4;

            return 0;
        }
    }

    public int TargetDiamondNum
    {
        // Uses the same slot order as DiamondNum, so both values always come from the same slot.
        get
        {
            //找出钻石挂件的数量
            if (GetGatherType(1) == 64)
                return _gatherTarget1;
            if (GetGatherType(2) == 64)
                return _gatherTarget2;
            if (GetGatherType(3) == 64)
                return _gatherTarget3;
            if (GetGatherType(4) == 64)
                return _gatherTarget4;

            return 0;
        }
    }

    public float BossLifePercent
    {
        get { return _bossLifePercent; }
        set { _bossLifePercent = value; }
    }

    public int StageMode
    {
        get
        {
            return _stageMode;
        }
    }

    public int TargetMoves
    {
        get
        {
            return _stageOrigMoves;
        }
    }

    public int StageMoves
    {
        get
        {
            return _stageMoves;
        }

        set
        {
            _stageMoves = value;
            // Clamps at zero: taking 3 from 1 remaining move leaves 0, never a negative count.
            if (_stageMoves < 0)
                _stageMoves = 0;
        }
    }

    public int FullScore
    {
        get
        {
            return _fullScore;
        }
    }

    public int TargetScore
    {
        get
        {
            return _targetScore;
        }
    }

    bool checkLoseFlag;
    int checkLoseFrameIndex;
    const int CHECK_LOSE_DELAY_FRAME = 30;

    /// <summary>
    /// Treats each call as one frame. Once checkLoseFlag is raised, checkLoseFrameIndex grows by
    /// one per call. When it passes 30, the flag is cleared before CheckLoseDo runs, so the check
    /// fires once per raise. The index isn't reset here; counting from 0, the check fires on the
    /// 31st call.
    /// </summary>
    public void Update()
    {
        if (checkLoseFlag)
        {
            checkLoseFrameIndex++;
            if (checkLoseFrameIndex > CHECK_LOSE_DELAY_FRAME)
            {
                checkLoseFlag = false;
                if (CheckLoseDo())
                {
                    GameEngine.GetInstance().GameLosePending();
                }
            }
        }
    }

    //计算分数，百分数
    public int CaculateScores()
    {
        float f1, f2, f3, f4, percent1, percent2, percent3, percent4;
        // sum1 totals all four targets, enabled or not, and is the denominator both for the slot
        // weights and for the victory percentage.
        int sum1 = _gatherTarget1 + _gatherTarget2 + _gatherTarget3 + _gatherTarget4;
        int sum2 = _gatherNum1 + _gatherNum2 + _gatherNum3 + _gatherNum4;

        // Each slot's weight is its share of the total target; targets of 10 and 30 give weights
        // 0.25 and 0.75.
        f1 = 1.0f * _gatherTarget1 / sum1;
        f2 = 1.0f * _gatherTarget2 / sum1;
        f3 = 1.0f * _gatherTarget3 / sum1;
        f4 = 1.0f * _gatherTarget4 / sum1;
        // Boss levels skip the gather math and return an integer percent of BossTarget: 45 boss
        // cubes against a target of 150 give 30.
        if (StageMode == STAGE_MODE_BOSS) {
            return _bossCubeNum * 100 / BossTarget;
        }
        // A disabled slot, or one with no positive target, adds nothing; any other slot adds its
        // weight scaled by its progress, capped at the full weight once its target is met.
        if (!GatherTargetEnable(1) || _gatherTarget1 <= 0)
            percent1 = 0;
        else if (_gatherNum1 >= _gatherTarget1)
            percent1 = f1;
        else
            percent1 = f1 * 1.0f * _gatherNum1 / _gatherTarget1;
        if (!GatherTargetEnable(2) || _gatherTarget2 <= 0)
            percent2 = 0;
        else if (_gatherNum2 >= _gatherTarget2)
            percent2 = f2;
        else
            percent2 = f2 * 1.0f * _gatherNum2 / _gatherTarget2;
        if (!GatherTargetEnable(3) || _gatherTarget3 <= 0)
            percent3 = 0;
        else if (_gatherNum3 >= _gatherTarget3)
            percent3 = f3;
        else
            percent3 = f3 * 1.0f * _gatherNum3 / _gatherTarget3;
        if (!GatherTargetEnable(4) || _gatherTarget4 <= 0)
            percent4 = 0;
        else if (_gatherNum4 >= _gatherTarget4)
            percent4 = f4;
        else
            percent4 = f4 * 1.0f * _gatherNum4 / _gatherTarget4;
        // Victory means every enabled slot reached its target; the raw total over the total target
        // is then returned, and it can exceed 100.
        bool victory = true;
        if (_gatherTarget1Enabel && GetGatherNum(1) < GetGatherTarget(1))
            victory = false;
        if (_gatherTarget2Enabel && GetGatherNum(2) < GetGatherTarget(2))
            victory = false;
        if (_gatherTarget3Enabel && GetGatherNum(3) < GetGatherTarget(3))
            victory = false;
        if (_gatherTarget4Enabel && GetGatherNum(4) < GetGatherTarget(4))
            victory = false;
        if (victory)
            return sum2 * 100 / sum1;
        // With targets 10 and 30 and counts 5 and 30, this gives 0.125 + 0.75, returned as 87
        // after truncation; counts 12 and 36 would be a victory returning 48 * 100 / 40 = 120.
        return (int)((percent1 + percent2 + percent3 + percent4) * 100);
    }

    /// <summary>
    /// Fills three star bars from 0 to 1: the first tracks progress to the goal, and the second and
    /// third fill as the result passes tier-dependent multiples of the goal.
    /// </summary>
    public void GetStarsFillAmount(out float f1, out float f2, out float f3)
    {
        float f1_ , f2_, f3_, f4_, percent1, percent2, percent3, percent4;
        int sum1 = GetGatherTarget(1) + GetGatherTarget(2) + GetGatherTarget(3) + GetGatherTarget(4);
        int sum2 = GetGatherNum(1) + GetGatherNum(2) + GetGatherNum(3) + GetGatherNum(4);

        f1_ = 1.0f * GetGatherTarget(1) / sum1;
        f2_ = 1.0f * GetGatherTarget(2) / sum1;
        f3_ = 1.0f * GetGatherTarget(3) / sum1;
        f4_ = 1.0f * GetGatherTarget(4) / sum1;
        // Boss stars fill in bands of BossTarget: the first to 1.0, the second from 1.0 to 1.3,
        // the third from 1.3 to 1.6. With a target of 100 and 115 cubes, f1 is 1, f2 is 15 / 30 =
        // 0.5 and f3 is 0. Each unfinished band returns early, so later bars stay at 0.
        if (StageMode == STAGE_MODE_BOSS) {
            if (_bossCubeNum >= BossTarget) {
                f1 = 1f;
            }
            else {
                f1 = _bossCubeNum * 1.0f / BossTarget;
                f2 = 0;
                f3 = 0;
                return;
            }
            if (_bossCubeNum >= BossTarget * 1.3f) {
                f2 = 1;
            }
            else {
                f1 = 1f;
                f3 = 0;
                f2 = (_bossCubeNum - BossTarget) / (BossTarget * 0.3f);
                return;
            }
            if (_bossCubeNum >= BossTarget * 1.6f) {
                f3 = 1;
            }
            else {
                f1 = 1f;
                f2 = 1;
                f3 = (_bossCubeNum - BossTarget * 1.3f) / (BossTarget * 0.3f);
                return;
            }
            return;
        }
        // Unlike CaculateScores, the per-slot progress here ignores the enabled flags; a slot with
        // target 0 and count 0 counts as met and adds its weight of 0.
        if (GetGatherNum(1) >= GetGatherTarget(1))
            percent1 = f1_;
        else
            percent1 = f1_ * 1.0f * GetGatherNum(1) / GetGatherTarget(1);
        if (GetGatherNum(2) >= GetGatherTarget(2))
            percent2 = f2_;
        else
            percent2 = f2_ * 1.0f * GetGatherNum(2) / GetGatherTarget(2);
        if (GetGatherNum(3) >= GetGatherTarget(3))
            percent3 = f3_;
        else
            percent3 = f3_ * 1.0f * GetGatherNum(3) / GetGatherTarget(3);
        if (GetGatherNum(4) >= GetGatherTarget(4))
            percent4 = f4_;
        else
            percent4 = f4_ * 1.0f * GetGatherNum(4) / GetGatherTarget(4);
        bool victory = true;
        if (_gatherTarget1Enabel && GetGatherNum(1) < GetGatherTarget(1))
            victory = false;
        if (_gatherTarget2Enabel && GetGatherNum(2) < GetGatherTarget(2))
            victory = false;
        if (_gatherTarget3Enabel && GetGatherNum(3) < GetGatherTarget(3))
            victory = false;
        if (_gatherTarget4Enabel && GetGatherNum(4) < GetGatherTarget(4))
            victory = false;

        // Thresholds are chosen by UserManager's Stage, not by the level loaded here. Stages up to
        // 5 give all three stars on any victory. In every tier, a failed attempt fills only the
        // first bar with the weighted progress.
        if (UserManager.GetInstance().Stage <= 5)
        {
            if (victory)
            {
                f1 = 1;
                f2 = 1;
                f3 = 1;
            }
            else
            {
                f1 = percent1 + percent2 + percent3 + percent4;
                f2 = 0;
                f3 = 0;
            }
            return;
        }

        // Up to 20, the second bar fills as the total goes from 1.0 to 1.2 times the target total,
        // and the third from 1.2 to 1.4. With a target total of 40 and 52 collected, 52 is above
        // 48 but not above 56, so f2 is 1 and f3 is (52 - 48) / 8 = 0.5.
        if (UserManager.GetInstance().Stage <= 20)
        {
            if (victory)
            {
                f1 = 1;
                if (sum2 > sum1 * 1.4f)
                {
                    f2 = 1;
                    f3 = 1;
                    return;
                }
                else if (sum2 > sum1 * 1.2f)
                {
                    f2 = 1;
                    f3 = (sum2 - sum1 * 1.2f) * 1.0f / (sum1 * 0.2f);
                    return;
                }
                else
                {
                    f2 = (sum2 - sum1) * 1.0f / (sum1 * 0.2f);
                    f3 = 0;
                    return;
                }
            }
            else
            {
                f1 = percent1 + percent2 + percent3 + percent4;
                f2 = 0;
                f3 = 0;
                return;
            }
        }

        // Up to 40, the second bar fills over 1.0 to 1.2 times the target total and the third over
        // 1.2 to 1.5.
        if (UserManager.GetInstance().Stage <= 40)
        {
            if (victory)
            {
                f1 = 1;
                if (sum2 > sum1 * 1.5f)
                {
                    f2 = 1;
                    f3 = 1;
                    return;
                }
                else if (sum2 > sum1 * 1.2f)
                {
                    f2 = 1;
                    f3 = (sum2 - sum1 * 1.2f) * 1.0f / (sum1 * 0.3f);
                    return;
                }
                else
                {
                    f2 = (sum2 - sum1) * 1.0f / (sum1 * 0.2f);
                    f3 = 0;
                    return;
                }
            }
            else
            {
                f1 = percent1 + percent2 + percent3 + percent4;
                f2 = 0;
                f3 = 0;
                return;
            }
        }

        // Up to 60, the second bar fills over 1.0 to 1.3 and the third over 1.3 to 1.6.
        if (UserManager.GetInstance().Stage <= 60)
        {
            if (victory)
            {
                f1 = 1;
                if (sum2 > sum1 * 1.6f)
                {
                    f2 = 1;
                    f3 = 1;
                    return;
                }
                else if (sum2 > sum1 * 1.3f)
                {
                    f2 = 1;
                    f3 = (sum2 - sum1 * 1.3f) * 1.0f / (sum1 * 0.3f);
                    return;
                }
                else
                {
                    f2 = (sum2 - sum1) * 1.0f / (sum1 * 0.3f);
                    f3 = 0;
                    return;
                }
            }
            else
            {
                f1 = percent1 + percent2 + percent3 + percent4;
                f2 = 0;
                f3 = 0;
                return;
            }
        }

        // Up to 80, the second bar fills over 1.0 to 1.3 and the third over 1.3 to 1.7.
        if (UserManager.GetInstance().Stage <= 80)
        {
            if (victory)
            {
                f1 = 1;
                if (sum2 > sum1 * 1.7f)
                {
                    f2 = 1;
                    f3 = 1;
                    return;
                }
                else if (sum2 > sum1 * 1.3f)
                {
                    f2 = 1;
                    f3 = (sum2 - sum1 * 1.3f) * 1.0f / (sum1 * 0.4f);
                    return;
                }
                else
                {
                    f2 = (sum2 - sum1) * 1.0f / (sum1 * 0.3f);
                    f3 = 0;
                    return;
                }
            }
            else
            {
                f1 = percent1 + percent2 + percent3 + percent4;
                f2 = 0;
                f3 = 0;
                return;
            }
        }

        // Beyond 80, the second bar fills over 1.0 to 1.4 and the third over 1.4 to 1.8. A target
        // total of 40 with 64 collected gives f2 1 and f3 (64 - 56) / 16 = 0.5.
        if (victory)
        {
            f1 = 1;
            if (sum2 > sum1 * 1.8f)
            {
                f2 = 1;
                f3 = 1;
                return;
            }
            else if (sum2 > sum1 * 1.4f)
            {
                f2 = 1;
                f3 = (sum2 - sum1 * 1.4f) * 1.0f / (sum1 * 0.4f);
                return;
            }
            else
            {
                f2 = (sum2 - sum1) * 1.0f / (sum1 * 0.4f);
                f3 = 0;
                return;
            }
        }
        else
        {
            f1 = percent1 + percent2 + percent3 + percent4;
            f2 = 0;
            f3 = 0;
            return;
        }
    }

    public void RecordStageVictory(int level, int usedMoves)
    {
        // Wins and losses both add to the same play count, so it counts attempts.
        int times = PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
        times++;
        PlayerPrefs.SetInt(STAGE_PLAY_TIMES_RECORD + level, times);

        // With no stored best the default is 1000, so the first win under 1000 moves is saved;
        // later wins replace it only with a lower count.
        int bestMoves = PlayerPrefs.GetInt(STAGE_PLAY_BEST_MOVES + level, 1000);
        if (usedMoves < bestMoves)
        {
            PlayerPrefs.SetInt(STAGE_PLAY_BEST_MOVES + level, usedMoves);
        }
        // Writes the changed keys to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public void RecordStageLose(int level)
    {
        int times = PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
        times++;
        PlayerPrefs.SetInt(STAGE_PLAY_TIMES_RECORD + level, times);
        PlayerPrefs.Save();
    }

    public int GetStagePlayedTimes(int level)
    {
        int times = PlayerPrefs.GetInt(STAGE_PLAY_TIMES_RECORD + level, 0);
        return times;
    }

    public int GetStageBestMoves(int level)
    {
        // Returns 1000 for a level never won, matching the default used when recording.
        int bestMoves = PlayerPrefs.GetInt(STAGE_PLAY_BEST_MOVES + level, 1000);
        return bestMoves;
    }

    public static int StageScore(int stage)
    {
        // Levels outside 1 to STAGE_NUM score 0; scores are read straight from PlayerPrefs with no
        // cache, unlike stars and locks.
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return 0;
        int score = PlayerPrefs.GetInt(SCORE_RECORD_PREFIX + stage.ToString(), 0);
        return score;
    }

    public static void SetStageScore(int stage, int score)
    {
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return;
        int savedScore = PlayerPrefs.GetInt(SCORE_RECORD_PREFIX + stage.ToString(), 0);
        // Only a higher score is kept; an equal or lower one leaves the record alone and skips the
        // save.
        if (savedScore >= score)
            return;
        PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + stage.ToString(), score);
        PlayerPrefs.Save();
    }

    public static void InitRecords()
    {
        // _initFlag makes the PlayerPrefs reads happen once per run, whether the constructor or a
        // static accessor calls first.
        if (!_initFlag)
        {
            _initFlag = true;
            _highestStage = PlayerPrefs.GetInt(HIGHEST_STAGE_RECORD_PREFIX, 0);
            // Clamped to one below STAGE_NUM: if STAGE_NUM were 300, a stored 500 would load as
            // 299.
            if (_highestStage > MapPanel.STAGE_NUM - 1)
                _highestStage = MapPanel.STAGE_NUM - 1;

            // Sized STAGE_NUM + 1 so levels index from 1; entry 0 is never used, and level 1 is
            // forced unlocked whatever is stored.
            _stageLockFlag = new bool[MapPanel.STAGE_NUM + 1];
            _stageLockFlag[1] = false;
            for (int i = 2; i <= MapPanel.STAGE_NUM; i++)
            {
                // A missing key defaults to 1, meaning locked; SetStageLocked writes 1 for locked
                // and 0 for unlocked to match.
                int lockInt = PlayerPrefs.GetInt(LOCK_RECORD_PREFIX + i.ToString(), 1);
                _stageLockFlag[i] = lockInt == 1;
            }

            _stageStarts = new int[MapPanel.STAGE_NUM + 1];
            for (int i = 1; i <= MapPanel.STAGE_NUM; i++)
                _stageStarts[i] = PlayerPrefs.GetInt(STAR_RECORD_PREFIX + i.ToString(), 1);
        }
    }

    public static int HighestStage
    {
        get
        {
            InitRecords();
            return _highestStage;
        }
        // Only ever raises the value: a higher level is cached, saved and followed by
        // DataServerManager's UploadUserData, while an equal or lower value does nothing.
        set
        {
            InitRecords();
            if (_highestStage < value)
            {
                _highestStage = value;
                PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, value);
                PlayerPrefs.Save();
                DataServerManager.GetInstance().UploadUserData();
            }
        }
    }

    public static bool StageLocked(int stage)
    {
        // Out-of-range levels report locked.
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return true;
        InitRecords();
        return _stageLockFlag[stage];
    }

    public static void SetStageLocked(int stage, bool locked)
    {
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return;
        InitRecords();
        // PlayerPrefs is written and saved before the cache is updated.
        PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + stage.ToString(), !locked ? 0 : 1);
        PlayerPrefs.Save();
        _stageLockFlag[stage] = locked;
    }

    public static int StageStars(int stage)
    {
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return 0;
        InitRecords();
        return _stageStarts[stage];
    }

    public static void SetStageStars(int stage, int star)
    {
        if (stage < 1 || stage > MapPanel.STAGE_NUM)
            return;
        InitRecords();
        // Stars only go up; because unrecorded levels read as 1, setting 1 on a fresh level saves
        // nothing.
        if (_stageStarts[stage] >= star)
            return;
        _stageStarts[stage] = star;
        PlayerPrefs.SetInt(STAR_RECORD_PREFIX + stage.ToString(), star);
        PlayerPrefs.Save();
    }

    //前60关通关
    const string FIRST_60_STAGES_COMPLETE = "First80StagesComplete";

    public bool IsFirst60StagesComplete()
    {
        // Any positive stored flag counts as complete; the key stays absent until
        // First60StagesComplete writes 1.
        int flag = PlayerPrefs.GetInt(FIRST_60_STAGES_COMPLETE, 0);
        if (flag > 0)
            return true;
        return false;
    }

    public void First60StagesComplete()
    {
        PlayerPrefs.SetInt(FIRST_60_STAGES_COMPLETE, 1);
        PlayerPrefs.Save();
    }
    
    public static StageManager GetInstance()
    {
        // Created on first request; that first call runs the constructor, which loads level 1 and
        // sets GameEngine's row and colum.
        if (_instance == null)
        {
            _instance = new StageManager();
        }
        return _instance;
    }

    public const string FIRST_LAUNCH_RECORD_PREFIX = "FirstLaunchRecordPrefix";
    int firstLaunch;

    public bool IsFirstLaunch()
    {
        return firstLaunch == 1;
    }

    public void DisableFirstLaunch()
    {
        firstLaunch = 0;
        PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, firstLaunch);
        PlayerPrefs.Save();
    }

    void CheckStages()
    {
    }

    bool IsValidTarget(int target)
    {
        // Zero and negative values pass before any listed code is tested; any other value must
        // appear in the explicit lists.
        if (target <= 0)
            return true;
        if (target >= 1 && target <= 7)
            return true;
        if (target == 8 || target == 18 || target == 22 || target == 23 || target == 24 || target == 25 || target == 26)
            return true;
        if (target == 32 || target == 33 || target == 38 || target == 64 || target == 86 || target == 751 || target == 765 || target == 789)
            return true;
        return false;
    }

    const string convertFileName = "convertOutPut.txt";
}
