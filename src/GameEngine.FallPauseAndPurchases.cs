/*
 * Keeps the puzzle grid filled and tracks where every tile is, and also handles pause, resume,
 * teardown, purchase records and store prices. When a cell empties, FallOneLevel picks one tile to
 * move into it: a straight fall, a route through a stage frame link, or a diagonal slide. It then
 * calls itself on the cell that tile left, so the hole climbs the column until a new tile is
 * spawned at the top. Two grids hold the board. cubesTypeReflection and cubesScriptReflection are
 * kept current by the Notify methods, and _data and _cubeData are cleared as tiles leave a cell.
 * Purchase totals live in PlayerPrefs, and store prices come from a pipe-separated string.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Returns true when nothing above (xCo,yCo) can fall straight into it, so the cell can only be
    /// filled by a diagonal slide. It scans upward from xCo+1 (a higher x is higher on the board)
    /// until the first wall or fixed cube, or the top row. Any cube, feeding frame link or slide
    /// source found on the way gives false. Example: with row=9 and xCo=3, empty cells 4 and 5 and
    /// a wall at 6 return true at i=6. A cube at 5 returns false at i=5. Out-of-range coordinates
    /// return false.
    /// </summary>
    private bool DoNotHaveCubesAbove(int xCo, int yCo)
    {
        var flag = false;
        if (flag)
        {
            Debug.Log("DoNotHaveCubesAbove   enter [" + xCo + "," + yCo + "]");
        }
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }
        int num;
        int num2;
        // If the stage maps the cell above to another position through a frame link, and a
        // fallable cube sits there, that cube will drop into this cell, so the column is not
        // treated as empty.
        if (StageManager.GetInstance().BackgroundFrameVolumOut(xCo + 1, yCo, out num, out num2) && IsFallableCube(num, num2))
        {
            return false;
        }
        // A wall or fixed cube in the cell itself means there is no hole to fill, so it returns
        // false rather than asking for a slide.
        if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) || IsCubeFixed(xCo, yCo))
        {
            if (flag)
            {
                Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");
            }
            return false;
        }
        if (HaveCubeWithTargetExChained(xCo, yCo))
        {
            if (flag)
            {
                Debug.Log("DoNotHaveCubesAbove  FALSE  HaveCubeWithTarget");
            }
            return false;
        }
        // Each step upward checks in this order: an occupied cell, then a frame link one cell
        // higher, then a wall that seals the column, then a slide source.
        for (var i = xCo + 1; i < row; i++)
        {
            if (HaveCubeWithTargetExChained(i, yCo))
            {
                if (flag)
                {
                    Debug.Log("DoNotHaveCubesAbove  HaveCubeWithTarget [" + i + "," + yCo + "]");
                }
                return false;
            }
            if (StageManager.GetInstance().BackgroundFrameVolumOut(i + 1, yCo, out num, out num2) && IsFallableCube(num, num2))
            {
                return false;
            }
            // A wall or fixed cube reached before any cube seals the column from above, so nothing
            // can fall in straight.
            if (StageManager.GetInstance().BackgroundBlockWall(i, yCo) || IsCubeFixed(i, yCo))
            {
                return true;
            }
            // A cell above that a neighbour can slide into will be filled and then fall, so the
            // column is not empty.
            if (CanSlideFromLeft(i, yCo) || CanSlideFromRight(i, yCo))
            {
                if (flag)
                {
                    Debug.Log("DoNotHaveCubesAbove  FALSE  CanSlideFromLeft or right");
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Clears a cell in the reflection grids when its cube is destroyed. The indices are not
    /// range-checked, so callers must pass in-range coordinates.
    /// </summary>
    public void NotifyDestroyCubes(int xCo, int yCo, GameObject cube)
    {
        var flag = false;
        if (xCo == 0 && yCo == 1)
        {
            flag = false;
        }
        if (xCo == 0 && yCo == 6)
        {
            flag = false;
        }
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyDestroyCubes  [",
                xCo,
                ",",
                yCo,
                "]   enter  cubesTypeReflection[xCo,yCo]=",
                cubesTypeReflection[xCo, yCo]
            }));
        }
        // The entry is cleared only if the cell still records this same GameObject. A late notice
        // from a cube that another cube has already replaced then leaves the newcomer in place.
        // The type test runs first so an empty cell's script entry is never read.
        if (cubesTypeReflection[xCo, yCo] > 0 && cube.Equals(cubesScriptReflection[xCo, yCo].gameObject))
        {
            if (flag)
            {
                Debug.Log(string.Concat(new object[]
                {
                    "NotifyDestroyCubes  [",
                    xCo,
                    ",",
                    yCo,
                    "] set to null"
                }));
            }
            cubesTypeReflection[xCo, yCo] = 0;
            cubesScriptReflection[xCo, yCo] = null;
        }
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyDestroyCubes  [",
                xCo,
                ",",
                yCo,
                "]   leave  cubesTypeReflection[xCo,yCo]=",
                cubesTypeReflection[xCo, yCo]
            }));
        }
    }

    /// <summary>
    /// Records a new cube in both reflection grids and overwrites whatever the cell held. The
    /// script entry is the cube's GameCube component, so later readers such as IsDiamondCube can
    /// take the cube's own coordinates from it.
    /// </summary>
    public void NotifyCubeBirth(GameObject cube, int cubeType, int xCo, int yCo)
    {
        var flag = false;
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyCubeBirth  [",
                xCo,
                ",",
                yCo,
                "] set to cube  row=",
                row
            }));
        }
        cubesTypeReflection[xCo, yCo] = cubeType;
        cubesScriptReflection[xCo, yCo] = (cube.GetComponent(typeof(GameCube)) as GameCube);
    }

    /// <summary>
    /// Moves a cube's entry in the reflection grids from (lastX,lastY) to (xCo,yCo). Negative last
    /// coordinates mean the cube had no previous cell, and then only the write is done.
    /// </summary>
    public void NotifyMoveCubes(int lastX, int lastY, GameObject cube, int cubeType, int xCo, int yCo)
    {
        var flag = false;
        if (xCo == 0 && yCo == 1)
        {
            flag = false;
        }
        if (xCo == 0 && yCo == 6)
        {
            flag = false;
        }
        // The old cell is cleared only if it still holds this cube. It is cleared before the new
        // cell is written, so a move onto the same cell leaves the entry set.
        if (lastX >= 0 && lastY >= 0 && cubesTypeReflection[lastX, lastY] > 0 && cube.Equals(cubesScriptReflection[lastX, lastY].gameObject))
        {
            if (flag)
            {
                Debug.Log(string.Concat(new object[]
                {
                    "NotifyMoveCubes  [",
                    lastX,
                    ",",
                    lastY,
                    "] set to null"
                }));
            }
            cubesTypeReflection[lastX, lastY] = 0;
            cubesScriptReflection[lastX, lastY] = null;
        }
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyMoveCubes  [",
                xCo,
                ",",
                yCo,
                "] set to cube"
            }));
        }
        cubesTypeReflection[xCo, yCo] = cubeType;
        cubesScriptReflection[xCo, yCo] = (cube.GetComponent(typeof(GameCube)) as GameCube);
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyMoveCubes  leave  [",
                xCo,
                ",",
                yCo,
                "]  cubesTypeReflection[xCo,yCo]=",
                cubesTypeReflection[xCo, yCo]
            }));
        }
    }

    /// <summary>
    /// Changes only the recorded type. The script reference stays, because the same GameCube now
    /// shows a different type.
    /// </summary>
    public void NotifyCubeTypeChange(int xCo, int yCo, GameObject cube, int cubeType)
    {
        var flag = false;
        if (xCo == 0 && yCo == 1)
        {
            flag = false;
        }
        if (xCo == 0 && yCo == 6)
        {
            flag = false;
        }
        if (flag)
        {
            Debug.Log(string.Concat(new object[]
            {
                "NotifyCubeTypeChange  [",
                xCo,
                ",",
                yCo,
                "] set to cube"
            }));
        }
        cubesTypeReflection[xCo, yCo] = cubeType;
    }

    /// <summary>
    /// Reads the _cubeData grid, not the reflection grids. It returns null for out-of-range
    /// coordinates or an empty cell.
    /// </summary>
    public GameCube GetCubeScriptWithTarget(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return null;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return null;
        }
        if (_cubeData[xCo, yCo] == null)
        {
            return null;
        }
        var gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        return gameCube;
    }

    /// <summary>
    /// Has the same body as GetCubeScriptWithTarget. It returns the GameCube in _cubeData at the
    /// cell, or null when the cell is out of range or empty.
    /// </summary>
    public GameCube ResetRotateCubeScriptWithTarget(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return null;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return null;
        }
        if (_cubeData[xCo, yCo] == null)
        {
            return null;
        }
        var gameCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        return gameCube;
    }

    /// <summary>
    /// True when the cell holds a cube that may be taken as a slide source. The cube must be in
    /// range, present in _cubeData, not moving, not being destroyed and not fixed.
    /// </summary>
    private bool CubeValid(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }
        if (_cubeData[xCo, yCo] == null)
        {
            return false;
        }
        var component = _cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        var cubes = (GameCube)component;
        if (cubes.IsMoving() || cubes.IsDestroying())
        {
            return false;
        }
        if (cubes.IsFixedCube())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True for a resting cube of type 64 in the reflection grids. The lower row bound is
    /// _currentWindowStartRow rather than 0, so rows below the current window never count.
    /// </summary>
    private bool IsDiamondCube(int xCo, int yCo)
    {
        if (xCo < _currentWindowStartRow || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }
        if (cubesTypeReflection[xCo, yCo] <= 0)
        {
            return false;
        }
        var gameCube = cubesScriptReflection[xCo, yCo];
        // A cube whose own coordinates differ from the cell is a stale entry left behind by a
        // move, so it is skipped.
        if (gameCube.GetCOX() != xCo || gameCube.GetCOY() != yCo)
        {
            return false;
        }
        if (gameCube.IsMoving())
        {
            return false;
        }
        if (gameCube.GetCubeType() == 64)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fills the empty cell (xCo,yCo) by choosing one cube to move into it, then calls itself on
    /// the cell that cube left. The order of choice is: a type-64 cube at the upper right, then at
    /// the upper left; a cube routed through a frame link; a random diagonal slide when nothing can
    /// fall straight; otherwise every cube in the column above falls. If no cube is chosen, the
    /// hole has reached the top and a new cube may be spawned there. flag marks that a wall was
    /// found, num is that wall's row, and flag2 stops spawning.
    /// </summary>
    public void FallOneLevel(int xCo, int yCo)
    {
        var flag = false;
        var flag2 = false;
        var num = 0;
        var flag3 = false;
        if (flag3)
        {
            Debug.Log("FallOneLevel  enter  [" + xCo + "," + yCo + "]");
        }
        GameCube gameCube = null;
        // Rows below the current window are never refilled.
        if (xCo < _currentWindowStartRow)
        {
            return;
        }
        var toppestRow = GetToppestRow();
        int i;
        // Scans from xCo to the top. It keeps the first wall or fixed cell in num and sets flag2
        // if any such cell lies at or below the toppest row. Example: with toppestRow=8 and a wall
        // at 5, num=5 and flag2 is true, so no new cube is spawned in this column when slides are
        // enabled. With no wall, num stays 0.
        for (i = xCo; i < row; i++)
        {
            if (flag)
            {
                if (StageManager.GetInstance().BackgroundBlockWall(i, yCo) || IsCubeFixed(i, yCo))
                {
                    if (i <= toppestRow)
                    {
                        flag2 = true;
                    }
                }
            }
            else if (StageManager.GetInstance().BackgroundBlockWall(i, yCo) || IsCubeFixed(i, yCo))
            {
                flag = true;
                num = i;
                if (i <= toppestRow)
                {
                    flag2 = true;
                }
                if (flag3)
                {
                    Debug.Log("FallOneLevel   find wall  [i=" + i + ",y=" + yCo + "]");
                }
            }
        }
        if (flag3)
        {
            Debug.Log("FallOneLevel   DoNotHaveCubesAbove(xCo,yCo)=" + DoNotHaveCubesAbove(xCo, yCo));
        }
        // flag4 marks that a mover was chosen. num2,num3 are its source cell and num4,num5 its
        // destination, both used by the common move step further down.
        var flag4 = false;
        var num2 = 0;
        var num3 = 0;
        var num4 = 0;
        var num5 = 0;
        // A type-64 cube diagonally above is taken first, ahead of any straight fall, but only if
        // it is not chained.
        if (IsDiamondCube(xCo + 1, yCo + 1) && !IsCubeChained(xCo + 1, yCo + 1))
        {
            gameCube = cubesScriptReflection[xCo + 1, yCo + 1];
            flag4 = true;
            num2 = xCo + 1;
            num3 = yCo + 1;
            num4 = xCo;
            num5 = yCo;
        }
        else if (IsDiamondCube(xCo + 1, yCo - 1) && !IsCubeChained(xCo + 1, yCo - 1))
        {
            gameCube = cubesScriptReflection[xCo + 1, yCo - 1];
            flag4 = true;
            num2 = xCo + 1;
            num3 = yCo - 1;
            num4 = xCo;
            num5 = yCo;
        }
        else
        {
            int num6;
            int num7;
            // A cube at the linked frame position moves into this cell. Its _data and _cubeData
            // slots are cleared before it moves. The animation starts half a tile below its source
            // and ends half a tile above the destination. The call then recurses on the source and
            // returns, which skips the common move step.
            if (StageManager.GetInstance().BackgroundFrameVolumOut(xCo + 1, yCo, out num6, out num7) && IsFallableCube(num6, num7))
            {
                if (flag3)
                {
                    Debug.Log(string.Concat(new object[]
                    {
                        "Volum Out [",
                        xCo,
                        ",",
                        yCo,
                        "].pos = [",
                        num6,
                        ",",
                        num7,
                        "]"
                    }));
                }
                gameCube = cubesScriptReflection[num6, num7];
                flag4 = true;
                num2 = num6;
                num3 = num7;
                num4 = xCo;
                num5 = yCo;
                _data[num6, num7] = 0;
                _cubeData[num6, num7] = null;
                gameCube.SetGameCoordinate(num4, num5);
                var cubePosition = GetCubePosition(num6, num7);
                var cubePosition2 = GetCubePosition(num4, num5);
                gameCube.StartMoveVolution(4, new Vector3(cubePosition.x, cubePosition.y - tileHeight / 2f, cubePosition.z), new Vector3(cubePosition2.x, cubePosition2.y + tileHeight / 2f, cubePosition2.z));
                FallOneLevel(num2, num3);
                return;
            }
            // Slides are tried only outside state 1, only when slideFlag is set, and only when
            // nothing above can fall straight. Random.Range(1,3) on ints returns 1 or 2, so each
            // diagonal is tried first half of the time.
            if (!InState(1) && slideFlag && DoNotHaveCubesAbove(xCo, yCo))
            {
                if (flag3)
                {
                    Debug.Log("FallOneLevel   Check slide");
                }
                var num8 = xCo;
                var num9 = yCo;
                bool flag5;
                if (Random.Range(1, 3) == 1)
                {
                    flag5 = true;
                }
                else
                {
                    flag5 = false;
                }
                // This branch tries the upper-left diagonal (y-1) first and the upper-right
                // second. The branch below uses the opposite order. If neither is valid, flag4
                // stays false and the code goes on to spawning.
                if (flag5)
                {
                    if (CubeValid(num8 + 1, num9 - 1))
                    {
                        gameCube = (_cubeData[num8 + 1, num9 - 1].GetComponent(typeof(GameCube)) as GameCube);
                        flag4 = true;
                        num2 = gameCube.GetCOX();
                        num3 = gameCube.GetCOY();
                        num4 = num8;
                        num5 = num9;
                        if (flag3)
                        {
                            Debug.Log(string.Concat(new string[]
                            {
                                "Slide from [",
                                (num8 + 1).ToString(),
                                ",",
                                (num9 - 1).ToString(),
                                "] to [",
                                num8.ToString(),
                                ",",
                                num9.ToString(),
                                "]"
                            }));
                        }
                    }
                    else if (CubeValid(num8 + 1, num9 + 1))
                    {
                        gameCube = (_cubeData[num8 + 1, num9 + 1].GetComponent(typeof(GameCube)) as GameCube);
                        flag4 = true;
                        num2 = gameCube.GetCOX();
                        num3 = gameCube.GetCOY();
                        num4 = num8;
                        num5 = num9;
                        if (flag3)
                        {
                            Debug.Log(string.Concat(new string[]
                            {
                                "Slide from [",
                                (num8 + 1).ToString(),
                                ",",
                                (num9 + 1).ToString(),
                                "] to [",
                                num8.ToString(),
                                ",",
                                num9.ToString(),
                                "]"
                            }));
                        }
                    }
                    else if (flag3)
                    {
                        Debug.Log("FallOneLevel   NO valid cube");
                    }
                }
                else if (CubeValid(num8 + 1, num9 + 1))
                {
                    gameCube = (_cubeData[num8 + 1, num9 + 1].GetComponent(typeof(GameCube)) as GameCube);
                    flag4 = true;
                    num2 = gameCube.GetCOX();
                    num3 = gameCube.GetCOY();
                    num4 = num8;
                    num5 = num9;
                    if (flag3)
                    {
                        Debug.Log(string.Concat(new string[]
                        {
                            "Slide from [",
                            (num8 + 1).ToString(),
                            ",",
                            (num9 + 1).ToString(),
                            "] to [",
                            num8.ToString(),
                            ",",
                            num9.ToString(),
                            "]"
                        }));
                    }
                }
                else if (CubeValid(num8 + 1, num9 - 1))
                {
                    gameCube = (_cubeData[num8 + 1, num9 - 1].GetComponent(typeof(GameCube)) as GameCube);
                    flag4 = true;
                    num2 = gameCube.GetCOX();
                    num3 = gameCube.GetCOY();
                    num4 = num8;
                    num5 = num9;
                    if (flag3)
                    {
                        Debug.Log(string.Concat(new string[]
                        {
                            "Slide from [",
                            (num8 + 1).ToString(),
                            ",",
                            (num9 - 1).ToString(),
                            "] to [",
                            num8.ToString(),
                            ",",
                            num9.ToString(),
                            "]"
                        }));
                    }
                }
                else if (flag3)
                {
                    Debug.Log("FallOneLevel   NO valid cube 1");
                }
            }
            else
            {
                // Straight fall, walking up the column. Each occupied cell's cube drops one level,
                // so when an empty cell j is reached the gap has moved to j-1. Example: with
                // xCo=2, cubes at 3 and 4 and cell 5 empty, the cubes go to 2 and 3, and a frame
                // link at 5 fills cell 4.
                for (var j = xCo + 1; j < row; j++)
                {
                    if (cubesTypeReflection[j, yCo] <= 0 || cubesScriptReflection[j, yCo] == null)
                    {
                        // A frame link counts only at or below the wall row num. When no wall was
                        // found, num is 0 and j is at least 1, so this never applies.
                        if (j <= num && StageManager.GetInstance().BackgroundFrameVolumOut(j, yCo, out num6, out num7) && IsFallableCube(num6, num7))
                        {
                            if (flag3)
                            {
                                Debug.Log(string.Concat(new object[]
                                {
                                    "Volum Out EXX [",
                                    j,
                                    ",",
                                    yCo,
                                    "].pos = [",
                                    num6,
                                    ",",
                                    num7,
                                    "]"
                                }));
                            }
                            gameCube = cubesScriptReflection[num6, num7];
                            num2 = num6;
                            num3 = num7;
                            num4 = j - 1;
                            num5 = yCo;
                            _data[num6, num7] = 0;
                            _cubeData[num6, num7] = null;
                            gameCube.SetGameCoordinate(num4, num5);
                            var cubePosition3 = GetCubePosition(num6, num7);
                            var cubePosition4 = GetCubePosition(num4, num5);
                            gameCube.StartMoveVolution(4, new Vector3(cubePosition3.x, cubePosition3.y - tileHeight / 2f, cubePosition3.z), new Vector3(cubePosition4.x, cubePosition4.y + tileHeight / 2f, cubePosition4.z));
                            FallOneLevel(num2, num3);
                            return;
                        }
                    }
                    else
                    {
                        var gameCube2 = cubesScriptReflection[j, yCo];
                        // Only entries whose cube really sits in this column above xCo are moved,
                        // which skips stale reflections. Fixed cubes keep their place.
                        if (gameCube2.GetCOY() == yCo && gameCube2.GetCOX() > xCo && gameCube2.GetCOX() < row)
                        {
                            if (gameCube2.IsFixedCube())
                            {
                                continue;
                            }
                            // With slides off, the cube leaves its cell and falls 1 plus the
                            // number of consecutive cells below for which IsEmptyCube is false,
                            // stopping at row 0. Example: a cube at 5 with IsEmptyCube false at 4
                            // and 3 and true at 2 falls 3 levels.
                            if (!slideFlag)
                            {
                                _data[gameCube2.GetCOX(), gameCube2.GetCOY()] = 0;
                                _cubeData[gameCube2.GetCOX(), gameCube2.GetCOY()] = null;
                                var num10 = 1;
                                var num11 = gameCube2.GetCOX() - 1;
                                while (num11 >= 0 && !IsEmptyCube(num11, gameCube2.GetCOY()))
                                {
                                    num11--;
                                    num10++;
                                }
                                gameCube2.FallNLevel(num10);
                            }
                            else if (flag)
                            {
                                if (gameCube2.GetCOX() <= num && !gameCube2.IsChained() && !gameCube2.IsMusked())
                                {
                                    var num8 = gameCube2.GetCOX();
                                    var num9 = gameCube2.GetCOY();
                                    _data[gameCube2.GetCOX(), gameCube2.GetCOY()] = 0;
                                    _cubeData[gameCube2.GetCOX(), gameCube2.GetCOY()] = null;
                                    gameCube2.FallOneLevel();
                                    gameCube2.StartMove(1f);
                                    if (StageManager.GetInstance().BackgroundBlockWall(num8 + 1, num9) || IsCubeFixed(num8 + 1, num9) || DoNotHaveCubesAbove(num8, num9))
                                    {
                                        bool flag5;
                                        if (Random.Range(1, 3) == 1)
                                        {
                                            flag5 = true;
                                        }
                                        else
                                        {
                                            flag5 = false;
                                        }
                                        if (flag5)
                                        {
                                            if (CubeValid(num8 + 1, num9 - 1))
                                            {
                                                gameCube = (_cubeData[num8 + 1, num9 - 1].GetComponent(typeof(GameCube)) as GameCube);
                                                flag4 = true;
                                                num2 = gameCube.GetCOX();
                                                num3 = gameCube.GetCOY();
                                                num4 = num8;
                                                num5 = num9;
                                                if (flag3)
                                                {
                                                    Debug.Log(string.Concat(new string[]
                                                    {
                                                        "Slide from [",
                                                        (num8 + 1).ToString(),
                                                        ",",
                                                        (num9 - 1).ToString(),
                                                        "] to [",
                                                        num8.ToString(),
                                                        ",",
                                                        num9.ToString(),
                                                        "]"
                                                    }));
                                                }
                                            }
                                            else if (CubeValid(num8 + 1, num9 + 1))
                                            {
                                                gameCube = (_cubeData[num8 + 1, num9 + 1].GetComponent(typeof(GameCube)) as GameCube);
                                                flag4 = true;
                                                num2 = gameCube.GetCOX();
                                                num3 = gameCube.GetCOY();
                                                num4 = num8;
                                                num5 = num9;
                                                if (flag3)
                                                {
                                                    Debug.Log(string.Concat(new string[]
                                                    {
                                                        "Slide from [",
                                                        (num8 + 1).ToString(),
                                                        ",",
                                                        (num9 + 1).ToString(),
                                                        "] to [",
                                                        num8.ToString(),
                                                        ",",
                                                        num9.ToString(),
                                                        "]"
                                                    }));
                                                }
                                            }
                                        }
                                        else if (CubeValid(num8 + 1, num9 + 1))
                                        {
                                            gameCube = (_cubeData[num8 + 1, num9 + 1].GetComponent(typeof(GameCube)) as GameCube);
                                            flag4 = true;
                                            num2 = gameCube.GetCOX();
                                            num3 = gameCube.GetCOY();
                                            num4 = num8;
                                            num5 = num9;
                                            if (flag3)
                                            {
                                                Debug.Log(string.Concat(new string[]
                                                {
                                                    "Slide from [",
                                                    (num8 + 1).ToString(),
                                                    ",",
                                                    (num9 + 1).ToString(),
                                                    "] to [",
                                                    num8.ToString(),
                                                    ",",
                                                    num9.ToString(),
                                                    "]"
                                                }));
                                            }
                                        }
                                        else if (CubeValid(num8 + 1, num9 - 1))
                                        {
                                            gameCube = (_cubeData[num8 + 1, num9 - 1].GetComponent(typeof(GameCube)) as GameCube);
                                            flag4 = true;
                                            num2 = gameCube.GetCOX();
                                            num3 = gameCube.GetCOY();
                                            num4 = num8;
                                            num5 = num9;
                                            if (flag3)
                                            {
                                                Debug.Log(string.Concat(new string[]
                                                {
                                                    "Slide from [",
                                                    (num8 + 1).ToString(),
                                                    ",",
                                                    (num9 - 1).ToString(),
                                                    "] to [",
                                                    num8.ToString(),
                                                    ",",
                                                    num9.ToString(),
                                                    "]"
                                                }));
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no wall in the column, every non-fixed cube above falls one
                                // level.
                                _data[gameCube2.GetCOX(), gameCube2.GetCOY()] = 0;
                                _cubeData[gameCube2.GetCOX(), gameCube2.GetCOY()] = null;
                                gameCube2.FallOneLevel();
                                gameCube2.StartMove(1f);
                            }
                        }
                    }
                }
            }
        }
        // Moves the chosen cube. Its source slots are cleared only if they still hold this cube,
        // because the column scan may already have moved or replaced it. The call then recurses on
        // the vacated cell and returns, so no cube is spawned in this call.
        if (flag4)
        {
            gameCube.SetGameCoordinate(num4, num5);
            gameCube.StartMove(1f);
            if (_cubeData[num2, num3] != null && _cubeData[num2, num3].Equals(gameCube.gameObject))
            {
                _cubeData[num2, num3] = null;
                _data[num2, num3] = 0;
            }
            FallOneLevel(num2, num3);
            return;
        }
        if (flag3)
        {
            Debug.Log("FallOneLevel   noBirth=" + flag2);
        }
        // With slides off, a cube is always spawned. The row is found by counting blocked cells
        // down from the top: with row=9 and the top two cells walls, the count is 2 and the cube
        // spawns at row 6, but only if that cell is empty.
        if (!slideFlag)
        {
            var num12 = 0;
            for (var k = row - 1; k >= 0; k--)
            {
                if (StageManager.GetInstance().BackgroundBlockWall(k, yCo) || IsCubeFixed(k, yCo))
                {
                    num12++;
                    continue;
                }
                break;
            }
            if (flag3)
            {
                Debug.Log("FallOneLevel   count=" + num12);
                Debug.Log("FallOneLevel   HaveCubeWithTarget=" + HaveCubeWithTarget(row - 1 - num12, yCo));
            }
            if (!HaveCubeWithTarget(row - 1 - num12, yCo))
            {
                var num13 = GenerateRandomType(row - 1 - num12, yCo);
                var gameObject2 = Object.Instantiate(cubePrefab);
                gameObject2.transform.parent = _gamePanel.transform;
                gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
                var cubePosYWithTarget = GetCubePosYWithTarget(row - 1 - num12 - 1, yCo);
                if (cubePosYWithTarget > 0f)
                {
                    // The x value is the column centre, so yCo=2 and tileWidth=80 give 200. If the
                    // cell below the spawn row reports a positive y, the cube starts one tile plus
                    // 100 above it. Otherwise it starts 100 above the board's top edge, so row=9
                    // and tileHeight=80 give 760. StartMove then brings it down.
                    gameObject2.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2f, cubePosYWithTarget + tileHeight + 100f, 0f);
                }
                else
                {
                    gameObject2.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2f, row * tileHeight + tileHeight / 2f + 100f, 0f);
                }
                var gameCube3 = (gameObject2.GetComponent(typeof(GameCube)) as GameCube);
                gameCube3.SetGameCoordinate(row - 1 - num12, yCo);
                gameCube3.StartMove(1f);
                gameCube3.SetCubeType(num13, false);
                // The cube must be registered in the falling list, in allCubes and in the
                // reflection grids. Without NotifyCubeBirth, later fall checks would see its cell
                // as empty.
                AddFalling(gameObject2);
                allCubes.Add(gameObject2);
                NotifyCubeBirth(gameObject2, num13, row - 1 - num12, yCo);
                if (flag3)
                {
                    Debug.Log(string.Concat(new object[]
                    {
                        "FallOneLevel  birth a cubebbbbbbb  [x=",
                        row - 1 - num12,
                        ",y=",
                        yCo,
                        "]    "
                    }));
                }
            }
        }
        else if (!flag2)
        {
            var num14 = 0;
            for (var l = row - 1; l >= 0; l--)
            {
                if (StageManager.GetInstance().BackgroundBlockWall(l, yCo) || IsCubeFixed(l, yCo))
                {
                    num14++;
                    continue;
                }
                break;
            }
            if (flag3)
            {
                Debug.Log("FallOneLevel   count=" + num14);
                Debug.Log("FallOneLevel   HaveCubeWithTarget=" + HaveCubeWithTarget(row - 1 - num14, yCo));
            }
            if (GetInstance().CanTouchToppestRow(yCo) && !HaveCubeWithTarget(row - 1 - num14, yCo))
            {
                var num15 = GenerateRandomType(row - 1 - num14, yCo);
                var gameObject3 = Object.Instantiate(cubePrefab);
                gameObject3.transform.parent = _gamePanel.transform;
                gameObject3.transform.localScale = new Vector3(1f, 1f, 1f);
                var cubePosYWithTarget2 = GetCubePosYWithTarget(row - 1 - num14 - 1, yCo);
                if (cubePosYWithTarget2 > 0f)
                {
                    gameObject3.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2f, cubePosYWithTarget2 + tileHeight + 100f, 0f);
                }
                else
                {
                    gameObject3.transform.localPosition = new Vector3((yCo + 1) * tileWidth - tileWidth / 2f, row * tileHeight + tileHeight / 2f + 100f, 0f);
                }
                var gameCube4 = (gameObject3.GetComponent(typeof(GameCube)) as GameCube);
                gameCube4.SetGameCoordinate(row - 1 - num14, yCo);
                gameCube4.StartMove(1f);
                gameCube4.SetCubeType(num15, false);
                // Each of the four listed types takes its counter from its own stage base.
                // Random.Range on ints excludes the upper bound. A base below 5 gives 2 up to
                // base+2, so base 3 gives 2..5. A base of 5 or more gives base-3 up to base+2, so
                // base 7 gives 4..9. The lower branch keeps the counter at 2 or more.
                if (num15 == 111)
                {
                    if (_stageBomb1CounterBase < 5)
                    {
                        gameCube4.SetBombCounter(Random.Range(2, _stageBomb1CounterBase + 3));
                    }
                    else
                    {
                        gameCube4.SetBombCounter(Random.Range(_stageBomb1CounterBase - 3, _stageBomb1CounterBase + 3));
                    }
                }
                else if (num15 == 136)
                {
                    if (_stageBomb2CounterBase < 5)
                    {
                        gameCube4.SetBombCounter(Random.Range(2, _stageBomb2CounterBase + 3));
                    }
                    else
                    {
                        gameCube4.SetBombCounter(Random.Range(_stageBomb2CounterBase - 3, _stageBomb2CounterBase + 3));
                    }
                }
                else if (num15 == 161)
                {
                    if (_stageBomb3CounterBase < 5)
                    {
                        gameCube4.SetBombCounter(Random.Range(2, _stageBomb3CounterBase + 3));
                    }
                    else
                    {
                        gameCube4.SetBombCounter(Random.Range(_stageBomb3CounterBase - 3, _stageBomb3CounterBase + 3));
                    }
                }
                else if (num15 == 186)
                {
                    if (_stageBomb5CounterBase < 5)
                    {
                        gameCube4.SetBombCounter(Random.Range(2, _stageBomb5CounterBase + 3));
                    }
                    else
                    {
                        gameCube4.SetBombCounter(Random.Range(_stageBomb5CounterBase - 3, _stageBomb5CounterBase + 3));
                    }
                }
                AddFalling(gameObject3);
                allCubes.Add(gameObject3);
                NotifyCubeBirth(gameObject3, num15, row - 1 - num14, yCo);
                if (flag3)
                {
                    Debug.Log(string.Concat(new object[]
                    {
                        "FallOneLevel  birth a cubebbbbbbb  [x=",
                        row - 1 - num14,
                        ",y=",
                        yCo,
                        "]    "
                    }));
                }
            }
        }
    }

    /// <summary>
    /// True only when _cubeData holds an object at the cell and its cube is not moving. It is false
    /// for empty or out-of-range cells.
    /// </summary>
    public bool ISStatic(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }
        if (_cubeData[xCo, yCo] != null)
        {
            var component = _cubeData[xCo, yCo].GetComponent(typeof(GameCube));
            var gameCube = (GameCube)component;
            if (!gameCube.IsMoving())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the reflection grids. A cell counts as being destroyed when its cube reports so, or
    /// when _data holds -1 for the cell.
    /// </summary>
    public bool ISDestroying(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row)
        {
            return false;
        }
        if (yCo < 0 || yCo >= colum)
        {
            return false;
        }
        if (cubesTypeReflection[xCo, yCo] <= 0)
        {
            return false;
        }
        if (cubesScriptReflection[xCo, yCo] == null)
        {
            return false;
        }
        if (cubesScriptReflection[xCo, yCo].IsDestroying())
        {
            return true;
        }
        return _data[xCo, yCo] == -1;
    }

    /// <summary>
    /// In time mode the pause moment is saved so that GameResume can remove the paused span from
    /// the clock. lastMatchTime is reset and the hint is hidden.
    /// </summary>
    public void GamePause()
    {
        _gamePause = true;
        if (timeMode)
        {
            backupPauseTime = DateTime.Now;
        }
        lastMatchTime = DateTime.Now;
        GameHint.GetInstance().Hide();
    }

    /// <summary>
    /// Moves _gameStartTime later by the length of the pause, so elapsed time leaves it out.
    /// Example: a 30-second pause moves the start 30 seconds later. In time mode it depends on
    /// GamePause having set backupPauseTime first.
    /// </summary>
    public void GameResume()
    {
        if (timeMode)
        {
            var now = DateTime.Now;
            _gameStartTime = _gameStartTime.AddMilliseconds(now.Subtract(backupPauseTime).TotalMilliseconds);
        }
        _gamePause = false;
    }

    public bool IsGamePause()
    {
        return _gamePause;
    }

    /// <summary>
    /// Ends a game: it resets the play flags and the booster, boss, music and banner state. It then
    /// calls DestroyMeIm on every GameCube under the game panel, reading the child count once
    /// before the loop, and destroys the cube background and game background.
    /// </summary>
    public void GameDestroy()
    {
        _gamePause = false;
        _gamePlaying = false;
        _pendingCheckFruitsMoveFlag = false;
        diamondTipsNum = 0;
        JMBoosterPanel.GetInstance().ResetEnableFlags();
        HideGameBackgroundParticle();
        BossManager.GetInstance().Hide();
        MusicManager.GetInstance().PlayBGM(3, 36);
        GameTopBannerView.GetInstance().HideWindow();
        var childCount = _gamePanel.transform.childCount;
        for (var i = 0; i < childCount; i++)
        {
            var gameObject = _gamePanel.transform.GetChild(i).gameObject;
            if (gameObject == null)
            {
                continue;
            }
            var gameCube = gameObject.GetComponent(typeof(GameCube)) as GameCube;
            if (gameCube != null)
            {
                gameCube.DestroyMeIm();
            }
        }
        if (_cubeBackground != null)
        {
            Destroy(_cubeBackground);
        }
        DestroyGameBackground();
        lastMatchTime = DateTime.Now;
        GameHint.GetInstance().Hide();
    }

    public void GameDestroyDelay(int frames)
    {
    }

    /// <summary>
    /// Random.Range on ints excludes the upper bound, so the damage is 12 to 17.
    /// </summary>
    public int GetCubeDamage()
    {
        return Random.Range(12, 18);
    }

    /// <summary>
    /// _purchaseTestFlag is true only while PurchaseCorns runs for this call.
    /// </summary>
    public void PurchaseCornsTest(string result)
    {
        _purchaseTestFlag = true;
        PurchaseCorns(result);
        _purchaseTestFlag = false;
    }

    public int PurchaseTotalTimes
    {
        get
        {
            return _purchaseTotalTimes;
        }
    }

    /// <summary>
    /// Loads the saved purchase totals, which default to 0 when nothing has been stored yet.
    /// </summary>
    private void ReadPurchaseRecords()
    {
        _purchaseTotalAmount = PlayerPrefs.GetInt(PURCHASE_TOTAL_AMT_RECORD, 0);
        _purchaseTotalTimes = PlayerPrefs.GetInt(PURCHASE_TOTAL_TIMES_RECORD, 0);
    }

    /// <summary>
    /// Writes the zeroed totals and calls Save so they persist at once. The next purchase after a
    /// reset counts as a first purchase again.
    /// </summary>
    public void ResetPurchaseRecords()
    {
        _purchaseTotalAmount = 0;
        _purchaseTotalTimes = 0;
        PlayerPrefs.SetInt(PURCHASE_TOTAL_AMT_RECORD, _purchaseTotalAmount);
        PlayerPrefs.SetInt(PURCHASE_TOTAL_TIMES_RECORD, _purchaseTotalTimes);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds the amount, counts one more purchase and saves both at once. The bonus fires when the
    /// count reaches exactly 1 after the increment, so only on the first purchase since the last
    /// reset. It adds 2 max lives, 30 diamonds and 500 corns, and calls the boost method with 1 and
    /// 5. The amount is uploaded for every purchase.
    /// </summary>
    private void PurchaseComplete(int dollarsAmt)
    {
        _purchaseTotalAmount += dollarsAmt;
        _purchaseTotalTimes++;
        PlayerPrefs.SetInt(PURCHASE_TOTAL_AMT_RECORD, _purchaseTotalAmount);
        PlayerPrefs.SetInt(PURCHASE_TOTAL_TIMES_RECORD, _purchaseTotalTimes);
        PlayerPrefs.Save();
        if (_purchaseTotalTimes == 1)
        {
            MessageWindow.GetInstance().ShowFirstPurchaseSplashWindow();
            LifeManager.GetInstance().ExpandMaxLivesTo(LifeManager.GetInstance().MaxLives + 2);
            UserManager.GetInstance().AddDiamonds(30);
            UserManager.GetInstance().AddCorns(500);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 5);
        }
        DataServerManager.GetInstance().UploadPaymentData(dollarsAmt);
    }

    public bool ProductLoaded
    {
        get
        {
            return productLoaded;
        }
    }

    /// <summary>
    /// Indexes 0 to 5 map to cashPack1 to cashPack6 and 6 maps to limitPack. Any other index
    /// returns an empty string. Prices are the strings as received by NotifyProductLoaded.
    /// </summary>
    public string GetProductPrice(int i)
    {
        switch (i)
        {
            case 0:
                return productPrice1;
            case 1:
                return productPrice2;
            case 2:
                return productPrice3;
            case 3:
                return productPrice4;
            case 4:
                return productPrice5;
            case 5:
                return productPrice6;
            case 6:
                return productPriceL;
        }
        return string.Empty;
    }

    /// <summary>
    /// Parses alternating name and price fields split on '|'. For example,
    /// "cashPack1|0.99|limitPack|4.99" sets productPrice1 and productPriceL. Unknown names are
    /// skipped. productLoaded becomes true once any known name is seen. An empty string returns at
    /// once and keeps the earlier prices.
    /// </summary>
    public void NotifyProductLoaded(string res)
    {
        Debug.Log("MyAdLog   NotifyProductLoaded enter  res=" + res);
        if (res.Equals(string.Empty))
        {
            return;
        }
        var array = res.Split('|');
        for (var i = 0; i < array.Length; i += 2)
        {
            if (array[i].Equals("cashPack1"))
            {
                productLoaded = true;
                productPrice1 = array[i + 1];
            }
            else if (array[i].Equals("cashPack2"))
            {
                productLoaded = true;
                productPrice2 = array[i + 1];
            }
            else if (array[i].Equals("cashPack3"))
            {
                productLoaded = true;
                productPrice3 = array[i + 1];
            }
            else if (array[i].Equals("cashPack4"))
            {
                productLoaded = true;
                productPrice4 = array[i + 1];
            }
            else if (array[i].Equals("cashPack5"))
            {
                productLoaded = true;
                productPrice5 = array[i + 1];
            }
            else if (array[i].Equals("cashPack6"))
            {
                productLoaded = true;
                productPrice6 = array[i + 1];
            }
            else if (array[i].Equals("limitPack"))
            {
                productLoaded = true;
                productPriceL = array[i + 1];
            }
        }
    }
}
