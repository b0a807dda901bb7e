using UnityEngine;

public partial class GameCube : MonoBehaviour {

    public void SetLastXY(int xx, int yy)
    {
        _lastCOX = xx;
        _lastCOY = yy;
    }

    public void UpdateLastXY()
    {
        _lastCOX = _xCo;
        _lastCOY = _yCo;
    }


    public bool Selected {
		get{
			return _selected;
		}
		set{
            // The jump plays only when the selected state actually changes, not on a repeated
            // assignment of the same value.
            if ( value && !_selected )
            {
                SniffSelectJump();
            }
            if ( !value && _selected )
            {
                SniffSelectJump();
            }
			_selected = value;
			SetCubeType(_type, _selected);
            if (_selected && UserManager.GetInstance().Stage > 2)
            {
                // From stage 3 on, selecting the 6th, 12th, 17th, 21st, 24th, 27th or 30th tile
                // adds a power effect child; deselecting removes it.
                if ( GameEngine.GetInstance().SelectedJewels == 6 ||
                    GameEngine.GetInstance().SelectedJewels == 12 ||
                    GameEngine.GetInstance().SelectedJewels == 17 ||
                    GameEngine.GetInstance().SelectedJewels == 21 ||
                    GameEngine.GetInstance().SelectedJewels == 24 ||
                    GameEngine.GetInstance().SelectedJewels == 27 ||
                    GameEngine.GetInstance().SelectedJewels == 30)
                {
                    // The power effect is created at most once per tile even if the count is hit
                    // again.
                    if (_cubePowerObj == null)
                    {
                        _cubePowerObj = (GameObject)Object.Instantiate(cubePowerPrefab);
                        _cubePowerObj.transform.parent = transform;
                        _cubePowerObj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                        _cubePowerObj.transform.localPosition = new Vector3(0, 0, 0);
                    }
                }
            }
            else
            {
                if (_cubePowerObj != null)
                {
                    Destroy(_cubePowerObj);
                    _cubePowerObj = null;
                }
            }
		}
	}

    private void SetCubeLineColor()
    {
    }

