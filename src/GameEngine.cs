using System;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class GameEngine : MonoBehaviour
{
    private void Update()
    {
        // Frame-rate sampling: count frames until updateInterval seconds have passed, then publish
        // the count as currentFrameRate and start a new window.
        timeleft -= Time.deltaTime;
        frames++;

        UpdateGameDiamondTipsShadow();

        // Cycles through 0..100 and wraps, so it never grows without bound however long the stage
        // runs.
        _powerTipsFrameIndex++;
        if (_powerTipsFrameIndex > 100)
        {
            _powerTipsFrameIndex = 0;
        }
        if (timeleft <= 0.0)
        {
            timeleft = updateInterval;
            currentFrameRate = frames;
            frames = 0;
        }

        bool bDebugLog = false;
        if (bDebugLog)
        {
            Debug.Log("GameEngine  Update  enter ");
        }

        // Cleared at the start of every frame, so it only reports a destroy that happened during
        // this frame.
        DestroyCubeCurrentFrameFlag = false;

        // The stage manager ticks before any of the pending checks below, so they see this frame's
        // stage state.
        StageManager.GetInstance().Update();

        // Deferred "is any move left" check. It waits until nothing has been moving for more than
        // PENDING_CHECK_FRAME_GAP frames, so a board that is still settling is never judged stuck.
        if (_pendingCheckIfCanSwitch && _gamePlaying)
        {
            // The counter only advances on still frames and is never reset here. Motion delays the
            // check, but still frames seen before the motion still count.
            if (!HaveMuskMoving() && !HaveMovingCubes())
            {
                _pendingCheckFrameIndex++;
            }

            if (_pendingCheckFrameIndex > PENDING_CHECK_FRAME_GAP)
            {
                _pendingCheckIfCanSwitch = false;

                // Matches found on the settled board take priority. The no-move reshuffle only
                // runs when nothing disappears.
                if (CheckDisappearAll())
                {
                }
                else if (CheckIfCanSwitch() == false)
                {
                    // No legal swap is left, so the board is reshuffled.
                    GameReinit();
                }
                else if (AutoTest && gameInitFinished)
                {
                    // Automated play only starts its next step after the board has settled and
                    // initial filling is done.
                    StartCoroutine(WaitForNextStep());
                }
            }
        }

        // Deferred empty-cell check. It runs once more than 8 still frames have been counted.
        if (_pendingCheckEmpty)
        {
            if (!HaveMuskMoving())
            {
                _pendingCheckEmptyFrameIndex++;
            }

            if (_pendingCheckEmptyFrameIndex > 8)
            {
                _pendingCheckEmpty = false;
                CheckEmptyCubeAll();
            }
        }

        // Training steps advance only after more than 10 frames without moving cubes, so the
        // tutorial never points at pieces in motion.
        if (_checkTraningPending && !HaveMovingCubes())
        {
            _checkTraningPendingFrameIndex++;
            if (_checkTraningPendingFrameIndex > 10)
            {
                _checkTraningPending = false;
                MessageWindow.GetInstance().CheckNextTrainingStep();
            }
        }

        #region pending game reinit

        // Row-by-row reshuffle sequence. Frame 1 shows the banner, and from frame 31 one cell is
        // re-typed per frame.
        if (_gameReinitFlaging)
        {
            _gameReinitFrameIndex++;

            if (_gameReinitFrameIndex == 1)
            {
                // The banner is created at scale zero; the SpriteUpInDownOut1 component drives its
                // own appearance.
                MusicManager.GetInstance().PlaySE(31, 100, 3);
                //play no match animation first
                GameObject spriteGameObject =
                    (GameObject) Instantiate(victorySpritePrefab);

                spriteGameObject.transform.parent =
                    _powerPanel.transform;
                spriteGameObject.transform.localScale =
                    new Vector3(0, 0, 0);
                // 320 and 420 are offsets in the panel's parent space. Subtracting the panel
                // position keeps the banner at the same screen spot wherever the panel has
                // scrolled.
                spriteGameObject.transform.localPosition =
                    new Vector3(320 - _powerPanel.transform.localPosition.x,
                        420 - _powerPanel.transform.localPosition.y, -10);

                SpriteUpInDownOut1 spriteUpInDownOutComponent =
                    (SpriteUpInDownOut1) spriteGameObject.GetComponent(
                        typeof (SpriteUpInDownOut1));

                spriteUpInDownOutComponent.SpriteName = "NoMatch1";
                spriteUpInDownOutComponent.Depth = 34;
                spriteUpInDownOutComponent.InYOffsetPos = 80;
                spriteUpInDownOutComponent.LastTime = 0.8f;
            }

            //replace one row by one
            if (_gameReinitFrameIndex > 30)
            {
                // Walks from _gameReinitX down to row 0, visiting columns 0..colum-1 of each row.
                // Once X drops below 0 the walk is over, and this block does nothing until the
                // fields are set again.
                if (_gameReinitX >= 0)
                {
                    GameCube reinitCubeGameCube =
                        GetCubeScriptWithTarget(_gameReinitX, _gameReinitY);
                    // Empty cells are skipped, but they still use up a frame.
                    if (reinitCubeGameCube != null)
                    {
                        reinitCubeGameCube.ReinitTypes();
                    }

                    _gameReinitY++;
                    if (_gameReinitY >= colum)
                    {
                        _gameReinitY = 0;
                        // The check coroutine starts once, after the last cell of row 0. The
                        // decrement that follows then ends the walk.
                        if (_gameReinitX == 0)
                        {
                            StartCoroutine("WaitForCheckReinit");
                        }
                        _gameReinitX--;
                    }
                }
            }
        }

        // Swap-based reshuffle. Frame 1 shows the banner, and at frame exactly 60 the whole
        // visible window is shuffled in one pass.
        if (_gameNewReinitFlaging)
        {
            _gameNewReinitFrameIndex++;

            if (_gameNewReinitFrameIndex == 1)
            {
                MusicManager.GetInstance().PlaySE(31, 100, 3);
                //play no match animation first
                GameObject spriteGameObject =
                    (GameObject) Instantiate(victorySpritePrefab);

                spriteGameObject.transform.parent =
                    _powerPanel.transform;
                spriteGameObject.transform.localScale =
                    new Vector3(0, 0, 0);
                spriteGameObject.transform.localPosition =
                    new Vector3(320 - _powerPanel.transform.localPosition.x,
                        420 - _powerPanel.transform.localPosition.y, -10);

                SpriteUpInDownOut1 spriteUpInDownOutComponent =
                    (SpriteUpInDownOut1) spriteGameObject.GetComponent(
                        typeof (SpriteUpInDownOut1));
                spriteUpInDownOutComponent.SpriteName = "NoMatch1";
                spriteUpInDownOutComponent.Depth = 34;
                spriteUpInDownOutComponent.InYOffsetPos = 80;
                spriteUpInDownOutComponent.LastTime = 0.8f;
            }

            // This runs on a single frame. If the counter skipped 60 or started past it, the
            // shuffle would not happen.
            if (_gameNewReinitFrameIndex == 60)
            {
                GameCube reinitCubeGameCube;
                // Per-cell plan for the 9-row window starting at _currentWindowStartRow. Values:
                // -1 = free to shuffle, -2 = no cube, -3 = cube that must stay put, and >= 0 =
                // encoded partner cell (x * row + y).
                int[,] newData = new int[row,colum];

                // Counts shuffle attempts; the follow-up coroutine can read this to decide whether
                // to try again.
                reinitTryTimes++;
                //init data
                for (int i = _currentWindowStartRow;
                    i < _currentWindowStartRow + 9;
                    i++)
                {
                    for (int j = 0; j < colum; j++)
                    {
                        newData[i, j] = -1;
                        // Cells with no cube are marked first, so later steps never call
                        // GetComponent on a null cell.
                        if (_cubeData[i, j] == null)
                        {
                            newData[i, j] = -2;
                        }
                        else
                        {
                            reinitCubeGameCube =
                                (GameCube)
                                    _cubeData[i, j].GetComponent(
                                        typeof (GameCube));
                            if (!IsCubeCanReinit(reinitCubeGameCube))
                            {
                                newData[i, j] = -3;
                            }
                        }
                    }
                }

                //excange cubes
                for (int i = _currentWindowStartRow;
                       i < _currentWindowStartRow + 9;
                       i++)
                {
                    for (int j = 0; j < colum; j++)
                    {
                        if (newData[i, j] == -2)
                        {
                            continue;
                        }

                        if (newData[i, j] == -3)
                        {
                            continue;
                        }

                        // Already paired as the target of an earlier cell; pairing it again would
                        // break the earlier swap.
                        if (newData[i, j] >= 0)
                        {
                            continue;
                        }

                        reinitCubeGameCube =
                            (GameCube)
                                _cubeData[i, j].GetComponent(
                                    typeof (GameCube));
                        if (IsCubeCanReinit(reinitCubeGameCube))
                        {
                                // Starting point is random, and the scan then walks forward from
                                // it cell by cell. That makes the first free cell after a random
                                // point the partner.
                                int searchTargetX = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
                                int searchTargetY = Random.Range(0, colum);
                                bool found = false;
                                // 9 * colum steps visit every cell of the window once,
                                // wrapping from the last column to the next row and from the last
                                // row back to the first.
                                for (int tmpIndex = 0; tmpIndex < 9 * colum; tmpIndex++)
                                {
                                    // The increment happens before the test, so the starting cell
                                    // is checked last, on the final wrap. It is skipped there if
                                    // it is the cell being paired.
                                    searchTargetY++;
                                    if (searchTargetY >= colum)
                                    {
                                        searchTargetY = 0;
                                        searchTargetX++;
                                        if (searchTargetX >= _currentWindowStartRow + 9)
                                        {
                                            searchTargetX = _currentWindowStartRow;
						                }
                                    }

                                    if (searchTargetX == i 
                                        && searchTargetY == j)
                                    {
                                        continue;
                                    }

                                    if (newData[searchTargetX, searchTargetY] == -2)
                                    {
                                        continue;
                                    }

                                    if (newData[searchTargetX, searchTargetY] == -3)
                                    {
                                        continue;
                                    }

                                    if (newData[searchTargetX, searchTargetY] == -4)
                                    {
                                        continue;
                                    }

                                    if (newData[searchTargetX, searchTargetY] >= 0)
                                    {
                                        continue;
                                    }

                                    reinitCubeGameCube =
                                        (GameCube)
                                            _cubeData[searchTargetX, 
                                                searchTargetY].GetComponent(
                                                    typeof (GameCube));
                                    if (IsCubeCanReinit(reinitCubeGameCube))
                                    {                                    
									    // Encoding example with row = 9: cell (3, 5) becomes 3 * 9
									    // + 5 = 32. The commit step decodes it as 32 / 9 = 3 and
									    // 32 % 9 = 5. Decoding is exact only while the column
									    // index stays below row.
									    newData[searchTargetX, 
									    	searchTargetY] = 
									    	i * row + j;
									    newData[i, j] = 
									    	searchTargetX * row + 
									    	searchTargetY;
                                        found = true;
									    break;
			      						}
						        }
                                // No free partner is left anywhere in the window. Setting both
                                // indices to 100 ends both loops at once, so the remaining cells
                                // stay at -1 and do not move.
                                if (found == false)
                                {
                                    i = j = 100;
                                }
                        }
                    }
                }

                //commit exchangement
                for (int i = _currentWindowStartRow;
                    i < _currentWindowStartRow + 9;
                    i++)
                {
                    for (int j = 0; j < colum; j++)
                    {
                        if (newData[i, j] >= 0)
                        {
                            reinitCubeGameCube =
                                (GameCube)
                                    _cubeData[i, j].GetComponent(
                                        typeof (GameCube));
                            // Skips a cube whose encoded target cell holds no pairing value, so a
                            // cube only moves when its partner is also marked.
                            if (newData[
                                newData[i, j] / row, 
                                newData[i, j] % row] < 0)
                            {
                                continue;
                            }
                            
                            // The coordinate is set before the fly starts, so the animation heads
                            // for the new cell.
                            reinitCubeGameCube.SetGameCoordinate(
                                newData[i, j] / row, 
                                newData[i, j] % row);
                            reinitCubeGameCube.StartReinitFly();
                        }
                    }
                }

                // The settle check runs as a coroutine after the shuffle, so the cubes can land
                // before the board is judged again.
                StartCoroutine("WaitForCheckNewReinit");
            }
        }

        #endregion

        #region super power

        // Waits until no "SuperPower" child is left on the board, then lets more than 5 further
        // frames pass before clearing the flag.
        if (_superPowerFlag && 
            _gamePanel.transform.Find("SuperPower") == null)
        {
            _superPowerFrameIndex++;
            if (_superPowerFrameIndex > 5)
            {
                _superPowerFlag = false;
                int cubesNum = _gamePanel.transform.childCount;
            }
        }

        #endregion

        #region pending for view window slipping

        // View scroll toward the window's start row. The target Y is -startRow * tileHeight; for
        // example, start row 4 with tileHeight 80 gives -320.
        if (_viewWindowSlipping)
        {
            float windowStartPositionY = -_currentWindowStartRow * tileHeight;
            float viewWindowSlipLengthThisFrame =
                viewWindowSpeed * Time.deltaTime;

            // Within 150 units of the target, the speed drops by 2 per frame down to a floor of
            // 100. Farther away, it rises by 2 per frame up to a cap of 240. This eases in and out
            // of the scroll.
            if (Mathf.Abs(_gamePanel.transform.localPosition.y -
                windowStartPositionY) <= 150)
            {
                viewWindowSpeed -= 2;
                if (viewWindowSpeed < 100)
                {
                    viewWindowSpeed = 100;
                }
            }
            else
            {
                viewWindowSpeed += 2;
                if (viewWindowSpeed > 240)
                {
                    viewWindowSpeed = 240;
                }
            }
            // Snap to the target once the remaining distance is at most one frame's step. Without
            // the snap, the panel would overshoot and oscillate around the target.
            if (Mathf.Abs(_gamePanel.transform.localPosition.y -
                windowStartPositionY) <= viewWindowSlipLengthThisFrame)
            {
                SetViewWindowByY(windowStartPositionY);
                _viewWindowSlipping = false;

                // The first finished scroll marks the initial fill as done. Automated play and
                // other checks wait on this flag.
                if (!gameInitFinished)
                {
                    gameInitFinished = true;
                }

                // From here on, the board's active row count ends at the bottom of the 9-row
                // window.
                row = _currentWindowStartRow + 9;

                // Cubes outside the new row range are removed before the empty-cell check, so
                // refilling only looks at the visible board.
                DestoryCubesAboveRow();

                CheckEmptyCubeAll();

                // The resting panel position is saved once the scroll ends. Effects that move the
                // panel can return to it.
                _orignalPosition = _gamePanel.transform.localPosition;

                CheckDisappearAll();

                // A target banner appears for stages 2 and 3, but only while the score is still
                // zero, which means the stage has just started.
                if (StageManager.GetInstance().CurrentStage == 2
                    && GameView.GetInstance().Score <= 0)
                {
                    MessageWindow.GetInstance().ShowStageTargetBanner();
                }

                if (StageManager.GetInstance().CurrentStage == 3
                    && GameView.GetInstance().Score <= 0)
                {
                    MessageWindow.GetInstance().ShowStageTargetBanner();
                }

                // Checked right away after scrolling, and also queued as a deferred check. A board
                // that only becomes stuck after cascades still gets reshuffled.
                if (CheckIfCanSwitch() == false)
                {
                    GameReinit();
                }

                _pendingCheckIfCanSwitch = true;
                _pendingCheckFrameIndex = 0;

                // The hint timer restarts, so the 4-second hint does not fire straight after the
                // scroll.
                lastMatchTime = DateTime.Now;
            }
            else  if (_gamePanel.transform.localPosition.y < 
                windowStartPositionY)
            {
                // Detects the panel crossing the -60 point within a tile during this frame's step.
                // The power-fruit check then runs once per tile scrolled, not every frame.
                if (_gamePanel.transform.localPosition.y % tileHeight <= -60f
                    && (_gamePanel.transform.localPosition.y + 
                    viewWindowSlipLengthThisFrame) % tileHeight > -60f
                    )
                {
                    // The cast truncates toward zero; with a negative Y this gives the negated
                    // count of whole tiles scrolled.
                    CheckPowerFruitFlyAgain(
                        (int) (
                            _gamePanel.transform.localPosition.y / 
                            tileHeight));
                }

                SetViewWindowByY(_gamePanel.transform.localPosition.y +
                                 viewWindowSlipLengthThisFrame);
            }
            else
            {
                SetViewWindowByY(_gamePanel.transform.localPosition.y -
                                 viewWindowSlipLengthThisFrame);
            }
        }

        #endregion

        #region pending check if fruit can meet flag

        // Fruit-move check cadence: something runs at step 7 and the main check at step 0 of every
        // 14-frame cycle.
        if (_pendingCheckFruitsMoveFlag)
        {
            _pendingCheckFruitsFrameIndex++;

            if (_pendingCheckFruitsFrameIndex % 14 == 7)
            {
                if (HavePigs())
                {
                }
            }

            if (_pendingCheckFruitsFrameIndex % 14 == 0)
            {
                // Only judged while nothing is being destroyed or moving. Otherwise the counter
                // goes back to 1, which postpones the check by a full 14-frame cycle.
                if (!DestroyingCubes && !HaveMovingCubes())
                {
                    // Running out of moves while still playing starts the loss sequence. The early
                    // return skips the rest of this frame.
                    if (_gamePlaying && StageManager.GetInstance().StageMoves <= 0)
                    {
                        GameLosePending();
                        return;
                    }
                    // While the out-of-moves window is shown, or no moves remain, the flag stays
                    // set. The check then runs again on the next cycle.
                    if (MessageWindow.GetInstance().IsShowOutMovesWindow() 
                        || StageManager.GetInstance().StageMoves <= 0)
                    {
                        return;
                    }
                    CheckFruitsMoving();
                    _pendingCheckFruitsMoveFlag = false;
                }
                else
                {
                    _pendingCheckFruitsFrameIndex = 1;
                }
            }
        }

        #endregion

        #region pending processing cubes destroying

        // While cubes are being destroyed, everything below this point is skipped every frame:
        // splash, lose, victory, hints, init and the birth queue.
        if (destroyingCubesFlag)
        {
            if (destroyingCubesFrameIndex % 1 == 0)
            {
                destroyingCubesLastIndex++;
                // After the first 2 frames, the stop coroutine is started again on every frame and
                // destroyingTime is stamped each time. The coroutine must cope with being started
                // repeatedly.
                if (destroyingCubesLastIndex > 2)
                {
                    destroyingTime = DateTime.Now;
                    StartCoroutine("DestroyingCubesStopCo");
                }
            }

            destroyingCubesFrameIndex++;

            return;
        }

        #endregion

        #region pending for splash time

        // Win bonus phase, checked every 20 frames once the board is still. Leftover moves fire
        // bullets; with no moves left, the remaining power cubes are set off.
        if (_splashTime)
        {
            if (_splashTimeIndex % 20 == 0)
            {
                if (!HaveMovingCubes() &&
                    !HavePowerSplashing() &&
                    !HaveSplashBulletFlying())
                {
                    // Bonus points are not multiplied.
                    scoreFactor = 1;
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        StartCoroutine("FireSplashBullets");
                    }
                    else
                    {
                        bool successFlag = InvokeAllPowerCubes();
                        // Once no power cube is left to trigger, the bonus ends. The victory
                        // dialog is started at most once, guarded by _victoryDialogAniming.
                        if (!successFlag)
                        {
                            _splashTime = false;
                            if (!_victoryDialogAniming)
                            {
                                StartCoroutine("ShowVictoryDialogCo");
                            }
                        }
                    }
                }
            }

            _splashTimeIndex++;

            if (bDebugLog)
            {
                Debug.Log("GameEngine  Update   _splashTime  returned");
            }
            // The bonus phase blocks all later sections, including hints and the birth queue.
            return;
        }

        #endregion

        #region pending game lose

        if (_pendingGameLose)
        {
            // In timed mode the loss screen follows after 3 frames, with no row animation.
            if (timeMode)
            {
                _pendingFrameCount++;
                if (_pendingFrameCount > 2)
                {
                    _pendingGameLose = false;
                    GameView.GetInstance().StageLose();
                }
            }
            else
            {
                _pendingFrameCount++;
                // From frame 6 onward, each even frame makes one row of cubes jump, top row first.
                // Frame 6 is row 0, frame 8 is row 1, and so on, so row r jumps at frame 6 + 2r.
                if (_pendingFrameCount >= 6 &&
                    _pendingFrameCount % 2 == 0)
                {
                    GameCube tmpGameCube;
                    int loseIndex = (_pendingFrameCount - 6) / 2;

                    // The index is bounded by row, so frames beyond the last row make nothing
                    // jump.
                    if (loseIndex >= 0 && loseIndex <= row - 1)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (_cubeData[loseIndex, j] != null)
                            {
                                tmpGameCube =
                                    (GameCube)
                                        _cubeData[loseIndex, j].
                                            GetComponent(typeof (GameCube));


                                                tmpGameCube.SniffStageJump();
                            }
                        }
                    }
                }

                // Ends after 2 * (row + 5) + 10 frames; for row = 9 that is 38. The loss screen is
                // shown only if the moves are still used up at that point.
                if (_pendingFrameCount > 2 * (row + 5) + 10)
                {
                    _pendingGameLose = false;
                    // Moves gained during the animation cancel the loss.
                    if (StageManager.GetInstance().StageMoves <= 0)
                    {
                       GameView.GetInstance().StageLose();
                    }
                }
            }

            if (bDebugLog)
            {
                Debug.Log("GameEngine  Update   pending game lose  returned");
            }
            return;
        }

        #endregion

        #region pending game victory

        // Victory waits for more than BLOCKS_POWER_COLUM frames in which nothing is moving and no
        // gather bullets are flying. Busy frames do not count.
        if (_pendingGameVictory)
        {
            if (!HaveMovingCubes() 
                && !HaveGatherBulletFlying())
            {
                _pendingFrameCount++;
            }

            if (_pendingFrameCount > BLOCKS_POWER_COLUM)
            {
                _pendingGameVictory = false;

                // Leftover power fruits or moves lead into the bonus phase first. Otherwise the
                // dialog is shown straight away. In both cases, play stops here.
                if (HavePowerFruits() || StageManager.GetInstance().StageMoves > 0)
                {
                    _splashTime = true;
                    _splashTimeIndex = 0;
                    // Leftover moves are saved as the bonus step count before the bonus phase uses
                    // them up.
                    _splashMaxStep = StageManager.GetInstance().StageMoves;
                    _gamePlaying = false;
                    ShowGameBackgroundParticle();
                }
                else
                {
                    if (!_victoryDialogAniming)
                    {
                       StartCoroutine("ShowVictoryDialogCo");
                    }
                    _gamePlaying = false;
                }
            }
            
            if(bDebugLog)
            {
                Debug.Log("GameEngine  Update   pending game victory" +
                    "  returned");
            }
            return;
        }

        #endregion

        // While paused, hints, initial filling and the birth queue all wait.
        if (_gamePause)
        {
            if (bDebugLog)
            {
                Debug.Log("GameEngine  Update   _gamePause  returned");
            }
            return;
        }

        // Shows a hint after more than 4000 ms of wall-clock time without a match. The timer
        // restarts even when the training banner suppresses the hint, so hints come at most once
        // every 4 seconds.
        if (_gamePlaying && !_gamePause
            && !_timeBonus
            && !_pendingGameVictory)
        {
            DateTime currentTime = DateTime.Now;
            double period = currentTime.Subtract(lastMatchTime).TotalMilliseconds;
            if (period > 4000)
            {
                if (!MessageWindow.GetInstance().IsShowTrainingBanner())
                {
                    ShowHint2();
                }

                lastMatchTime = currentTime;
            }
        }

        #region game initiating

        // Initial fill: each frame places one full row, left to right, at _gameInitIndexX. The
        // board therefore fills top to bottom over `row` frames.
        if (InState(STATE_GAME_INITING))
        {
            if (_gameInitFrameIndex % 1 == 0)
            {
                GameObject cubeGameObject;
                GameCube newCubeGameCube;
                int randomType;
                int sniffCount = 0;

                for (int i = 0; i < colum; i++)
                {
                    // Walls and no-cube blanks get no cube at all. The no-cube blanks are instead
                    // marked 0 in _data further down.
                    if (!StageManager.GetInstance().BackgroundBlockWall(_gameInitIndexX, _gameInitIndexY)
                        && !StageManager.GetInstance().BackgroundBlockBlankNoCube(_gameInitIndexX, _gameInitIndexY)
                        && !StageManager.GetInstance().BackgroundBlankNoCubeMud1(_gameInitIndexX, _gameInitIndexY)
                        && !StageManager.GetInstance().BackgroundBlankNoCubeMud2(_gameInitIndexX, _gameInitIndexY)
                        && !StageManager.GetInstance().BackgroundBlankNoCubeMud3(_gameInitIndexX, _gameInitIndexY)
                        && !StageManager.GetInstance().BackgroundBlankNoCubeMud4(_gameInitIndexX, _gameInitIndexY)
                        )
                    {
                        // The random type is only a default. Every matching layout rule below
                        // overwrites it, so the last matching rule decides the type.
                        randomType = GenerateRandomType(_gameInitIndexX, _gameInitIndexY);

                        #region fix random cube zero

                        // Stages with a tutorial use a fixed layout until that stage's training is
                        // done, so the tutorial moves always exist.
                        if (UserManager.GetInstance().Stage == 1
                            && !MessageWindow.GetInstance().IsStageTrained(1))
                        {
                            randomType = stage1[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 2
                            && !MessageWindow.GetInstance().IsStageTrained(2))
                        {
                            randomType = stage2[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 6 && !MessageWindow.GetInstance().IsStageTrained(6))
                        {
                            randomType = stage6[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 14 && !MessageWindow.GetInstance().IsStageTrained(14))
                        {
                            randomType = stage14[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 21 && !MessageWindow.GetInstance().IsStageTrained(21))
                        {
                            randomType = stage21[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 27 && !MessageWindow.GetInstance().IsStageTrained(27))
                        {
                            randomType = stage27[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 34 && !MessageWindow.GetInstance().IsStageTrained(34))
                        {
                            randomType = stage34[_gameInitIndexX, _gameInitIndexY];
                        }

                        if (UserManager.GetInstance().Stage == 82 && !MessageWindow.GetInstance().IsStageTrained(82))
                        {
                            randomType = stage82[_gameInitIndexX, _gameInitIndexY];
                        }

                        if(StageManager.GetInstance().StageMode == BackgroundGenerator.MODE_STAGE_GATHER_DIAMOND
                            || StageManager.GetInstance().IsGatherDiamond())
                        {
                            // In diamond-gathering stages that have no keys, one diamond is forced
                            // into the topmost row at _nextDiamondPos. This keeps the diamond
                            // counts in step with what is on the board.
                            if(_gameInitIndexX == StageManager.GetInstance().GetToppestRow()
                                && StageManager.GetInstance().GetStageKeyNum() <= 0
                                && _gameInitIndexY == _nextDiamondPos 
                                && randomType != GameController.TYPE_DIAMOND_CUBE)
                            {
                                Debug.Log("===== Generate a diamond on first row!");
                                randomType = GameController.TYPE_DIAMOND_CUBE;
                                ++_currentDiamondNum;
                                --_leftDiamondNum;
                            }
                        }
				             
						#endregion

                        // For compound layout cells, the cube type is taken from the object, and
                        // the background under it becomes the matching mud level. Without a mud
                        // level it becomes blank, so the object is not read a second time.
                        if (StageManager.GetInstance().BackgroundCloudWall1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall1Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall1Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall1Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall1Mud4(_gameInitIndexX, _gameInitIndexY)
                )
                        {
                            randomType = GameController.TYPE_CLOUD_WALL1;
                            if (StageManager.GetInstance().BackgroundCloudWall1Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall1Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall1Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall1Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

                        if (StageManager.GetInstance().BackgroundCloudWall2(_gameInitIndexX, _gameInitIndexY)
                             || StageManager.GetInstance().BackgroundCloudWall2Mud1(_gameInitIndexX, _gameInitIndexY)
                             || StageManager.GetInstance().BackgroundCloudWall2Mud2(_gameInitIndexX, _gameInitIndexY)
                             || StageManager.GetInstance().BackgroundCloudWall2Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall2Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_CLOUD_WALL2;
                            if (StageManager.GetInstance().BackgroundCloudWall2Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall2Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall2Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall2Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

                        if (StageManager.GetInstance().BackgroundCloudWall3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall3Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall3Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall3Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCloudWall3Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_CLOUD_WALL3;
                            if (StageManager.GetInstance().BackgroundCloudWall3Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall3Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall3Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundCloudWall3Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

                        if (StageManager.GetInstance().BackgroundMushroom1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom1Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom1Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom1Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom1Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_MUSHROOM1;
                            if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

                        if (StageManager.GetInstance().BackgroundMushroom2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom2Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom2Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom2Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom2Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_MUSHROOM2;
                            if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

                        if (StageManager.GetInstance().BackgroundMushroom3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom3Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom3Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom3Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBlankMushroom3Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_MUSHROOM3;
                            if (StageManager.GetInstance().BackgroundBlankMushroom3Mud1(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud2(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud3(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                            }
                            else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud4(_gameInitIndexX, _gameInitIndexY))
                            {
                                StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                            }
                            else
                            {
                                StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            }
                        }

		    if (StageManager.GetInstance().BackgroundMushroom4(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom4Mud1(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom4Mud2(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom4Mud3(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom4Mud4(_gameInitIndexX, _gameInitIndexY)
			)
			{
			    randomType = GameController.TYPE_BACKGROUND_MUSHROOM4;
				if (StageManager.GetInstance().BackgroundBlankMushroom4Mud1(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud2(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud3(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud4(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
				}
				else
				{
				  StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
				}
			}
		    
		    if (StageManager.GetInstance().BackgroundMushroom5(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom5Mud1(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom5Mud2(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom5Mud3(_gameInitIndexX, _gameInitIndexY)
			|| StageManager.GetInstance().BackgroundBlankMushroom5Mud4(_gameInitIndexX, _gameInitIndexY)
			)
			{
			    randomType = GameController.TYPE_BACKGROUND_MUSHROOM5;
				if (StageManager.GetInstance().BackgroundBlankMushroom5Mud1(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud2(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud3(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
				}
				else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud4(_gameInitIndexX, _gameInitIndexY))
				{
				  StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
				}
				else
				{
				  StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
				}
			}
		
                        if (StageManager.GetInstance().BackgroundFlower1(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_BACKGROUND_FLOWER1;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundPumpkin2(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_BACKGROUND_PUMPKIN2;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        // Keys become diamond cubes and change the diamond counters. Every key on
                        // the board must be counted here, or the totals will not add up.
                        if (StageManager.GetInstance().BackgroundKey(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_DIAMOND_CUBE;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                            GetInstance().CurrentDiamondNum += 1;
                            _leftDiamondNum--;
						    Debug.Log("BACKGROUND_KEY ++");
                        }

                        // Keys under cloud chains leave the background as it is for now. The chain
                        // block further down reads it and then clears or muds it.
                        if (StageManager.GetInstance().BackgroundKeyCloudChain1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain1Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain1Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain1Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain1Mud4(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain2Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain2Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain2Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain2Mud4(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain3Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain3Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain3Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundKeyCloudChain3Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_DIAMOND_CUBE;
                            GetInstance().CurrentDiamondNum += 1;
                            _leftDiamondNum--;
                            Debug.Log("BACKGROUND_KEY ++");
                        }

                        if (StageManager.GetInstance().BackgroundHoneyPot1(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_BACKGROUND_HONEYPOT1;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundHoneyPot2(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_BACKGROUND_HONEYPOT2;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundHoneyPot3(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = GameController.TYPE_BACKGROUND_HONEYPOT3;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBlockEnemy3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy3Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy3Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy3Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy3Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_ENEMY3;
                        }

                        if (StageManager.GetInstance().BackgroundBlockEnemy2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy2Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy2Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy2Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy2Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_ENEMY2;
                        }

                        if (StageManager.GetInstance().BackgroundBlockEnemy1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy1Mud1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy1Mud2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy1Mud3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEnemy1Mud4(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_ENEMY1;
                        }

                        // Because || stops at the first true call, sniffCount holds the counter
                        // from the variant that matched.
                        if (StageManager.GetInstance().BackgroundBomb1(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb1Chain1(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb1Chain2(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb1Chain3(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb1Chain4(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb1Chain5(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            // The bomb type is recorded and the counter base is kept for the
                            // stage. Later bombs of the same kind overwrite the base.
                            randomType = TYPE_BACK_GROUND_1;
                            _stageBomb1Flag = true;
                            _stageBomb1CounterBase = sniffCount;
                        }

                        if (StageManager.GetInstance().BackgroundBomb2(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb2Chain1(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb2Chain2(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb2Chain3(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb2Chain4(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb2Chain5(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            randomType = TYPE_BACK_GROUND_2;
                            _stageBomb2Flag = true;
                            _stageBomb2CounterBase = sniffCount;
                        }

                        if (StageManager.GetInstance().BackgroundBomb3(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain1(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain2(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain3(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain4(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain5(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            randomType = TYPE_BACK_GROUND_3;
                            _stageBomb3Flag = true;
                            _stageBomb3CounterBase = sniffCount;
                        }

                        if (StageManager.GetInstance().BackgroundBomb5(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain1(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain2(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain3(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain4(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain5(_gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            randomType = TYPE_BACK_GROUND_5;
                            _stageBomb5Flag = true;
                            _stageBomb5CounterBase = sniffCount;
                        }

                        if (StageManager.GetInstance().BackgroundBlankFruitBug(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBugChain1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain4(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain5(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                        }

                        if (StageManager.GetInstance().BackgroundBugMud1(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                            StageManager.GetInstance().SetBackgroundMud1(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBugMud2(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                            StageManager.GetInstance().SetBackgroundMud2(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBugMud3(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                            StageManager.GetInstance().SetBackgroundMud3(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBugMud4(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = BabyBug.BABY_BUG_TYPE_NORMAL;
                            StageManager.GetInstance().SetBackgroundMud4(_gameInitIndexX, _gameInitIndexY);
                        }

                        #region mode bird

                        if (StageManager.GetInstance().IsGatherBird() 
                            && randomType == GameController.TYPE_BIRD_CUBE)
                        {
                            // In bird-gathering stages, a bird cube rolled at random is replaced
                            // by the stage's starting bird type.
                            randomType = StageManager.GetInstance().GetGatherBirtStartType();
                        }

                        if (StageManager.GetInstance().BackgroundFoamBlocksAll(
                            _gameInitIndexX, 
                            _gameInitIndexY) 
                            || StageManager.GetInstance().BackgroundWasher(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundSoap(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCandyBox(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCandyPot(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBall(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBallSpot(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundPiggy(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundUFO(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundHat(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundWindmill(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEggy(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundEggyPot(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            // These objects take their type from the layout. Their background is
                            // cleared right after, so the later checks no longer match them.
                            randomType = StageManager.GetInstance().
                                GetBackgroundBlockType(_gameInitIndexX, _gameInitIndexY);
                            StageManager.GetInstance().SetBackgroundBlank(_gameInitIndexX, _gameInitIndexY);
                        }

                        // Bowling cells keep their background here. The top/right part checks
                        // below still need to read it.
                        if (StageManager.GetInstance().BackgroundBowlingAll
                            (_gameInitIndexX,_gameInitIndexY
                            ))
                        {
                            randomType = StageManager.GetInstance().
                                GetBackgroundBlockType(_gameInitIndexX, _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundWindmill5(_gameInitIndexX, _gameInitIndexY))
                        {
                            randomType = TYPE_BACK_GROUND_WINDMILL5;
                        }

                        if (StageManager.GetInstance().BackgroundPanAll(_gameInitIndexX, _gameInitIndexY)
                        ||StageManager.GetInstance().BackgroundBearAll(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = StageManager.GetInstance().
                                GetBackgroundBlockType(_gameInitIndexX, _gameInitIndexY);
                            // All bear sizes share one cube type; the size is stored separately as
                            // BearMaxLevel further down.
                            if (randomType == GameController.TYPE_BACKGROUND_BEAR1
                                || randomType == GameController.TYPE_BACKGROUND_BEAR2
                                || randomType == GameController.TYPE_BACKGROUND_BEAR3
                                )
                            {
                                randomType = GameController.TYPE_BACKGROUND_BEAR;
                            }
                        }

                        #region cube 6

                        if (StageManager.GetInstance().BackgroundCube6Chain1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6Chain2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6Chain3(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6Chain4(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6Chain5(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6CloudChain1(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6CloudChain2(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundCube6CloudChain3(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            randomType = GameController.TYPE_BACKGROUND_CUBE_6;
                        }

#endregion

#endregion
                        cubeGameObject =
                            (GameObject) Instantiate(cubePrefab);

                        cubeGameObject.transform.parent = _gamePanel.transform;
                        cubeGameObject.transform.localScale = new Vector3(1, 1, 1);
                        // The position is set from the grid coordinate, and the cube then moves to
                        // that coordinate.
                        cubeGameObject.transform.localPosition =
                            GetCubePosition(_gameInitIndexX, _gameInitIndexY);

                        newCubeGameCube =
                            (GameCube)cubeGameObject.GetComponent(
                                typeof (GameCube));

                        #region musk 

                        // Parts of a multi-cell object point at the base cube to the left, below,
                        // or diagonally. The base has to be created earlier: either in an earlier
                        // row, which came in an earlier frame, or in an earlier column of this
                        // row. An object placed at row 0 or column 0 would have no base to point
                        // at.
                        if (StageManager.GetInstance().BackgroundPanTop(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBearTop(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBowlingTop(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.PanBaseCube
                                = cubesScriptReflection[_gameInitIndexX - 1, _gameInitIndexY];

                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundPanRight(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBearRight(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBowlingRight(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.PanBaseCube
                                = cubesScriptReflection[_gameInitIndexX, _gameInitIndexY - 1];

                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundPanTopRight(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBearTopRight(_gameInitIndexX, _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBowlingTopRight(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.PanBaseCube
                                = cubesScriptReflection[_gameInitIndexX - 1, _gameInitIndexY - 1];

                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        if (StageManager.GetInstance().BackgroundPan(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        if (StageManager.GetInstance().BackgroundBear(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.BearMaxLevel =
                                GameController.TYPE_MUSK_BEAR_NORMAL_MAX;
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        // Bear size variants add 10, 20 or 30 to the normal maximum level.
                        if (StageManager.GetInstance().BackgroundBear20(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.BearMaxLevel =
                                GameController.TYPE_MUSK_BEAR_NORMAL_MAX + 10;
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        if (StageManager.GetInstance().BackgroundBear30(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.BearMaxLevel =
                                GameController.TYPE_MUSK_BEAR_NORMAL_MAX + 20;
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        if (StageManager.GetInstance().BackgroundBear40(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.BearMaxLevel =
                                GameController.TYPE_MUSK_BEAR_NORMAL_MAX + 30;
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        if (StageManager.GetInstance().BackgroundWindmill5(_gameInitIndexX, _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.WindmillSecNum =
                                5;
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY
                            );
                        }

                        #endregion

                        if (StageManager.GetInstance().BackgroundBlockBlankTrappedFruit(_gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            // The first trapped fruit on the board fills slot 1. Every later one
                            // goes to slot 2, so a third would replace the second.
                            if (_trappedFruit1 == null)
                            {
                                _trappedFruit1 = cubeGameObject;
                                _trappedFruit1Type = randomType;
                                newCubeGameCube.TrappedType = GameCube.RECUSE_TYPE_BLANK;
                                newCubeGameCube.TargetTrappedCredit =
                                    StageManager.GetInstance().GetRescueCredit(1);
                            }
                            else
                            {
                                _trappedFruit2 = cubeGameObject;
                                _trappedFruit2Type = randomType;
                                newCubeGameCube.TrappedType = GameCube.RECUSE_TYPE_BLANK;
                                newCubeGameCube.TargetTrappedCredit =
                                    StageManager.GetInstance().GetRescueCredit(2);
                            }

                            newCubeGameCube.TrappedCredit = 0;
                            newCubeGameCube.Trapped = true;
                            // A trapped fruit of the bird start type is given type 1 instead.
                            if(randomType == StageManager.GetInstance().GetGatherBirtStartType())
                            {
                                randomType = 1;
                            }
                        }
                        else if (StageManager.GetInstance().
                            BackgroundBlockTrappedInMudFruit(_gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            if (_trappedFruit1 == null)
                            {
                                _trappedFruit1 = cubeGameObject;
                                _trappedFruit1Type = randomType;
                                newCubeGameCube.TrappedType = GameCube.RECUSE_TYPE_MUD;
                                newCubeGameCube.TargetTrappedCredit =
                                    StageManager.GetInstance().GetRescueCredit(1);
                            }
                            else
                            {
                                _trappedFruit2 = cubeGameObject;
                                _trappedFruit2Type = randomType;
                                newCubeGameCube.TrappedType = GameCube.RECUSE_TYPE_MUD;
                                newCubeGameCube.TargetTrappedCredit =
                                    StageManager.GetInstance().GetRescueCredit(2);
                            }

                            newCubeGameCube.TrappedCredit = 0;
                            newCubeGameCube.Trapped = true;
                            if (randomType == StageManager.GetInstance().GetGatherBirtStartType())
                            {
                                randomType = 1;
                            }
                        }

                        newCubeGameCube.SetGameCoordinate(_gameInitIndexX,
                                                          _gameInitIndexY);
                        // Type is set after the coordinate and the move start, and the birth
                        // notice after the type, so listeners see the final type.
                        newCubeGameCube.StartMove(1.0f);
                        newCubeGameCube.SetCubeType(randomType, false);

                        NotifyCubeBirth(
                            newCubeGameCube.gameObject, 
                            randomType, 
                            _gameInitIndexX, 
                            _gameInitIndexY);

                        #region chain

                        // Frame chains do not clear the background. The block/bug chain checks
                        // below can still match the same cell.
                        if (StageManager.GetInstance().
                            BackgroundFrameChain1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableChain1();
                        }
                        if (StageManager.GetInstance().
                            BackgroundFrameChain2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableChain2();
                        }
                        if (StageManager.GetInstance().
                            BackgroundFrameChain3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableChain3();
                        }
                        if (StageManager.GetInstance().
                            BackgroundFrameChain4(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableChain4();
                        }
                        if (StageManager.GetInstance().
                            BackgroundFrameChain5(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableChain5();
                        }


                        // Only the first matching chain kind in this else-if run applies. Its
                        // background is then cleared, so the standalone checks that follow do not
                        // match it again.
                        if (StageManager.GetInstance().BackgroundBlockChain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundBlockChain2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().BackgroundBugChain2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundBlockChain3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                            BackgroundBugChain3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundBlockChain4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                            BackgroundBugChain4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundBlockChain5(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundBugChain5(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundHoney(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainHoney();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundCloudChain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                            BackgroundKeyCloudChain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundCloudChain2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            ||
                            StageManager.GetInstance().
                             BackgroundKeyCloudChain2(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }
                        else if (StageManager.GetInstance().
                            BackgroundCloudChain3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            ||
                            StageManager.GetInstance().
                                BackgroundKeyCloudChain3(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        // Cube6 chains clear the background after applying the chain. The cube
                        // type itself was already fixed as TYPE_BACKGROUND_CUBE_6 above.
                        if (StageManager.GetInstance().BackgroundCube6Chain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6Chain2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6Chain3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6Chain4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6Chain5(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6CloudChain1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6CloudChain2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCube6CloudChain3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        // Mud variants keep the mud under the cell; only the covering layer is
                        // removed from the background.
                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain1Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain1Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain1Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain1Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain2Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain2Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain2Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain2Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain3Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain3Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain3Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundKeyCloudChain3Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain1Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain1Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain1Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain1Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud1();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain2Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain2Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain2Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain2Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud2();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain3Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain3Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain3Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundCloudChain3Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChainCloud3();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain1Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain1Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain1Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain1Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain2Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain2Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain2Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain2Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain3Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain3Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain3Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain3Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain4Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain4Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain4Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain4Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain5Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain5Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain5Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundChain5Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            )
                        {
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        #endregion

                        #region bomb and enemy
                        // Bomb counters are applied only after the cube exists. Both the plain and
                        // chained bomb checks set the counter from the layout.
                        if (StageManager.GetInstance().BackgroundBomb1(
                            _gameInitIndexX, 
                            _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBomb2(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBomb3(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().BackgroundBomb5(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        #endregion

                        if (StageManager.GetInstance().
                            BackgroundSpreadIce(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMuskSpreadIce();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        #region musk

                        if (StageManager.GetInstance().
                            BackgroundMusk1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundDMusk(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableDMusk();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk1Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk1();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk1Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk1();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk1Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk1();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk1Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk1();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk2Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk2();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk2Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk2();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk2Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk2();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk2Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk2();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk3Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk3();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk3Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk3();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk3Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk3();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundMusk3Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableMusk3();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundDMuskMud1(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableDMusk();
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundDMuskMud2(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableDMusk();
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundDMuskMud3(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableDMusk();
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundDMuskMud4(
                            _gameInitIndexX,
                            _gameInitIndexY))
                        {
                            newCubeGameCube.EnableDMusk();
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        // The enemy type was already chosen above; these steps only leave the mud
                        // level behind in the background.
                        if (StageManager.GetInstance().
                            BackgroundEnemy1Mud1(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy2Mud1(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy3Mud1(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            StageManager.GetInstance().SetBackgroundMud1(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundEnemy1Mud2(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy2Mud2(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy3Mud2(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            StageManager.GetInstance().SetBackgroundMud2(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundEnemy1Mud3(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy2Mud3(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy3Mud3(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            StageManager.GetInstance().SetBackgroundMud3(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundEnemy1Mud4(
                            _gameInitIndexX,
                            _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy2Mud4(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            || StageManager.GetInstance().
                                BackgroundEnemy3Mud4(
                                _gameInitIndexX,
                                _gameInitIndexY)
                            )
                        {
                            StageManager.GetInstance().SetBackgroundMud4(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundBomb1Chain1(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb2Chain1(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb3Chain1(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb5Chain1(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            newCubeGameCube.EnableChain1();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundBomb1Chain2(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb2Chain2(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb3Chain2(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb5Chain2(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            newCubeGameCube.EnableChain2();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundBomb1Chain3(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb2Chain3(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb3Chain3(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb5Chain3(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            newCubeGameCube.EnableChain3();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundBomb1Chain4(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            || 
                                StageManager.GetInstance().BackgroundBomb2Chain4(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb3Chain4(
                            _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().BackgroundBomb5Chain4(
                            _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            newCubeGameCube.EnableChain4();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        if (StageManager.GetInstance().
                            BackgroundBomb1Chain5(
                            _gameInitIndexX,
                            _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb2Chain5(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb3Chain5(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            || StageManager.GetInstance().
                                BackgroundBomb5Chain5(
                                _gameInitIndexX, _gameInitIndexY, out sniffCount)
                            )
                        {
                            newCubeGameCube.SetBombCounter(sniffCount);
                            newCubeGameCube.EnableChain5();
                            StageManager.GetInstance().SetBackgroundBlank(
                                _gameInitIndexX,
                                _gameInitIndexY);
                        }

                        #endregion

                        allCubes.Add(cubeGameObject);
                        NotifyCubeBirth(cubeGameObject, randomType, _gameInitIndexX, _gameInitIndexY);
                    }
                    else if (StageManager.GetInstance().
                        BackgroundBlockBlankNoCube(_gameInitIndexX, _gameInitIndexY)
                        || StageManager.GetInstance().BackgroundBlankNoCubeMud1(_gameInitIndexX, _gameInitIndexY)
                        || StageManager.GetInstance().BackgroundBlankNoCubeMud2(_gameInitIndexX, _gameInitIndexY)
                        || StageManager.GetInstance().BackgroundBlankNoCubeMud3(_gameInitIndexX, _gameInitIndexY)
                        || StageManager.GetInstance().BackgroundBlankNoCubeMud4(_gameInitIndexX, _gameInitIndexY)
                    )
                    {
                        // Marked 0 in _data so later passes treat the cell as holding no cube.
                        _data[_gameInitIndexX, _gameInitIndexY] = 0;
                    }

                    _gameInitIndexY++;
                    // Wrap to the next row after the last column. The loop runs colum times, so
                    // each frame ends on the first cell of the next row.
                    if (_gameInitIndexY >= colum)
                    {
                        _gameInitIndexY = 0;
                        _gameInitIndexX++;
                    }

                    // Once the last row is placed, the board becomes ready. Frame colors, top
                    // banner, post-init and power tips all run exactly once.
                    if (_gameInitIndexX >= row)
                    {
                        ToState(STATE_READY);
                        UpdateGameFrameColors();

                        GameTopBannerView.GetInstance().ShowWindow();

                        GamePostInit();

                        UpdateAllCubesPowerTips();
                    }

               
                }
            }
            _gameInitFrameIndex++;
        }

        #endregion

        #region pending birth cube queue

        // Queued new pieces are released one per frame, so pieces appear in sequence rather than
        // all at once.
        if(birthQueue != null && birthQueue.Count > 0)
        {
            Debug.Log("birthQueueIndex=" + birthQueueIndex);
            ++birthQueueIndex;
            if(birthQueueIndex % 1 == 0)
            {
                birthOneCubeDo((int)birthQueue.Dequeue());
            }
        }

        #endregion

        if (bDebugLog)
        {
            Debug.Log("GameEngine  Update   leave  normal");
        }
}
}
