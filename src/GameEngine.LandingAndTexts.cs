/*
 * Handles each falling cube as it lands on the board, then shows floating texts over the power
 * panel. A landing cube is first tested for a free drop straight on, and then for a random-order
 * diagonal slide; only if neither happens is it written into _data and _cubeData. When the cell is
 * one of the two swapped positions, the swapped power types choose a combined effect, one move is
 * spent, and after both cubes land the swap is kept or reversed. Once no cube is still moving, the
 * board is checked in turn for cascades, slides, victory and defeat. Every settling path except a
 * cascade sets _pendingCheckIfCanSwitch, so a deferred swap check runs later.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public partial class GameEngine : MonoBehaviour
{
	public void CubeAtPosition (int xCo, int yCo, int type, GameObject cube)
	{
		bool debugFlag = false;
		if(debugFlag)
		{
			Debug.Log("CubeAtPosition  enter  [" + xCo + "," + yCo + "]" );
		}

		// Type 27 cubes and cubes on fixed cells are stored at once and only schedule a swap
		// check. They return before the speed update, RemoveFalling and all match handling.
		if(type == 27 || IsCubeFixed(xCo, yCo))
		{
			_data[xCo, yCo] = type;
			_cubeData[xCo, yCo] = cube;

			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;

			if(debugFlag)
			{
				Debug.Log("CubeAtPosition  BUG");
			}

			return;
		}

		// Each landing raises speedFactor by SPEED_FACTOR_ACC, capped at SPEED_MAX.
		speedFactor += SPEED_FACTOR_ACC;
		if (speedFactor > SPEED_MAX) 
		{
			speedFactor = SPEED_MAX;		
		}

		if (gameInitFinished == true)
		{
			// This branch applies only if the cell in row xCo - 1 of the same column is open:
			// empty, not a wall, not fixed and not already targeted by a moving cube.
			if (xCo > _currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && 
				!IsCubeFixed(xCo - 1, yCo) && !HaveCubeWithTarget(xCo - 1, yCo) && _data[xCo - 1, yCo] == 0)
			{
				int i = 0;
				// Walks from xCo - 1 toward _currentWindowStartRow, calling FallOneLevel for each
				// open cell in an unbroken run. The walk stops at the first blocked or filled
				// cell.
				for (int x = xCo - 1; x >= _currentWindowStartRow; x--) 
				{
					if (_data[x, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(x, yCo) && 
						!IsCubeFixed(x, yCo) && !HaveCubeWithTarget(x, yCo)) 
					{
						FallOneLevel(x, yCo);
						i++;
					} 
					else 
					{
						break;
					}
				} // end of for

				// If at least one cell fell, the landing cube is not stored here, and the method
				// returns before any switching or match logic.
				if (i > 0) 
				{
					return;		// 去下落
				}
			}

			if(slideFlag)
			{
				bool tempF;

				// Random.Range with int bounds excludes the upper bound, so rNum is 1 or 2. The
				// two diagonal sides are therefore tried first with equal chance.
				int rNum = UnityEngine.Random.Range(1, 3);

				if(rNum == 1)
				{
					tempF = true;
				}
				else
				{
					tempF = false;
				}

				if(tempF)
				{
					if(debugFlag)
					{
						Debug.Log("CubeAtPosition      tempF  TRUE");
					}

					// If the same-row neighbour at yCo - 1 is a wall or fixed, the diagonal target
					// only has to be open. No DoNotHaveCubesAbove test is made.
					if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1) || IsCubeFixed(xCo, yCo - 1)) 	// 左侧上方是墙
					{
						if (!HaveCubeWithTarget(xCo - 1, yCo - 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) && 
							!IsCubeFixed(xCo - 1, yCo - 1) && !InState(1) && IsValidXY(xCo - 1, yCo - 1)) 
						{
							// The cube is redirected to the diagonal cell and started moving, and
							// FallOneLevel is called for its old cell. The early return means
							// _data is not written for xCo, yCo.
							GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
							gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
							gameCube.StartMove(1.0f);
							
							FallOneLevel(xCo, yCo);
							
							if(debugFlag)
							{
								Debug.Log("KKKKKKKKKKK  1 cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
							}

							return;
						} // end of if (left up)
					} // end of if
					
					// Without the wall case, a diagonal slide also needs DoNotHaveCubesAbove to
					// hold at the target cell.
					if (DoNotHaveCubesAbove(xCo - 1, yCo - 1) && !HaveCubeWithTarget(xCo - 1, yCo - 1) && !InState(1) && IsValidXY(xCo - 1, yCo - 1)) 
					{
						GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
						gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
						gameCube.StartMove(1.0f);

						FallOneLevel(xCo, yCo);
						
						if(debugFlag)
						{
							Debug.Log("KKKKKKKKKKK cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
						}

						return;
					}
					
					// Same two tests as above, now for the yCo + 1 side, which this branch tries
					// second.
					if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) || IsCubeFixed(xCo, yCo + 1)) // left down
					{
						if (!HaveCubeWithTarget(xCo - 1, yCo + 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1) && 
							!IsCubeFixed(xCo - 1, yCo + 1) && !InState(1) && IsValidXY(xCo - 1, yCo + 1)) 
						{
							GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
							gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
							gameCube.StartMove(1.0f);

							FallOneLevel(xCo, yCo);
							
							if(debugFlag)
							{
								Debug.Log("KKKKKKKKKKK  2 cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
							}
							
							return;
						} // end of if (left down)
					} // end of if
					
					if (DoNotHaveCubesAbove(xCo - 1, yCo + 1) && !HaveCubeWithTarget(xCo - 1, yCo + 1) && !InState(1) && IsValidXY(xCo - 1, yCo + 1)) 
					{
						GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
						gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
						gameCube.StartMove(1.0f);

						FallOneLevel(xCo, yCo);
						
						if(debugFlag)
						{
							Debug.Log("KKKKKKKKKKK 3 cubeatposition slide from[" + xCo + "," + yCo + "] to right" );
						}
						
						return;
					}
				}
				else
				{
					if(debugFlag)
					{
						Debug.Log("CubeAtPosition  enter  [8,5]  tempF  FALSE" );
					}

					// Mirror of the tempF branch: the yCo + 1 side is tried before the yCo - 1
					// side.
					if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo + 1) || IsCubeFixed(xCo, yCo + 1)) // 左下方是墙
					{
						if (!HaveCubeWithTarget(xCo - 1, yCo + 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo + 1) &&
							!IsCubeFixed(xCo - 1, yCo + 1) && !InState(1) && IsValidXY(xCo - 1, yCo + 1)) 
						{
							GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
							gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
							gameCube.StartMove(1.0f);
							
							FallOneLevel(xCo, yCo);
							
							if(debugFlag)
							{
								Debug.Log("KKKKKKKKKKK  4 cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
							}
							
							return;
						} // end of if (left down)
					} // end of if
					
					if (DoNotHaveCubesAbove(xCo - 1, yCo + 1) && !HaveCubeWithTarget(xCo - 1, yCo + 1) && !InState(1) && IsValidXY(xCo - 1, yCo + 1)) 
					{
						GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
						gameCube.SetGameCoordinate(xCo - 1, yCo + 1);
						gameCube.StartMove(1.0f);

						FallOneLevel(xCo, yCo);
						
						if(debugFlag)
						{
							Debug.Log("KKKKKKKKKKK 5 cubeatposition slide from[" + xCo + "," + yCo + "] to right" );
						}
						
						return;
					}
					
					if (StageManager.GetInstance().BackgroundBlockWall(xCo, yCo - 1) || IsCubeFixed(xCo, yCo - 1)) 	// 左侧上方是墙
					{
						if (!HaveCubeWithTarget(xCo - 1, yCo - 1) && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo - 1) && 
							!IsCubeFixed(xCo - 1, yCo - 1) && !InState(1) && IsValidXY(xCo - 1, yCo - 1)) 
						{
							GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
							gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
							gameCube.StartMove(1.0f);
							
							FallOneLevel(xCo, yCo);
							
							if(debugFlag)
							{
								Debug.Log("KKKKKKKKKKK  6 cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
							}
							
							return;
						} // end of if (left up)
					} // end of if
					
					if (DoNotHaveCubesAbove(xCo - 1, yCo - 1) && !HaveCubeWithTarget(xCo - 1, yCo - 1) && !InState(1) && IsValidXY(xCo - 1, yCo - 1)) 
					{
						GameCube gameCube = cube.GetComponent(typeof(GameCube)) as GameCube;
						gameCube.SetGameCoordinate(xCo - 1, yCo - 1);
						gameCube.StartMove(1.0f);

						FallOneLevel(xCo, yCo);
						
						if(debugFlag)
						{
							Debug.Log("KKKKKKKKKKK 7 cubeatposition slide from[" + xCo + "," + yCo + "] to left" );
						}
						
						return;
					}
				}
			} // end of if(slideFlag)
		} // end of if(游戏初始化完成)
				
		// The cube settles here: the type goes into _data before _cubeData, and a
		// blank-without-cube background cell is switched to blank.
		_data[xCo, yCo] = type;

		if(StageManager.GetInstance().BackgroundBlockBlankNoCube(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);
		}

		_cubeData[xCo, yCo] = cube;

		if(debugFlag)
		{
			Debug.Log("CubeAtPosotion  cubedata[" + xCo + "," + yCo + "]=" + _cubeData[xCo, yCo]);
		}

		GameCube gameCubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		
		// A type 64 cube that lands on StageManager's bottom row has PendingDiamondGather called
		// on its GameCube.
		if(type == 64)
		{
			if(xCo == StageManager.GetInstance().GetBottomRow())
			{
				gameCubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
				gameCubeScript.PendingDiamondGather();
			}
		}

		if (_switching == true)
		{
			// Only the two swapped positions take part in the swap outcome. Any other landing
			// skips straight to RemoveFalling.
			if ((xCo == _switchingCube1X && yCo == _switchingCube1Y) || (xCo == _switchingCube2X && yCo == _switchingCube2Y)) 
			{
				if (gameCubeScript.IsPowerSuperBomb() == true)
				{
					_switchingPass = true;
					
					// Two power type 5 cubes: cube 1 is changed to power type 9 and flagged, then
					// both are destroyed, cube 1 with true and cube 2 with false. Any other
					// super-bomb pair destroys only the landing cube and resets its rotation and
					// the super target's.
					if (_powerCubeType1 == 5 && _powerCubeType2 == 5) 
					{
						_powerCubeScript1.ChangeToPowerCube(9);

						_powerCubeScript1.PowerFruitsLiveOneStepFlag = true;

						if (_powerCubeScript1 != null) 
						{
							_powerCubeScript1.DestroyMe(0, true);
							_powerCubeScript1.ResetCubeRotation();
						}
						if (_powerCubeScript2 != null) 
						{
							_powerCubeScript2.DestroyMe(0, false);
							_powerCubeScript2.ResetCubeRotation();
						}
					} 
					else
					{
						gameCubeScript.DestroyMe(0, true);
						
						gameCubeScript.ResetCubeRotation();
						_superTargetCubeScript.ResetCubeRotation();
					}
					
					// _userDragFlag is cleared here, so a move is spent at most once per drag. The
					// same guarded block appears in the combine branch and after CheckDisappear.
					if(_userDragFlag == true)
					{
						_userDragFlag = false;
						
						ResetCubesOutputNums();
						
						StageManager.GetInstance().StageMoves -= 1;
						
						UpdateUFOLives();
						
						BossManager.GetInstance().UpdateAttackCounter();
						
						_checkFruitsMovingFlag = true;
					}
				} 
				else if (_powerCubesCombine == true)
				{
					// A power combine always passes the swap, so it is never reversed, even with
					// no ordinary match.
					_switchingPass = true;
					
					if(_userDragFlag == true)
					 {
						_userDragFlag = false;
						
						ResetCubesOutputNums();
						StageManager.GetInstance().StageMoves -= 1;
						
						UpdateUFOLives();

						BossManager.GetInstance().UpdateAttackCounter();
						
						_checkFruitsMovingFlag = true;
					}

					// _switchingCount is only incremented further down, so > 0 means the second
					// swapped cube is landing and the combo fires once. Example, swap (4,5) and
					// (4,6): minX = maxX = 4, minY = 5, maxY = 6, and targets are (1,2), (4,2),
					// (7,2), (7,5), (7,9), (4,9), (1,9), (1,6).
					if (_powerCubeType1 == 6 && _powerCubeType2 == 6 && _switchingCount > 0)
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						DestroyCube(_switchingCube1X, _switchingCube1Y, 0);
						DestroyCube(_switchingCube2X, _switchingCube2Y, 0);

						// The min/max bounding box keeps the eight targets symmetric around both
						// cells, whichever order the cubes were swapped in.
						int maxX, maxY, minX, minY;
						if (_switchingCube1X > _switchingCube2X) 
						{
							minX = _switchingCube2X;
							maxX = _switchingCube1X;
						} 
						else 
						{
							minX = _switchingCube1X;
							maxX = _switchingCube2X;
						}

						if (_switchingCube1Y > _switchingCube2Y) 
						{
							minY = _switchingCube2Y;
							maxY = _switchingCube1Y;
						} 
						else 
						{
							minY = _switchingCube1Y;
							maxY = _switchingCube2Y;
						}

						ChangeToPowerCubeAndInvoke(minX - 3, minY - 3);
						ChangeToPowerCubeAndInvoke(minX, minY - 3);
						ChangeToPowerCubeAndInvoke(maxX + 3, minY - 3);
						
						ChangeToPowerCubeAndInvoke(maxX + 3, minY);
						
						ChangeToPowerCubeAndInvoke(maxX + 3, maxY + 3);
						ChangeToPowerCubeAndInvoke(maxX, maxY + 3);
						ChangeToPowerCubeAndInvoke(minX - 3, maxY + 3);
						
						ChangeToPowerCubeAndInvoke(minX - 3, maxY);
					}

					// Types 6 and 1 in either order: same eight-point ring as above, but at
					// distance 2 from the bounding box.
					if ((_powerCubeType1 == 6 && _powerCubeType2 == 1) || (_powerCubeType1 == 1 && _powerCubeType2 == 6))
					{
						if (_switchingCount > 0) 
						{
							ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
							ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
							
							DestroyCube(_switchingCube1X, _switchingCube1Y, 0);
							DestroyCube(_switchingCube2X, _switchingCube2Y, 0);

							int maxX, maxY, minX, minY ;
							if (_switchingCube1X > _switchingCube2X) 
							{
								minX = _switchingCube2X;
								maxX = _switchingCube1X;
							} 
							else 
							{
								minX = _switchingCube1X;
								maxX = _switchingCube2X;
							}
							
							if (_switchingCube1Y > _switchingCube2Y) 
							{
								minY = _switchingCube2Y;
								maxY = _switchingCube1Y;
							} 
							else 
							{
								minY = _switchingCube1Y;
								maxY = _switchingCube2Y;
							}
							
							ChangeToPowerCubeAndInvoke(minX - 2, minY - 2 );
							ChangeToPowerCubeAndInvoke(minX, minY - 2);
							ChangeToPowerCubeAndInvoke(maxX + 2, minY - 2);
							
							ChangeToPowerCubeAndInvoke(maxX + 2, minY);
							
							ChangeToPowerCubeAndInvoke(maxX + 2, maxY + 2);
							ChangeToPowerCubeAndInvoke(maxX, maxY + 2);
							ChangeToPowerCubeAndInvoke(minX - 2, maxY + 2);

							ChangeToPowerCubeAndInvoke(minX - 2, maxY);
						}
					}

					// Two type 1 cubes: only the four diagonal corners at distance 1 get
					// ChangeToPowerCubeAndInvoke, and no edge midpoints.
					if (_powerCubeType1 == 1 && _powerCubeType2 == 1 && _switchingCount > 0)
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						DestroyCube(_switchingCube1X, _switchingCube1Y, 0);
						DestroyCube(_switchingCube2X, _switchingCube2Y, 0);

						int maxX, maxY, minX, minY;
						if (_switchingCube1X > _switchingCube2X) 
						{
							minX = _switchingCube2X;
							maxX = _switchingCube1X;
						} 
						else 
						{
							minX = _switchingCube1X;
							maxX = _switchingCube2X;
						}
						
						if (_switchingCube1Y > _switchingCube2Y) 
						{
							minY = _switchingCube2Y;
							maxY = _switchingCube1Y;
						} 
						else 
						{
							minY = _switchingCube1Y;
							maxY = _switchingCube2Y;
						}

						ChangeToPowerCubeAndInvoke(minX - 1, minY - 1);
						ChangeToPowerCubeAndInvoke(maxX + 1, minY - 1);
						
						ChangeToPowerCubeAndInvoke(maxX + 1, maxY + 1);
						ChangeToPowerCubeAndInvoke(minX - 1, maxY + 1);
					}

					// Types 6 and 2 in either order. Rotations are reset on every landing, but
					// rows fire only when the landing cube is the type 6 one, so they fire once
					// per swap.
					if ((_powerCubeType1 == 6 && _powerCubeType2 == 2) || (_powerCubeType2 == 6 && _powerCubeType1 == 2)) 
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);

						if (gameCubeScript.GetPowerType() == 6) 
						{
							// In the top row (xCo == 0) and the last window row
							// (_currentWindowStartRow + 8), four rows toward the inside fire.
							// Elsewhere five rows fire, xCo - 2 to xCo + 2.
							if (xCo == 0)			// 顶行判断
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
								InvokeRowPowerAt(xCo + 3, yCo);
							} 
							else if (xCo == _currentWindowStartRow + 9 - 1)	// 低行判断
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
								InvokeRowPowerAt(xCo - 3, yCo);
							} 
							else 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
							}
						}
					}

					// The ordered pair 1 then 2: three rows fire around the type 1 cube, shifted
					// inward at the top or bottom window row. The reverse order is handled further
					// down.
					if (_powerCubeType1 == 1 && _powerCubeType2 == 2) 
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						if (gameCubeScript.GetPowerType() == 1) 
						{
							if (xCo == 0) 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
							} 
							else if (xCo == _currentWindowStartRow + 9 - 1) 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
							} 
							else 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
							}
						}
					}

					// Column counterpart of the 6 and 2 case. Edges are yCo == 0 and yCo == colum
					// - 1, where four columns fire; otherwise five fire.
					if ((_powerCubeType1 == 6 && _powerCubeType2 == 3) || (_powerCubeType2 == 6 && _powerCubeType1 == 3))
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);

						if (gameCubeScript.GetPowerType() == 6) 
						{
							if (yCo == 0) 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
								InvokeColumPowerAt(xCo, yCo + 3);
							} 
							else if (yCo == (colum - 1))
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
								InvokeColumPowerAt(xCo, yCo - 3);
							} 
							else 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
							}
						}
					}

					// The ordered pair 1 then 3: three columns around the type 1 cube, shifted
					// inward at the first or last column.
					if (_powerCubeType1 == 1 && _powerCubeType2 == 3) 
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						if (gameCubeScript.GetPowerType() == 1) 
						{
							if (yCo == 0) 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
							} 
							else if (yCo == (colum - 1))
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
							} 
							else 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo - 1);
							}
						}
					}

					// Reverse order of the 1 and 2 case, with the same three-row pattern.
					if (_powerCubeType2 == 1 && _powerCubeType1 == 2)
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						if (gameCubeScript.GetPowerType() == 1) 
						{
							if (xCo == 0) 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
								InvokeRowPowerAt(xCo + 2, yCo);
							} 
							else if (xCo == _currentWindowStartRow + 9 - 1)
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo - 2, yCo);
							} 
							else 
							{
								InvokeRowPowerAt(xCo, yCo);
								InvokeRowPowerAt(xCo - 1, yCo);
								InvokeRowPowerAt(xCo + 1, yCo);
							}
						}
					}

					// Reverse order of the 1 and 3 case, with the same three-column pattern.
					if (_powerCubeType2 == 1 && _powerCubeType1 == 3) 
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						if (gameCubeScript.GetPowerType() == 1) 
						{
							if (yCo == 0) 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo + 2);
							} 
							else if (yCo == (colum - 1)) 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo - 1);
								InvokeColumPowerAt(xCo, yCo - 2);
							} 
							else 
							{
								InvokeColumPowerAt(xCo, yCo);
								InvokeColumPowerAt(xCo, yCo + 1);
								InvokeColumPowerAt(xCo, yCo - 1);
							}
						}
					}

					// Any pair drawn from types 2 and 3 calls NotifySplashAt at both swap cells,
					// once, when the second cube lands.
					if ((_powerCubeType1 == 2 || _powerCubeType1 == 3) && (_powerCubeType2 == 2 || _powerCubeType2 == 3)) 
					{
						ResetRotateCubeScriptWithTarget(_switchingCube1X, _switchingCube1Y);
						ResetRotateCubeScriptWithTarget(_switchingCube2X, _switchingCube2Y);
						
						if (_switchingCount > 0) 
						{
							NotifySplashAt(_switchingCube1X, _switchingCube1Y);
							NotifySplashAt(_switchingCube2X, _switchingCube2Y);
						}
					}
				}

				// Counts landings of the two swapped cubes, so the outcome is judged only once
				// both have arrived.
				_switchingCount++;

				if (_switchingCount >= 2) 
				{
					// Both positions are checked with no short-circuit, so CheckDisappear runs on
					// each cell.
					bool disappear1 = CheckDisappear(_switchingCube1X, _switchingCube1Y);
					bool disappear2 = CheckDisappear(_switchingCube2X, _switchingCube2Y);
					if (disappear1 || disappear2)
					{
						_switchingPass = true;
						
						if(_userDragFlag == true)
						{
							_userDragFlag = false;
							
							ResetCubesOutputNums();
							StageManager.GetInstance().StageMoves -= 1;
							
							BossManager.GetInstance().UpdateAttackCounter();
							
							_checkFruitsMovingFlag = true;
							UpdateUFOLives();
						}
					}

					// _switchingPass may already be set by a power branch. If nothing set it,
					// ReSwitch reverses the swap and no move is spent.
					if (_switchingPass == true)
					{
						_switching = false;
					} 
					else 
					{
						ReSwitch ();
					}
				}
			} // end of if (_switchingCube1X)
		} // end of if (_switching)
		
		// The cube counts as settled from here, so HaveMovingCubes below reflects this landing.
		RemoveFalling(cube);
		
		// With sliding on and state 1 not active, CheckEmptyCubeAll runs on every landing, not
		// only when the board is still.
		if (!InState(1) && slideFlag)
		{
			CheckEmptyCubeAll();
		}
		
		if(debugFlag)
		{
			Debug.Log("CubeAtPosotion 1 cubedata[" + xCo + "," + yCo + "]=" + _cubeData[xCo, yCo]);
		}
		
		// Everything below needs a still board: no cube may be moving.
		if (!HaveMovingCubes()) 
		{
			MessageWindow.GetInstance().CheckNextTrainingStepForStage4();

			// Cube data is synced only after a drag that matched, before any matches are searched.
			if (_userDragMatched == true) 
			{
				SyncCubeDatas ();
			}
			
			ResetBackgroundBlockFlags();
			
			// A cascade found here counts one more combo and returns at once, leaving the victory
			// checks and the swap scheduling at the end for a later landing.
			if (CheckDisappearAll()) 
			{
				if(debugFlag)
				{
					Debug.Log("CubeAtPosotion 1 CheckDisappearAll");
				}

				matchCombo++;
				return;
			} 
			else 
			{
				CheckViewWindowMoving();
				
				// With sliding on, a pending slide also defers the victory and defeat checks until
				// its cubes land.
				if (slideFlag && CheckEmptyCubeSlide())
				{
					if(debugFlag)
					{
						Debug.Log("CubeAtPosotion 1 CheckEmptyCubeSlide");
					}

					Debug.Log("CubeAtPosotion   have slide cube");

					return;
				}

				ShowComboText();
				// Fruit movement is deferred through _pendingCheckFruitsMoveFlag with a reset
				// frame index, not run here.
				if (_checkFruitsMovingFlag == true) 
				{
					_pendingCheckFruitsMoveFlag = true;
					_pendingCheckFruitsFrameIndex = 0;
					
					CheckUFORevert();
				}
				
				// Victory is tested before defeat, so a last move that meets the goal wins even if
				// it uses up the moves.
				if (StageManager.GetInstance().CheckVictory())
				{
					GameVictoryPending();

					if(debugFlag)
					{
						Debug.Log("CubeAtPosotion 1 GameVictoryPending");
					}
					
					Debug.Log("CubeAtPosotion   checkVictory  TRUE");

					return;
				} 
				else if (StageManager.GetInstance().CheckLose()) 
				{
					GameLosePending();

					if(debugFlag)
					{
						Debug.Log("CubeAtPosotion 1 GameLosePending");
					}

					Debug.Log("CubeAtPosotion   CheckLose  TRUE");
					
					return;
				}
				
				UpdateAllCubesPowerTips();
				BossManager.GetInstance().CheckAttackCounter();
				
				// Records the local time of the last fully settled move.
				lastMatchTime = System.DateTime.Now;
			}
		} // end of if (HaveMovingCubes())
		
		// Runs on every landing that reaches here, still or not. If no swap can be made, the board
		// is restarted with GameReinit.
		if (!CheckIfCanSwitch ()) 
		{
			UnityEngine.Debug.Log("There is no swich you can do. Should restart this game!!!");

			OutputLog("There is no swich you can do. Should restart this game!!!");

			GameReinit ();
		} 
		
		// Resetting the frame index restarts the deferred swap check's frame count on each
		// landing.
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;

		if(debugFlag)
		{
			Debug.Log("CubeAtPosotion  leave");
		}

	}

	/// <summary>
	/// Stores both coordinates of the super power block. Only the Y value is read back through
	/// SuperPowerBlockPosY.
	/// </summary>
	public void NotifySuperPowerBlockPos(int xCo, int yCo) 
	{
		_superPowerBlockPosX = xCo;
		_superPowerBlockPosy = yCo;
	}

	public int SuperPowerBlockPosY
	{
		get{ return _superPowerBlockPosy;}
	}

	/// <summary>
	/// Floating text at a given local position on the power panel. Nothing is shown while the game
	/// is not playing or when str is empty, and str must not be null because Equals is called on
	/// it.
	/// </summary>
	public void ShowGameTextAt(float xCo, float yCo, string str)
	{
		if(_gamePlaying == false)
		{
			return;
		}

		if(!str.Equals(string.Empty))
		{
			// The label starts at zero scale at z = -10, and is given depth 100, rise offset 80,
			// and 0.4 s in and hold times.
			GameObject gameText = (GameObject)GameObject.Instantiate(gameTextPrefab);
			gameText.transform.parent = _powerPanel.transform;

			gameText.transform.localScale = new Vector3(0, 0, 0);

			gameText.transform.localPosition = new Vector3 (xCo, yCo, -10f);
			LabelUpInDownOut upInDownOut = gameText.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
			upInDownOut.LabelText = str;
			upInDownOut.Depth = 100;
			upInDownOut.InYOffsetPos = 80;
			upInDownOut.InTime = 0.4f;
			upInDownOut.LastTime = 0.4f;
		}
	}
	
	/// <summary>
	/// Combo or message text centred over the power panel: a ComboTextBg sprite plus a label on top
	/// of it. It has the same playing and empty-string guards as ShowGameTextAt.
	/// </summary>
	public void ShowGameText(string str)
	{
		if(_gamePlaying == false)
		{
			return;
		}
		
		UnityEngine.Debug.Log("ShowGameText  enter str=" + str);

		if(!str.Equals(string.Empty))
		{
			GameObject victorySprite = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			victorySprite.transform.parent = _powerPanel.transform;

			victorySprite.transform.localScale = new Vector3(0, 0, 0);
			// Subtracting the panel's local position puts both objects at (320, 420) in the
			// panel's parent space. Example: with the panel at (20, -40) the local position is
			// (300, 460).
			victorySprite.transform.localPosition = new Vector3 (320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10f);
			
			SpriteUpInDownOut1 upInDownOut1 = victorySprite.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			upInDownOut1.SpriteName = "ComboTextBg";
			// The background sprite has depth 34, one below the label's 35, so the label draws
			// over it.
			upInDownOut1.Depth = 34;
			upInDownOut1.InYOffsetPos = 1;
			upInDownOut1.InTime = 0.4f;
			upInDownOut1.LastTime = 0.4f;
			
			GameObject gameText = (GameObject)GameObject.Instantiate(gameMessagePrefab);
			gameText.transform.parent = _powerPanel.transform;

			gameText.transform.localScale = new Vector3(0, 0, 0);
			gameText.transform.localPosition = new Vector3 (320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10f);
			
			LabelUpInDownOut upInDownOut = gameText.GetComponent(typeof(LabelUpInDownOut)) as LabelUpInDownOut;
			upInDownOut.LabelText = str;
			upInDownOut.Depth = 35;
			upInDownOut.InYOffsetPos = 80;
			upInDownOut.InTime = 0.4f;
			// The label holds for 0.55 s against the sprite's 0.4 s.
			upInDownOut.LastTime = 0.55f;
		}
	}
}
