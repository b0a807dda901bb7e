/*
 * Handles one board piece's side of movement and matching: it starts moves, falls, slides, arrow
 * and volution moves, reinit flights and colour changes by setting flags and speed factors rather
 * than moving the transform directly. When a piece is matched, InvokeCubeAttack launches a gather
 * bullet toward a banner target or plays the disappear animation. Coordinate changes go through
 * _xCo/_yCo and are reported to GameEngine.NotifyMoveCubes as old-to-new pairs, with
 * _lastXTemp/_lastYTemp holding the last reported cell. Several methods increment shared
 * GameEngine counters (flying bullets, arrow moves, colour changes), so calls change engine-wide
 * state as well as this piece.
 */
using System;
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
    /// <summary>
    /// Chooses what a cleared piece produces. In mode 13 it aims at the boss, in mode 3 at one of
    /// four banner slots, and otherwise it produces nothing.
    /// </summary>
    private void InvokeCubeAttack()
    {
        GameObject gameObject = null;
        // A set _powerFlag suppresses both the bullet and the disappear animation.
        if (_powerFlag)
        {
            return;
        }
        // A mode 13 piece whose type the stage manager does not accept for the boss falls to the
        // else branch, and that branch returns because the mode is not 3.
        if (StageManager.GetInstance().StageMode == 13 && StageManager.GetInstance().IsCubeTypeForBoss(_type))
        {
            // If the piece's cell is covered by mud, no bullet is fired.
            if (StageManager.GetInstance().BackgroundMudAll(_xCo, _yCo))
            {
                return;
            }
            if (!BossManager.GetInstance().IsBossLive())
            {
                return;
            }
            gameObject = (GameObject)Instantiate(GatherBulletPrefab);
            // The bullet is attached to the piece's grandparent, not the piece, so it is not
            // placed under this piece's transform.
            gameObject.transform.parent = base.transform.parent.parent;
            // The z is 0.1 less than the piece's own, which offsets the bullet from the piece
            // along z.
            gameObject.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            // Each bullet created here raises the engine's in-flight count by one.
            GameEngine.GetInstance().FlyingGatherBulletNum++;
            // The prefab must have a child named "s" with a UISprite. The sprite name is built
            // from the type, so type 3 gives "Cube3Gather".
            var component = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
            component.spriteName = "Cube" + _type + "Gather";
            component.depth = 50;
            var component2 = gameObject.GetComponent(typeof(GatherBullet)) as GatherBullet;
            component2.targetTransform = GameTopBannerView.GetInstance().bossCubeTargetAnchor.transform;
            component2.cubeType = _type;
            // The bullet carries the piece type and OutputNum to its target.
            component2.Output = OutputNum;
        }
        else
        {
            // Outside mode 13, only mode 3 continues. Any other mode returns without the disappear
            // animation.
            if (StageManager.GetInstance().StageMode != 3)
            {
                return;
            }
            // Piggy, ball and UFO pieces neither fire nor disappear here.
            if (IsPiggyCube() || IsBallCube() || IsUFOCube())
            {
                return;
            }
            // The type is tested against gather slots 1 to 4 in order, and the first match wins.
            // Each slot sends its bullet to the matching _gatherFruit anchor in the top banner.
            if (_type == GameEngine.GetInstance().GetGatherType(1))
            {
                if (StageManager.GetInstance().BackgroundMudAll(_xCo, _yCo))
                {
                    return;
                }
                gameObject = (GameObject)Instantiate(GatherBulletPrefab);
                gameObject.transform.parent = base.transform.parent.parent;
                gameObject.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                GameEngine.GetInstance().FlyingGatherBulletNum++;
                var component3 = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
                component3.spriteName = "Cube" + _type + "Gather";
                component3.depth = 50;
                var component4 = gameObject.GetComponent(typeof(GatherBullet)) as GatherBullet;
                component4.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                component4.cubeType = _type;
                component4.Output = OutputNum;
            }
            else if (_type == GameEngine.GetInstance().GetGatherType(2))
            {
                if (StageManager.GetInstance().BackgroundMudAll(_xCo, _yCo))
                {
                    return;
                }
                gameObject = (GameObject)Instantiate(GatherBulletPrefab);
                gameObject.transform.parent = base.transform.parent.parent;
                gameObject.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                GameEngine.GetInstance().FlyingGatherBulletNum++;
                var component5 = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
                component5.spriteName = "Cube" + _type + "Gather";
                component5.depth = 50;
                var component6 = gameObject.GetComponent(typeof(GatherBullet)) as GatherBullet;
                component6.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                component6.cubeType = _type;
                component6.Output = OutputNum;
            }
            else if (_type == GameEngine.GetInstance().GetGatherType(3))
            {
                if (StageManager.GetInstance().BackgroundMudAll(_xCo, _yCo))
                {
                    return;
                }
                gameObject = (GameObject)Instantiate(GatherBulletPrefab);
                gameObject.transform.parent = base.transform.parent.parent;
                gameObject.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                GameEngine.GetInstance().FlyingGatherBulletNum++;
                var component7 = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
                component7.spriteName = "Cube" + _type + "Gather";
                component7.depth = 50;
                var component8 = gameObject.GetComponent(typeof(GatherBullet)) as GatherBullet;
                component8.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                component8.cubeType = _type;
                component8.Output = OutputNum;
            }
            else if (_type == GameEngine.GetInstance().GetGatherType(4))
            {
                if (StageManager.GetInstance().BackgroundMudAll(_xCo, _yCo))
                {
                    return;
                }
                gameObject = (GameObject)Instantiate(GatherBulletPrefab);
                gameObject.transform.parent = base.transform.parent.parent;
                gameObject.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 0.1f);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                GameEngine.GetInstance().FlyingGatherBulletNum++;
                var component9 = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
                component9.spriteName = "Cube" + _type + "Gather";
                component9.depth = 50;
                var component10 = gameObject.GetComponent(typeof(GatherBullet)) as GatherBullet;
                component10.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                component10.cubeType = _type;
                component10.Output = OutputNum;
            }
            else
            {
                // Only a type that matches no gather slot plays the disappear animation. The mud
                // check is skipped on this path.
                DisplayCubeDisappearAnim();
            }
        }
    }

    /// <summary>
    /// Starts a move at factor 1 without calling StopSniff, unlike the other Start methods.
    /// </summary>
    public void SetOrignalPosition(Vector3 v)
    {
        _moving = true;
        _speedFactor = 1f;
    }

    /// <summary>
    /// Example: the stored previous cell is (2,5) and the call gives (1,5).
    /// NotifyMoveCubes(2,5,…,1,5) is sent, and then (1,5) becomes the previous cell. Nothing is
    /// reported while either stored previous value is negative.
    /// </summary>
    public void SetGameCoordinate(int x, int y)
    {
        _xCo = x;
        _yCo = y;
        if (_lastXTemp >= 0 && _lastYTemp >= 0)
        {
            GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
        }
        _lastXTemp = _xCo;
        _lastYTemp = _yCo;
    }

    /// <summary>
    /// _fruitsDragFlag makes MoveSpeed return 0.38 times the engine's move speed.
    /// </summary>
    public void StartMoveSwitch()
    {
        StopSniff();
        _moving = true;
        _speedFactor = 1f;
        _fruitsDragFlag = true;
    }

    /// <summary>
    /// _fruitsMoveFlag makes MoveSpeed return 0.25 times the engine's move speed.
    /// </summary>
    public void StartMoveSlow()
    {
        StopSniff();
        _moving = true;
        _speedFactor = 1f;
        _fruitsMoveFlag = true;
    }

    /// <summary>
    /// Only records the target cell and resets the frame counter. The slide itself is not started
    /// here.
    /// </summary>
    public void PendingSlideTo(int slideX, int slideY)
    {
        _pendingSlide = true;
        _pendingSlideFrameIndex = 0;
        _pendingSlideX = slideX;
        _pendingSlideY = slideY;
    }

    /// <summary>
    /// The factor scales linearly, so fast = 2 gives _speedFactor 2.
    /// </summary>
    public void StartMove(float fast = 1f)
    {
        StopSniff();
        _moving = true;
        _speedFactor = 1f * fast;
    }

    /// <summary>
    /// Stores the two volution points and sets both volution flags. MoveSpeed then returns 0.75
    /// times the engine's move speed.
    /// </summary>
    public void StartMoveVolution(int direction, Vector3 p1, Vector3 p2)
    {
        StopSniff();
        _moving = true;
        _arrowMovingDirection = direction;
        _volutionMovingFlag = true;
        _volutionHalfFlag = true;
        volutionP1 = p1;
        volutionP2 = p2;
        _speedFactor = 1f;
    }

    public void StartMoveArrow(int direction, float fast = 1f)
    {
        // Every arrow move gets a speed factor of 0.3, whatever value is passed.
        fast = 0.3f;
        StopSniff();
        _moving = true;
        _arrowMovingDirection = direction;
        _arrowMovingHalfFlag = true;
        _speedFactor = 1f * fast;
        GameEngine.GetInstance().CubeArrowMovingNum++;
        // The halfway point is half a tile away: 1 is −x, 2 is +x, 3 is +y and 4 is −y. With
        // tileWidth 80 and x 160, direction 1 gives x 120. Any other direction leaves the previous
        // _arrowMovingHalfPos, but the arrow counter has already been incremented.
        switch (direction)
        {
            case 1:
                _arrowMovingHalfPos = new Vector3(base.transform.localPosition.x - GameEngine.GetInstance().tileWidth / 2f, base.transform.localPosition.y, base.transform.localPosition.z);
                break;
            case 2:
                _arrowMovingHalfPos = new Vector3(base.transform.localPosition.x + GameEngine.GetInstance().tileWidth / 2f, base.transform.localPosition.y, base.transform.localPosition.z);
                break;
            case 3:
                _arrowMovingHalfPos = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y + GameEngine.GetInstance().tileHeight / 2f, base.transform.localPosition.z);
                break;
            case 4:
                _arrowMovingHalfPos = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y - GameEngine.GetInstance().tileHeight / 2f, base.transform.localPosition.z);
                break;
        }
    }

    public bool IsColorChanging()
    {
        return _colorTypeChanging;
    }

    /// <summary>
    /// Types above _cubeTypeCount are left unchanged. For the other types, the change flags are set
    /// and both engine colour counters are incremented.
    /// </summary>
    public void ChangeToRandomType()
    {
        if (_type > GameEngine.GetInstance()._cubeTypeCount)
        {
            return;
        }
        _colorTypeChanging = true;
        _colorTypeChangingDownFlag = true;
        _colorTypeChangedFlag = false;
        GameEngine.GetInstance().CubeColorChangingNum++;
        GameEngine.GetInstance().CubeColorTypeChangingNum++;
    }

    public bool IsReinitFlying()
    {
        return _reinitFlying;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so each axis direction is −1, 0 or 1, and
    /// (0,0) is possible.
    /// </summary>
    public void StartReinitFly()
    {
        StopSniff();
        _reinitFlying = true;
        _reinitFlyFrameIndex = 0;
        _reinitFlyDirectionX = UnityEngine.Random.Range(-1, 2);
        _reinitFlyDirectionY = UnityEngine.Random.Range(-1, 2);
    }

    /// <summary>
    /// Reports the fall using _lastCOX/_lastCOY, not _xCo/_yCo.
    /// </summary>
    public void StartFall()
    {
        _moving = true;
        _falling = true;
        _speedFactor = 1f;
        GameEngine.GetInstance().NotifyFalling(_lastCOX, _lastCOY, base.gameObject);
    }

    /// <summary>
    /// Checked in priority order: drag, slow move, volution, arrow. The Splashing and default
    /// branches return the same base speed.
    /// </summary>
    public float MoveSpeed
    {
        get
        {
            float num;
            if (_fruitsDragFlag)
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed() * 0.38f;
            }
            else if (_fruitsMoveFlag)
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed() * 0.25f;
            }
            else if (_volutionMovingFlag)
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed() * 0.75f;
            }
            else if (_arrowMovingDirection > 0)
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed() * 0.15f;
            }
            else if (GameEngine.GetInstance().Splashing)
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed();
            }
            else
            {
                num = GameEngine.GetInstance().GetCubeMoveSpeed();
            }
            return num;
        }
    }

    /// <summary>
    /// Lowers _xCo by n, so a piece at (6,3) with n = 2 is reported moving to (4,3). A piece
    /// pending destruction or being destroyed only has its coordinates updated. A piece already
    /// falling restarts its fall. Any other piece gets the fall speed and a pending fall with the
    /// frame counter reset.
    /// </summary>
    public void FallNLevel(int n)
    {
        if (_pendingDestroy || _destroying)
        {
            _xCo -= n;
            // Every path reports the move and updates the stored previous cell, so later reports
            // start from this one.
            GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
            _lastXTemp = _xCo;
            _lastYTemp = _yCo;
            return;
        }
        if (_falling)
        {
            _xCo -= n;
            StartFall();
            GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
            _lastXTemp = _xCo;
            _lastYTemp = _yCo;
            return;
        }
        // _moveSpeed is set only on the pending-fall path.
        _moveSpeed = GameEngine.GetInstance().GetCubeFallSpeed();
        _xCo -= n;
        _pendingFall = true;
        _pendingFallFrameCount = 0;
        StopSniff();
        GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
        _lastXTemp = _xCo;
        _lastYTemp = _yCo;
    }

    /// <summary>
    /// Behaves like FallNLevel with n = 1, using the same three paths and the same reporting.
    /// </summary>
    public void FallOneLevel()
    {
        if (_pendingDestroy || _destroying)
        {
            _xCo--;
            GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
            _lastXTemp = _xCo;
            _lastYTemp = _yCo;
            return;
        }
        if (_falling)
        {
            _xCo--;
            StartFall();
            GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
            _lastXTemp = _xCo;
            _lastYTemp = _yCo;
            return;
        }
        _moveSpeed = GameEngine.GetInstance().GetCubeFallSpeed();
        _xCo--;
        _pendingFall = true;
        _pendingFallFrameCount = 0;
        StopSniff();
        GameEngine.GetInstance().NotifyMoveCubes(_lastXTemp, _lastYTemp, base.gameObject, _type, _xCo, _yCo);
        _lastXTemp = _xCo;
        _lastYTemp = _yCo;
    }

    public int GetCubeType()
    {
        return _type;
    }

    public void SetCubeTypeSelected(int type)
    {
    }
}
