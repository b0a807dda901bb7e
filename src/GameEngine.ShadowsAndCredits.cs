using UnityEngine;					
using System;						

public partial class GameEngine : MonoBehaviour
{
	public int TotalJewels
	{
		get { return totalJewels; }
	}

	public int ScoreFactor
	{
		get { return scoreFactor; }
	}
	
	void FixedUpdate() 
	{
	}
	
	public void InvokeSkillMagic(int xCo, int yCo, int type)
	{
	}
	
	public void NotifyGamePlayOn()
	{
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
		
		_gamePlaying = true;
	}

	public void AddTime(float second)
	{
        int passedInSeconds;
        System.DateTime d = System.DateTime.Now;
        double msDiff = d.Subtract(_gameStartTime).TotalMilliseconds;
        passedInSeconds = (int)(msDiff / 1000);
        if (second > passedInSeconds)
        {
            second = passedInSeconds;
        }

		_gameStartTime = _gameStartTime.AddSeconds(second);
	}

	private bool CheckCanMove(int xCo, int yCo)
	{
        if (_pressedCubeX == xCo && _pressedCubeY == yCo) //no change
        {
            return false;
        }
		
        if ((_pressedCubeX >= 0) && (_pressedCubeY >= 0) &&
             (Mathf.Abs(xCo - _pressedCubeX) + Mathf.Abs(yCo - _pressedCubeY) == 1))
        {
            return true;
        }

        return false;
		
	}

    public void PowerShadowAt(int xCo, int yCo)
    {       
		for (int rr = 0; rr < this.row; rr++)
        {
            if(IsRowPower(rr))
            {
                this.InvokeRowPowerAt(rr, yCo);
            }            
        }

        for (int cc = 0; cc < this.colum; cc++)
        {
            if (IsColumPower(cc))
            {
                this.InvokeColumPowerAt(xCo, cc);
            }            
        }
		SetAllCubePowerUnShadow();
		
    }
	
	
	private bool IsRowPower(int r)
    {
        if ((r < 0) || (r >= this.row))
        {
            return false;
        }

        return shadowRowFlag[r];
    }

    private bool IsColumPower(int c)
    { 
        if ((c < 0) || (c >= this.colum))
        {
			return false;
        }

        return shadowColumFlag[c];
    }

	
	
	private bool HaveFruitInRow(int r)
	{
	    if ((r < 0) || (r >= this.row))
        {
            return false;
        }
		
		return true;
	}
	
	private bool HaveFruitInColum(int c)
	{
	    if ((c < 0) || (c >= this.colum))
        {
            return false;
        }		
		return true;
	}
	
	
	private bool IsBackgroundShadow(int xCo, int yCo)
    {
		if ((xCo < 0) || (xCo >= this.row))
        {
            return false;
        }

	    if ((yCo < 0) || (yCo >= this.colum))
        {
            return false;
        }
		
		return false;
    }
	
	private int GetSelectedCredits()  // selected jewels
	{
		if (_selectedJewels > 0)
		{
			return (_selectedJewels + shadowPowerSelectedNum*5 + 1);
		}
		return 0;
	}

    public GameObject GetRandomTrappedTarget(int cType)
    {
        if (_trapped1FruitSelected && _trapped2FruitSelected)
        {
            if (_trappedFruit1Type == cType && _trappedFruit2Type == cType)
            {
                int r = UnityEngine.Random.Range(1, 31);
                if (r % 2 == 1)
                {                    
                    return _trappedFruit1;
                }
                else
                { 
                    return _trappedFruit2;
                }
            }
            else if (_trappedFruit1Type == cType)
            {                
                return _trappedFruit1;
            }
            else if (_trappedFruit2Type == cType)
            {               
                return _trappedFruit2;
            }
        }
        else
        {
            if (_trapped1FruitSelected && _trappedFruit1Type == cType)
            {                
                return _trappedFruit1;
            }
            else if (_trapped2FruitSelected && _trappedFruit2Type == cType)
            {               
                return _trappedFruit2;
            }
            else
            {
                return null;
            }
        }
		
		return null;
    }

