/*
 * Drives one board tile's per-frame squash, stretch and wobble animations, its touch input, and
 * its removal from the board. CheckSniff runs the animation picked by _sniff, and StopSniff ends
 * it and puts back the saved transform. OnPress either applies a selected bottom-banner booster to
 * this tile on release, or reports press, swipe direction and tap to GameEngine, using
 * CheckDirection to classify the gesture. NotifyDestroyed and DiamondGather report the tile's
 * removal to GameEngine, move any attached power object to the engine's power panel, destroy the
 * tile, and can launch a bullet that flies from the tile.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;




public partial class GameCube : MonoBehaviour 
{
    /// <summary>
    /// Advances the animation chosen by _sniff by one frame. Each case ping-pongs its own amount
    /// between limits, using a direction flag and a stage counter, then writes scale and position
    /// from that amount. The x scale follows the amount and the y scale follows its mirror (2 minus
    /// the amount), so the tile's width and height change in opposite directions.
    /// </summary>
    private void CheckSniff()  
    {
        // The animation is paused, not cancelled, while the tile falls, is being destroyed or
        // moves: _sniff and the amounts keep their values, so the animation picks up where it was
        // once these flags clear.
        if (_pendingFall || _pendingDestroy || _moving)
        {
            return;
        }
        if (_sniff > 0)
        {
            switch (_sniff)
            {
                // Uniform pulse: the amount grows by 3 per second up to 1.3 and shrinks back to 1.
                // Only stage 1 changes the amount; with stages 2 or 3 the current amount is
                // reapplied every frame without change.
                case 8:
                    if (sniffOutputIncreaseDirection)
                    {
                        switch (sniffOutputIncreaseScaleTimes)
                        {
                            case 1:
                                sniffOutputIncreaseAmt += 3f * Time.deltaTime;
                                if (sniffOutputIncreaseAmt >= 1.3f)
                                {
                                    sniffOutputIncreaseDirection = false;
                                }
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                        }
                    }
                    else
                    {
                        switch (sniffOutputIncreaseScaleTimes)
                        {
                            case 1:
								// At 3 per second, going from 1.3 back down to 1 takes about 0.1
								// s. When it gets there, scale is set to exactly 1 and _sniff is
								// cleared, so small overshoot below 1 never shows.
								sniffOutputIncreaseAmt -= 3f * Time.deltaTime;
                                if (sniffOutputIncreaseAmt <= 1f)
                                {
                                    _sniff = 0;
                                    transform.localScale = new Vector3(1f, 1f, 1f);
                                    return;
                                }
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                        }
                    }
                    // Only x and y are scaled; z stays at 1, so this pulse ignores the saved
                    // original scale that the other cases multiply by.
                    transform.localScale = new Vector3(1f * sniffOutputIncreaseAmt, 1f * sniffOutputIncreaseAmt, 1f);
                    break;
                case 7:
                    // Grows sniffDestroyScaleAmt by 1.16 per second up to 1.2, then shrinks it to
                    // 1.1. The transform below is written from sniffFallJumpWScaleAmt and the
                    // saved original scale and position.
                    if (sniffDestroyScaleDirection)
                    {
                        switch (sniffDestroyScaleTimes)
                        {
                            case 1:
                                sniffDestroyScaleAmt += 1.16f * Time.deltaTime;
                                if (sniffDestroyScaleAmt >= 1.2f)
                                {
                                    sniffDestroyScaleDirection = false;
                                }
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                        }
                    }
                    else
                    {
                        switch (sniffDestroyScaleTimes)
                        {
                            case 1:
                                sniffDestroyScaleAmt -= 1.16f * Time.deltaTime;
                                if (sniffDestroyScaleAmt <= 1.1f)
                                {
                                    _sniff = 0;
                                    return;
                                }
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                        }
                    }
                    // Same squash formula as the fall jump: for an amount a, width is scaled by a,
                    // height by 2 - a, and the tile is shifted by tileHeight * (1 - a).
                    transform.localScale = new Vector3(_sniffOriScale.x * sniffFallJumpWScaleAmt, _sniffOriScale.y * (2f - sniffFallJumpWScaleAmt), _sniffOriScale.z);
                    float dy = GameEngine.GetInstance().tileHeight * (1f - sniffFallJumpWScaleAmt);
                    transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + dy, _sniffOriPosition.z);
                    break;
                // Two-bounce landing squash at 3 per second. Stage 1 rises to 1.16 and falls to
                // 0.92; stage 2 rises again and stops at 1.01 or above. At 1.16 the tile is 16%
                // wider and 16% shorter and sits 0.16 tileHeight lower; at 0.92 it is 8% narrower,
                // 8% taller and 0.08 tileHeight higher.
                case 1:
                    if (sniffFallJumpDirection)
                    {
                        switch (sniffFallJumpScaleTimes)
                        {
                            case 1:
                                sniffFallJumpWScaleAmt += 3f * Time.deltaTime;
                                if (sniffFallJumpWScaleAmt >= 1.16f)
                                {
                                    sniffFallJumpDirection = false;
                                }
                                break;
                            case 2:
                                sniffFallJumpWScaleAmt += 3f * Time.deltaTime;
                                if (sniffFallJumpWScaleAmt >= 1.01f)
                                {
                                    sniffFallJumpDirection = false;
                                    sniffFallJumpScaleTimes = 3;
                                    // StopSniff puts back the saved position, rotation and a unit
                                    // scale, so the small overshoot past 1 is not left on the
                                    // tile.
                                    StopSniff();
                                    return;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    else
                    {
                        switch (sniffFallJumpScaleTimes)
                        {
                            case 1:
                                // Reaching 0.92 moves to stage 2 and turns the direction back to
                                // growing, which starts the second, smaller bounce.
                                sniffFallJumpWScaleAmt -= 3f * Time.deltaTime;
                                if (sniffFallJumpWScaleAmt <= 0.92f)
                                {
                                    sniffFallJumpScaleTimes = 2;
                                    sniffFallJumpDirection = true;
                                }
                                break;
                            case 2:
                                sniffFallJumpWScaleAmt -= 3f * Time.deltaTime;
                                if (sniffFallJumpWScaleAmt <= 1f)
                                {
                                    sniffFallJumpScaleTimes = 3;
                                    sniffFallJumpDirection = true;
                                    StopSniff();
                                    return;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    transform.localScale = new Vector3(_sniffOriScale.x * sniffFallJumpWScaleAmt, _sniffOriScale.y * (2f - sniffFallJumpWScaleAmt), _sniffOriScale.z);
                    float dy1 = GameEngine.GetInstance().tileHeight * (1f - sniffFallJumpWScaleAmt);
                    transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + dy1, _sniffOriPosition.z);
                    break;
                // Squash for a selected tile at 1 per second. It first shrinks to
                // WINDMILL_ALPHA_MINUSE_ACC, then grows to 1.1, shrinks to 0.95 and stops once it
                // has grown back to 1. Stage 2 sets the direction back to shrinking only after
                // reaching 1.1.
                case 2:
                    if (sniffSelectJumpDirection)
                    {
                        switch (sniffSelectJumpScaleTimes)
                        {
                            case 1:
                                sniffSelectJumpWScaleAmt -= 1f * Time.deltaTime;
                                if (sniffSelectJumpWScaleAmt <= WINDMILL_ALPHA_MINUSE_ACC)
                                {
                                    sniffSelectJumpDirection = false;
                                    sniffSelectJumpScaleTimes = 1;
                                }
                                break;
                            case 2:
                                sniffSelectJumpWScaleAmt -= 1f * Time.deltaTime;
                                if (sniffSelectJumpWScaleAmt <= 0.95f)
                                {
                                    sniffSelectJumpDirection = false;
                                    sniffSelectJumpScaleTimes = 2;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    else
                    {
                        switch (sniffSelectJumpScaleTimes)
                        {
                            case 1:
                                sniffSelectJumpWScaleAmt += 1f * Time.deltaTime;
                                if (sniffSelectJumpWScaleAmt >= 1.1f)
                                {
                                    sniffSelectJumpScaleTimes = 2;
                                    sniffSelectJumpDirection = true;
                                }
                                break;
                            case 2:
                                sniffSelectJumpWScaleAmt += 1f * Time.deltaTime;
                                if (sniffSelectJumpWScaleAmt >= 1f)
                                {
                                    sniffSelectJumpScaleTimes = 2;
                                    sniffSelectJumpDirection = true;
                                    // Stopping here, rather than writing the transform below,
                                    // keeps the last frame from being drawn at an amount just
                                    // above 1.
                                    StopSniff();
                                    return;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    transform.localScale = new Vector3(_sniffOriScale.x * sniffSelectJumpWScaleAmt, _sniffOriScale.y * (2f - sniffSelectJumpWScaleAmt), _sniffOriScale.z);
                    float dy2 = GameEngine.GetInstance().tileHeight * (1f - sniffSelectJumpWScaleAmt);
                    transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + dy2, _sniffOriPosition.z);
                    break;
                // Stage-jump squash that moves by sniffStageJumpScaleStep per frame, not per
                // second, so its speed depends on frame rate. It dips to 0.84, rises to 1.09, dips
                // to 0.95 and stops at 1.
                case 3:
                    float dy3;
                    if (sniffStageJumpDirection)
                    {
                        switch (sniffStageJumpScaleTimes)
                        {
                            case 1:
                                sniffStageJumpWScaleAmt -= sniffStageJumpScaleStep;
                                if (sniffStageJumpWScaleAmt <= 0.84f)
                                {
                                    sniffStageJumpDirection = false;
                                }
                                break;
                            case 2:
                                sniffStageJumpWScaleAmt -= sniffStageJumpScaleStep;
                                if (sniffStageJumpWScaleAmt <= 0.95f)
                                {
                                    sniffStageJumpDirection = false;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    else
                    {
                        switch (sniffStageJumpScaleTimes)
                        {
                            case 1:
                                sniffStageJumpWScaleAmt += sniffStageJumpScaleStep;
                                if (sniffStageJumpWScaleAmt >= 1.09f)
                                {
                                    sniffStageJumpScaleTimes = 2;
                                    sniffStageJumpDirection = true;
                                }
                                break;
                            case 2:
                                sniffStageJumpWScaleAmt += sniffStageJumpScaleStep;
                                if (sniffStageJumpWScaleAmt >= 1f)
                                {
                                    sniffStageJumpScaleTimes = 3;
                                    sniffStageJumpDirection = true;
                                    StopSniff();
                                    return;
                                }
                                break;
                            case 3:
                                break;
                        }
                    }
                    // Halves the scale's distance from 1, so the scale is gentler than the
                    // vertical shift: at an amount of 0.84, realScaleAmt is 0.84 + 0.08 = 0.92,
                    // width becomes 0.92 and height 1.08. The shift below still uses the full
                    // amount, 0.16 tileHeight up.
                    float realScaleAmt = sniffStageJumpWScaleAmt - (sniffStageJumpWScaleAmt - 1f) / 2f;
                    transform.localScale = new Vector3(_sniffOriScale.x * realScaleAmt, _sniffOriScale.y * (2f - realScaleAmt), _sniffOriScale.z);
                    dy3 = GameEngine.GetInstance().tileHeight * (1f - sniffStageJumpWScaleAmt);
                    transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + dy3, _sniffOriPosition.z);
                    break;
                // Swipe wobble. While growing, the tile turns 2 degrees per frame about z; while
                // shrinking, it turns 2 degrees the other way. The sign of both turns depends on
                // sniffDragSwipMagicFlag.
                case 4:
                    if (sniffDragSwipeDirection)
                    {
                        switch (sniffDragSwipeScaleTimes)
                        {
                            case 1:
                                // Stage 1 steps a fixed 0.04 per frame, so growing from 1 to 1.14
                                // takes about 4 frames whatever the frame rate. Stage 2 grows by 3
                                // per second instead.
                                sniffDragSwipeWScaleAmt += 0.04f;
                                if (sniffDragSwipeWScaleAmt >= 1.14f)
                                {
                                    sniffDragSwipeDirection = false;
                                }
                                break;
                            case 2:
                                sniffDragSwipeWScaleAmt += 3f * Time.deltaTime;
                                if (sniffDragSwipeWScaleAmt >= 1.04f)
                                {
                                    sniffDragSwipeDirection = false;
                                }
                                break;
                            case 3:
                                break;
                        }
                        transform.Rotate(new Vector3(0f, 0f, 1f), (float)(sniffDragSwipMagicFlag ? 2 : -2));
                    }
                    else
                    {
                        switch (sniffDragSwipeScaleTimes)
                        {
                            case 1:
                                sniffDragSwipeWScaleAmt -= 0.04f;
                                // After shrinking to 0.93, stage 2 grows toward 1.04. It then
                                // shrinks in 0.04 steps until it reaches 1 or less, and StopSniff
                                // then puts the saved rotation back, undoing the per-frame turns.
                                if (sniffDragSwipeWScaleAmt <= 0.93f)
                                {
                                    sniffDragSwipeScaleTimes = 2;
                                    sniffDragSwipeDirection = true;
                                }
                                break;
                            case 2:
                                sniffDragSwipeWScaleAmt -= 0.04f;
                                if (sniffDragSwipeWScaleAmt <= 1f)
                                {
                                    sniffDragSwipeScaleTimes = 3;
                                    sniffDragSwipeDirection = true;
                                    StopSniff();
                                    return;
                                }
                                break;
                            case 3:
                                break;
                        }
                        transform.Rotate(new Vector3(0f, 0f, 1f), (float)(sniffDragSwipMagicFlag ? -2 : 2));
                    }
                    // Scale and shift use the same a and 2 - a formula as the jump cases, on top
                    // of the rotation applied above.
                    transform.localScale = new Vector3(_sniffOriScale.x * sniffDragSwipeWScaleAmt, _sniffOriScale.y * (2f - sniffDragSwipeWScaleAmt), _sniffOriScale.z);
                    float dy4 = GameEngine.GetInstance().tileHeight * (1f - sniffDragSwipeWScaleAmt);
                    transform.localPosition = new Vector3(_sniffOriPosition.x, _sniffOriPosition.y + dy4, _sniffOriPosition.z);
                    break;
                // Case 5 changes nothing, so the tile stays as it is until StopSniff is called.
                case 5:
                    break;
                // Side-to-side shake. POWER_TIPS_SHOW_ALPHA_MIN is added to or taken from
                // _sniffHorAmt every frame, and the direction flips once the value passes
                // +_sniffHorAmtMax or -_sniffHorAmtMax.
                case 6:
                    if (_sniffFlag)
                    {
                        _sniffHorAmt += POWER_TIPS_SHOW_ALPHA_MIN;
                        if (_sniffHorAmt > _sniffHorAmtMax)
                        {
                            _sniffFlag = !_sniffFlag;
                        }
                    }
                    else
                    {
                        _sniffHorAmt -= POWER_TIPS_SHOW_ALPHA_MIN;
                        if (_sniffHorAmt < -_sniffHorAmtMax)
                        {
                            _sniffFlag = !_sniffFlag;
                        }
                    }
                    // The offset is added straight to the z component of the saved rotation
                    // quaternion; it is not built from an angle.
                    transform.transform.localRotation = new Quaternion(_sniffOriRotate.x, _sniffOriRotate.y, _sniffOriRotate.z + _sniffHorAmt, _sniffOriRotate.w);
                    // Once the offset is near zero, each frame has a 1 in 4 chance of stopping,
                    // because Random.Range(0, 4) returns an integer from 0 to 3. The shake
                    // therefore ends at a random pass near its rest angle.
                    if (_sniffHorAmt < POWER_TIPS_SHOW_ALPHA_MIN && _sniffHorAmt > -0.05f && Random.Range(0, 4) == 1)
                    {
                        StopSniff();
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// Ends the current animation. It does nothing when _sniff is zero or negative.
    /// </summary>
    public void StopSniff()
    {
        if (_sniff <= 0)
        {
            return;
        }
        // For the uniform pulse only the scale is reset, and _sniff is cleared, so CheckSniff
        // stops running that case on later frames.
        if (_sniff == 8)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
            _sniff = 0;
			return;
        }
		
		// The saved transform is put back only if it was saved. The last assignment sets the scale
		// to 1 whatever the saved scale was.
		if(_backupedPos){
			transform.localPosition = _sniffOriPosition;
			transform.localScale = _sniffOriScale;
			transform.localRotation = _sniffOriRotate;
			transform.localScale = new Vector3(1f,1f,1f);
		}
        _sniff = 0;
    }
	
	/// <summary>
	/// Classifies the gesture from the first current touch against the start point saved on press,
	/// using the codes CheckDirection returns. It returns 0 when no finger is down.
	/// </summary>
	public int GetDragDirection(){
		int dir = 0;
        if (Input.touchCount > 0)
        {
		    dir = CheckDirection(_touchStartPosition, Input.GetTouch( 0 ).position);
        }
		return dir;
	}
    /// <summary>
    /// Writes the engine's blocking states to the debug log, one line for each condition that
    /// holds, so the log shows why board input is being ignored. Nothing is changed except through
    /// TestHaveDestroyingCubes.
    /// </summary>
    private void TestFlags() 
    {
        Debug.Log(" TestFlags [" + this._xCo + "," + this._yCo + "] Enter==================this._moving=" + this._moving);
        Debug.Log(" TestFlags  pendingdestroy" + this._pendingDestroy);
        if (GameEngine.GetInstance().HavePropsFlying())
        {
            Debug.Log(" TestFlags  HavePropsFlying");
        }
        if (GameEngine.GetInstance().HaveDestroyingCubes())
        {
            GameEngine.GetInstance().TestHaveDestroyingCubes();
            Debug.Log(" TestFlags  HaveDestroyingCubes");
        }
        if (GameEngine.GetInstance().HavePowerFlying() && !GameEngine.GetInstance().Splashing)
        {
            Debug.Log(" TestFlags  Splashing");
        }
        if (GameEngine.GetInstance().HavePowerFlying())
        {
            Debug.Log(" TestFlags  HavePowerFlying");
        }
        if (GameEngine.GetInstance().HaveEggFlying())
        {
            Debug.Log(" TestFlags  HaveEggFlying");
        }
        if (GameEngine.GetInstance().PowerAnimingFlag)
        {
            Debug.Log(" TestFlags  PowerAnimingFlag");
        }
        if (GameEngine.GetInstance().HaveBeansFlying())
        {
            Debug.Log(" TestFlags  HaveBeansFlying");
        }
        if (GameEngine.GetInstance().SplashingCubes)
        {
            Debug.Log(" TestFlags  SplashingCubes");
        }
        if (GameEngine.GetInstance().IsGamePause())
        {
            Debug.Log(" TestFlags  IsGamePause");
        }
        if (GameEngine.GetInstance().DestroyingCubes)
        {
            Debug.Log(" TestFlags  DestroyingCubes");
        }
        if (GameEngine.GetInstance().HaveMuskMoving())
        {
            Debug.Log(" TestFlags  HaveMuskMoving");
        }
        if (GameEngine.GetInstance().IsViewWindowMoving())
        {
            Debug.Log(" TestFlags  IsViewWindowMoving");
        }
    }

    /// <summary>
    /// Called with true on press and false on release. Input is ignored while cubes are being
    /// destroyed, a mask is moving, the view window is moving, the stage is won, or this tile is
    /// moving or covered.
    /// </summary>
    private void OnPress(bool press)
    {
		
		
        if (GameEngine.GetInstance().DestroyingCubes)
        {
            GameEngine.GetInstance().PrintDebugMessage("[" + this._xCo + "," + this._yCo + "] OnPress   DestroyingCubes");
            return;
        }
		
		
        if (GameEngine.GetInstance().HaveMuskMoving())
        {
            return;
        }
        if (GameEngine.GetInstance().IsViewWindowMoving())
        {
            return;
        }
        if (StageManager.GetInstance().CheckVictory())
        {
            return;
        }
        if (_moving)
        {
            GameEngine.GetInstance().PrintDebugMessage("[" + this._xCo + "," + this._yCo + "] OnPress   this._moving");
            return;
        }
        if (_covered)
        {
            GameEngine.GetInstance().PrintDebugMessage("[" + this._xCo + "," + this._yCo + "] OnPress   _covered");
            return;
        }
        // Boosters take priority over normal play and act only on release, so pressing and
        // releasing on a tile applies a booster once. Each booster is skipped when
        // IsNonBoosterCanUse returns true, and the tile then falls through to the next branch.
        if (GameBottomBannerView.GetInstance().Boost1Pressed && !IsNonBoosterCanUse())
        {
            if (!press)
            {
                // Spawns a bullet next to the tile under the same parent and points it at this
                // tile. The banner then clears all selected boosters and uses up booster 1, so one
                // tap spends one booster.
                GameObject boost2Bullet = Object.Instantiate(boost2BulletPrefab) as GameObject;
                boost2Bullet.transform.parent = transform.parent;
                boost2Bullet.transform.localPosition = transform.localPosition;
                Boost2BulletScript bulletScript = boost2Bullet.GetComponent(typeof(Boost2BulletScript)) as Boost2BulletScript;
                bulletScript.TargetCube = this;
                GameBottomBannerView.GetInstance().ResetAllBoosters();
                GameBottomBannerView.GetInstance().UseBoost(1);
                GameEngine.GetInstance().HideGameBackgroundParticle();
            }
        }
        else if (GameBottomBannerView.GetInstance().Boost2Pressed && !IsNonBoosterCanUse())
        {
            if (!press)
            {
                GameEngine.GetInstance().InvokeMagicBoosterAt(2, _xCo, _yCo, 0);
            }
        }
        else if (GameBottomBannerView.GetInstance().Boost3Pressed && !IsNonBoosterCanUse())
        {
            if (!press)
            {
                // Booster 3 is the only one that passes this tile's _type; the other engine calls
                // pass 0 in that slot.
                GameEngine.GetInstance().InvokeMagicBoosterAt(3, _xCo, _yCo, _type);
            }
        }
        else if (GameBottomBannerView.GetInstance().Boost4Pressed && !IsNonBoosterCanUse())
        {
            if (!press)
            {
                GameEngine.GetInstance().InvokeMagicBoosterAt(4, _xCo, _yCo, 0);
            }
        }
        else
        {
            // Normal play: tiles for which IsChained or IsMusked returns true take no swipe or
            // tap.
            if (IsChained())
            {
                GameEngine.GetInstance().PrintDebugMessage("[" + _xCo + "," + _yCo + "] OnPress   IsChained");
                return;
            }
			if(IsMusked()){
				GameEngine.GetInstance().PrintDebugMessage("[" + _xCo + "," + _yCo + "] OnPress   IsChained");
                return;
			}
            if (press)
            {
                _press = true;
                // Saves the first touch position as the swipe origin. CheckDirection and
                // GetDragDirection both measure from this point.
                _touchStartPosition = Input.GetTouch(0).position;
                GameEngine.GetInstance().NotifyCubePress(_xCo, _yCo, this, _touchStartPosition);
            }
            else
            {
                // _press ensures that a release counts only if the press started on this tile and
                // got past the same guards.
                if (_press)
                {
                    int direction = CheckDirection(_touchStartPosition, Input.GetTouch(0).position);
                    // A tile already waiting to be destroyed does not report release or drag, but
                    // a short release can still be reported as a click below.
                    if (!_pendingDestroy)
                    {
                        GameEngine.GetInstance().NotifyCubeRelease(_xCo, _yCo);
                        GameEngine.GetInstance().NotifyCubeDragged(_xCo, _yCo, direction, gameObject);
                    }
                    // A release within 8 pixels of the start gives direction 0 and is treated as a
                    // tap. The drag notification above is still sent, carrying that 0.
                    if (direction <= 0)
                    {
                        GameEngine.GetInstance().NotifyClickCube(_xCo, _yCo, gameObject);
                    }
                }
                _press = false;
            }
        }
    }
	
    /// <summary>
    /// Returns 0 for movements shorter than 8 screen pixels. Otherwise it picks the dominant axis:
    /// 4 for right, 3 for left, 1 for up and 2 for down. Example: from (100,100) to (110,103) the
    /// length is about 10.4, x is larger and positive, so the result is 4. When |x| equals |y|, the
    /// vertical branch wins.
    /// </summary>
    private int CheckDirection(Vector3 start, Vector3 end){
		Vector3 scope = end - start;
		if (scope.magnitude < 8f)
        {
            return 0;
        }
        if (Mathf.Abs(scope.x) > Mathf.Abs(scope.y))
        {
            if (scope.x > 0f)
            {
                return 4;
            }
            else
            {
                return 3;
            }
        }
        else
        {
            if (scope.y > 0f)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
	}
    
    private void DestroyByChui()
    {

    }
	
    /// <summary>
    /// Removes this tile from the board and returns true. With needCheckOverlap, it returns false
    /// and does nothing if a tile was already destroyed this frame, because GameEngine's per-frame
    /// flag is set here.
    /// </summary>
    private bool NotifyDestroyed(bool needCheckOverlap = false)
    {
        // The type is read first, so the trapped-target lookup at the end uses this tile's type.
        int temp = this._type;

        if (needCheckOverlap && GameEngine.GetInstance().DestroyCubeCurrentFrameFlag)
        {
            return false;
        }

        GameEngine.GetInstance().DestroyCubeCurrentFrameFlag = true;

		// Passing false starts the attack and tells the engine the tile is being destroyed at this
		// position; it does not play the disappear animation.
		InvokeDestroyEffect(false);
        // Types 27, 65, 24, 747 and 745 get their own engine notification: 27 marks BugDestroyed
        // and calls NotifyBugDestroyed, 745 calls NotifyBallDestroyed, and the rest call
        // NotifyEnemyDestroyed. A tile destroyed by a power calls NotifyCubeDestroyed with false.
        if (temp == 24 || this.HaveDestroyedByPower || temp == 747 || temp == 745 || temp == 27 || temp == 65)
        {
            if (temp == 27)
            {
                GameEngine.GetInstance().BugDestroyed = true;
                GameEngine.GetInstance().NotifyBugDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
            }
            else if (temp == 65)
            {
                GameEngine.GetInstance().NotifyEnemyDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
            }
            else if (temp == 24)
            {
                GameEngine.GetInstance().NotifyEnemyDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
            }
            else if (temp == 747)
            {
                GameEngine.GetInstance().NotifyEnemyDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
            }
            else if (temp == 745)
            {
                GameEngine.GetInstance().NotifyBallDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
            }
			else if(this.Selected || HaveDestroyedByPower){
				GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, false);
			}
			else{
                GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, false);
            }
        }
        else if (this.HaveDestroyedByPower)
        {
            GameEngine.GetInstance().NotifyCubeDestroyed(this._xCo, this._yCo, base.gameObject, _lastCOX, _lastCOY, false);
        }
        else
        {
            // Only an ordinary tile that was not destroyed by a power passes true as the last
            // argument of NotifyCubeDestroyed.
            GameEngine.GetInstance().NotifyCubeDestroyed(this._xCo, this._yCo, base.gameObject, _lastCOX, _lastCOY, true);
        }
		
        // The power object is moved to the engine's power panel before the tile is destroyed,
        // because Unity destroys child objects with their parent. Its z is set to 0 under the new
        // parent, and it is then sent flying.
        if (this._cubePowerObj != null)
        {
            this._cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
            this._cubePowerObj.transform.localPosition = new Vector3(this._cubePowerObj.transform.localPosition.x, this._cubePowerObj.transform.localPosition.y, 0f);
            CubePowerScript cps = (this._cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript);
            cps.FlyToRandomFruit();
        }
        // Unity's Object.Destroy takes effect only after the current frame's update, so the
        // transform is still readable below to place the trapped-target bullet.
        Object.Destroy(gameObject);
        // When the engine returns a target for this type, a bullet is spawned at the tile's
        // position and scale 1 under the same parent and flown to it. When the result is null,
        // nothing is spawned.
        GameObject fruitTarget = GameEngine.GetInstance().GetRandomTrappedTarget(temp);
        if (fruitTarget != null)
        {
            GameObject fruitTrappedBullet = Object.Instantiate(fruitTrappedBulletPrefab) as GameObject;
            fruitTrappedBullet.transform.parent = transform.parent;
            fruitTrappedBullet.transform.localScale = new Vector3(1f, 1f, 1f);
            fruitTrappedBullet.transform.localPosition = transform.localPosition;
            FruitTrappedBulletScript otherBulletScript = fruitTrappedBullet.GetComponent(typeof(FruitTrappedBulletScript)) as FruitTrappedBulletScript;
            otherBulletScript.FlyToFruit(fruitTarget);
        }
        return true;
    }
	
	
	/// <summary>
	/// Only sets the flag and restarts its frame counter at zero; the gather itself happens in
	/// DiamondGather.
	/// </summary>
	public void PendingDiamondGather(){
		_pendingDiamondGather = true;
		_pendingDiamondFrameIndex = 0;
	}
	
	
	/// <summary>
	/// Collects a type 64 tile into the top banner: it spends one from the diamond count, spawns a
	/// counted gather bullet, notifies the engine, hands off the power object and destroys the
	/// tile. Any other type is only logged.
	/// </summary>
	public void DiamondGather(){
		if (_type != 64)
        {

            Debug.Log("GameCube  DiamondGather   type is not 100: type=" + _type);
            return;
        }
        GameEngine.GetInstance().CurrentDiamondNum -= 1;
        GameObject gatherBullet = Object.Instantiate(GatherBulletPrefab) as GameObject;
        // The bullet is placed under the tile's grandparent at the tile's world position, moved
        // 0.1 along negative z, with depth 50 on its sprite.
        gatherBullet.transform.parent = transform.parent.parent;
        gatherBullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
        gatherBullet.transform.localScale = new Vector3(1f, 1f, 1f);
        GameEngine.GetInstance().FlyingGatherBulletNum += 1;
        GatherBullet bulletScript;
        UISprite sprite = ((gatherBullet.transform.Find("s")).GetComponent(typeof(UISprite)) as UISprite);
        sprite.spriteName = "CubeDiamondGather";
        sprite.depth = 50;
        // Aims at the first of the four banner gather slots whose gather type is 64. When none
        // matches, the bullet is still spawned and counted but gets no target.
        if (StageManager.GetInstance().GetGatherType(1) == 64)
        {
            bulletScript = (gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet);
			bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
            bulletScript.cubeType = _type;
        }
        else if (StageManager.GetInstance().GetGatherType(2) == 64)
        {
            bulletScript = (gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet);
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
            bulletScript.cubeType = _type;
        }
        else if (StageManager.GetInstance().GetGatherType(3) == 64)
        {
            bulletScript = (gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet);
            bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
            bulletScript.cubeType = _type;
        }
        else if (StageManager.GetInstance().GetGatherType(4) == 64)
        {
            bulletScript = (gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet);
			bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
            bulletScript.cubeType = _type;
        }
        // The last argument of NotifyCubeDestroyed is false here, as for tiles destroyed by a
        // power.
        GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, false);
        if (_cubePowerObj != null)
        {
            _cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
            _cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x, _cubePowerObj.transform.localPosition.y, 0f);
            CubePowerScript cps = (_cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript);
            cps.FlyToRandomFruit();
        }
        Object.Destroy(gameObject);
	}
	

    /// <summary>
    /// With true, hides the tile's background sprite if there is one and plays the disappear
    /// effects. With false, starts the attack and reports the tile as destroying with no challenge
    /// icon. Both paths return false.
    /// </summary>
    private bool InvokeDestroyEffect(bool destroying = false)
    {
        GameObject challengeIcon = null;
        if (destroying)
        {
            if (_cubeBackgroundSprite != null)
            {
                this._cubeBackgroundSprite.alpha = 0f;
            }
            DisplayCubeDisappearAnim();
            return false;
        }
        InvokeCubeAttack();
        GameEngine.GetInstance().NotifyDestroying(this._xCo, this._yCo, challengeIcon);
        return false;
    }
	
	
	/// <summary>
	/// Spawns the light effect prefab as a sibling of the tile at the tile's local position;
	/// nothing else about the tile changes.
	/// </summary>
	public void DisplaySuperPowerLightAnim(){
		
		
		GameObject cubeDisappearLight = Object.Instantiate(superPowerLightPrefab) as GameObject;
        cubeDisappearLight.transform.parent = transform.parent;
        cubeDisappearLight.transform.localPosition = transform.localPosition;
	}

    /// <summary>
    /// The disappear animation is created as a sibling at the tile's local position. The star burst
    /// gets no parent and is placed at the tile's world position moved 0.1 along negative z, with
    /// scale 1.
    /// </summary>
    private void DisplayCubeDisappearAnim()
    {
        GameObject cubeDisappearAnim = Object.Instantiate(CubeDisappearAnimPrefab) as GameObject;
        cubeDisappearAnim.transform.parent = transform.parent;
        cubeDisappearAnim.transform.localPosition = transform.localPosition;
       
        GameObject starBrust = Object.Instantiate(this.cubeDestroyStarBurstPrefab) as GameObject;
        starBrust.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
        starBrust.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