    public void ChangeCubeType(int t)
    {
        GameObject cubeEftObj = (GameObject)Object.Instantiate(DestroyingEffectPrefab);
        // The effect sits 0.1 units nearer the camera on z so it draws over the tile.
        cubeEftObj.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.1f);
        SetCubeType(t, false);
        if (t == 749)
        {
            InitPiggyAnimSprite ();
        }
    }

	private void CreateCubeLine()
	{
		if( _cubeLine == null ){
			GameObject cubeLine = (GameObject)Object.Instantiate(cubeLinePrefab);
			cubeLine.transform.parent = transform;

            cubeLine.transform.localPosition = new Vector3(0, 0, 0);

			cubeLine.name = "CubeLine";
			
			_cubeLine = cubeLine.GetComponent(typeof(UISprite)) as UISprite;
            // The line's starting rotation is saved because SetSelectedType rotates it relative to
            // its current rotation.
            cubeLineOrigRotation = _cubeLine.transform.localRotation;
            _cubeLine.alpha = 0.01f;
		}
	}
	
	private void DestroyCubeLine()
	{
        if (_cubeLine != null)
        {
            // Only the GameObject is destroyed; _cubeLine keeps a destroyed reference, so
            // CreateCubeLine will not make a new line afterwards.
            Destroy(_cubeLine.gameObject);
        }
	}

	public void SetSelectedType(int t)
	{
		_selectedType = t;

		// The type is stored even when not selected, but the line is only drawn while selected.
		if ( Selected == false )
		{
			return;
		}

		// Rotate is relative, so an existing line is first put back to its saved original rotation.
		if ( _cubeLine != null )
		{
			_cubeLine.transform.localRotation = cubeLineOrigRotation;
		}

		switch ( _selectedType )
		{
		case 1:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			// Rotate is relative to the original rotation restored above.
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 180); 
            _cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			break;
		case 2:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
            _cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 4:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 270); 
            _cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 3:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 90); 
			_cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 7:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 45);
			// Diagonal directions stretch the line's width by POWER_TIPS_HIDE_ALPHA_SPEED so it
			// reaches the diagonal neighbour.
			_cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*POWER_TIPS_HIDE_ALPHA_SPEED, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 5:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 135);
			_cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*POWER_TIPS_HIDE_ALPHA_SPEED, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 6:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 225);
			_cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*POWER_TIPS_HIDE_ALPHA_SPEED, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		case 8:
			CreateCubeLine();
			SetCubeLineColor();
            _cubeLine.alpha = 1;
			_cubeLine.transform.Rotate(new Vector3(0, 0, 1), 315);
			_cubeLine.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth*POWER_TIPS_HIDE_ALPHA_SPEED, GameEngine.GetInstance().tileWidth, 1);
			_cubeLine.MarkAsChanged();
			
			break;
		default:
			DestroyCubeLine();
			break;
		}
	}

    public GameCube LastEggScript
    {
        get{ return _lastEggScript; }
        set{ _lastEggScript = value; }
    }


	void Update()
	{
        if (testCube)
        {
            if (testLabel != null)
            {
                testLabel.text = "[" + _xCo + "," + _yCo + "]" + _moving;
            }
        }

        UpdateSpreadIceAnim();

        UpdatePowerTips();
        UpdateWasherAnim();
        UpdateBowlingAnim();
        UpdateBearAnim();
        UpdatePanAnim();
        UpdateUFO2Anim();
        UpdateEggyPotAnim();
        UpdateWindmillAnim();
        UpdatePiggyAnim();
        UpdateBallSpotAnim();

        UpdateHintSniff();
        UpdateDragHighlightScale();

        UpdateMuskMove();
        UpdateFlowerRotate();

        if (_colorTypeChanging)
        {
            if (_colorTypeChangingDownFlag)
            {
                _cubeBackgroundSprite.alpha -= 0.1f;
                if (_cubeBackgroundSprite.alpha <= 0f)
                {
                    // Only plain colour types, 1 to _cubeTypeCount, are randomised; special types
                    // fade out and back unchanged.
                    if (_type <= GameEngine.GetInstance()._cubeTypeCount)
                    {
                        // Random.Range with int bounds excludes the upper bound, so the +1 makes
                        // _cubeTypeCount itself possible.
                        _type = Random.Range(1, GameEngine.GetInstance()._cubeTypeCount + 1);
                        _colorTypeChangedFlag = true;
                        SetCubeType(_type, false);
                    }
                    _colorTypeChangingDownFlag = false;
                }
            }
            else
            {
                _cubeBackgroundSprite.alpha += 0.1f;
                if (_cubeBackgroundSprite.alpha >= 1f)
                {
                    _colorTypeChanging = false;
                    // Two engine counters are kept: one for every fade and one only for fades that
                    // changed the type; power tips are refreshed once the last type change ends.
                    GameEngine.GetInstance().CubeColorChangingNum -= 1;
                    _colorTypeChangingDownFlag = false;
                    if (_colorTypeChangedFlag)
                    {
                        GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
                        GameEngine.GetInstance().NotifyPendingCheckIfCanSwitch();
                        _colorTypeChangedFlag = false;
                        GameEngine.GetInstance().CubeColorTypeChangingNum -= 1;
                        if (GameEngine.GetInstance().CubeColorTypeChangingNum <= 0)
                        {
                            GameEngine.GetInstance().UpdateAllCubesPowerTips();
                        }
                    }
                }
            }
        }
		
		if( (_trapped && _trappedType == 1)
            || ( _trapped && _trappedType == 2 ) )
		{
			CheckTrappedShakeSniff();
			
		}

        if ( IsChainHoney() )
        {
            CheckHoneyShakeSniff();
        }


        if (_bombLabelDownFlag)
        {
            // The bomb label fades out, takes the new count while invisible, then fades in; the
            // bomb goes off only after the fade-in finishes at zero or below.
            _bombCounterLabel.alpha -= BOMB_LABEL_ALPHA_STEP;
            if (_bombCounterLabel.alpha <= 0)
            {
                _bombLabelDownFlag = false;
                _bombLabelUpFlag = true;
                _bombCounterLabel.text = _bombCounter.ToString();
            }
        }
        if (_bombLabelUpFlag)
        {
            _bombCounterLabel.alpha += BOMB_LABEL_ALPHA_STEP;
            if (_bombCounterLabel.alpha >= 1f)
            {
                _bombLabelUpFlag = false;
                if (_bombCounter <= 0)
                {
                    DestroyMeBomb(false);
                }
            }
        }

        // The frame counter advances even while the game is paused, since the pause check comes
        // after it.
        _powerFrameIndex++;

        // Every check from here to the movement code returns early, holding slides, destroys,
        // falls and moves while the board is busy; most still run the idle sniff animation.
        if (GameEngine.GetInstance ().IsGamePause ()) {
						return;
				}

        if (GameEngine.GetInstance().IsViewWindowMoving())
        {
            CheckSniff();
            return;
        }

        if (GameEngine.GetInstance().HaveMuskMoving())
        {
            return;
        }

        if (GameEngine.GetInstance().DestroyingCubes)
        {
            CheckSniff();
            return;
        }

    	if( GameEngine.GetInstance().FishPowerDisplaying )
		{
            CheckSniff();
			return;
		}
	    
		if( GameEngine.GetInstance().IsCubeArrowMoving() )
		{
            CheckSniff();
			return;
		}

		if( GameEngine.GetInstance().HavePowerPieceFlying() && GameEngine.GetInstance().Splashing == false )
		{
            CheckSniff();
			return;
		}

		// Negative coordinates mean the tile is not on the board, so the per-frame logic stops
		// here.
		if( _xCo < 0 || _yCo < 0 )
		{
			return;
		}

        bool logFlag = false;
        if (logFlag)
        {
            Debug.Log("GameCUbe  Update  enter ");
        }

		if( _pendingDiamondGather )
		{
            _pendingDiamondFrameIndex++;
			if( _pendingDiamondFrameIndex > 12)
			{
				DiamondGather();
				_pendingDiamondGather = false;
			}
		}


		if( _pendingSlide )
		{
            _pendingSlideFrameIndex++;
			// Uses == rather than >=, so the slide fires exactly once at frame 12 plus the delay;
			// the flag is cleared before the position changes.
			if( _pendingSlideFrameIndex == 12 + _delayFrames)
			{
				_pendingSlide = false;
				// The old cell is reported as vacated before the coordinates are overwritten with
				// the slide target.
				GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _xCo, _yCo, false);

				_xCo = _pendingSlideX;
				_yCo = _pendingSlideY;
				
				StartMove(1.0f);
			}
		}

		if( _pendingDestroy )
		{
			bool chainFlag = false;

			_pendingDestroyFrameCount++;
			// Destruction starts 4 frames after the pending state begins, shifted by _delayFrames
			// so chained tiles stagger.
			if( _pendingDestroyFrameCount == 4 + _delayFrames)
			{
				// Types 32 to 35 are egg tiles: the egg that is LastEggScript grows in place, any
				// other egg turns into a bullet flying to it.
				if( _type == 32 ||
				   _type == 33 ||
				   _type == 34 ||
				   _type == 35 )
				{
					if(LastEggScript != null)
					{
						// Comparing GameObjects tells the target egg apart from the eggs feeding
						// it.
						if(LastEggScript.gameObject.Equals(gameObject))
						{
                            _eggGrowFlag = true;
                            GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, this, _lastCOX, _lastCOY);
                            _pendingDestroy = false;  
						}
                        else
                        {
                            GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, true);

                            // Destroy is deferred to the end of the frame, so transform and _type
                            // are still valid for the bullet set up below.
                            Destroy(gameObject);

                            GameObject cubeEggBulletObj = (GameObject)Instantiate(EggBulletPrefab);
                            
                            cubeEggBulletObj.transform.parent = transform.parent;

                            cubeEggBulletObj.name = "eggBullet";

                            cubeEggBulletObj.transform.localPosition = transform.localPosition;

                            EggBulletScript eggBulletScript = cubeEggBulletObj.GetComponent(typeof(EggBulletScript)) as EggBulletScript;

                            eggBulletScript.FlyTo(LastEggScript);

                            eggBulletScript.SetType(_type);

                            // Counts bullets in flight on the target egg so it can track how many
                            // are still arriving.
                            LastEggScript.EggBulletNum += 1;

                           
                            GameEngine.GetInstance().StartPowerLastForSeconds(POWER_TIPS_SHOW_ALPHA_MIN);
                            MusicManager.GetInstance().PlaySE(39, POWER_TIPS_FRAME_COUNT, 3);
						}
						// Egg tiles leave Update here and skip the normal destroy effect and
						// sound.
						return;
					}
				}

				chainFlag = InvokeDestroyEffect(true);

				MusicManager.GetInstance().PlaySE(3, POWER_TIPS_FRAME_COUNT, 1);

			}

			// When the destroy effect reports a chain, the pending destroy is cancelled and the
			// tile is put back at lastPosition.
			if( chainFlag == true )
			{
				_pendingDestroy = false;
				_pendingDestroyFrameCount = 0;
                transform.localPosition = lastPosition;

                if (logFlag)
                {
                    Debug.Log("GameCUbe  Update  chainFlag returned ");
                }

				return;
			}


			if( _pendingDestroyFrameCount == 12 + _delayFrames)
			{
                // If the engine refuses the destroy notification, the counter steps back one so
                // the same frame is tried again next Update.
                if (!NotifyDestroyed(false))
                {
                    _pendingDestroyFrameCount--;
                }
			}

            CheckDestroySniff();

            if (logFlag)
            {
                Debug.Log("GameCUbe  Update  pending destroyed returned ");
            }

            return;
		}
		
		if( _pendingFall )
		{
            _pendingFallFrameCount++;
            // The fall starts exactly 6 frames after it is queued.
            if (_pendingFallFrameCount == 6)
            {
                StartFall();

				_pendingFall = false;
			}
		}

		if( GameEngine.GetInstance().HavePropsFlying() )
		{
            CheckSniff();
			return;
		}
        if (GameEngine.GetInstance().HavePowerFlying() && GameEngine.GetInstance().Splashing == false)
        {
            CheckSniff();
            return;
        }
        if (GameEngine.GetInstance().HavePowerFlying())
        {
            CheckSniff();
            return;
        }
		if( GameEngine.GetInstance().HaveEggFlying() )
		{
            CheckSniff();
			return;
		}
		if( GameEngine.GetInstance().PowerAnimingFlag )
		{
            CheckSniff();
			return;
		}

		if( GameEngine.GetInstance().HaveBeansFlying() )
		{
            CheckSniff();
			return;
		}

        if ( GameEngine.GetInstance().SplashingCubes )
        {
            CheckSniff();
            return;
        }

		if( _reinitFlying )
		{
			// Moves a fraction of the remaining gap each frame, dividing by frames left, so the
			// last step (index 29, divisor 1) lands exactly on the grid cell.
			Vector3 v = (GameEngine.GetInstance().GetCubePosition(_xCo, _yCo) - transform.localPosition) / (30 - _reinitFlyFrameIndex);
			transform.localPosition += v;

			// Adds a sideways drift that shrinks linearly to zero; at index 0 it is 30 * 0.4 = 12
			// units per axis, at index 29 only 0.4.
			transform.localPosition += new Vector3(_reinitFlyDirectionX * ( 30 - _reinitFlyFrameIndex) * 0.4f, _reinitFlyDirectionY * ( 30 - _reinitFlyFrameIndex) * 0.4f, 0);

			_reinitFlyFrameIndex++;
			if( _reinitFlyFrameIndex >= 30)
			{
				_reinitFlying = false;

                _lastCOX = _xCo;
                _lastCOY = _yCo;

				// Snaps to the cell after the loop so rounding in the per-frame steps never leaves
				// the tile off-grid before the engine is notified.
				transform.localPosition = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
				GameEngine.GetInstance().NotifyCubeReinitAtPosition(_xCo, _yCo, GetCubeType(), gameObject);

                SniffSelectJump();
            }

            return;
		}

		if( _moving )
		{
            bool killFlag = false;
			if ( GameEngine.GetInstance().HaveDestroyingCubes() )
			{
				CheckSniff();

                if (logFlag)
                {
                    Debug.Log("GameCUbe  Update  HaveDestroyingCubes  returned ");
                }

                return;
			}

			Vector3 newPos;

            // Arrow and volution moves go through an intermediate point first; once there, the
            // half flag is cleared and the real target is used.
            if (_arrowMovingDirection > 0 && _arrowMovingHalfFlag)
            {
                newPos = _arrowMovingHalfPos;
            }
            else if (_volutionMovingFlag && _volutionHalfFlag)
            {
                newPos = volutionP1;
            }
            else
            {
                newPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
            }

			if ( _fallingClear == true)
			{
				// A clearing fall aims far below the board at y = -400 so the tile leaves the
				// screen instead of landing in a cell.
				newPos = new Vector3(newPos.x, -400f, newPos.z);
			}

			// Arrival is exact float equality; the step code below clamps to newPos when the
			// remaining gap is under MoveSpeed, so equality is always reached.
			if ( transform.localPosition.x == newPos.x && transform.localPosition.y == newPos.y )
			{
				if( _arrowMovingDirection > 0 && _arrowMovingHalfFlag)
				{
					switch ( _arrowMovingDirection )
					{
					// After the halfway point the tile jumps to half a tile past its target on the
					// entry side and slides the rest of the way in.
					case 1:
						newPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
						transform.localPosition = new Vector3(newPos.x + GameEngine.GetInstance().tileWidth/2, newPos.y, newPos.z);
						break;
					case 2:
						newPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
						transform.localPosition = new Vector3(newPos.x - GameEngine.GetInstance().tileWidth/2, newPos.y, newPos.z);
						break;
					case 3:
						newPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
						transform.localPosition = new Vector3(newPos.x, newPos.y - GameEngine.GetInstance().tileHeight/2, newPos.z);
						break;
					case 4:
						newPos = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
						transform.localPosition = new Vector3(newPos.x, newPos.y + GameEngine.GetInstance().tileHeight/2, newPos.z);
						break;
					}
					
					_arrowMovingHalfFlag = false;
					return;
				}
                else if (_volutionMovingFlag && _volutionHalfFlag)
                {
                    transform.localPosition = volutionP2;

                    _volutionHalfFlag = false;

                    return;
                }
				else{
					_moving = false;
					_fruitsMoveFlag = false;
					_fruitsDragFlag = false;
                    _volutionMovingFlag = false;

					if( _arrowMovingDirection > 0 )
					{
						GameEngine.GetInstance().NotifyCubeArrowMoveFinish(_xCo, _yCo, this);
					}
					_arrowMovingDirection = 0;
					// This count is decremented whenever any move finishes, not only arrow moves.
					GameEngine.GetInstance().CubeArrowMovingNum -= 1;

                    _lastCOX = _xCo;
                    _lastCOY = _yCo;
					
					_falling = false;

                    if (sniffDragSwiping)
                    {
                        sniffDragSwiping = false;
                        transform.localRotation = _sniffOriRotate;
                        SetCubeType(_type, false);
                        GameEngine.GetInstance().NotifyCubeDragSwipeFinished(_lastCOX, _lastCOY, gameObject);
                        SniffDragSwipe(sniffDragSwipLeft);
                    }
                    else
                    {
                        SniffFallJump();
                    }
					_cubeBackgroundSprite.transform.localRotation = origRotation;

                    // A clearing fall does not register the tile at a cell; only the flag is
                    // reset.
                    if (_fallingClear == false)
                    {
                        GameEngine.GetInstance().CubeAtPosition(_xCo, _yCo, _type, gameObject);
                    }
                    else
                    {
                        _fallingClear = false;
                    }

                    // The landing sound plays only the first time this tile lands.
                    if (!_falled)
                    {
                        _falled = true;
                        MusicManager.GetInstance().PlaySE(2, POWER_TIPS_FRAME_COUNT, 2);
                    }

                    if (logFlag)
                    {
                        Debug.Log("GameCUbe  Update  CubeAtPosition  returned ");
                    }

					return;
				}
			}

			if ( transform.localPosition.y != newPos.y )
			{
				if ( transform.localPosition.y > newPos.y )
				{
					if ( transform.localPosition.y - newPos.y < MoveSpeed)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, newPos.y, 0);
					}
					else
					{
						if( _arrowMovingDirection > 0)
						{
							transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveSpeed, 0);
						}
						else
						{
							float targetCubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo);
							float targetRightCubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo+1);
							float targetLeftCubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo-1);

                            float cubePosit = 0;
							if ( transform.localPosition.x == newPos.x)
							{
								cubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo);	
							}
							else if ( transform.localPosition.x < newPos.x )
							{
								cubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo+1);
							}
							else
							{
								cubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo-1);
							}
							
							// Whichever branch ran above, this line overwrites cubePosit with the
							// cell straight below.
							cubePosit = GameEngine.GetInstance().GetCubePosYWithTargetEx(_xCo-1, _yCo);

							// A positive value means an occupied cell below; the tile stops one
							// tile height above it and sets killFlag so it makes no sideways move
							// this frame.
							if( cubePosit > 0) // has target cube
							{
								if ( transform.localPosition.y - MoveSpeed > cubePosit + GameEngine.GetInstance().tileHeight)
								{
									transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveSpeed, 0);
								}
								else
								{
									killFlag = true;
								}
							}
							else
							{
								transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveSpeed, 0);
							}
						}
					}
				}
				else
				{
					if ( newPos.y - transform.localPosition.y < MoveSpeed)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, newPos.y, 0);
					}
					else
					{
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + MoveSpeed, 0);
					}
				}
			}

			if ( transform.localPosition.x != newPos.x )
			{
				if ( transform.localPosition.x > newPos.x )
				{
					if ( transform.localPosition.x - newPos.x < MoveSpeed*1)
					{
						transform.localPosition = new Vector3(newPos.x, transform.localPosition.y, 0);
					}
					else
					{
                        if (killFlag == false)
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x - MoveSpeed * 1, transform.localPosition.y, 0);
                        }
					}
				}
				else
				{
					if ( newPos.x - transform.localPosition.x < MoveSpeed*1)
					{
						transform.localPosition = new Vector3(newPos.x, transform.localPosition.y, 0);
					}
					else
					{
                        if (killFlag == false)
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x + MoveSpeed * 1, transform.localPosition.y, 0);
                        }
					}
				}
			}
			else
			{
				_cubeBackgroundSprite.transform.localRotation = origRotation;
			}
		}

		CheckSniff();

        if (logFlag)
        {
            Debug.Log("GameCUbe  Update  normal leave ");
        }
	}

	public void ResetCubeRotation()
	{
        if (_cubeBackgroundSprite != null)
        {
            _cubeBackgroundSprite.transform.localRotation = origRotation;
        }
	}

    public void SniffDragSwipe(bool dLeft)
    {
        if ( Trapped == true && TrappedType == 1 )
        {
            Debug.Log("SniffDragSwipe  enter backup  y=" + transform.localPosition.y);
        }

        if ( _moving )
        {
            return;
        }

        if ( _reinitFlying )
        {
            return;
        }

        // A running sniff animation is stopped first so its position backup is restored before a
        // new one is taken.
        if ( _sniff > 0 )
        {
            StopSniff();
        }

        BackupSniffPos();
        // Each _sniff value picks an animation: 1 fall, 2 select, 3 stage, 4 drag swipe, 7
        // destroy, 8 output increase.
        _sniff = 4;

        sniffDragSwipeDirection = true;
        sniffDragSwipMagicFlag = dLeft;
        sniffDragSwipeWScaleAmt = 1.0f;
        sniffDragSwipeScaleTimes = 1;
    }

    public void SniffDestroyJump()
    {
        if ( Trapped == true && TrappedType == 1 )
        {
            Debug.Log("SniffStageJump  enter backup  y=" + transform.localPosition.y);
        }

        if ( _moving )
        {
			return;
		}

		if( _reinitFlying )
		{
			return;
		}

		if( _sniff > 0 )
		{
            StopSniff();
		}

        BackupSniffPos();
        _sniff = 7;
			
		sniffStageJumpDirection = true;
		sniffStageJumpWScaleAmt = 1.0f;
		sniffStageJumpScaleTimes = 1;
    }

	public void SniffStageJump()
	{
		if ( _moving )
		{
			return;
		}
		
		if( _reinitFlying )
		{
			return;
		}
		
		if( _sniff > 0 )
		{
            StopSniff();
		}

        BackupSniffPos();
        _sniff = 3;
			
		sniffStageJumpDirection = true;
		sniffStageJumpWScaleAmt = 1.0f;
		sniffStageJumpScaleTimes = 1;
	}
	
	public void SniffSelectJump()
	{
		if ( _moving )
		{
			return;
		}
		
		if( _reinitFlying )
		{
			return;
		}
		
		if( _sniff > 0 )
		{
            StopSniff();
		}
        BackupSniffPos();
        _sniff = 2;
	
		sniffSelectJumpDirection = true;
		sniffSelectJumpWScaleAmt = 1.0f;
		sniffSelectJumpScaleTimes = 1;
	}

    public void SniffOutputIncrease()
    {
        // A running output-increase animation is not restarted. This one takes no position backup.
        if (_sniff == 8)
        {
            return;
        }

        if (_moving)
        {
            return;
        }

        if (_reinitFlying)
        {
            return;
        }

        if (_sniff > 0)
        {
            StopSniff();
        }
        _sniff = 8;

        sniffOutputIncreaseDirection = true;
        sniffOutputIncreaseWScaleAmt = 1.0f;
        sniffOutputIncreaseScaleTimes = 1;
        sniffOutputIncreaseAmt = 1f;
    }

	public void SniffFallJump()
	{
		if ( _moving )
		{
			return;
		}
		
		if( _reinitFlying )
		{
			return;
		}
		
		if( _sniff > 0 )
		{
            StopSniff();
		}

        BackupSniffPos();
        _sniff = 1;

        sniffFallJumpDirection = true;
        sniffFallJumpWScaleAmt = 1.0f;
        sniffFallJumpScaleTimes = 1;
	}

    void BackupSniffPos()
    {
        _backupedPos = true;
        // The position, rotation and scale saved here are what a sniff animation returns the tile
        // to when it ends.
        _sniffOriPosition = transform.localPosition;
        _sniffOriRotate = transform.localRotation;
        _sniffOriScale = transform.localScale;
    }


    public void ShowHintSniff(int hintDirection, int hintTimes)
    {
        sniffHintFlag = true;
        sniffHintTimes = 0;
        maxSniffHintTimes = hintTimes;
        sniffHintDirection = hintDirection;
        sniffHintFrameIndex = 0;
    }

    void UpdateHintSniff()
    {
        if (sniffHintFlag)
        {
            if (sniffHintFrameIndex == 0)
            {
                switch (sniffHintDirection)
                {
                    case 4:
                        _cubeBackgroundSprite.transform.localPosition = new Vector3(0, -8f, 0);
                        break;
                    case 1:
                        _cubeBackgroundSprite.transform.localPosition = new Vector3(-8f, 0, 0);
                        break;
                    case 2:
                        _cubeBackgroundSprite.transform.localPosition = new Vector3(8f, 0, 0);
                        break;
                    case 3:
                        _cubeBackgroundSprite.transform.localPosition = new Vector3(0, 8f, 0);
                        break;
                }
            }
            else
            {
                // Each frame removes index/30 of the current offset, so the shrink speeds up; at
                // index 15 half of what remains is taken away.
                _cubeBackgroundSprite.transform.localPosition = _cubeBackgroundSprite.transform.localPosition - _cubeBackgroundSprite.transform.localPosition * sniffHintFrameIndex / 30;
            }

            sniffHintFrameIndex++;
            // After 30 frames one hint pulse is counted; the pulse restarts from frame 0 until
            // maxSniffHintTimes pulses have played.
            if (sniffHintFrameIndex >= 30)
            {
                sniffHintTimes++;
                if (sniffHintTimes >= maxSniffHintTimes)
                {
                    sniffHintFlag = false;
                }
                else
                {
                    sniffHintFrameIndex = 0;
                }
            }
        }
    }

	void CheckDestroySniff()
	{
	}

	void CheckTrappedShakeSniff()
	{
		int offsetMax = 80;

		// The shake repeats every 80 frames; the offset picks the phase inside that cycle.
		int offset = shakeSniffIndex%offsetMax;

		float scale;

		if( offset >= BALL_SPOT_SCALE_5)
		{
			offset -= BALL_SPOT_SCALE_5;
			// Past the phase boundary the squash swaps axes: width shrinks by scale while height
			// grows by 2 - scale, keeping the total near twice the tile size.
			scale = 1 - ( 20 - offset ) *SNIFF_SHAKE_SCALE_STEP;
            // The null check comes after the offset is computed but before any transform write, so
            // a missing sprite skips the frame without advancing shakeSniffIndex.
            if (_trappedFillSprite == null) return;
			_trappedFillSprite.transform.localScale = new Vector3( GameEngine.GetInstance().tileWidth * scale, GameEngine.GetInstance().tileHeight * (2-scale), 1);
		}
		else
		{
			scale = 1 - ( 20 - offset ) *SNIFF_SHAKE_SCALE_STEP;
            if (_trappedFillSprite == null) return;
            _trappedFillSprite.transform.localScale = new Vector3( GameEngine.GetInstance().tileWidth * (2-scale), GameEngine.GetInstance().tileHeight * scale, 1);
		}

		shakeSniffIndex++;
	}

	void CheckHoneyShakeSniff()
	{
		int offsetMax = 80;
		
		int offset = shakeSniffIndex%offsetMax;

        // Without a child named "Chain" there is nothing to shake, and the index is not advanced.
        if (transform.Find("Chain") == null) return;

        UISprite honey = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
        
        float scale;
        
        if( offset >= BALL_SPOT_SCALE_5)
        {
            offset -= BALL_SPOT_SCALE_5;
            scale = 1 - ( 20 - offset ) *SNIFF_SHAKE_SCALE_STEP;
            honey.transform.localScale = new Vector3( GameEngine.GetInstance().tileWidth * scale, GameEngine.GetInstance().tileHeight * (2-scale), 1);
        }
        else
        {
            scale = 1 - ( 20 - offset ) *SNIFF_SHAKE_SCALE_STEP;
            honey.transform.localScale = new Vector3( GameEngine.GetInstance().tileWidth * (2-scale), GameEngine.GetInstance().tileHeight * scale, 1);
        }
        
        shakeSniffIndex++;
	}
}