    private void ResetStoreTrappedTargetsEx()
    {
        _trapped1FruitSelected = false;
        _trapped2FruitSelected = false;
    }

    private void StoreTrappedTargetsEx(int xCo, int yCo)
    {
        if ((xCo < 0) || (xCo >= this.row))
        {
            return;
        }

        if ((yCo < 0) || (yCo >= this.colum))
        {
            return;
        }

        if (_cubeData[xCo, yCo] == null)
        {
            return;
        }

        if ((_cubeData[xCo, yCo]).Equals(_trappedFruit1))
        {
            _trapped1FruitSelected = true;
        }

        if ((_cubeData[xCo, yCo]).Equals(_trappedFruit2))
        {
            _trapped2FruitSelected = true;
        }
    }

    private void StoreTrappedTargets()
    {
		if (_trappedFruit1 != null) 
		{
            GameCube gc = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.Selected)
            {
                _trapped1FruitSelected = true;
            }
            else
            {
                _trapped1FruitSelected = false;
            }
		}
		else
		{
            _trapped1FruitSelected = false;
		}
		
        if (_trappedFruit2 != null) 
		{
            GameCube gc = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.Selected)
            {
                _trapped2FruitSelected = true;
            }
            else
            {
                _trapped2FruitSelected = false;
            }
		}
		else
		{
            _trapped2FruitSelected = false;
		}
	}
	
	public bool IsTrappedFruitsMoving()
	{
		if (_trappedFruit1 != null) 
		{	
            GameCube gc = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.IsMoving())
            {
                return true;
            }
		}
		
        if (_trappedFruit2 != null) 
		{	
            GameCube gc = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.IsMoving())
            {
                return true;
            }
		}
		return false;
	}
	
    private void UpdateCubeCredits()
    {
        if (StageManager.GetInstance().StageMode != 6
            && StageManager.GetInstance().StageMode != 8
            && !StageManager.GetInstance().IsGatherRescue()
            && !StageManager.GetInstance().IsGatherRescueInMud())
        {
            return;
        }	
		
		if (_trappedFruit1 != null) 
		{
            GameCube gc = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
            gc.UpdateTrappedCredit();
		}
		
		if (_trappedFruit2 != null) 
		{
            GameCube gc = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
            gc.UpdateTrappedCredit();
		}
    }	
	
    private void SetCubeCredits()
    {
        if (StageManager.GetInstance().StageMode != 6
            && StageManager.GetInstance().StageMode != 8
            && !StageManager.GetInstance().IsGatherRescue()
            && !StageManager.GetInstance().IsGatherRescueInMud())
        {
            return;
        }

		if (_trappedFruit1 != null) 
		{
            GameCube gc = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.Selected)
            {
                gc.TrappedCredit = GetSelectedCredits();
            }
            else if (IsBackgroundShadow(gc.GetCOX(), gc.GetCOY()))
            {
                gc.TrappedCredit = shadowPowerSelectedNum * 5;
            }
            else
            {
                gc.TrappedCredit = 0;
            }
            Debug.Log("SetCubeCredits  enter 1  TrappedCredit = " + gc.TrappedCredit);
		}
		
		if (_trappedFruit2 != null) 
		{
            GameCube gc = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
            if (gc.Selected)
            {
                gc.TrappedCredit = GetSelectedCredits();
            }
            else if (IsBackgroundShadow(gc.GetCOX(), gc.GetCOY()))
            {
                gc.TrappedCredit = shadowPowerSelectedNum * 5;
            }
            else
            {
                gc.TrappedCredit = 0;
            }
            Debug.Log("SetCubeCredits  enter 2  TrappedCredit = " + gc.TrappedCredit);
		}
    }
	
	public void InvokePowerGemEx(int xCo, int yCo, int type, 
		GameCube tScript = null, int cubeType=-1)
	{
		GameCube gc;		
		
		switch (type)
		{
			case 6:
			{
				tScript.FruitScore = MOVE_SCORE_NON_NORMAL_TARGET_PAN_MATCH;
				MusicManager.GetInstance().PlaySE (42, 100, 4);			

				for(int _xi = (xCo + 2); _xi >= (xCo - 2); _xi--)
				{
					for (int _yi = (yCo + 2); _yi >= (yCo - 2); _yi--)
					{
						DestroyCubeByPower(_xi, _yi);		
					}
				}
				
				MessageWindow.GetInstance().CloseTrainingBanner();		
								
				StartCoroutine("PowerLast", 0.5f);
			}
			break;
			
			case 1:			
			{
				tScript.FruitScore = MOVE_SCORE_NON_NORMAL_TARGET_PAN_MATCH;
				
				MusicManager.GetInstance().PlaySE (42, 100, 4);			

				for(int _xi = (xCo + 1); _xi >= (xCo - 1); _xi--)
				{
					for (int _yi = (yCo + 1); _yi >= (yCo - 1); _yi--)
					{
						DestroyCubeByPower(_xi, _yi);	
					}
				}
				
				MessageWindow.GetInstance().CloseTrainingBanner();	
				
				StartCoroutine("PowerLast", 0.3f);

			}
			break;
			
			case 9:
			{
				MusicManager.GetInstance().PlaySE (44, 100, 4);

				foreach (GameObject go1 in allCubes)
				{
					gc = go1.GetComponent(typeof(GameCube)) as GameCube;
					if (gc != null)
					{
						int _xi = gc.GetCOX();
						int _yi = gc.GetCOY();
						if (!gc.IsNonBoosterCanDestroy())
						{
                            SuperPowerPieceFlyFromTo1(xCo, yCo, _xi, _yi, gc);
						}
					}
				}

                if (_superBombTargetCube != null)
                {
                    SuperPowerPieceFlyFromToCube1(xCo, yCo, _superBombTargetCube);
                }

				_superPowerFlag = true;
				_superPowerFrameIndex = 0;

				MessageWindow.GetInstance().CloseTrainingBanner();

				_superBombTargetPowerType = -1;
			}
			break;
			
			case 5:
			{
				MusicManager.GetInstance().PlaySE (44, 100, 4);

				int _ct = UnityEngine.Random.Range(1, _cubeTypeCount+1);
				int count = 0;	

				tScript.FruitScore = 1500;
				
                int cubeTypeToDestory;

                if (_superBombTargetCube != null)
                {
                    GameCube superBombTargetCube = 
                        _superBombTargetCube.GetComponent(typeof(GameCube)) as GameCube;
                    cubeTypeToDestory = superBombTargetCube.GetCubeType();
                }
                else
                {
                    cubeTypeToDestory = tScript.GetCubeType();
                    _superBombTargetCubeType = cubeTypeToDestory;
                }


				foreach (GameObject go1 in allCubes)
				{
					gc = go1.GetComponent(typeof(GameCube)) as GameCube;
					if (gc != null)
					{
                        int _xi = gc.GetCOX();
                        int _yi = gc.GetCOY();
                       
                        if(IsTheSameType(gc.GetCubeType(), cubeTypeToDestory) 
                             && !gc.IsPowerSuperBomb() 
                            && _xi >= _currentWindowStartRow
                            && _xi < (_currentWindowStartRow + 9))                            
						{
                             SuperPowerPieceFlyFromTo1(xCo, yCo, _xi, _yi, gc);	
						}
												
					}
				}
				
                if (_superBombTargetCube != null)
                {
                    SuperPowerPieceFlyFromToCube1(xCo, yCo, _superBombTargetCube);
                }

				int lastx = xCo;
				int lasty = yCo;
                
				if(cubeTypeToDestory != (cubeType)
					&& _cubeData[lastx, lasty] != null)
				{
					gc = _cubeData[lastx, lasty].GetComponent(typeof(GameCube)) as GameCube;
					gc.DestroyMeByPower(false);
				}

				
				_superPowerFlag = true;
				_superPowerFrameIndex = 0;

				MessageWindow.GetInstance().CloseTrainingBanner();

				_superBombTargetPowerType = -1;
			}
			break;

			case 3:
			{
				MusicManager.GetInstance().PlaySE (43, 100, 4);

				InvokeColumPowerAt(xCo, yCo);
			}
			break;
			
			case 2:
			{
				MusicManager.GetInstance().PlaySE (43, 100, 4);
				
				InvokeRowPowerAt(xCo, yCo);
			}
			break;
		}
	}
	
	// shadow area
	public void ShowShadowAt(int xCo = -1, int yCo = -1)
    {
		if (xCo < 0)
        {
            xCo = _lastDragX;
        }

        if (yCo < 0)
        {
            yCo = _lastDragY;
        }
        
		SetAllCubePowerUnShadow();
        if (shadowPowerSelectedNum == 1)
        {
             if (shadowDirect == 1)// row
             {
                SetCubePowerShadowByRow(xCo);

             }
             else //colum
             {               
                SetCubePowerShadowByColum(yCo);
             }
        }
        else if (shadowPowerSelectedNum > 1)
        {
            switch (shadowPowerSelectedNum)
            {
                case 2:
                    SetCubePowerShadowByRow(xCo);
                    SetCubePowerShadowByColum(yCo);
                    break;
                case 3:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);	

						if (lastShadowDirect == 1)
						{
							if (HaveFruitInRow(xCo + 1)) 
							{
                                SetCubePowerShadowByRow(xCo + 1);
							}
							else
							{
                                SetCubePowerShadowByRow(xCo - 1);
							}
						}
						else
						{							
							if (HaveFruitInColum(yCo - 1))
							{
                                SetCubePowerShadowByColum(yCo - 1);
							}
							else
							{							
                                SetCubePowerShadowByColum(yCo + 1);
							}
						}

                    }
                    break;
                case 4:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);

						if (HaveFruitInRow(xCo + 1)) 
						{
                            SetCubePowerShadowByRow(xCo + 1);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 1);
						}

						if (HaveFruitInColum(yCo - 1))
						{
                            SetCubePowerShadowByColum(yCo - 1);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 1);
						}
                    }
                    break;
                case 5:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);

						if (HaveFruitInRow(xCo + 1)) 
						{
                            SetCubePowerShadowByRow(xCo + 1);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 1);
						}

						if (HaveFruitInColum(yCo - 1))
						{
                            SetCubePowerShadowByColum(yCo - 1);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 1);
						}

                        //-------BIG SHAPE------
						if (lastShadowDirect == 1)
						{
							if (HaveFruitInRow(xCo + 2)) 
							{
                                SetCubePowerShadowByRow(xCo + 2);
							}
							else
							{
                                SetCubePowerShadowByRow(xCo - 2);
							}
						}
						else
						{							
							if (HaveFruitInColum(yCo - 2))
							{
                                SetCubePowerShadowByColum(yCo - 2);
							}
							else
							{							
                                SetCubePowerShadowByColum(yCo + 2);
							}
						}

                    }
                    break;
                case 6:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);

						if (HaveFruitInRow(xCo + 1)) 
						{
                            SetCubePowerShadowByRow(xCo + 1);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 1);
						}

						if (HaveFruitInColum(yCo - 1))
						{
                            SetCubePowerShadowByColum(yCo - 1);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 1);
						}

                        //-------BIG SHAPE------
						if (HaveFruitInRow(xCo + 2)) 
						{
                            SetCubePowerShadowByRow(xCo + 2);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 2);
						}

						if (HaveFruitInColum(yCo - 2))
						{
                            SetCubePowerShadowByColum(yCo - 2);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 2);
						}
                    }
                    break;
                case 7:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);

						if (HaveFruitInRow(xCo + 1)) 
						{
                            SetCubePowerShadowByRow(xCo + 1);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 1);
						}

						if (HaveFruitInColum(yCo - 1))
						{
                            SetCubePowerShadowByColum(yCo - 1);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 1);
						}

                        //-------BIG SHAPE------
						if (HaveFruitInRow(xCo + 2)) 
						{
                            SetCubePowerShadowByRow(xCo + 2);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 2);
						}

						if (HaveFruitInColum(yCo - 2))
						{
                            SetCubePowerShadowByColum(yCo - 2);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 2);
						}
                        //-------BIGGEST SHAPE------
						if (lastShadowDirect == 1)
						{
							if (HaveFruitInRow(xCo + 3)) 
							{
                                SetCubePowerShadowByRow(xCo + 3);
							}
							else
							{
                                SetCubePowerShadowByRow(xCo - 3);
							}
						}
						else
						{							
							if (HaveFruitInColum(yCo - 3))
							{
                                SetCubePowerShadowByColum(yCo - 3);
							}
							else
							{							
                                SetCubePowerShadowByColum(yCo + 3);
							}
						}
                    }
                    break;
                case 8:
                    {
                        SetCubePowerShadowByRow(xCo);
                        SetCubePowerShadowByColum(yCo);

						if (HaveFruitInRow(xCo + 1)) 
						{
                            SetCubePowerShadowByRow(xCo + 1);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 1);
						}

						if (HaveFruitInColum(yCo - 1))
						{
                            SetCubePowerShadowByColum(yCo - 1);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 1);
						}

                        //-------BIG SHAPE------
						if (HaveFruitInRow(xCo + 2)) 
						{
                            SetCubePowerShadowByRow(xCo + 2);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 2);
						}

						if (HaveFruitInColum(yCo - 2))
						{
                            SetCubePowerShadowByColum(yCo - 2);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 2);
						}
                        //-------BIGGEST SHAPE------
						if (HaveFruitInRow(xCo + 3)) 
						{
                            SetCubePowerShadowByRow(xCo + 3);
						}
						else
						{
                            SetCubePowerShadowByRow(xCo - 3);
						}

						if (HaveFruitInColum(yCo - 3))
						{
                            SetCubePowerShadowByColum(yCo - 3);
						}
						else
						{
                            SetCubePowerShadowByColum(yCo + 3);
						}

                    }
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    {
                        for (int rr = 0; rr < this.row; rr++) 
                        {
                            SetCubePowerShadowByRow(rr);
                        }

                        for (int cc = 0; cc < this.colum; cc++) 
                        {
                            SetCubePowerShadowByColum(cc);
                        }

                    }
                    break;
            }
        }
		
		SetCubeCredits();
		
    }
	
	private bool IsSelectedCube(int xCo, int yCo)
	{
		if ((xCo < 0) || (xCo >= this.row))
        {
            return false;
        }

	    if ((yCo < 0) || (yCo >= this.colum))
        {
            return false;
        }

		if (_cubeData[xCo, yCo] == null)
		{
            return false;
		}

        GameCube gc = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        return gc.Selected;
	}
	
	private bool IsPowerCube(int xCo, int yCo)
	{
		if ((xCo < 0) || (xCo >= this.row))
        {
            return false;
        }

	    if ((yCo < 0) || (yCo >= this.colum))
        {
            return false;
        }
		
		if (_cubeData[xCo, yCo] == null)
		{
            return false;
		}

        GameCube gc = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
        return gc.IsPowerCube();
	}
	
	public void SetCubePowerShadowByRow(int r)
    {
        if ((r < 0) || (r >= this.row))
		{
			return;
		}

        if (shadowRowFlag[r])
        {
            return;
        }

        Debug.Log("SetCubePowerShadowByRow  r=" + r);

        shadowRowFlag[r] = true;

        for (int cc = 0; cc < this.colum; cc++)
		{
			SetCubePowerShadow(r, cc, true);
			if (IsPowerCube(r, cc) && !IsSelectedCube(r, cc))
			{
                this.SetCubePowerShadowByColum(cc);
			}
		}
    }


    public void SetCubePowerShadowByColum(int c)
    {
        if ((c < 0) || (c >= this.colum))
		{
			return;
		}

        if (this.shadowColumFlag[c])
        {
            return;
        }
        
        Debug.Log("SetCubePowerShadowByColum  c=" + c);

        this.shadowColumFlag[c] = true;

        for (int rr = 0; rr < this.row; rr++) 
		{
			SetCubePowerShadow(rr, c, true);
			if (IsPowerCube(rr, c) && !IsSelectedCube(rr, c))
			{
                this.SetCubePowerShadowByRow(rr);
			}
		}
    }
	
	public void SetCubePowerShadow(int xCo, int yCo, bool _enable)
	{				
        if ((xCo < 0) || (xCo >= this.row))
        {
            return;
        }

	    if ((yCo < 0) || (yCo >= this.colum))
        {
            return;
        }
		
		if (_backgroundBlock[xCo, yCo] != null) 
		{
            _backgroundShadowBlock[xCo, yCo].color = new Color(0, 0.5f, 0.1f, 0.75f);
		}

	}
	
	public void SetAllCubePowerUnShadow()
	{
	}
	
	
	public int SelectedJewels
	{
		get 
		{ 
		  return _selectedJewels;
		}
	}
	
	
	public bool Stage3PowerFlag
	{
		get
        {
            return stage3PowerFlag;
		}
	}
	
	public bool Stage2PowerFlag
	{
		get
        {
            return stage2PowerFlag;
		}
	}
	
	public void NotifyCubePowerFlyStarted()
	{
		flyingCubePowerCount++;
	}
	
	
	public void NotifyCubePowerFlyStopped()
	{
		flyingCubePowerCount--;
		
		if (flyingCubePowerCount <= 0 && UserManager.GetInstance().Stage == 3)
		{
		    MessageWindow.GetInstance ().CheckNextTrainingStepForStage3();

		}
		
		stage3PowerFlag = false;
	}
	

	
	private void ReinitPowerAmtType()
	{
        powerAmtType1 = 0;
        powerAmtType2 = 0;
        powerAmtType3 = 0;
        powerAmtType4 = 0;
        powerAmtType5 = 0;
	}
	
    private int GetPowerAmtType(int pType)
    {
        switch (pType)
        {
            case 1:
                {
                    return powerAmtType1;
                }
            case 2:
                {
                    return powerAmtType2;
                }
            case 3:
                {
                    return powerAmtType3;
                }
            case 4:
                {
                    return powerAmtType4;
                }
            case 5:
                {
                    return powerAmtType5;
                }
        }
		
		return 0;
    }
	private int GetFruitNumDraggedSelected()
	{
		int sumFruitNumDragged = 0;
		
        GameCube gc;
        foreach (GameObject go1 in allCubes)
        {
            gc = go1.GetComponent(typeof(GameCube)) as GameCube;
			
		    if (gc.GetCOX() < _currentWindowStartRow) 
		    {
			    continue;
		    }
		
		    if (gc.GetCOX() >= this.row ) 
		    {
			    continue;
		    }
 	
            if (gc.Selected && IsTheSameType(gc.GetCubeType(), _selectedJewelType))
            {
                sumFruitNumDragged += gc.OutputNum;
	        }
	    }
		    
        for (int rr = _currentWindowStartRow; rr < this.row; rr++)
        {
            for (int cc = 0; cc < this.colum; cc++) 
            {
                if (_backgroundShadowBlock[rr, cc] != null)
                {
                    if (_backgroundShadowBlock[rr, cc].alpha > 0.7f)
                    {
                        if (_cubeData[rr, cc] != null)
                        {
                            gc = _cubeData[rr, cc].GetComponent(typeof(GameCube)) as GameCube;
                            
                            if (!gc.Selected && IsTheSameType(gc.GetCubeType(), _selectedJewelType))
                            {
                                sumFruitNumDragged += gc.OutputNum;
                            }
                        }
                    }
                }
            }
        }
		
		return sumFruitNumDragged;
	}

    private void UpdateFruitNumDragged(int count)
    {
       if (StageManager.GetInstance().StageMode != 9)
       {
           return;
       }

       if (StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount) > GetFruitNumDraggedSelected())
       {
           return;
       }

       StageManager.GetInstance().ColorSeqCount++;
    }
	
	private void ShowFruitNumDragged(float x11, float y11)
	{
		if (StageManager.GetInstance().StageMode != 9)
		{
			return;
		}
		
        Vector3 vec = GetCubePosition(_lastDragX, _lastDragY);		
		
		int r = GetFruitNumDraggedSelected();
		if (r <= 0)
		{
			HideFruitNumDragged();
			return;
		}
		
        _fruitsNumDraggedLabel.alpha = 1.0f;
        _fruitNumDraggedBgSprite.alpha = 1.0f;
		
        _fruitsNumDraggedLabel.text = r + "/" + StageManager.GetInstance().GetColorSeq(StageManager.GetInstance().ColorSeqCount);

        if (_lastDragX == (this.row - 1))  
        { 	
            _fruitsNumDraggedLabel.transform.localPosition = 
                new Vector3(vec.x, vec.y - tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
                
            _fruitNumDraggedBgSprite.transform.localPosition = 
                new Vector3(vec.x, vec.y - tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);		
        }
        else
        {
			
            _fruitsNumDraggedLabel.transform.localPosition = 
                new Vector3(vec.x, vec.y + tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
                
            _fruitNumDraggedBgSprite.transform.localPosition = 
                new Vector3(vec.x, vec.y + tileHeight / 2, _fruitsNumDraggedLabel.transform.localPosition.z);
				
        }
	}
	
	private void HideFruitNumDragged()
	{
        _fruitsNumDraggedLabel.alpha = 0.0f;
        _fruitNumDraggedBgSprite.alpha = 0.0f;
	}
		
	void OnGUI()
	{	
		if(Input.GetKeyDown(KeyCode.Escape))	
		{
			escPressed = true;
		}
		
		if(Input.GetKeyUp(KeyCode.Escape) && escPressed)
		{			
			escPressed = false;

			if(MessageWindow.GetInstance().IsMessageWindowOn())
			{
				if(SettingManager.GetInstance().IsSEEnable())
				{
					MusicManager.GetInstance().PlayButtonClickSound();					
				}
				
				MessageWindow.GetInstance().Hide();
			}
			else if(MainView.GetInstance().IsStagePassViewShow()) 
			{
				if(SettingManager.GetInstance().IsSEEnable())
				{
					MusicManager.GetInstance().PlayButtonClickSound();					
				}

				MainView.GetInstance().HideStagePassView();
			}
		    else if (MessageWindow.GetInstance().IsBoostTrainingWindowShow() ) 
			{
				MessageWindow.GetInstance().CloseBoostTrainingWindow();
			}
			else if (MessageWindow.GetInstance().IsShowStargetTargetBanner() ) 
			{
				MessageWindow.GetInstance().CloseStageTargetBannerIm();
			}
		    else if(MainView.GetInstance().IsStageViewShow()) 
			{
				if(SettingManager.GetInstance().IsSEEnable())
				{
					MusicManager.GetInstance().PlayButtonClickSound();					
				}
				MainView.GetInstance().HideStageView();
			}
			else
			{
				switch (UIManager.GetInstance().CurrentView())
	            {					
				    case 2:
					{
						if(GetInstance().Splashing)
						{
						// do nothing
						}
						else if(GetInstance().GamePendingEnd())
						{
						// do nothing
						}
						else if(!GetInstance().GameTimePlaying())
						{
						// do nothing
						}
						else if(GetInstance().IsViewWindowMoving())
						{
						// do nothing
						}
						else
						{							  
							if(SettingManager.GetInstance().IsSEEnable())
							{
								MusicManager.GetInstance().PlayButtonClickSound();					
							}		
						
						   MessageWindow.GetInstance().ShowPauseWindow();				   
						}
					}
					break;
					
					case 3:
					case 4:
					case 5:
					case 7:
					case 8:
					{						
						if(SettingManager.GetInstance().IsSEEnable())
						{
							MusicManager.GetInstance().PlayButtonClickSound();					
						}
						
  					   UIManager.GetInstance().ShowView(1);
					}
					break;
					
					case 1:
					case 13:
					{
						if(SettingManager.GetInstance().IsSEEnable())
						{						
						   MusicManager.GetInstance().PlayButtonClickSound();					
						}

						if(MainView.GetInstance().IsStageViewShow())
						{
							MainView.GetInstance().HideStageView();
						}
						else
						{
							#if UNITY_ANDROID
							   AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
							   AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
							   jo.Call("doSdkQuit");
							#endif
						}
						
					}
					break;
				}
			}
		}
	
    }
	
	public void NotifyCubeRelease(int xCo, int yCo)
	{
		lastMatchTime = System.DateTime.Now;
	}
	
}
