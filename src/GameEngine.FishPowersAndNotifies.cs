using UnityEngine;
using System.Collections;
using System;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Only x1,y1 drive this effect; the other four pairs are stored for symmetry with
    /// InvokeFishPower5At and are not read by the coroutine.
    /// </summary>
    public void InvokeFishPowerCrossAt(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5)
    {
        fpx1 = x1;
        fpx2 = x2; fpx3 = x3; fpx4 = x4; fpx5 = x5;
        fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4; fpy5 = y5;
        // Started by name so the coroutine reads its arguments from the fp* fields rather than
        // parameters; two calls in the same frame share those fields, so the second overwrites the
        // first before either copies them.
        StartCoroutine("InvokeFishPowerCrossAtCo");
    }
    
    /// <summary>
    /// Copies the fp* fields into locals before the first yield, so a later InvokeFishPowerCrossAt
    /// call that overwrites them does not move this effect's targets mid-animation.
    /// </summary>
    IEnumerator InvokeFishPowerCrossAtCo()
    {
        int x1 = fpx1;
        int x2 = fpx2;
        int x3 = fpx3;
        int x4 = fpx4;
        int x5 = fpx5;

        int y1 = fpy1;
        int y2 = fpy2;
        int y3 = fpy3;
        int y4 = fpy4;
        int y5 = fpy5;

        // Counts this effect as on screen until the final wait ends; every increment must be
        // matched by the decrement at the end, or play would keep waiting for a finished effect.
        fishPowerDisplayCount++;

        GameObject obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.08f); 

        // Two bursts of five bubbles and five lines, 0.08 s apart, all aimed at the centre cell.
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Instantiate(fishPowerPrefab_4_2_2);
            obj.transform.parent = _powerPanel.transform;
            FishPower_4_2_2 bubbleScript = obj.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
            bubbleScript.SetTarget(GetCubePosition(x1, y1));
        }

        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Instantiate(fishPowerPrefab_4_2_1);
            obj.transform.parent = _powerPanel.transform;
            FishPower_4_2_1 lineScript = obj.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
            lineScript.SetTarget(GetCubePosition(x1, y1));
        }

        yield return new WaitForSeconds(0.08f);

        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Instantiate(fishPowerPrefab_4_2_2);
            obj.transform.parent = _powerPanel.transform;
            FishPower_4_2_2 bubbleScript = obj.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
            bubbleScript.SetTarget(GetCubePosition(x1, y1));
        }

        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Instantiate(fishPowerPrefab_4_2_1);
            obj.transform.parent = _powerPanel.transform;
            FishPower_4_2_1 lineScript = obj.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
            lineScript.SetTarget(GetCubePosition(x1, y1));
        }

        yield return new WaitForSeconds(0.1f);

        obj = (GameObject)Instantiate(fishPowerPrefab_c_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.12f);

        // Scans the whole row through x1's column, skipping the centre itself; only cells whose
        // type is one StageManager gathers get a splash and an OutputNum increment.
        for (int i = 0; i < row; i++)
        {
            if (i == x1)
                continue;
            GameCube cubeScript = GetCubeScriptWithTarget(i, y1);
            if (cubeScript != null)
            {
                if (!StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
                    continue;
                obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
                obj.transform.parent = _powerPanel.transform;
                obj.transform.localPosition = GetCubePosition(i, y1);
                cubeScript.OutputNum++;
            }
        }
        // Same pass along the column through y1, again skipping the centre so it is not counted
        // twice.
        for (int j = 0; j < colum; j++)
        {
            if (j == y1)
                continue;
            GameCube cubeScript = GetCubeScriptWithTarget(x1, j);
            if (cubeScript != null)
            {
                if (!StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
                    continue;
                obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
                obj.transform.parent = _powerPanel.transform;
                obj.transform.localPosition = GetCubePosition(x1, j);
                cubeScript.OutputNum++;
            }
        }

        yield return new WaitForSeconds(0.3f);

        fishPowerDisplayCount--;
    }

    public void InvokeFishPower5At(
       int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int x5, int y5,
       int tt)
    {
        fpx1 = x1;
        fpx2 = x2; fpx3 = x3; fpx4 = x4; fpx5 = x5;
        fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4; fpy5 = y5;
        disType = tt;
        // Started by name, taking positions and the target type from fields; calling twice before
        // the coroutine runs leaves both using the second call's values.
        StartCoroutine("InvokeFishPower5AtCo");
    }

    /// <summary>
    /// Copies the fp* fields and reads disType before the first yield, so each running effect keeps
    /// the five positions it was started with even if another call overwrites the fields.
    /// </summary>
    IEnumerator InvokeFishPower5AtCo()
    {
        int x1 = fpx1;
        int x2 = fpx2;
        int x3 = fpx3;
        int x4 = fpx4;
        int x5 = fpx5;

        int y1 = fpy1;
        int y2 = fpy2;
        int y3 = fpy3;
        int y4 = fpy4;
        int y5 = fpy5;

        // Raised here and lowered only after the 1.2 second tail, so the counter covers the whole
        // burst, including the bullets launched below.
        fishPowerDisplayCount++;

        GameObject obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);

        obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x2, y2);

        obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x3, y3);

        obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x4, y4);

        obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x5, y5);

        yield return new WaitForSeconds(0.08f);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_1);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);

        yield return new WaitForSeconds(0.1f);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_2);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);

        foreach (GameObject cube in allCubes)
        {
            GameCube targetScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            // Only cubes of the requested type are hit; the board window is rows
            // CurrentWindowStartRow to CurrentWindowStartRow + 8, so with a start row of 12 rows
            // 12 to 20 qualify.
            if (targetScript.GetCubeType() != disType)
                continue;
            if (targetScript.GetCOX() < CurrentWindowStartRow || targetScript.GetCOX() >= CurrentWindowStartRow + 9)
                continue;
            // The five cells of the triggering match are excluded so they are not shot at as well
            // as cleared by the match.
            if (targetScript.GetCOX() == x1 && targetScript.GetCOY() == y1)
                continue;
            if (targetScript.GetCOX() == x2 && targetScript.GetCOY() == y2)
                continue;
            if (targetScript.GetCOX() == x3 && targetScript.GetCOY() == y3)
                continue;
            if (targetScript.GetCOX() == x4 && targetScript.GetCOY() == y4)
                continue;
            if (targetScript.GetCOX() == x5 && targetScript.GetCOY() == y5)
                continue;

            // Each bullet starts at the centre cell and flies to its own target cube.
            obj = (GameObject)Instantiate(fishPowerPrefab_5_4);
            obj.transform.parent = _powerPanel.transform;
            obj.transform.localPosition = GetCubePosition(x1, y1);
            FishPower_5_4 bulletScript = obj.GetComponent(typeof(FishPower_5_4)) as FishPower_5_4;
            bulletScript.SetTargetCube(targetScript);
        }

        yield return new WaitForSeconds(0.15f);

        // Twelve sticks radiate from the centre: four long ones at 90 degree steps ending at 340
        // by 400, then eight shorter ones at the 30 degree angles between, ending at 200 by 320.
        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        FishPower_5_3 stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 400);
        stickScript.SetStartRotation(0);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 400);
        stickScript.SetStartRotation(90);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 400);
        stickScript.SetStartRotation(180);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(340, 400);
        stickScript.SetStartRotation(270);


        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(30);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(60);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(120);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(150);


        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(210);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(240);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(300);

        obj = (GameObject)Instantiate(fishPowerPrefab_5_3);
        obj.transform.parent = _powerPanel.transform;
        obj.transform.localPosition = GetCubePosition(x1, y1);
        stickScript = obj.GetComponent(typeof(FishPower_5_3)) as FishPower_5_3;
        stickScript.SetStartSize(50, 16);
        stickScript.SetAlphaStep(0.04f);
        stickScript.SetPhaseFrame(14, 20);
        stickScript.SetEndSize(200, 320);
        stickScript.SetStartRotation(330);


        yield return new WaitForSeconds(1.2f);

        fishPowerDisplayCount--;
    }

    public int FishPower5BulletNum
    {
        set
        {
            fishPower5BulletNum = value;
        }
        get
        {
            return fishPower5BulletNum;
        }
    }

    /// <summary>
    /// Shows a splash where a bullet from the five-fish burst lands; a null cube draws nothing.
    /// </summary>
    public void NotifyFishPower5CrushAt(GameCube tScript)
    {
        if (tScript != null)
        {
            GameObject obj = (GameObject)Instantiate(fishPowerPrefab_4_1);
            obj.transform.parent = _powerPanel.transform;
            obj.transform.localPosition = tScript.transform.localPosition;
        }
    }

    /// <summary>
    /// Clears the per-turn destroy markers for every cell, then resets each cube's destroyed flags
    /// so the next turn can hit them again.
    /// </summary>
    public void ResetBackgroundBlockFlags()
    {
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < colum; j++)
            {
                backgroundBlockDestroyFlag[i, j] = false;
                _backgroundFrameBorderRightDestroyFlag[i, j] = false;
                _backgroundFrameBorderBottomDestroyFlag[i, j] = false;
            }
        }               

        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            // Set for every cube before its destroyed flags are cleared in the loop below.
            cubeScript.PowerFruitsLiveOneStepFlag = true;
        }  

        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.HaveDestroyedByPower = false;
            cubeScript.HaveDestroyed = false;
        }
    }

    public void DestroyCubeByBooster(int xCo, int yCo)
    {
        // Only rows inside the nine-row visible window, and only valid columns, can be hit.
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
            return;
        if (yCo < 0 || yCo >= colum)
            return;

        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            // A wall cell is never destroyed; the check does not depend on the cube, so a wall
            // makes the loop skip every cube.
            if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
                continue;
            // Matches on the previous position and skips cells already destroyed this turn; breaks
            // after the first hit so one booster clears one cube.
            if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo && !backgroundBlockDestroyFlag[xCo, yCo])
            {
                if (cubeScript.IsPowerCube())
                {
                    // A power cube also raises a splash at its current position before it is
                    // destroyed.
                    NotifySplashAt(cubeScript.GetCOX(), cubeScript.GetCOY());
                }
                cubeScript.DestroyMeByPower(false);
                // Records when the last destroy happened.
                destroyingTime = System.DateTime.Now;
                break;
            }
        }
    }

    public void InvokeBearAttack(int xCo, int yCo)
    {
        // Range with ints excludes the upper bound, so v is 1 to 4: a column at y or y+1, or a row
        // at x or x+1.
        int v = UnityEngine.Random.Range(1, 5);
        switch (v)
        {
            case 1:
                InvokeIceColumPowerAt(xCo, yCo);
                break;
            case 2:
                InvokeIceColumPowerAt(xCo, yCo + 1);
                break;
            case 3:
                InvokeIceRowPowerAt(xCo, yCo);
                break;
            case 4:
            default:
                InvokeIceRowPowerAt(xCo + 1, yCo);
                break;
        }
    }

    public void ChangeCubeToIceWithLastPox(int xCo, int yCo)
    {
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
            return;
        if (yCo < 0 || yCo >= colum)
            return;
            
        // A cell already marked this turn is left alone; marking it after the change stops a
        // second attack from repeating it.
        if (backgroundBlockDestroyFlag[xCo, yCo])
            return;

        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            // Matches on the last position, and only the first cube found there changes.
            if (cubeScript.GetLastX() == xCo && cubeScript.GetLastY() == yCo)
            {
                cubeScript.ChangeToMushroom();
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                return;
            }
        }
    }

    public void DestroyCubeWithLastPox(int xCo, int yCo)
    {
        if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
            return;
        if (yCo < 0 || yCo >= colum)
            return;
            
        if (backgroundBlockDestroyFlag[xCo, yCo])
            return;

        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetLastX() == xCo && cubeScript.GetLastY() == yCo)
            {
                cubeScript.ShowDestroyStarParticle();
                cubeScript.DestroyMeByPower(false);
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                break;
            }
        } 
    }
    /// <summary>
    /// Returns true only when a cube was destroyed and it reports IsNonRocketPowerObstacle; out of
    /// range, already marked, or empty cells return false.
    /// </summary>
    public bool DestroyCubeWithLastPosPowerDisappear(int xCo, int yCo)
    {
         if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
             return false;
         if (yCo < 0 || yCo >= colum)
             return false; 
             
         if (backgroundBlockDestroyFlag[xCo, yCo])
             return false;
        
        foreach (GameObject cube in allCubes)
        {
            GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetLastX() == xCo && cubeScript.GetLastY() == yCo)
            {
                cubeScript.ShowDestroyStarParticle();
                cubeScript.DestroyMeByPower(false);
                backgroundBlockDestroyFlag[xCo, yCo] = true;
                
                return cubeScript.IsNonRocketPowerObstacle();
            }
        }  
        return false;
    }

    public void DestroyCubeByPower(int xCo, int yCo)
    {
        if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + 9)
            return;
        if (yCo < 0 || yCo >= colum) 
            return;

        // Uses the reflection arrays instead of scanning all cubes; a negative type, a missing
        // script, or a cube already being destroyed is skipped, so repeated hits on the same cell
        // are harmless.
        if (cubesTypeReflection[xCo, yCo] >= 0 && cubesScriptReflection[xCo, yCo] != null && !cubesScriptReflection[xCo, yCo].IsDestroying())
        {
            cubesScriptReflection[xCo, yCo].DestroyMeByPower(false);
        }
    }

    public void DestroyCubeIm(int xCo, int yCo)
    {
        if (xCo < CurrentWindowStartRow || xCo >= CurrentWindowStartRow + 9)
            return;
        if (yCo < 0 || yCo >= colum) 
            return;

        if (cubesTypeReflection[xCo, yCo] >= 0 && cubesScriptReflection[xCo, yCo] != null && !cubesScriptReflection[xCo, yCo].IsDestroying())
        {
            // Destroys at once and reports it right away, passing current and last positions so
            // board state updates without waiting for an animation.
            cubesScriptReflection[xCo, yCo].DestroyMeIm();

            NotifyCubeDestroyed(cubesScriptReflection[xCo, yCo].GetCOX(), 
                                cubesScriptReflection[xCo, yCo].GetCOY(), 
                                cubesScriptReflection[xCo, yCo].gameObject,
                                cubesScriptReflection[xCo, yCo].GetLastX(),
                                cubesScriptReflection[xCo, yCo].GetLastY(),
                                false);
        }
    }
	
    /// <summary>
    /// Unlike the destroy methods this accepts any row on the board, not only the visible window.
    /// </summary>
    public void NotifyCubeReinitAtPosition(int xCo, int yCo, int t, GameObject cube)
    {
        if (xCo < 0 || xCo >= row)
            return;
        if (yCo < 0 || yCo >= colum)
            return;

        _data[xCo, yCo] = t;
        _cubeData[xCo, yCo] = cube;
    }

    /// <summary>
    /// Updates the type and reports the change but skips CheckDisappear, so no match is run for
    /// this cell.
    /// </summary>
    public void NotifyCubeTypeChangedNoCheck(int xCo, int yCo, int t, GameCube cubeScript)
    {
        if (xCo < 0 || xCo >= row)
            return;
        if (yCo < 0 || yCo >= colum)
            return;

        _data[xCo, yCo] = t;

        NotifyCubeTypeChange(xCo, yCo, cubeScript.gameObject, cubeScript.GetCubeType());
    }

    public void NotifyCubeTypeChanged(int xCo, int yCo, int t, GameCube cubeScript)
    {
        if (xCo < 0 || xCo >= row)
            return;
        if (yCo < 0 || yCo >= colum)
            return;
            
        _data[xCo, yCo] = t;

        NotifyCubeTypeChange(xCo, yCo, cubeScript.gameObject, cubeScript.GetCubeType());
        // Runs the match check after the type change is recorded, so the new type is the one
        // tested.
        CheckDisappear(xCo, yCo);
    }

    /// <summary>
    /// Does nothing unless a power object is pending; each case fires row and column blasts around
    /// _cubePowerX,_cubePowerY.
    /// </summary>
    void NotifyCubePowerInvoked()
    {
        if (cubePowerObj != null)
        {
            switch (_cubePower)
            {
                case 1:
                    if (_cubePower1Direction == 0)
                    {
                        InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    }
                    else
                    {
                        InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    }
                    break;
                case 2:
                    InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    break;
                case 3:
                    {
                        InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                        InvokeColumPowerAt(_cubePowerX, _cubePowerY);

                        // Picks a diagonal neighbour that stays inside the board: up-left when
                        // both coordinates are above zero, otherwise stepping +1 on the coordinate
                        // that is zero.
                        if (_cubePowerX > 0)
                        {
                            if (_cubePowerY > 0)
                            {
                                InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                                InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                            }
                            else
                            {
                                InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY + 1);
                                InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY + 1);
                            }
                        }
                        else
                        {
                            if (_cubePowerY > 0)
                            {
                                InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY - 1);
                                InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY - 1);
                            }
                            else
                            {
                                InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                                InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                            }
                        }
                    }
                    break;
                case 4:
                    // Three crosses along the main diagonal; at an edge cell the -1 or +1
                    // positions fall outside the board.
                    InvokeRowPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                    InvokeColumPowerAt(_cubePowerX - 1, _cubePowerY - 1);
                    InvokeRowPowerAt(_cubePowerX, _cubePowerY);
                    InvokeColumPowerAt(_cubePowerX, _cubePowerY);
                    InvokeRowPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                    InvokeColumPowerAt(_cubePowerX + 1, _cubePowerY + 1);
                    break;
            }

            // Clears the pending power so it fires once, then picks a new direction, 0 or 1, for
            // the next single-line power.
            Destroy(cubePowerObj);
            cubePowerObj = null;
            _cubePower1Direction = UnityEngine.Random.Range(0, 2);
        }
    }

    // Show egg flying in the stage, at least not miss it.
    public bool HaveEggFlying()
    {
        return (_eggFlyingNum > 0);
    }
    public int EggFlyingNum
    {
        set
        {
            _eggFlyingNum = value;
        }
        get
        {
            return _eggFlyingNum;
        }
    }

    public int FlyingBeansNum
    {
        set
        {
            _flyingBeansNum = value;
        }
        get
        {
            return _flyingBeansNum;
        }
    }
    public bool HaveBeansFlying()
    {
        return (_flyingBeansNum > 0);
    }

    public int FlyingMudNum
    {
        set
        {
            _flyingMudNum = value;
        }
        get
        {
            return _flyingMudNum;
        }
    }

    public int FlyingHoneyNum
    {
        set
        {
            _flyingHoneyNum = value;
        }
        get
        {
            return _flyingHoneyNum;
        }
    }
    public bool HaveHoneyFlying()
    {
        return (_flyingHoneyNum > 0);
    }

    public int FlyingPropsNum
    {
        set
        {
            flyingPropsNum = value;
        }
        get
        {
            return flyingPropsNum;
        }
    }
    public bool HavePropsFlying()
    {
        return (flyingPropsNum > 0);
    }

    public void PowerGenNumIncrease()
    {
        this._powerGenNum++;
    }
    public void PowerGenNumDecrease()
    {
        this._powerGenNum--;
    }

    public void PowerBirth()
    {
        this._powerFlyNum++;
    }

    public void PowerDestroy()
    {
        this._powerFlyNum--;
    }
    /// <summary>
    /// Counts only pieces in flight, raised by PowerBirth and lowered by PowerDestroy; they must be
    /// paired or this stays true.
    /// </summary>
    public bool HavePowerPieceFlying()
    {
        return this._powerFlyNum > 0;
    }

    /// <summary>
    /// True while any power piece is flying or any power is still being generated, so play waits
    /// for both.
    /// </summary>
    public bool HavePowerFlying()
    {
        bool flying = this._powerFlyNum > 0 || this._powerGenNum > 0;
        return flying;
    }

    public bool PowerAnimingFlag
    {
        set
        {
            powerAnimingFlag = value;
        }
        get
        {
            return powerAnimingFlag;
        }
    }
}
