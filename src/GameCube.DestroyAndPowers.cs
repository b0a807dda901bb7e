using UnityEngine;
using System;


public partial class GameCube : MonoBehaviour
{
    /// <summary>
    /// Entry point for clearing this piece. Special piece kinds, locks and layered covers each take
    /// their own path and return early; only a plain piece reaches the pending-destroy state at the
    /// end.
    /// </summary>
    public void DestroyMe(int delayFrames = 0,bool invokePowerFlag = true)
    {
        bool logStatus=false;
        if (logStatus)
        {
            Debug.Log("DestroyMe [" + _xCo + "," + _yCo + "] enter  delayFrames="+delayFrames);
        }

        // Stop the idle hint animation first so it does not keep running on a piece that is being
        // removed or changed.
        StopSniff();

        // A piece that has just become a power piece survives the clear that created it; it can
        // only be destroyed once PowerFruitsLiveOneStepFlag is set again.
        if (IsPowerCube())
        {
            if (!PowerFruitsLiveOneStepFlag)
            {
                return;
            }
        }

        if (IsEnemyCube())
        {
            DestroyMeEnemy();
            return;
        }
        if (IsPiggyCube())
        {
            DestroyMePiggy();
            return;
        }

        if (IsEggyCube())
        {
            DestroyMeEggy();
            return;
        }
        // Windmill pieces are never cleared through this path.
        if (IsWindmillCube())
        {
            return;
        }
        if (IsUFOCube())
        {
            DestroyMeUFO();
            return;
        }
        if (IsBallCube())
        {
            DestroyMeBall();
            return;
        }

        if (IsBugCube())
        {
            DestroyMeBug();
            return;
        }
        if (IsMushroomCube())
        {
            DestroyMeMushroom();
            return;
        }
        if (IsFoamCube())
        {
            DestroyMeFoam();
            return;
        }

        if (IsFoamCubeFix())
        {
            DestroyMeFoamFix();
            return;
        }
        if (IsCloudWallCube())
        {
            DestroyMeCloudWall();
            return;
        }
        // For types 32 to 35, when this object is the one LastEggScript points at, the hit makes
        // it grow instead of being destroyed.
        if (_type == 32 || _type == 33 || _type == 34 || _type == 35)
        {
            if (LastEggScript != null)
            {
                if (LastEggScript.gameObject.Equals(this.gameObject))
                {
                    _eggGrowFlag = true;
                    GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, this, _lastCOX, _lastCOY);

                    return;
                }
            }
        }

