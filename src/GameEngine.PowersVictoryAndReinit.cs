using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class GameEngine : MonoBehaviour
{  
    /// <summary>
    /// Waits for every flying power to land first. PowerAnimingFlag stays true for the whole wait,
    /// so other code can tell the effect is pending.
    /// </summary>
    private System.Collections.IEnumerator Start5PowerAnim()
    {
        PowerAnimingFlag = true;
        // Read before the first wait: a second five-line in the same move sets these again.
        int powerX = _5PowerX, powerY = _5PowerY, powerType = _5PowerCubeType;
        yield return new WaitForSeconds(0.1f);

        while(HavePowerFlying())
        {
            yield return new WaitForSeconds(0.2f);
        }

        MusicManager.GetInstance().PlaySE(44,100,4);

        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript != null)
            {
                int tCOX = cubeScript.GetCOX();
                int tCOY = cubeScript.GetCOY();
                // Only cubes inside the visible nine-row window are hit. With
                // _currentWindowStartRow = 4, that is rows 4 to 12. Super bombs and cubes already
                // being destroyed are skipped.
                if ( IsTheSameType(cubeScript.GetCubeType(),powerType)
                    && !cubeScript.IsPowerSuperBomb() 
                    && tCOX >= _currentWindowStartRow
                    && tCOX < _currentWindowStartRow + 9
					&& !cubeScript.IsDestroying())
                {
                    SuperPowerPieceFlyFromTo1(powerX, powerY, tCOX, tCOY, cubeScript);
                }
            }
        }
        
        // Sets the super-power frame state after the fly-outs are launched, so the per-frame
        // handler starts counting from frame 0.
        _superPowerFlag = true;
        _superPowerFrameIndex = 0;

        PowerAnimingFlag = false;
    }

    /// <summary>
    /// Only acts in stage mode 3. The bullet is parented outside the game panel and keeps a target
    /// transform, not a fixed point, so it follows the counter if the counter moves.
    /// </summary>
    public void GatherWithTypeSprite( Vector3 cubePos, int gType)
    {
        if (StageManager.GetInstance().StageMode != 3) return; 

        // This counter goes up for every sprite bullet spawned. Whatever tracks these bullets
        // depends on it.
        GetInstance().FlyingGatherBulletSpriteNum += 1;


        GameObject bulletClone = (GameObject)Instantiate(this.gatherGeneralSpriteBulletPrefab);
        bulletClone.transform.parent = this._gamePanel.transform.parent;
        bulletClone.name = "SplashBullet";
        bulletClone.transform.position = cubePos;
        // Position is set in world space first, then local z is pulled back by 10 so the bullet
        // draws in front of the cubes.
        bulletClone.transform.localPosition = new Vector3(bulletClone.transform.localPosition.x
                                                          ,bulletClone.transform.localPosition.y
                                                          ,bulletClone.transform.localPosition.z-10);
        bulletClone.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
        
        
        GatherGeneralSpriteBulletScript blt = bulletClone.GetComponent(typeof(GatherGeneralSpriteBulletScript)) as GatherGeneralSpriteBulletScript;
        
        if (gType == StageManager.GetInstance().GetGatherType(1))
        {
            blt.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(2))
        {
            blt.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(3))
        {
            blt.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(4))
        {
            blt.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
        }

        blt.cubeType = gType;

        UISprite sp =  bulletClone.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
       
        // Only these two types swap in a special sprite. Every other type keeps the prefab's
        // sprite.
        switch (gType)
        {
        case 18:
            sp.spriteName = "CubeMudGather";
            break;
        case 789:
            sp.spriteName = "CubePaoGather";
            break;
        }

        sp.depth = 200;
        
    }


    /// <summary>
    /// Also limited to stage mode 3. Type 663 is collected only when the stage gathers 5-power
    /// pieces. The target is a fixed position captured at spawn time.
    /// </summary>
    public void GatherWithType( Vector3 cubePos, int gType)
    {
        if (StageManager.GetInstance().StageMode != 3) return;

        if (gType == 663 && !StageManager.GetInstance().IsGather5Power()) return;

        GameObject bulletClone = (GameObject)Instantiate(this.gatherGeneralBulletPrefab);
        bulletClone.transform.parent = this._gamePanel.transform;
        bulletClone.name = "SplashBullet";
        bulletClone.transform.position = cubePos;

        bulletClone.transform.localPosition = new Vector3(bulletClone.transform.localPosition.x
                                        ,bulletClone.transform.localPosition.y
                                        ,bulletClone.transform.localPosition.z-10);

        bulletClone.transform.localScale = new Vector3(1.0f,1.0f,1.0f);


        GatherGeneralBulletScript blt = bulletClone.GetComponent(typeof(GatherGeneralBulletScript)) as GatherGeneralBulletScript;
        
        if (gType == StageManager.GetInstance().GetGatherType(1))
        {
            blt.TargetPos = GameTopBannerView.GetInstance()._gatherFruit1.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(2))
        {
            blt.TargetPos = GameTopBannerView.GetInstance()._gatherFruit2.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(3))
        {
            blt.TargetPos = GameTopBannerView.GetInstance()._gatherFruit3.transform.position;
        }
        else if (gType == StageManager.GetInstance().GetGatherType(4))
        {
            blt.TargetPos = GameTopBannerView.GetInstance()._gatherFruit4.transform.position;
        }

        blt.GatherType = gType;

        MusicManager.GetInstance().PlaySE(12,100,3);
     }

    /// <summary>
    /// Spawns the piece on the neighbour cell in the given direction (1 = x+1, 2 = x-1, 3 = y-1, 4
    /// = y+1). It spawns only when that neighbour stays inside the board minus its gaps. For
    /// example, with 9 rows and topGap 1, direction 1 needs xCo &lt; 7.
    /// </summary>
    public void InvokeKingPowerPieceAt(int xCo, int yCo, int direct)
    {
        int leftGap = StageManager.GetInstance().GetLeftGap();
        int rightGap = StageManager.GetInstance().GetRightGap();
        int topGap = StageManager.GetInstance().GetTopGap();
        int bottomGap = StageManager.GetInstance().GetBottomGap();

        int rowOfStage = StageData.GetInstance().GetStageRow();
        int columnOfStage = StageData.GetInstance().GetStageColum();

        switch(direct)
        {
        case 1:
            if (xCo < rowOfStage-1-topGap)
            {
                GameObject powerPiecePrefab = (GameObject)Instantiate(this.kingCubePowerPiecePrefab);
                powerPiecePrefab.transform.parent = this._gamePanel.transform;
                powerPiecePrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                powerPiecePrefab.transform.localPosition = GetCubePosition(xCo+1, yCo);
                powerPiecePrefab.transform.localRotation = this._gamePanel.transform.localRotation;
                KingCubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(KingCubePowerPieceScript)) as KingCubePowerPieceScript;
                powerPieceScript.SetDirection( direct );
                powerPiecePrefab.name = "powerTag";
            }
            break;
        case 2:
            if (xCo > bottomGap)
            {
                GameObject powerPiecePrefab = (GameObject)Instantiate(this.kingCubePowerPiecePrefab);
                powerPiecePrefab.transform.parent = this._gamePanel.transform;
                powerPiecePrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                powerPiecePrefab.transform.localPosition = GetCubePosition(xCo-1, yCo);
                powerPiecePrefab.transform.localRotation = this._gamePanel.transform.localRotation;
                KingCubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(KingCubePowerPieceScript)) as KingCubePowerPieceScript;
                powerPieceScript.SetDirection( direct );
                powerPiecePrefab.name = "powerTag";
            }
            break;
        case 3:
            if (yCo > leftGap)
            {
                GameObject powerPiecePrefab = (GameObject)Instantiate(this.kingCubePowerPiecePrefab);
                powerPiecePrefab.transform.parent = this._gamePanel.transform;
                powerPiecePrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo-1);
                powerPiecePrefab.transform.localRotation = this._gamePanel.transform.localRotation;
                KingCubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(KingCubePowerPieceScript)) as KingCubePowerPieceScript;
                powerPieceScript.SetDirection( direct );
                powerPiecePrefab.name = "powerTag";
            }
            break;
        case 4:
            if (yCo < columnOfStage-1-rightGap)
            {
                GameObject powerPiecePrefab = (GameObject)Instantiate(this.kingCubePowerPiecePrefab);
                powerPiecePrefab.transform.parent = this._gamePanel.transform;
                powerPiecePrefab.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo+1);
                powerPiecePrefab.transform.localRotation = this._gamePanel.transform.localRotation;
                KingCubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(KingCubePowerPieceScript)) as KingCubePowerPieceScript;
                powerPieceScript.SetDirection( direct );
                powerPiecePrefab.name = "powerTag";
            }
            break;
        }
    }

    /// <summary>
    /// Two pieces are spawned. The one going toward direction 4 starts one column to the right and
    /// is turned 180°.
    /// </summary>
    private void InvokeIceRowPowerAt(int xCo, int yCo)
    {
        GameObject powerPiecePrefab = (GameObject)Instantiate(this.cubeIcePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        CubeIcePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubeIcePowerPieceScript)) as CubeIcePowerPieceScript;
        powerPieceScript.SetDirection( 3 );
        
        powerPiecePrefab.name = "powerTag";

        powerPiecePrefab = (GameObject)Instantiate(this.cubeIcePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo+1);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 180);
        powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubeIcePowerPieceScript)) as CubeIcePowerPieceScript;
        powerPieceScript.SetDirection( 4 );
        powerPiecePrefab.name = "powerTag";
    }

    /// <summary>
    /// The piece going toward direction 1 starts one row up (xCo+1) and is turned 90°. The one
    /// going toward direction 2 starts on the cell itself and is turned 270°.
    /// </summary>
    private void InvokeIceColumPowerAt(int xCo, int yCo)
    {
        GameObject powerPiecePrefab = (GameObject)Instantiate(this.cubeIcePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo + 1, yCo);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 90);
        CubeIcePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubeIcePowerPieceScript)) as CubeIcePowerPieceScript;
        powerPieceScript.SetDirection( 1 );
        powerPiecePrefab.name = "powerTag";

        powerPiecePrefab = (GameObject)Instantiate(this.cubeIcePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 270);
        powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubeIcePowerPieceScript)) as CubeIcePowerPieceScript;
        powerPieceScript.SetDirection( 2 );
        powerPiecePrefab.name = "powerTag";
    }

    /// <summary>
    /// Two pieces leave the same cell, facing opposite ways. While Splashing is set, each one is
    /// flagged with DestroyFlag.
    /// </summary>
    private void InvokeRowPowerAt(int xCo, int yCo)
    {
        GameObject powerPiecePrefab = (GameObject)Instantiate(this.cubePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        CubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
        powerPieceScript.SetDirection( 3 );
        if (Splashing)
        {
            powerPieceScript.DestroyFlag = true;
        }
        powerPiecePrefab.name = "powerTag";

        powerPiecePrefab = (GameObject)Instantiate(this.cubePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 180);
        powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
        powerPieceScript.SetDirection( 4 );
        if (Splashing)
        {
            powerPieceScript.DestroyFlag = true;
        }
        powerPiecePrefab.name = "powerTag";
    }

    /// <summary>
    /// This is the column version of the row power: the pieces are turned 90° and 270° for
    /// directions 1 and 2. DestroyFlag follows Splashing in the same way.
    /// </summary>
    private void InvokeColumPowerAt(int xCo, int yCo)
    {
        GameObject powerPiecePrefab = (GameObject)Instantiate(this.cubePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 90);
        CubePowerPieceScript powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
        powerPieceScript.SetDirection( 1 );
        powerPiecePrefab.name = "powerTag";
        if (Splashing)
        {
            powerPieceScript.DestroyFlag = true;
        }

        powerPiecePrefab = (GameObject)Instantiate(this.cubePowerPiecePrefab);
        powerPiecePrefab.transform.parent = this._gamePanel.transform;
        powerPiecePrefab.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        powerPiecePrefab.transform.localPosition = GetCubePosition(xCo, yCo);
        powerPiecePrefab.transform.Rotate(new Vector3(0, 0, 1), 270);
        powerPieceScript = powerPiecePrefab.GetComponent(typeof(CubePowerPieceScript)) as CubePowerPieceScript;
        powerPieceScript.SetDirection( 2 );
        powerPiecePrefab.name = "powerTag";
        if (Splashing)
        {
            powerPieceScript.DestroyFlag = true;
        }
    }

    /// <summary>
    /// The sprite object is created once and reused. The 90° turn is applied only when it is
    /// created, so later calls keep the first rotation. The sprite name uses power-1: power 2 gives
    /// "power1".
    /// </summary>
    private void MoveCubePowerTo(int xCo, int yCo, int power)
    {
        if (this.cubePowerObj == null)
        {
            this.cubePowerObj = (GameObject)Instantiate(this.cubePowerPrefab);

            if (power == 1)
            {
                if (_cubePower1Direction!= 0)
                {
                    this.cubePowerObj.transform.Rotate(new Vector3(0, 0, 1), 90);
                }
            }
            this.cubePowerObj.transform.parent = this._gamePanel.transform;
            UISprite sp =  this.cubePowerObj.GetComponent(typeof(UISprite)) as UISprite;
            sp.MakePixelPerfect();
        }
        UISprite sp1 =  this.cubePowerObj.GetComponent(typeof(UISprite)) as UISprite;
        sp1.spriteName = "power" + (power-1).ToString() ;

        this.cubePowerObj.transform.localPosition = GetCubePosition(xCo, yCo);
        _cubePower = power;
        _cubePowerX = xCo;
        _cubePowerY = yCo;
    }

    private void NotifyCubeSelected(int xCo, int yCo)
    {
    }

    private void NotifyCubeDeselected(int xCo, int yCo)
    {
    }

    /// <summary>
    /// ppos holds flat (x, y) pairs. For example, {2,3,5,1} means (2,3) and (5,1). The bound
    /// Length-1 drops a trailing odd element instead of reading past the end. Empty slots are only
    /// logged.
    /// </summary>
    public void CoverCubesEx(int[] ppos)
    {
        for (int i = 0; i < ppos.Length - 1; i += 2)
        {
            if (_cubeData[ppos[i], ppos[i+1]] == null)
            {
                Debug.Log("CoverCubesExceptPos  [" + ppos[i] + ",]" + ppos[i+1] + " NULL");
            }
            else
            {
                GameCube cubeScript = _cubeData[ppos[i], ppos[i+1]].GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript == null) continue;
                cubeScript.CoveredEx = true;
            }
        }
    }

    /// <summary>
    /// Covers every cube first, then uncovers the listed pairs, so only those pairs end up
    /// uncovered. The order matters: reversing it would cover everything.
    /// </summary>
    public void CoverCubesExceptPos(int[] ppos)
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript == null) continue;
            cubeScript.Covered = true;
        }

        for (int i = 0; i < ppos.Length - 1; i += 2)
        {
            if (_cubeData[ppos[i], ppos[i+1]] == null)
            {
                Debug.Log("CoverCubesExceptPos  [" + ppos[i] + ",]" + ppos[i+1] + " NULL");
            }
            else
            {
                GameCube cubeScript = _cubeData[ppos[i], ppos[i+1]].GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript == null) continue;
                cubeScript.Covered = false;
            }
        }
    }

    public void CoverCubesExceptType(int t)
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetCubeType() != t)
            {
                cubeScript.Covered = true;
            }
        }
    }

    public void UnCoverAllCubes()
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.Covered = false;
        }
    }

    public void CoverAllCubes()
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            cubeScript.Covered = true;
        }
    }

    public void CoverCube(int xCo, int yCo)
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetCOX() == xCo && cubeScript.GetCOY() == yCo)
            {
                cubeScript.Covered = true;
            }
        }
    }

    public void UnCoverCube(int xCo, int yCo)
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.GetCOX() == xCo && cubeScript.GetCOY() == yCo)
            {
                cubeScript.Covered = false;
            }
        }
    }
    
    public static GameEngine GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// A pending loss is cleared first, so a victory reported while a loss is still pending
    /// replaces it. After that, the call does nothing if a victory is already pending or its
    /// animation is already running.
    /// </summary>
    public void GameVictoryPending()
    {
        if(_pendingGameLose)
        {
            _pendingGameLose = false;
        }

        if(_pendingGameLose ||_pendingGameVictory)
        {
            return;
        }

        if(victoryAnimingFlag)
        {
            return;
        }
        MessageWindow.GetInstance().CloseOutMovesWindow();

        StartCoroutine("GameVictoryAnim1Co");

    }

    /// <summary>
    /// Sets the victory pending flags only at the end, after every yield. Until then
    /// victoryAnimingFlag stops a second start, and GamePendingEnd reports it so no pause comes in.
    /// </summary>
    private IEnumerator GameVictoryAnim1Co()
    {
        victoryAnimingFlag = true;
        // The long sequence with flying stars runs only when moves are left. With zero moves, only
        // the splash and the particles are shown.
        if(StageManager.GetInstance().StageMoves>0)
        {
            // Waits for moving cubes and flying gather bullets to settle before the show starts.
            while(HaveMovingCubes() || HaveGatherBulletFlying())
            {
                yield return new WaitForSeconds(0.4f);
            }


            MusicManager.GetInstance().PlaySE(11,100,3);

            particleObj1 = (GameObject)Instantiate(myStarParticle1);
            particleObj1.transform.parent = GameView.GetInstance().transform;
            particleObj1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            particleObj1.transform.localPosition = new Vector3(-400.0f,0.0f,-80.0f);
            particleObj2 = (GameObject)Instantiate(myStarParticle1);
            particleObj2.transform.parent = GameView.GetInstance().transform;
            particleObj2.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            particleObj2.transform.localPosition = new Vector3(400.0f,0.0f,-80.0f);

            // Both star particles tween from x = -400 and x = 400 to the centre over 0.5 s. Each
            // one is destroyed in its own onComplete callback, so each needs its own field.
            iTween.MoveTo(particleObj1,iTween.Hash("position", new Vector3(0.0f,0.0f,particleObj1.transform.localPosition.z)
                                                   ,"time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear
                                                   ,"onComplete", "VictoryParticle1TweenComplete", "onCompleteTarget", this.gameObject ));
            iTween.MoveTo(particleObj2,iTween.Hash("position", new Vector3(0.0f,0.0f,particleObj2.transform.localPosition.z)
                                                   ,"time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear
                                                   ,"onComplete", "VictoryParticle2TweenComplete", "onCompleteTarget", this.gameObject ));
            // This wait is 0.45 s, shorter than the 0.5 s tween, so the splash starts just before
            // the stars meet.
            yield return new WaitForSeconds(0.45f);

            BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);
            ShowVictoryParticle();

            // The effect is parented to _powerPanel, so the panel's own offset is subtracted. For
            // example, with the panel at (20, 100), the local position (300, 300) lands at (320,
            // 400) in the parent's space.
            float magicX = _powerPanel.transform.localPosition.x;
            float magicY = _powerPanel.transform.localPosition.y;
            GameObject tParticle1 = (GameObject)Instantiate(wellDownPrefab);
            tParticle1.transform.parent =  _powerPanel.transform;
            // Starts at zero scale, so the prefab's own animation must grow it for it to be seen.
            tParticle1.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            tParticle1.transform.localPosition = new Vector3(320f-magicX, 400f-magicY, 0);
            yield return new WaitForSeconds(1.2f);
            tParticle1 = (GameObject)Instantiate(finalCatchPrefab);
            tParticle1.transform.parent =  _powerPanel.transform;
            tParticle1.transform.localPosition = new Vector3(320f-magicX, 400f-magicY, 0);
            yield return new WaitForSeconds(1.2f);
        }
        else
        {
            BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);
            ShowVictoryParticle();
        }

        _pendingFrameCount = 0;
        _pendingGameVictory = true;
        _gamePendingV = true;
        victoryAnimingFlag = false;
    }

    private void VictoryParticle1TweenComplete()
    {
        Destroy(particleObj1);
    }
    
    private void VictoryParticle2TweenComplete()
    {
        Destroy(particleObj2);
    }


    // -------------------------- Game Reinit  ------------------------------- //
    private IEnumerator WaitForCheckReinit() 
    {
        // Waits 0.65 s before the check. The reinit flag is lowered first, so a reinit started
        // below is not masked by it.
        yield return new WaitForSeconds (0.65f);
        _gameReinitFlaging = false;

        // A shuffle is requested only when no match is waiting and no swap can be made.
        if (!CheckDisappearAll())
        {
            if(!CheckIfCanSwitch())
            {
                GameReinit();
            }
        }
    }


    bool HaveCubesReinitFlying()
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsReinitFlying())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Waits until no cube is still flying from the shuffle before the board is checked again.
    /// Checking earlier would test half-placed cubes.
    /// </summary>
    private IEnumerator WaitForCheckNewReinit() 
    {
        while (HaveCubesReinitFlying())
        {
            yield return new WaitForSeconds (0.2f);
        }
        
        ResetBackgroundBlockFlags();
        
        // The reinit flag stays raised for this 0.4 s, so IsGameReiniting still reports true while
        // the check runs.
        yield return new WaitForSeconds (0.4f);
        _gameNewReinitFlaging = false;
        
        // After a fresh shuffle there are three outcomes. A ready match resets the try counter. No
        // possible swap shuffles again. Otherwise the board is playable and the counter is reset.
        if (CheckDisappearAll())
        {
            reinitTryTimes = 0;
        }
        else if (!CheckIfCanSwitch())
        {
            OutputLog("There is no swich you can do. Should restart this game!!!  again");
            GameReinit();
        }
        else
        {
            reinitTryTimes = 0;
            UpdateAllCubesPowerTips();
            OutputLog("There is no swich you can do. Retry more than 10 times. Restart game.");
            if (AutoTest)
            {
                StartCoroutine(WaitForNextStep());
            }
        }
    }
    
    public void GameReinitEx()
    {
        _gameReinitFlaging = true;
        _gameReinitFrameIndex = 0;
        _gameReinitX = row - 1;
        _gameReinitY = 0;
    }
    
    /// <summary>
    /// True during either reinit phase.
    /// </summary>
    public bool IsGameReiniting()
    {
        return _gameReinitFlaging || _gameNewReinitFlaging;
    }

    /// <summary>
    /// Only x and y are scaled. Cubes that cannot be reinit keep their size.
    /// </summary>
    private void SetAllCubesScale(float ts)
    {
        foreach (GameObject ccObj in allCubes)
        {
            GameCube cubeScript = ccObj.GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsNonCanReinitCube()) continue;
            
            cubeScript.transform.localScale = new Vector3(ts, ts, 1.0f);
        }
    }

    /// <summary>
    /// Walks the panel's children, not allCubes. Children without a GameCube, and cubes that cannot
    /// be reinit, are skipped. The integer Range excludes its maximum, so types run from 1 to
    /// _cubeTypeCount.
    /// </summary>
    private void ReinitCubesTypes()
    {
        int childCount = this._gamePanel.transform.childCount;
        for (int i=0; i<childCount; i ++)
        {
            GameCube cubeScript = this._gamePanel.transform.GetChild(i).GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript == null) continue;
            if (cubeScript.IsNonCanReinitCube()) continue;
            
            int randomType = UnityEngine.Random.Range(1, _cubeTypeCount+1);
            
            cubeScript.SetCubeType(randomType,false);
            NotifyCubeTypeChangedNoCheck(cubeScript.GetCOX(), cubeScript.GetCOY(), randomType, cubeScript);
        }
    }
    
    public void GameReinit()
    {
        GameReinitNew();
    }

    /// <summary>
    /// Gives up once reinitTryTimes is above 9. The game stops, the engine is torn down, and the
    /// stage-failed window is shown instead of another shuffle.
    /// </summary>
    public void GameReinitNew()
    {
        
        if (reinitTryTimes > 9)
        {
            Debug.Log("GameReinitNew  retry failed. Retry more than 9 times.");
            OutputLog("GameReinitNew  retry failed. Retry more than 9 times.");
            _gamePlaying = false;
            _pendingCheckIfCanSwitch = false;
            GetInstance().GameDestroy();
            MessageWindow.GetInstance().StageFailed(true);
            return;
        }
        
        // Only raises the flag and resets the frame counter. The shuffle itself is driven by
        // whatever reads _gameNewReinitFlaging each frame.
        _gameNewReinitFlaging = true;
        _gameNewReinitFrameIndex = 0;
    }

    public void GenerateGatherType()
    {
        gatherType1 = StageManager.GetInstance().GetGatherType(1);
        gatherType2 = StageManager.GetInstance().GetGatherType(2);
        gatherType3 = StageManager.GetInstance().GetGatherType(3);
        gatherType4 = StageManager.GetInstance().GetGatherType(4);
    }

    /// <summary>
    /// Returns cached values filled in by GenerateGatherType. Any index outside 1 to 4 gives 0.
    /// </summary>
    public int GetGatherType(int ii)
    {
        if (ii == 1)
            return gatherType1;
        else if (ii ==2)
            return gatherType2;
        else if (ii ==3)
            return gatherType3;
        else if (ii == 4)
            return gatherType4;

        return 0;
    }


    public void GenerateTrappedCubes()
    {
    }

    public bool UserPlayedThisRound
    {
        get{return _userPlayedThisRound;}
    }

    public bool VideoAdsBonusFlag
    {
        get {return _videoAdsBonusFlag;}
        set {_videoAdsBonusFlag = value;}
    }

    public void CheckTrainingPending()
    {
        _checkTraningPending = true;
        _checkTraningPendingFrameIndex = 0;
    }

    public bool GamePendingEnd()
    {
        return _pendingGameLose || _pendingGameVictory || victoryAnimingFlag;
    }

    /// <summary>
    /// Does nothing while an end is already pending, cubes are moving, the lose animation is
    /// running, or gather bullets are in flight. The caller must call again later for the loss to
    /// register.
    /// </summary>
    public void GameLosePending()
    {
        if(_pendingGameLose || _pendingGameVictory)
        {
            return;
        }

        if(HaveMovingCubes())
        {
            return;
        }

        if (_loseAnimingFlag)
        {
            return;
        }

        if (HaveGatherBulletFlying())
        {
            return;
        }

        _pendingFrameCount = 0;
        _pendingGameLose = true;
        _gamePlaying = false;
    }

    public bool GameTimePlaying()
    {
        return _gamePlaying;
    }
}
