using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    public bool IsViewWindowMoving()
    {
        return _viewWindowSlipping;
    }

    public bool AutoTest
    {
        get { return autoTest; }
        set { autoTest = value; }
    }

    public bool AutoGenerateLevelData
    {
        get { return autoGenerateLevelData; }
        set { autoGenerateLevelData = value; }
    }

    public int AutoTestStartLevel
    {
        get { return autoTestStartLevel; }
        set { autoTestStartLevel = value; }
    }

    public int AutoTestEndLevel
    {
        get { return autoTestEndLevel; }
        set { autoTestEndLevel = value; }
    }

    private void StartNextTestLoop()
    {
        OutputLoopLine();

        UserManager.GetInstance().Stage = currentTestStage;
        StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
        UIManager.GetInstance().ShowView(2);
    }

    //-----------------------------------------------
    private bool IsPossibleMove(int xCo, int yCo, int type, GameCube srcScript)
    {
        bool result = false;
        GameCube tmpScript;

        bool showLog = false;
        if (showLog)
        {
            OutputLog("IsPossibleMove  enter [" + xCo + "," + yCo + "]  type=" + type);
        }
        // Only the nine rows starting at _currentWindowStartRow count as the board here; a cell
        // outside that window is never a possible move.
        if ((xCo < _currentWindowStartRow) || (xCo >= _currentWindowStartRow + 9))
        {
            if (showLog)
            {
                OutputLog("IsPossibleMove  enter x out");
            }
            return result;
        }
        if ((yCo < 0) || (yCo >= colum))
        {
            if (showLog)
            {
                OutputLog("IsPossibleMove  enter y out");
            }
            return result;
        }
        tmpScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        if (tmpScript.IsNonClickableCube() == true)
        {
            if (showLog)
            {
                OutputLog("IsPossibleMove  enter IsNonClickableCube");
            }
            return result;
        }

        // Two power tiles swapped together always count as a move, even when no line of three
        // forms.
        if (tmpScript.IsPowerCube() == true && srcScript.IsPowerCube() == true)
        {
            return true;
        }
        // A super bomb counts as a move with any plain tile type (up to CUBE_TYPE_MAX) or type
        // 745, in either direction of the swap.
        if (tmpScript.IsPowerSuperBomb() == true)
        {
            if (srcScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX || srcScript.GetCubeType() == 745)
            {
                return true;
            }
        }
        if (srcScript.IsPowerSuperBomb() == true)
        {
            if (tmpScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX || tmpScript.GetCubeType() == 745)
            {
                return true;
            }
        }

        // The run is counted with (xCo, yCo) taken as holding `type`: it starts at 1 and adds the
        // unbroken same-type neighbours on each side. Example: two matches above and one below
        // gives 1 + 2 + 1 = 4, so the swap makes a line.
        int count;
        int tmpI;
        count = 1;
        tmpI = xCo - 1;
        while (tmpI >= _currentWindowStartRow)
        {
            if (IsCubeOfType(tmpI, yCo, type) == true)
            {
                count++;
            }
            else
            {
                // Setting the index below any valid row ends the scan at the first cell that does
                // not match; the following decrement keeps it out of range.
                tmpI = -1;
            }
            tmpI--;
        }
        tmpI = xCo + 1;
        while (tmpI < (_currentWindowStartRow + 9))
        {
            if (IsCubeOfType(tmpI, yCo, type) == true)
            {
                count++;
            }
            else
            {
                // This jumps past the window end so the scan stops at the first cell that does not
                // match. It relies on the window end staying below 100.
                tmpI = 100;
            }
            tmpI++;
        }
        if (showLog)
        {
            OutputLog("IsPossibleMove  row number=" + count);
        }
        if (count >= 3)
        {
            result = true;
        }


        // The column direction is checked on its own, so a line of three in either direction is
        // enough.
        count = 1;
        tmpI = yCo - 1;
        while (tmpI >= 0)
        {
            if (IsCubeOfType(xCo, tmpI, type) == true)
            {
                count++;
            }
            else
            {
                tmpI = -1;
            }
            tmpI--;
        }
        tmpI = yCo + 1;
        while (tmpI < colum)
        {
            if (IsCubeOfType(xCo, tmpI, type) == true)
            {
                count++;
            }
            else
            {
                tmpI = 100;
            }
            tmpI++;
        }
        if (showLog)
        {
            OutputLog("IsPossibleMove  colum number=" + count);
        }
        if (count >= 3)
        {
            result = true;
        }

        return result;
    }

    //----------------------------------------------------------------
    //get all possible move
    void GetAllPossibleMoves()
    {
        // The list is cleared first, so every early return below leaves it empty rather than
        // holding moves from an earlier board.
        allPossibleMovesList.Clear();

        bool showLog = false;
        if (showLog)
        {
            OutputLog("GetAllPossibleMoves  enter");
        }
        // Moves are only searched on a settled board. While splashing, initialising, window
        // scrolling, clearing or falling is going on, the list stays empty.
        if (Splashing == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  splashing");
            }
            return;
        }
        if (gameInitFinished == false)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  !gameInitFinished");
            }
            return;
        }
        if (InState(GAME_STATE_INIT) == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  in state GAME_STATE_INIT");
            }
            return;
        }
        if (IsViewWindowMoving() == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  IsViewWindowMoving");
            }
            return;
        }
        if (GameTimePlaying() == false)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  !GameTimePlaying");
            }
            return;
        }
        if (destroyingCubesFlag == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  DestroyingCubes");
            }
            return;
        }
        if (IsViewWindowMoving() == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  IsViewWindowMoving");
            }
            return;
        }

        if (HaveMovingCubes() == true)
        {
            if (showLog)
            {
                OutputLog("GetAllPossibleMoves  have moving cubes");
            }
            return;
        }


        // Only cells inside the nine-row view window are scanned.
        for (int i = _currentWindowStartRow; i < _currentWindowStartRow + 9; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                if (showLog)
                {
                    OutputLog("[" + i + "," + j + "] loop once");
                }
                // Walls, blank cells, mushroom, foam and hat cells cannot be swapped, so they are
                // skipped as move sources.
                if (StageManager.GetInstance().BackgroundBlockWall(i, j) ||
                    StageManager.GetInstance().BackgroundBlockBlankNoCube(i, j) ||
                    IsCubeMushroom(i, j) ||
                    IsCubeFoam(i, j) ||
                    IsCubeFoamFix(i, j) ||
                    IsCubeHat(i,j)
                    )
                {
                    //non clickable cube or wall background
                    if (showLog)
                    {
                        OutputLog("[" + i + "," + j + "] foam 1");
                    }
                }
                else if (_cubeData[i, j] == null)
                {
                    if (showLog)
                    {
                        OutputLog("[" + i + "," + j + "] cubeData null");
                    }
                }
                else
                {
                    GameCube tmpScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
                    if (tmpScript.IsNonClickableCube() == true)
                    {
                        if (showLog)
                        {
                            OutputLog("[" + i + "," + j + "] IsNonClickableCube");
                        }
                        continue;
                    }
                    if (tmpScript.IsChained() == true)
                    {
                        if (showLog)
                        {
                            OutputLog("[" + i + "," + j + "] IsChained");
                        }
                        continue;
                    }

                    int tmpType;
                    tmpType = tmpScript.GetCubeType();
                    // _data is written in place below to simulate each swap. Every branch must put
                    // saveType back before the next direction is tried, or later checks and the
                    // live board would see the wrong type.
                    int saveType = _data[i, j];


                    if (i >= 1 + _currentWindowStartRow)
                    {
                        // This simulates the swap: this cell takes the neighbour's type.
                        // IsPossibleMove then tests the neighbour's cell as if it held saveType.
                        _data[i, j] = _data[i - 1, j];
                        // The neighbour must be a movable, non-null cube, and no frame border may
                        // block the move between the two cells.
                        if (IsCubeChained(i - 1, j) == false &&
                            StageManager.GetInstance().BackgroundBlockWall(i - 1, j) == false &&
                            IsCubeMushroom(i - 1, j) == false &&
                            _cubeData[i - 1, j] != null
                            && CheckFrameBorder(i, j, GAME_CONST.MOVE_DOWN) == false)
                        {
                            if (IsPossibleMove(i - 1, j, saveType, tmpScript))
                            {
                                if (showLog)
                                {
                                    OutputLog("GetAllPossibleMoves 1  i=" + i + ",j=" + j + " - DOWN");
                                }
                                GameCube ts = _cubeData[i - 1, j].GetComponent(typeof(GameCube)) as GameCube;
                                // Each move is stored as the pair of cubes plus a direction. All
                                // four directions store MOVE_DOWN here.
                                GameEngine.MoveOV tmpMoveOV = new GameEngine.MoveOV(tmpScript, ts, GAME_CONST.MOVE_DOWN);
                                allPossibleMovesList.Add(tmpMoveOV);
                                _data[i, j] = saveType;

                            }
                        }
                    }

                    // The type is restored before the next direction is tried, whether or not the
                    // previous check ran.
                    _data[i, j] = saveType;
                    // This upward check is bounded by the full `row` count, not by the window end.
                    // IsPossibleMove then rejects a neighbour outside the window.
                    if (i < row - 1)
                    {
                        _data[i, j] = _data[i + 1, j];
                        if (IsCubeChained(i + 1, j) == false &&
                            StageManager.GetInstance().BackgroundBlockWall(i + 1, j) == false &&
                            IsCubeMushroom(i + 1, j) == false &&
                            _cubeData[i + 1, j] != null
                            && CheckFrameBorder(i, j, GAME_CONST.MOVE_UP) == false)
                        {
                            if (IsPossibleMove(i + 1, j, saveType, tmpScript))
                            {
                                if (showLog)
                                {
                                    OutputLog("GetAllPossibleMoves 3  i=" + i + ",j=" + j + " - UP");
                                }
                                GameCube ts = _cubeData[i + 1, j].GetComponent(typeof(GameCube)) as GameCube;
                                GameEngine.MoveOV tmpMoveOV = new GameEngine.MoveOV(tmpScript, ts, GAME_CONST.MOVE_DOWN);
                                allPossibleMovesList.Add(tmpMoveOV);
                                _data[i, j] = saveType;

                            }
                        }
                    }

                    _data[i, j] = saveType;
                    if (j >= 1)
                    {
                        _data[i, j] = _data[i, j - 1];
                        if (IsCubeChained(i, j - 1) == false &&
                            StageManager.GetInstance().BackgroundBlockWall(i, j - 1) == false &&
                            IsCubeMushroom(i, j - 1) == false &&
                            _cubeData[i, j - 1] != null
                            && CheckFrameBorder(i, j, GAME_CONST.MOVE_LEFT) == false)
                        {
                            if (IsPossibleMove(i, j - 1, saveType, tmpScript))
                            {
                                if (showLog)
                                {
                                    OutputLog("GetAllPossibleMoves 5  i=" + i + ",j=" + j + " - LEFT");
                                }
                                GameCube ts = _cubeData[i, j - 1].GetComponent(typeof(GameCube)) as GameCube;
                                GameEngine.MoveOV tmpMoveOV = new GameEngine.MoveOV(tmpScript, ts, GAME_CONST.MOVE_DOWN);
                                allPossibleMovesList.Add(tmpMoveOV);
                                _data[i, j] = saveType;
                            }
                        }
                    }

                    _data[i, j] = saveType;
                    if (j < colum - 1)
                    {
                        _data[i, j] = _data[i, j + 1];
                        if (IsCubeChained(i, j + 1) == false &&
                            StageManager.GetInstance().BackgroundBlockWall(i, j + 1) == false &&
                            IsCubeMushroom(i, j + 1) == false &&
                            _cubeData[i, j + 1] != null
                            && CheckFrameBorder(i, j, GAME_CONST.MOVE_RIGHT) == false)
                        {
                            if (IsPossibleMove(i, j + 1, saveType, tmpScript))
                            {
                                if (showLog)
                                {
                                    OutputLog("GetAllPossibleMoves 7  i=" + i + ",j=" + j + " - RIGHT");
                                }
                                GameCube ts = _cubeData[i, j + 1].GetComponent(typeof(GameCube)) as GameCube;
                                GameEngine.MoveOV tmpMoveOV = new GameEngine.MoveOV(tmpScript, ts, GAME_CONST.MOVE_DOWN);
                                allPossibleMovesList.Add(tmpMoveOV);
                                _data[i, j] = saveType;
                            }
                        }
                    }
                    _data[i, j] = saveType;
                }

            }
        }
    }

    //-----------------------------------------------

    private int DestroyTargetScore(int xCo, int yCo, GameCube cubeScript)
    {
        int totalNum = 0;
        int currentNum = 0;
        if (cubeScript.IsBugCube() == true)
        {
            return 200;
        }
        if (cubeScript.IsCloudWallCube() == true)
        {
            return 40 * 2;
        }
        if (cubeScript.IsMushroomCube() == true)
        {
            if (StageManager.GetInstance().IsGatherMushroomAndNotFinished(out currentNum, out totalNum) == true)
            {
                // Progress is capped at the goal before scaling, so the bonus never goes above
                // 120.
                if (currentNum > totalNum)
                {
                    currentNum = totalNum;
                }
                int extraScore = 0;
                if (totalNum > 0 && totalNum != 200)
                {
                    // The bonus grows with goal progress, scaled to 0..120. Example: 5 of 10
                    // collected gives (int)(5 * 120 / 10) = 60. A total of 0 or exactly 200 gives
                    // no bonus and avoids dividing by zero.
                    extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                }
                return 140 + extraScore;
            }
            else
            {
                return 40 * 2;
            }
        }
        if (cubeScript.IsCandyBoxCube() == true &&
            StageManager.GetInstance().IsGatherCandyAndNotFinished(out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        if (cubeScript.IsHoneyPotCube() == true &&
            StageManager.GetInstance().IsGatherHoneyAndNotFinished(out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        if (cubeScript.IsPumpkinCube() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(7, 
                out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        // The first goal condition that matches returns. Here the bear check comes before a
        // second, identical bear check further down, which can only be reached if this one fails.
        if (cubeScript.IsBearCubeAll() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(773,
                out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        if (cubeScript.IsEnemyCube() == true &&
            StageManager.GetInstance().IsGatherEnemyAndNotFinished(out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        if (cubeScript.IsUFOCube() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(751,
            out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }

        if (cubeScript.IsWasherCube() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(789,
            out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }

        if (cubeScript.IsEggyCube() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(763,
            out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }

        if (cubeScript.IsEggyPotCube() == true && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(
            763, out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }
        if (cubeScript.IsBallSpotCube() == true && StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(
            745, out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            // Each ball already on the board lowers this score by 20, so with many balls it can go
            // negative.
            int ballNum = GetBallNum();
            return 30 * 2 + extraScore - ballNum * 20;
        }

        if (cubeScript.IsBowlingCubeAll() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(765,
            out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }

        if (cubeScript.IsBearCubeAll() == true &&
            StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(773,
                out currentNum, out totalNum) == true)
        {
            if (currentNum > totalNum)
            {
                currentNum = totalNum;
            }
            int extraScore = 0;
            if (totalNum > 0 && totalNum != 200)
            {
                extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
            }
            return 30 * 2 + extraScore;
        }

        return 0;
    }


    //-----------------------------------------------
    private int DestroyCubeScore(int xCo, int yCo)
    {
        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return 0;
        }
        if ((yCo < 0) || (yCo >= colum))
        {
            return 0;
        }
        if (_cubeData[xCo, yCo] == null)
        {
            return 0;
        }

        GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        int totalNum = 0;
        int currentNum = 0;

        // Chains, cloud chains and bugs score a fixed amount whatever the goals are.
        if (cubeScript.IsChainedSingle() == true)
        {
            return 120;
        }
        if (cubeScript.IsCloudChained() == true)
        {
            return 120;
        }
        if (cubeScript.IsBugCube() == true)
        {
            return 200;
        }
        if (cubeScript.IsMuskSpreadIce() == true)
        {
            if (StageManager.GetInstance().IsGatherSpreadIceAndNotFinished(out currentNum, out totalNum) == true)
            {
                if (currentNum > totalNum)
                {
                    currentNum = totalNum;
                }
                int extraScore = 0;
                if (totalNum > 0 && totalNum != 200)
                {
                    extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                }
                return 260 + extraScore;
            }
            else
            {
                return 200;
            }
        }
        if (cubeScript.IsMusked() == true)
        {
            if (StageManager.GetInstance().IsGatherMuskAndNotFinished(out currentNum, out totalNum) == true)
            {
                if (currentNum > totalNum)
                {
                    currentNum = totalNum;
                }
                int extraScore = 0;
                if (totalNum > 0 && totalNum != 200)
                {
                    extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                }
                return 30 * 2 + extraScore;
            }
            else
            {
                return 0;
            }
        }
        if (cubeScript.IsChainHoney() == true)
        {
            if (StageManager.GetInstance().IsGatherHoneyAndNotFinished(out currentNum, out totalNum) == true)
            {
                if (currentNum > totalNum)
                {
                    currentNum = totalNum;
                }
                int extraScore = 0;
                if (totalNum > 0 && totalNum != 200)
                {
                    extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                }
                return 30 * 2 + extraScore;
            }
            else
            {
                return 0;
            }
        }

        // A plain tile scores 10 per OutputNum when its colour is an unfinished goal. It can add a
        // mud bonus (type 18 goal) or a flat 60 (type 789 goal) for the frame under it, but only
        // one of the two, and mud is checked first.
        if (cubeScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX)
        {
            int destroyScore = 0;

            if (StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(cubeScript.GetCubeType(),
              out currentNum, out totalNum) == true)
            {
                destroyScore += 10 * cubeScript.OutputNum;
            }
            if (StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(18,
                out currentNum, out totalNum) == true
                && StageManager.GetInstance().BackgroundFrameMudAll(xCo, yCo) == true)
            {
                int extraScore = 0;
                if (currentNum > totalNum)
                {
                    currentNum = totalNum;
                }
                if (totalNum > 0 && totalNum != 200)
                {
                    extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                }
                destroyScore += 30 * 2 + extraScore;
            }
            else if (StageManager.GetInstance().IsGatherCubeTypeAndNotFinished(789,
              out currentNum, out totalNum) == true && StageManager.GetInstance().BackgroundFramePaoAll(xCo, yCo) == true)
            {
                destroyScore += 30 * 2;
            }

            return destroyScore;
        }

        // Any non-plain tile with no earlier rule is scored by its goal in DestroyTargetScore.
        return DestroyTargetScore(xCo, yCo, cubeScript);
    }


    /// <summary>
    /// cubeType here is a packed list of tile types in base MAX_GROW_NUM_AT_ONCE, one per adjacent
    /// match, built by GrowAroundCube. Each loop takes the lowest digit as dt and stops at the
    /// first zero digit.
    /// </summary>
    private int GrowCubeScore(int xCo, int yCo, int cubeType)
    {
        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return 0;
        }
        if ((yCo < 0) || (yCo >= colum))
        {
            return 0;
        }
        if (_cubeData[xCo, yCo] == null)
        {
            return 0;
        }
        GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        int totalNum = 0;
        int currentNum = 0;
        if (cubeScript.IsUFOCube() == true)
        {
            if (StageManager.GetInstance().IsGatherUFOAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                // Example: if the base is 10 and cubeType is 32, the loop sees dt = 2 and then dt
                // = 3, so it scores two hits. The same tile type repeated is scored again each
                // time.
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    if (cubeScript.IsUFOCube2() == true)
                    {
                        int extraScore = 0;
                        // currentNum and totalNum do not change inside the loop, so every hit gets
                        // the same progress bonus.
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += 1200 + extraScore;
                    }
                    else if (cubeScript.IsUFOCube1() == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += 240 + extraScore;
                    }
                    else
                    {
                        // A UFO tile that is neither stage 1 nor stage 2 still scores the "not
                        // match" value for each hit.
                        retScore += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH;
                    }

                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsWindmillCube() == true)
        {
            if (StageManager.GetInstance().IsGatherWindmillAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    if (cubeScript.IsWindmillOfCubeType(dt) == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_MATCH + extraScore;
                    }
                    else
                    {
                        retScore += MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH;
                    }
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsPanCubeAll() == true)
        {
            if (StageManager.GetInstance().IsGatherPanAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    if (cubeScript.IsPanOfCubeType(dt) == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += MOVE_SCORE_NON_NORMAL_TARGET_PAN_MATCH + extraScore;
                    }
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }

        else if (cubeScript.IsFoamCube() == true)
        {
            if (StageManager.GetInstance().IsGatherFoamAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    // Chained foam counts as a match for any tile type.
                    if (cubeScript.IsFoamOfCubeType(dt) == true || cubeScript.IsChained() == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += MOVE_SCORE_NON_NORMAL_TARGET_FOAM_MATCH + extraScore;
                    }
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsFlowerCube() == true)
        {
            if (StageManager.GetInstance().IsGatherFlowerAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    // Flowers score every hit, whatever the tile type.
                    int extraScore = 0;
                    if (currentNum > totalNum)
                    {
                        currentNum = totalNum;
                    }
                    if (totalNum > 0 && totalNum != 200)
                    {
                        extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                    }
                    retScore += 30 * 2 + extraScore;
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsCandyPotCube() == true)
        {
            if (StageManager.GetInstance().IsGatherCandyAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    if (cubeScript.IsCandyPotOfCubeType(dt) == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += 30 * 2 + extraScore;
                    }
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsHatCube() == true)
        {
            if (StageManager.GetInstance().IsGatherHatAndNotFinished(out currentNum, out totalNum) == true)
            {
                int growType = cubeType;
                int dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                int retScore = 0;
                while (dt > 0)
                {
                    if (cubeScript.IsHatOfCubeType(dt) == true)
                    {
                        int extraScore = 0;
                        if (currentNum > totalNum)
                        {
                            currentNum = totalNum;
                        }
                        if (totalNum > 0 && totalNum != 200)
                        {
                            extraScore = (int)(currentNum * 1.0f * 120f / totalNum);
                        }
                        retScore += 30 * 2 + extraScore;
                    }
                    growType /= GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                    dt = growType % GAME_CONST.MAX_GROW_NUM_AT_ONCE;
                }
                return retScore;
            }
            else
            {
                return 0;
            }
        }
        else if (cubeScript.IsEnemyCube() == true || cubeScript.IsBugCube() == true ||
            cubeScript.IsUFOCube() == true || cubeScript.IsWasherCube() == true
            || cubeScript.IsEggCube() == true || cubeScript.IsEggyCube() == true
            || cubeScript.IsEggyPotCube() == true || cubeScript.IsBallSpotCube() == true 
            || cubeScript.IsBowlingCubeAll() == true || cubeScript.IsBearCubeAll() == true 
            || cubeScript.IsPumpkinCube() == true || cubeScript.IsHoneyPotCube() == true || cubeScript.IsMushroomCube() == true
            || cubeScript.IsCandyBoxCube() == true || cubeScript.IsCloudWallCube() == true || cubeScript.IsMusked()) 
        {
            return DestroyTargetScore(xCo, yCo, cubeScript);
        }
        return 0;
    }

    /// <summary>
    /// When a power tile is cleared, this marks the cells its effect reaches in destroyFlag. Only
    /// cells inside the window and the column range are marked. A ball marks nothing here.
    /// </summary>
    private void CheckCubePower(int xCo, int yCo, ref bool[,] destroyFlag, ref bool[,] growFlag,
         ref int[,] growType, int totalRow, int totalColum, ref GameObject[,] tempCubeData)
    {
        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return;
        }
        if ((yCo < 0) || (yCo >= totalColum))
        {
            return;
        }
        if (tempCubeData[xCo, yCo] == null)
        {
            return;
        }

        GameCube cubeScript = tempCubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        int powerType = cubeScript.GetPowerType();

        switch (powerType)
        {
            case GAME_CONST.CUBE_POWER_TYPE_BOMB:
                // A bomb clears the 3x3 block centred on itself. Cells off the edge are dropped by
                // DestroySingleCube.
                for (int i = xCo - 1; i <= xCo + 1; i++)
                {
                    for (int j = yCo - 1; j <= yCo + 1; j++)
                    {
                        DestroySingleCube(i, j, ref destroyFlag, totalRow, totalColum);
                    }
                }
                break;
            case GAME_CONST.CUBE_POWER_TYPE_H_BAR:
                for (int j = 0; j < totalColum; j++)
                {
                    DestroySingleCube(xCo, j, ref destroyFlag, totalRow, totalColum);
                }
                break;
            case GAME_CONST.CUBE_POWER_TYPE_V_BAR:
                // A vertical bar walks rows from 0, but only the rows inside the view window are
                // marked.
                for (int i = 0; i < totalRow; i++)
                {
                    DestroySingleCube(i, yCo, ref destroyFlag, totalRow, totalColum);
                }
                break;
            case GAME_CONST.CUBE_POWER_TYPE_BALL:
                break;
        }
    }

    /// <summary>
    /// This sets the destroy flag only. It does not set off a power tile it reaches, so chained
    /// power tiles are not followed here.
    /// </summary>
    private void DestroySingleCube(int xCo, int yCo, ref bool[,] destroyFlag, int totalRow, int totalColum)
    {
        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return;
        }
        if ((yCo < 0) || (yCo >= totalColum))
        {
            return;
        }

        destroyFlag[xCo, yCo] = true;

    }

    private void DestroyAndGrowAroundCube(int xCo, int yCo, ref bool[,] destroyFlag, ref bool[,] growFlag,
          ref int[,] growType, int totalRow, int totalColum, ref GameObject[,] tempCubeData)
    {
        bool showLog = false;

        showLog = true;
        if (showLog)
        {
            OutputLog("DestroyAndGrowAroundCube  enter [" + xCo + "," + yCo + "]");
        }


        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return;
        }
        if ((yCo < 0) || (yCo >= totalColum))
        {
            return;
        }

        // The power effect runs only the first time a cell is flagged, so a tile is never set off
        // twice. This check has to come before the flag is set.
        if (destroyFlag[xCo, yCo] == false)
        {
            CheckCubePower(xCo, yCo, ref destroyFlag, ref growFlag, ref growType, totalRow, totalColum, ref tempCubeData);
        }
        destroyFlag[xCo, yCo] = true;
        if (showLog)
        {
            OutputLog("DestroyAndGrowAroundCube  set [" + xCo + "," + yCo + "]  to true");
        }
        if (showLog)
        {
            OutputTestArray(ref destroyFlag, totalRow, totalColum);
        }

        // Neighbours are marked to grow even when the cell was already flagged, so each match
        // hitting a cell adds one more entry to its neighbours' growType.
        GrowAroundCube(xCo, yCo, ref growFlag, ref growType, totalRow, totalColum);


    }

    /// <summary>
    /// This marks the four orthogonal neighbours as growing and appends this cell's plain type as a
    /// new decimal digit of their growType. It reads the live _cubeData, not the temp copy, and
    /// checks against full board bounds, not the window.
    /// </summary>
    private void GrowAroundCube(int xCo, int yCo, ref bool[,] growFlag, ref int[,] growType, int totalRow, int totalColum)
    {
        if (_cubeData[xCo, yCo] == null)
        {
            return;
        }
        GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

        int tmpX, tmpY;
        tmpX = xCo - 1; tmpY = yCo;
        if (tmpX >= 0 && tmpX < totalRow && tmpY >= 0 && tmpY < totalColum)
        {
            growFlag[tmpX, tmpY] = true;
            if (cubeScript.GetCubeType() > GAME_CONST.CUBE_TYPE_NULL && cubeScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX)
            {
                // Example: a neighbour with growType 3 hit by a type-2 tile becomes 3 * 10 + 2 =
                // 32. The digits are packed in base 10 here, while GrowCubeScore unpacks them in
                // base MAX_GROW_NUM_AT_ONCE. Power and special types add no digit.
                growType[tmpX, tmpY] = (growType[tmpX, tmpY] * 10) + cubeScript.GetCubeType();
            }
        }

        tmpX = xCo; tmpY = yCo + 1;
        if (tmpX >= 0 && tmpX < totalRow && tmpY >= 0 && tmpY < totalColum)
        {
            growFlag[tmpX, tmpY] = true;
            if (cubeScript.GetCubeType() > GAME_CONST.CUBE_TYPE_NULL && cubeScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX)
            {
                growType[tmpX, tmpY] = (growType[tmpX, tmpY] * 10) + cubeScript.GetCubeType();
            }
        }

        tmpX = xCo; tmpY = yCo - 1;
        if (tmpX >= 0 && tmpX < totalRow && tmpY >= 0 && tmpY < totalColum)
        {
            growFlag[tmpX, tmpY] = true;
            if (cubeScript.GetCubeType() > GAME_CONST.CUBE_TYPE_NULL && cubeScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX)
            {
                growType[tmpX, tmpY] = (growType[tmpX, tmpY] * 10) + cubeScript.GetCubeType();
            }
        }

        tmpX = xCo + 1; tmpY = yCo;
        if (tmpX >= 0 && tmpX < totalRow && tmpY >= 0 && tmpY < totalColum)
        {
            growFlag[tmpX, tmpY] = true;
            if (cubeScript.GetCubeType() > GAME_CONST.CUBE_TYPE_NULL && cubeScript.GetCubeType() <= GAME_CONST.CUBE_TYPE_MAX)
            {
                growType[tmpX, tmpY] = (growType[tmpX, tmpY] * 10) + cubeScript.GetCubeType();
            }
        }
    }

    /// <summary>
    /// A masked cube never counts as the same type, so it cannot join a line even when its type
    /// value matches. Cells outside the window or off the board also return false.
    /// </summary>
    private bool IsSameCubeType(int cubeType, int xCo, int yCo, ref int[,] tempData, ref GameObject[,] tempCubeData)
    {
        if ((xCo < CurrentWindowStartRow) || (xCo >= CurrentWindowStartRow + 9))
        {
            return false;
        }
        if ((yCo < 0) || (yCo >= colum))
        {
            return false;
        }

        if (tempCubeData[xCo, yCo] != null)
        {
            GameCube cubeScript = tempCubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsMusked() == true)
            {
                return false;
            }
        }
        return tempData[xCo, yCo] == cubeType;
    }

}