        // A piece already marked destroyed ignores further hits, so overlapping effects cannot
        // count it twice.
        if (HaveDestroyed)
        {
            return;
        }
        // A trapped piece is not removed. The hit only clears its selection and adds to
        // TrappedCredit, and any attached power object is detached and sent to another fruit.
        if (Trapped)
        {
            if (Selected)
            {
                SetSelectedType(0);
                _selected = false;
                SetCubeType(_type, false);
                GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, this, _lastCOX, _lastCOY);
               
                // Reparent to the power panel before flying so the power object outlives this
                // piece; the z of 0 keeps it on that panel's plane.
                if (_cubePowerObj != null)
                {
                    _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                    _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
                    CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                    script.FlyToRandomFruit();
                    _cubePowerObj = null;
                }


            }
            TrappedCredit++;
            return;
        }
        // A honey-locked piece loses its lock and sends one honey bullet to the goal counter whose
        // gather type is 86.
        if (IsChainHoney())
        {
            HaveDestroyed = true;
            DisableChain();
            SetSelectedType(0);
            Selected = false;

            GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, this.gameObject);
            
            
            MusicManager.GetInstance().PlaySE(45, 100, 4);

            GameObject gatherBullet = GameObject.Instantiate(GatherBulletPrefab) as GameObject;
            gatherBullet.transform.parent = this.transform.parent.parent;
            gatherBullet.transform.position =
                       new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.1f);
            gatherBullet.name = "HoneyBullet";
            gatherBullet.transform.localScale = new Vector3(1, 1, 1);
            // Counts bullets still in flight; the GatherBullet script is expected to decrement it
            // when it lands.
            GameEngine.GetInstance().FlyingGatherBulletNum++;


            UISprite gatherBulletSprite = gatherBullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
            gatherBulletSprite.spriteName = "CubeHoneyGather";
            gatherBulletSprite.depth = 50;
            GatherBullet script;

            // Slots 1 to 4 are searched in order and the first one collecting type 86 wins. If no
            // slot collects 86, the bullet is created without a target.
            if (StageManager.GetInstance().GetGatherType(1) == 86)
            {

                script = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                script.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                script.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(2) == 86)
            {

                script = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                script.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                script.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(3) == 86)
            {

                script = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                script.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                script.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(4) == 86)
            {

                script = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                script.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                script.cubeType = 86;
            }
            // Drop the match flags so the lock removal is not also scored as part of a row or
            // column match.
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        // Clouds peel one layer per hit: 3 becomes 2, 2 becomes 1, and only the last layer
        // notifies the engine that the cover is gone.
        if (IsChainCloud1())
        {
            HaveDestroyed = true;
            DisableChain();
            SetSelectedType(0);
            Selected = false;

            GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, this.gameObject);
            MusicManager.GetInstance().PlaySE(45, 100, 4);
           
            GameObject cloudDestroy = GameObject.Instantiate(cloudDestroyPrefab) as GameObject;
            // The effect is parented to the piece with z of -30 so it draws in front of the fruit.
            cloudDestroy.transform.parent = transform;
            cloudDestroy.transform.localPosition = new Vector3(0, 0, -30);

            cloudDestroy.transform.localScale = new Vector3(1, 1, 1);
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;

        }
        if (IsChainCloud2())
        {
            HaveDestroyed = true;
            EnableChainCloud1();
            SetSelectedType(0);
            Selected = false;


            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject cloudDestroy = GameObject.Instantiate(cloudDestroyPrefab) as GameObject;
            cloudDestroy.transform.parent = transform;
            cloudDestroy.transform.localPosition = new Vector3(0, 0, -30);

            cloudDestroy.transform.localScale = new Vector3(1, 1, 1);
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
           
        }
        if (IsChainCloud3())
        {
            HaveDestroyed = true;
            EnableChainCloud2();
            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject cloudDestroy = GameObject.Instantiate(cloudDestroyPrefab) as GameObject;
            cloudDestroy.transform.parent = transform;
            cloudDestroy.transform.localPosition = new Vector3(0, 0, -30);

            cloudDestroy.transform.localScale = new Vector3(1, 1, 1);

            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }

        // Ropes peel the same way, 5 down to 1, and only the last layer notifies the engine. On
        // every layer the attached power object is flown off.
        if (IsChain1())
        {
            HaveDestroyed = true;
            DisableChain();
            SetSelectedType(0);
            Selected = false;

            GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, this.gameObject);
            MusicManager.GetInstance().PlaySE(52, 100, 4);
           
            GameObject chainDestroy = GameObject.Instantiate(chainDestroyPrefab) as GameObject;
            chainDestroy.transform.parent = transform;
            chainDestroy.transform.localPosition = new Vector3(0, 0, -30);

            chainDestroy.transform.localScale = new Vector3(1, 1, 1);
            // Reparenting to the board after placing keeps the effect's board position, so it
            // survives if this piece moves or is removed.
            chainDestroy.transform.parent = transform.parent;

            if (_cubePowerObj != null)
            {
                _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
                
                CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                script.FlyToRandomFruit();
                _cubePowerObj = null;

            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        if (IsChain2())
        {
            HaveDestroyed = true;
            EnableChain1();
            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(52, 100, 4);
            GameObject chainDestroy = GameObject.Instantiate(chainDestroyPrefab) as GameObject;
            chainDestroy.transform.parent = transform;
            chainDestroy.transform.localPosition = new Vector3(0, 0, -30);

            chainDestroy.transform.localScale = new Vector3(1, 1, 1);
            chainDestroy.transform.parent = transform.parent;

            if (_cubePowerObj != null)
            {
                _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
                
                CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                script.FlyToRandomFruit();
                _cubePowerObj = null;
            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        if (IsChain3())
        {
            HaveDestroyed = true;
            EnableChain2();
            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(52, 100, 4);
            GameObject chainDestroy = GameObject.Instantiate(chainDestroyPrefab) as GameObject;
            chainDestroy.transform.parent = transform;
            chainDestroy.transform.localPosition = new Vector3(0, 0, -30);

            chainDestroy.transform.localScale = new Vector3(1, 1, 1);
            chainDestroy.transform.parent = transform.parent;

            if (_cubePowerObj != null)
            {
                _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
                
                CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                script.FlyToRandomFruit();
                _cubePowerObj = null;
            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        if (IsChain4())
        {
            HaveDestroyed = true;
            EnableChain3();
            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(52, 100, 4);
            GameObject chainDestroy = GameObject.Instantiate(chainDestroyPrefab) as GameObject;
            chainDestroy.transform.parent = transform;
            chainDestroy.transform.localPosition = new Vector3(0, 0, -30);

            chainDestroy.transform.localScale = new Vector3(1, 1, 1);
            chainDestroy.transform.parent = transform.parent;

            if (_cubePowerObj != null)
            {
                _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
                
                CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                script.FlyToRandomFruit();
                _cubePowerObj = null;
            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        if (IsChain5())
        {
            HaveDestroyed = true;
            EnableChain4();
            SetSelectedType(0);
            Selected = false;
            MusicManager.GetInstance().PlaySE(52, 100, 4);
            GameObject chainDestroy = GameObject.Instantiate(chainDestroyPrefab) as GameObject;
            chainDestroy.transform.parent = transform;
            chainDestroy.transform.localPosition = new Vector3(0, 0, -30);

            chainDestroy.transform.localScale = new Vector3(1, 1, 1);
            chainDestroy.transform.parent = transform.parent;

            if (_cubePowerObj != null)
            {
                _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
                _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0);
               
                CubePowerScript script = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
                script.FlyToRandomFruit();
                _cubePowerObj = null;
            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return;
        }
        // Diamond pieces ignore direct hits.
        if (IsDiamondCube())
        {
            return;
        }
        // A second hit while a destroy is already pending only extends the delay. For example, a
        // pending delay of 2 hit again with 5 becomes 5, and hit with 1 stays 2.
        if (_pendingDestroy)
        {
            if (delayFrames > _delayFrames)
            {
                _delayFrames = delayFrames;
            }

            return;
        }

        // Everything from here runs once per destroy: mark the piece, remember where it stood,
        // reset the frame counter and fire its power.
        _delayFrames = delayFrames;
        _selected = true;
        SetCubeTypeSelected(_type);
        _pendingDestroy = true;

        lastPosition = this.transform.localPosition;
        _pendingDestroyFrameCount = 0;
        SniffDestroyJump();

        // Callers pass false to clear the piece without triggering the power it carries.
        if(invokePowerFlag)
        {
            InvokePower();
        }
    }
    
    /// <summary>
    /// Treated as moving until the falling clear completes.
    /// </summary>
    public void FallClear()
    {
        _fallingClear = true;
        _moving = true;
    }

    public int GetLastX()
    {
        return _lastCOX;
    }

    public int GetLastY()
    {
        return _lastCOY;
    }

    public int GetCOX()
    {
        return _xCo;
    }

    public int GetCOY()
    {
        return _yCo;
    }

    /// <summary>
    /// A piece that is changing colour counts as moving, so the board waits for it as well.
    /// </summary>
    public bool IsMoving()
    {
        return _moving || _colorTypeChanging;
    }
    public bool IsDestroying()
    {
        return _pendingDestroy;
    }

    public bool IsFalling()
    {
        return _falling || _pendingFall;
    }

    public int GetPrevX()
    {
        return _lastCOX;
    }

    public int GetPrevY()
    {
        return _lastCOY;
    }
   

    public bool PowerDestroyThisType
    {
        get { return _powerDestroyThisType; }
        set { _powerDestroyThisType = value; }
    }
    public bool PowerDestroyCross
    {
        get { return _powerDestroyCross; }
        set { _powerDestroyCross = value; }
    }
    public bool PowerDestroyColum
    {
        get { return _powerDestroyColum; }
        set { _powerDestroyColum = value; }
    }
    public bool PowerDestroyRow
    {
        get { return _powerDestroyRow; }
        set { _powerDestroyRow = value; }
    }

    public bool PowerBomb
    {
        get { return _powerBomb; }
        set { _powerBomb = value; }
    }

    public bool PowerBomb5
    {
        get { return _powerBomb5; }
        set { _powerBomb5 = value; }
    }

    public void DisplayCubeStarsEffect()
    {
        GameObject eggGrowStar = GameObject.Instantiate(eggGrowStarPrefab) as GameObject;
        eggGrowStar.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.1f);
        eggGrowStar.transform.localScale = new Vector3(1,1,1);
       
    }

    /// <summary>
    /// Same effect as the 3x3 bomb branch in InvokePower, but the _powerBomb flag is left set.
    /// </summary>
    public void TestInvokeBombPower()
    {
        GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY,1,this);
        GameObject eggGrowStar = GameObject.Instantiate(bombPowerStarBurstPrefab) as GameObject;
        eggGrowStar.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.1f);
        eggGrowStar.transform.localScale = new Vector3(1, 1, 1);

        GameObject bombSplash = GameObject.Instantiate(bombSplashPrefab) as GameObject;
        bombSplash.transform.parent = transform.parent;
        bombSplash.transform.localScale = new Vector3(1, 1, 1);
        bombSplash.name = "powerTag";
        bombSplash.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        BombPowerScript script = bombSplash.GetComponent(typeof(BombPowerScript)) as BombPowerScript;
        script.TargetMatrix = 3;
    }

    /// <summary>
    /// Each power flag is cleared before its effect fires, so a chain reaction that reaches this
    /// piece again cannot fire the same power twice. Effect codes: 1 is the 3x3 bomb, 6 the 5x5
    /// bomb, 2 the row, 3 the column, 5 same type, 9 all.
    /// </summary>
    public void InvokePower()
    {
         


        if (_powerBomb == true)
        {
            _powerBomb = false;
            // Effects are centred on the last recorded cell, not the current one.
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY,1,this);
            GameObject eggGrowStar = GameObject.Instantiate(bombPowerStarBurstPrefab) as GameObject;
            eggGrowStar.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.1f);
            eggGrowStar.transform.localScale = new Vector3(1, 1, 1);

            GameObject bombSplash = GameObject.Instantiate(bombSplashPrefab) as GameObject;
            bombSplash.transform.parent = transform.parent;
            bombSplash.transform.localScale = new Vector3(1, 1, 1);
            bombSplash.name = "powerTag";
            bombSplash.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            BombPowerScript script = bombSplash.GetComponent(typeof(BombPowerScript)) as BombPowerScript;
            // TargetMatrix is the splash size in cells: 3 for the small bomb, 5 for the big one.
            script.TargetMatrix = 3;
        }
        if (_powerBomb5 == true)
        {
           GameEngine.GetInstance().BirthABomb5BulletRandom(_xCo, _yCo, transform.position);

            _powerBomb5 = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY, 6, this);
            Debug.Log("++++++++++++++++++++++++++++++++++");
            GameObject eggGrowStar = GameObject.Instantiate(bombPowerStarBurstPrefab) as GameObject;
            eggGrowStar.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.1f);
            eggGrowStar.transform.localScale = new Vector3(1, 1, 1);

            GameObject bombSplash = GameObject.Instantiate(bombSplashPrefab) as GameObject;
            bombSplash.transform.parent = transform.parent;
            bombSplash.transform.localScale = new Vector3(1, 1, 1);
            bombSplash.name = "powerTag";
            bombSplash.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
            BombPowerScript script = bombSplash.GetComponent(typeof(BombPowerScript)) as BombPowerScript;
            script.TargetMatrix = 5;
        }
        if (_powerDestroyColum == true)
        {
           
            _powerDestroyColum = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY, 3, this);
        }
        if (_powerDestroyCross == true)
        {
           
            _powerDestroyCross = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY, 4, this);
        }
       
        if (_powerDestroyRow == true)
        {
            
            _powerDestroyRow = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY, 2, this);
        }
      
        if (_powerDestroyThisType == true)
        {
            GameEngine.GetInstance().BirthASuperBlockBulletRandom(_xCo, _yCo, transform.position);
            _powerDestroyThisType = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX,_lastCOY, 5, this);
        }
        // _powerDestroyAll is reset here together with _powerDestroyThisType.
        if (_powerDestroyAll == true)
        {
            _powerDestroyAll = false;
            _powerDestroyThisType = false;
            GameEngine.GetInstance().InvokePowerGemEx(_lastCOX, _lastCOY, 9, this);

        }
    }

    public bool IsPowerSuperBomb()
    {
        return _powerDestroyThisType ;
    }

    public bool PowerToBeFlag
    {
        get { return _powerToBeFlag; }
        set { _powerToBeFlag = value; }
    }
    /// <summary>
    /// Turns this piece into a power piece. Locked, masked or non-fruit pieces (type above 7) are
    /// destroyed instead; trapped pieces and egg pieces are left as they are.
    /// </summary>
    public void ChangeToPowerCube(int type)
    {
        if (IsChained() || IsMusked() || _type > 7)
        {
           
            DestroyMeByPower();
            return;
        }
        if (Trapped)
        {
            return;
        }
        if (IsEggCube())
        {
            return;
        }

        // Cancel a pending destroy so the new power piece stays on the board.
        if (_pendingDestroy)
        {
            _pendingDestroy = false;
        }
        // A piece keeps its first power. Only type 9 can replace an existing power.
        if(type!=9)
        {
            if (_powerBomb == true || _powerBomb5 == true || _powerDestroyRow == true || _powerDestroyColum == true || _powerDestroyThisType == true)
            {
                return;
            }
        }

        InvokeCubeAttack();
        HideOutputNum();
       

        

        GameObject backGround = this.transform.Find("Background").gameObject;
        UISprite bgSprite = backGround.GetComponent(typeof(UISprite)) as UISprite;
        if (_cubeBackgroundSprite == null)
        {
            _cubeBackgroundSprite = this.transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite;
        }
        

        // Each power has a pair of codes (for example 1 and 13 are both the 3x3 bomb), and each
        // pair maps to the same flag. Code 4 sets nothing.
        switch (type)
        {
            case 1:
            case 13:
                _powerBomb = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo,_yCo,true);

                _powerFlag = true;
                break;
            case 6:
            case 14:
                _powerBomb5 = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo,_yCo,true);

                _powerFlag = true;
                break;
            case 2:
            case 11:
                _powerDestroyRow = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo,_yCo,true);

                _powerFlag = true;
                break;
            case 3:
            case 12:
                _powerDestroyColum = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo, _yCo, true);
                
                _powerFlag = true;
                break;
            case 4:
                break;
            case 5:
            case 15:
                _powerDestroyThisType = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo, _yCo, true);

                _powerFlag = true;

                // Stage 5 also reports the super piece's cell to the engine.
                if (UserManager.GetInstance().Stage == 5)
                {
                    GameEngine.GetInstance().NotifySuperPowerBlockPos(_xCo, _yCo);
                }

                break;
            case 9:
                _powerDestroyAll = true;

                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this,_xCo, _yCo, false);
                _cubeBackgroundSprite.spriteName = "FruitSuper";
                _powerFlag = true;
                break;

        }

        // Keep the new power piece alive through the rest of this clearing step.
        PowerFruitsLiveOneStepFlag = false;
        SetCubeType(_type, false);
        
    }

    public bool PowerTipsFlag
    {
        get { return _powerTipsFlag; }
        set { _powerTipsFlag = value; }
    }

    public GameCube PowerTipsTargetCube
    {
        get { return _powerTipsTargetCube; }
        set { _powerTipsTargetCube = value; }
    }

    public int PowerTipsTargetBlockNum
    {
        get { return _powerTipsTargetBlockNum; }
        set { _powerTipsTargetBlockNum = value; }
    }

    public int PowerTipsType
    {
        get { return _powerTipsType; }        
    }

    /// <summary>
    /// The fruit sprite is restored only for plain fruits (type 6 or below) and only in sprite-swap
    /// mode. In flash mode the overlay fades out in UpdatePowerTips.
    /// </summary>
    public void HidePowerTips()
    {
        _powerTipsType = 0;
        if (IsPowerCube() || _type > 6)
        {
            return;
        }
        
        if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag == false)
        {
            _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" +_cubeRandomIndex.ToString();
        }
        
    }

    /// <summary>
    /// Hides the hint at once, with no fade-out.
    /// </summary>
    public void HidePowerTipsIm()
    {
        _powerTipsType = 0;
        if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag == true)
        {
            if (_powerTipsSprite != null)
            {
                _powerTipsSprite.alpha = 0;
            }
        }
        else
        {
            _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString();
        }
    }

    /// <summary>
    /// Hints use one of two styles. In flash mode a separate overlay sprite is used; otherwise the
    /// fruit sprite is swapped for a marked variant.
    /// </summary>
    public void ShowPowerTips(int powerType)
    {
        _powerTipsType = powerType;

        if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag == true)
        {
            if (_powerTipsSprite == null)
            {
                GameObject fruit = GameObject.Instantiate(FruitChainPrefab) as GameObject;
                fruit.transform.parent = transform;
                _powerTipsSprite = fruit.GetComponent(typeof(UISprite)) as UISprite;
                _powerTipsSprite.depth = 16;

                _powerTipsSprite.transform.localScale = new Vector3(50, 50, 1);
            }
            switch (_powerTipsType)
            {
                case 1:
                    _powerTipsSprite.spriteName = "CubePowerTips_Bomb3";
                    break;
                case 6:
                    _powerTipsSprite.spriteName = "CubePowerTips_Bomb5";
                    break;
                case 3:
                    _powerTipsSprite.spriteName = "CubePowerTips_RocketColum";
                    break;
                case 2:
                    _powerTipsSprite.spriteName = "CubePowerTips_RocketRow";
                    break;
                case 5:
                    _powerTipsSprite.spriteName = "CubePowerTips_SuperBlock";
                    break;
            }
            _powerTipsAlphaIncreaseFlag = true;
            // The overlay is shifted sideways by the fruit's variant index: index 3 gives 0, index
            // 5 gives 10.
            _powerTipsSprite.transform.localPosition = new Vector3(5 * (_cubeRandomIndex-3), -5, 0);
        }
        else
        {
            switch (_powerTipsType)
            {
                case 1:
                    _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" +_cubeRandomIndex.ToString()+ "-Bomb3";
                    break;
                case 6:
                    _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" +_cubeRandomIndex.ToString()+ "-Bomb5";
                    break;
                case 3:
                    _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() +"-Rocket";
                    break;
                // Row and column rockets share the same sprite.
                case 2:
                    _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" +_cubeRandomIndex.ToString()+ "-Rocket";
                    break;
                case 5:
                    _cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" +_cubeRandomIndex.ToString()+ "-SuperBlock";
                    break;
            }
        }
       

    }

    public void UpdatePowerTips()
    {
        if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag == false)
        {
            return;
        }
        if (_powerTipsSprite == null)
        {
            return;
        }
       
        // With no hint shown, the overlay fades out each frame at POWER_TIPS_HIDE_ALPHA_SPEED per
        // second.
        if (_powerTipsType <= 0)
        {
            _powerTipsSprite.alpha-= POWER_TIPS_HIDE_ALPHA_SPEED * Time.deltaTime;
        }
        else
        {
            // Alpha forms a triangle over PowerTipsFrameIndex: 0.6 at frame 50, and about 0.05 at
            // frames 0 and 100.
            float increaseSpeed = 0.011000001f;
            _powerTipsSprite.alpha = 0.6f - Mathf.Abs(GameEngine.GetInstance().PowerTipsFrameIndex - 50) * increaseSpeed;

        }
    }
    
}
