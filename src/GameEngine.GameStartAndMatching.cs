using UnityEngine;
using System.Collections;
using System;

public partial class GameEngine : MonoBehaviour {
	public void GameStart()
    {
        VideoAdsBonusFlag = false;
		_stageBomb1Flag = false;
		_stageBomb2Flag = false;
		_stageBomb3Flag = false;
		_stageBomb5Flag = false;
		
		gameInitFinished = false;
		
		_switching=false;
		_checkFruitsMovingFlag=false;//for cube move checket	
		
		_userPlayedThisRound = false;
		lastMatchTime = System.DateTime.Now;
		
		_newGameFlag=true; //there's update button check
		GameView.GetInstance().Score = 0;
		matchCombo = 0;
		totalJewels = 0;	
		
		stage3PowerFlag = true;
		stage2PowerFlag = true;
		_currentDiamondNum = 0;		
		
		// State 1 is the initial fill. While in it, GenerateRandomType avoids ready-made lines and
		// spawns no diamonds, balls or bombs. It must be set before InitCubeData and board
		// creation.
		ToState(1);
		// The start time is taken only when no game is already running, so a restart during play
		// keeps the first start time.
		if (!_gamePlaying)
		{
			_gameStartTime = System.DateTime.Now;
		}
		_gamePause = false;
		_pendingGameLose = false;
		_gamePlaying = true;
		_gamePendingV=false;		
		
		// Stage data is reloaded before any gap, mode or type count is read below, because every
		// later value depends on it.
		StageManager.GetInstance().ReInitStageData(GameView.GetInstance().Stage);
		_cubeTypeCount = StageManager.GetInstance().CubeTypeCount;
		
			_leftDiamondNum = StageManager.GetInstance().TargetDiamondNum;
		
		
			int leftGap = StageManager.GetInstance().GetLeftGap();
			int rightGap = StageManager.GetInstance().GetRightGap();
			int topGap = StageManager.GetInstance().GetTopGap();
			int bottomGap = StageManager.GetInstance().GetBottomGap();
			
			
				// Centre the used columns: offset = (leftGap+rightGap)*tileWidth/2 -
				// leftGap*tileWidth. For example, with leftGap 1, rightGap 3 and tileWidth 80, x =
				// 160-80 = 80, so the board shifts right by the extra right-side gap.
				float gapx = (leftGap+rightGap)*tileWidth;
				float gapy = (topGap+bottomGap)*tileHeight;
				// Boards of up to 9 rows also centre vertically on the gaps. Taller boards keep y
				// at 0, because only a 9-row window starting at _currentWindowStartRow is checked
				// and shown.
				if (row <= 9)
				{
					_gamePanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, gapy/2-bottomGap*tileHeight, 0.0f);
					_backgroundPanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, gapy/2-bottomGap*tileHeight, 0.0f);
					_backgroundTilePanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, gapy/2-bottomGap*tileHeight, 0.0f);
					// The power panel sits at z -10 so that power effects draw in front of the
					// pieces, which sit at z 0.
					_powerPanel.transform.localPosition  = new Vector3(gapx/2-leftGap*tileWidth, gapy/2-bottomGap*tileHeight, -10.0f);
					_gameParticleObjs.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, gapy/2-bottomGap*tileHeight, 0 );
				}
				else
				{
					_gamePanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, 0.0f, 0.0f);
					_backgroundPanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, 0.0f, 0.0f);
					_backgroundTilePanel.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, 0.0f, 0.0f);
					_powerPanel.transform.localPosition  = new Vector3(gapx/2-leftGap*tileWidth, 0.0f, -10.0f);
					_gameParticleObjs.transform.localPosition = new Vector3(gapx/2-leftGap*tileWidth, 0.0f, 0 );
				}
				
				
				if ( StageManager.GetInstance().StageMode == 3)
				{
					GenerateGatherType();
				}
				
				if ( StageManager.GetInstance().StageMode == 4 || StageManager.GetInstance().IsGatherDiamond() )
				{
					GenerateDiamondPos();
				}
				
		
		// These calls run in order: boss data, then the view window, then the cube arrays, then
		// the background. InitCubeData allocates the arrays that the board and background fill.
		GameTopBannerView.GetInstance().UpdateMoves();		
		
		BossManager.GetInstance().InitBossdata();		
		InitViewWindow();		
		InitCubeData();
		GenerateGameBackground();
		InitCubeFocus();

    }	
    private void InitCubeFocus()
    {
	}	
	private void InitCubeData()
	{	
		// All per-cell arrays are indexed [row, column]. In this file x is always the row and y is
		// always the column.
		_data = new int[row,colum];
		_cubeData = new GameObject[row,colum];
		_backgroundBlockObjs = new GameObject[row,colum];
		
		birthQueue =  new System.Collections.Queue();
		fallingCubes = new System.Collections.ArrayList();
		allCubes = new System.Collections.ArrayList();
		
		cubesTypeReflection = new int[row,colum];
		cubesScriptReflection = new GameCube[row,colum];
		for(int i=0; i<row; i++)
		{
			for(int j=0; j<colum; j++)
			{
				 cubesTypeReflection[i,j]=0;
			}
		}	
		
		_gameInitIndexX = 0;
		_gameInitIndexY = 0;
		_gameInitFrameIndex = 0;
		
		// -1 means no piece is pressed.
		_pressedCubeX = -1;
		_pressedCubeY = -1;
		
	}
	
	private int ToState(int newState)
	{
		int old = _gameState;
		_gameState = newState;
		return old;
	}
	
	private bool InState(int state)
	{
		return _gameState ==state;
	}
	private void SetBirthPlace(GameObject obj,int xCo,int yCo)
	{
		// New pieces spawn one tile above the top row, centred in column yCo, so they fall into
		// the board from outside it.
		obj.transform.localPosition = new Vector3((yCo+1)*tileWidth-tileWidth/2, (row+1)*tileHeight, 0.0f);
	}	
	/// <summary>
	/// Returns -1 for out-of-range cells and for empty cells, so callers can probe neighbours
	/// without checking bounds.
	/// </summary>
	public int GetCubeTypeEx(int xCo, int yCo)
	{
		if (xCo<0 || xCo >= row)
			return -1;
		if (yCo<0 || yCo>=colum)
			return -1;
		if (_cubeData[xCo,yCo] == null)
			return -1;
		return ( _data[xCo,yCo] );
	}
	
	public int CurrentDiamondNum{
		get{
			return _currentDiamondNum;
		}
		set{
			_currentDiamondNum = value;
		}
	}
	
	private void GenerateDiamondPos()
	{
		// Retries random columns until the top cell of the column can receive a diamond. If every
		// column is blocked, this loop never ends.
		_nextDiamondPos = UnityEngine.Random.Range(0, colum);
		while ( StageManager.GetInstance().BackgroundBlankFruitBug(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos) || StageManager.GetInstance().BackgroundCube6ChainAll(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos)
		 || StageManager.GetInstance().BackgroundMushroomAll(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos) || StageManager.GetInstance().BackgroundFlower1(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos)
		 ||	StageManager.GetInstance().BackgroundBlockEnemyAll(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos) || StageManager.GetInstance().BackgroundCloudWallAll(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos)
		 ||	StageManager.GetInstance().IsDiamondForbiddenBirthInColum(_nextDiamondPos) || StageManager.GetInstance().BackgroundBlockWall(StageManager.GetInstance().GetToppestRow(),_nextDiamondPos)  )		
		{	
			_nextDiamondPos = UnityEngine.Random.Range(0, colum);
		}
		

		      Debug.Log("GenerateDiamondPos IIIIIIIIIII  pos="+_nextDiamondPos);
	}
	
	/// <summary>
	/// During birth the grid arrays may not be filled yet, so this scans allCubes by coordinate.
	/// The cost is linear in the piece count, and it returns -1 when no piece is found.
	/// </summary>
	private int GetCubeTypeEx1(int xCo, int yCo) // for birth
	{
		foreach(GameObject bo in allCubes) 
        {
            GameCube cb = bo.GetComponent(typeof(GameCube)) as GameCube;
			if(cb.GetCOX() == xCo && cb.GetCOY() == yCo)
			{
				return ( cb.GetCubeType() );
			}						
		}
		return -1;
	}	
	/// <summary>
	/// Each bomb type (111, 136, 161, 186) matches its base colour (1, 2, 3, 5) in either argument
	/// order, so bombs join lines of their colour.
	/// </summary>
	public bool IsTheSameType(int t1, int t2)
	{
		if ( t1 == t2 ) return true;
		if (t1 ==111 && t2 ==1) return true;
		if (t1 ==136 && t2 ==2) return true;
		if (t1 ==161 && t2 ==3) return true;
		if (t1 ==186 && t2 ==5) return true;
		if (t2 ==111 && t1 ==1) return true;
		if (t2 ==136 && t1 ==2) return true;
		if (t2 ==161 && t1 ==3) return true;
		if (t2 ==186 && t1 ==5) return true;
		return false;
	}
    /// <summary>
    /// Returns a piece type for cell (xCo,yCo). The type range is 1.._cubeTypeCount; 64 is a
    /// diamond, 745 is a ball, and 111/136/161/186 are bombs.
    /// </summary>
    private int GenerateRandomType(int xCo, int yCo)
    {				
		int ran = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
		if ( InState(1) )
		{
			// During the initial fill, the type is rerolled until it would not make three in a row
			// with the two pieces below or to the left. The gather-bird start type counts as type
			// 4 for this check.
			int t1=-1;
			int t2=-1;
			int t3=-1;
			int t4=-1;
			t1= GetCubeTypeEx1(xCo-1, yCo);
			if (StageManager.GetInstance().IsGatherBird() && t1 == StageManager.GetInstance().GetGatherBirtStartType())
				t1 = 4;
			t2= GetCubeTypeEx1(xCo-2, yCo);
			if (StageManager.GetInstance().IsGatherBird() && t2 == StageManager.GetInstance().GetGatherBirtStartType())
				t2 = 4;
			t3= GetCubeTypeEx1(xCo, yCo-1);
			if (StageManager.GetInstance().IsGatherBird() && t3 == StageManager.GetInstance().GetGatherBirtStartType())
				t3 = 4;
			t4= GetCubeTypeEx1(xCo, yCo-2);
			if (StageManager.GetInstance().IsGatherBird() && t4 == StageManager.GetInstance().GetGatherBirtStartType())
				t4 = 4;
			while ( (IsTheSameType(ran, t1) && IsTheSameType(ran,t2)) ||  (IsTheSameType(ran,t3) && IsTheSameType(ran,t4)) )
			{
				ran = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
			}
		}
		else 
		{
			if ( StageManager.GetInstance().IsBirthBall() )
			{
				// Gives a ball with probability 1/(_cubeTypeCount+1). For example, with 5 types
				// the draw is from 1..6, and a ball appears when it is 6.
				if ( UnityEngine.Random.Range(1, _cubeTypeCount + 2) == _cubeTypeCount + 1 )
				{
					ran = 745;
				}
			}
		}
		
		//Diamond
		if ( !InState(1) && xCo== StageManager.GetInstance().GetToppestRow() && 
			!StageManager.GetInstance().IsDiamondForbiddenBirthInColum(yCo) )
		{
			if ( StageManager.GetInstance().StageMode == 4 || StageManager.GetInstance().IsGatherDiamond() )
			{
				if (_leftDiamondNum >0)
				{
					// Only one diamond may be on the board at a time. The count goes up here and
					// _leftDiamondNum limits the total.
					if (_currentDiamondNum < 1)
					{
						ran = 64;
						_currentDiamondNum++;
						_leftDiamondNum--;
						return ran;
					}
					else if ( _currentDiamondNum == 1)
					{
						 
					}
				}
			}
		}
		
		
		// Type 4 is replaced by the gather-bird start type after the checks above, so those checks
		// compare against 4.
		if ( StageManager.GetInstance().IsGatherBird() && ran == 4 )
		{
				 ran =  StageManager.GetInstance().GetGatherBirtStartType();
		}
				
		
		if ( ran == 64)
		{
			return ran;
		}
		
		// Range(1,30) draws from 1..29, so each enabled bomb has a 1-in-29 chance. They are
		// checked in order, so an earlier bomb wins.
		if ( !InState(1) && _stageBomb1Flag && UnityEngine.Random.Range(1, 30) == 2)
		{
					ran =  111;
					return ran;
		}
		if ( !InState(1) && _stageBomb2Flag && UnityEngine.Random.Range(1, 30) == 2)
		{
					ran =  136;
					return ran;
		}
		if ( !InState(1) && _stageBomb3Flag && UnityEngine.Random.Range(1, 30) == 2)
		{
					ran =  161;
					return ran;
		}
		if ( !InState(1) && StageManager.GetInstance().cubeTypeCount >=5 && _stageBomb5Flag && UnityEngine.Random.Range(1, 30) == 2)
		{
					ran =  186;
					return ran;
		}
				
		return ran;
    }
	public int GetMagicFactor()
	{
		return magicFactor;
	}
	/// <summary>
	/// Scans only the 9 visible rows from _currentWindowStartRow. It returns true if any cell
	/// started a match, and it skips cells that are already being destroyed.
	/// </summary>
	public bool CheckDisappearAll()
	{
		bool ret=false;
		for(int i=_currentWindowStartRow; i<_currentWindowStartRow + 9; i++)
		{
			for(int j=0; j<colum; j++)
			{
				if ( ISDestroying(i, j) )  
				{
					continue;
				}
				if (CheckDisappear(i, j))
				{
					ret = true;
				}
			}
		}
		
		return ret;
	}
	//return true if found match else false
	private bool CheckDisappear(int xCo, int yCo)
	{
		int count;
		int i;
		bool ret = false;
		bool heteroFlag = false;	
		bool V4Flag=false;
		GameCube cube;
		int v4basePos=-1;
		int v5=0 , v4=0, h4=0;
		int onTop = 0;
		int pTop = 0;
		
		if (_cubeData[xCo,yCo] == null)
			return ret;
		if (xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9)
			return ret;

		v5 = _data[xCo,yCo];	
		GameCube cc = cube = _cubeData[xCo,yCo].GetComponent( typeof( GameCube ) ) as GameCube;
		if ( cc.IsPowerSuperBomb() )
			return false; 
		// Egg cubes and type 7 may have any value. All other cubes must have a value of 1..6 to
		// match.
		if  ( !cube.IsEggCube()  && cube.GetCubeType()!= 7 )
		{
			if (v5>6 || v5<=0)
				return false;
		}		
		count=1;
		// v4basePos ends at the lowest matching row and v4basePos_y at the leftmost matching
		// column. The power pieces are placed from these bases.
		v4basePos = xCo;
		i = xCo -1;            
        while (i >= _currentWindowStartRow)
        {
			if (IsCubeOfType(i, yCo, _data[xCo, yCo]))
			{
				count++;
				onTop++;
				v4basePos = i;
				i--;
			}
			else
			{
				break;
			}
		}
		i = xCo + 1;            
        while (i < _currentWindowStartRow + 9)
        {
			if (IsCubeOfType(i, yCo, _data[xCo, yCo]))
			{
				count++;
				pTop++;
				i++;
			}
			else
			{
				break;
			}
        }
		int v5_UD = count;
		count = 1;
		int v4basePos_y = yCo;
		
		i = yCo - 1;
        while (i >= 0)
        {
			if (IsCubeOfType(xCo, i, _data[xCo, yCo]))
			{
				count++;
				v4basePos_y = i;
				i--;
			}
			else
			{
				break;
			}
        }
		i = yCo + 1;
        while (i < colum)
        {
			if (IsCubeOfType(xCo, i, _data[xCo, yCo]))
			{
				count++;
				i++;
			}
			else
			{
				break;
			}
        }
		int v5_LF = count;

		int pMatchedType = -1;
		if ( v5_LF >=3 && v5_UD >=3 ) //T or +
		{
			if (v5_LF>=5) // x shape
			{
				// The run indexes assume a run of at least 5, so v4basePos_y+1 to +3 stay inside
				// the run.
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y,3);
				InvokeKingPowerPieceAt(xCo, v4basePos_y + v5_LF-1,4);
				
				InvokeKingPowerPieceAt(xCo,v4basePos_y+1,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+1,2);		
				InvokeKingPowerPieceAt(xCo,v4basePos_y+2,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+2,2);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+3,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+3,2);
				
				_5PowerX = xCo;
				_5PowerY = yCo;
				_5PowerCubeType = v5;				
				StartCoroutine("Start5PowerAnim");
				
				 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 5;
				
			}
			else if (v5_UD >=5) //t shape
			{				
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);			
				
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);
				InvokeKingPowerPieceAt(v4basePos+1,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+1,yCo,4);		
				InvokeKingPowerPieceAt(v4basePos+2,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+2,yCo,4);
				InvokeKingPowerPieceAt(v4basePos+3,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+3,yCo,4);
				
				_5PowerX = xCo;
				_5PowerY = yCo;
				_5PowerCubeType = v5;				
				StartCoroutine("Start5PowerAnim");
				
				 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 5;
			}
			else //+ shape
			{			
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y,3);
				InvokeKingPowerPieceAt(xCo, v4basePos_y + v5_LF-1,4);
				
					 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 1;
				
			}
		}
		else if ( v5_LF >=5 ) //---- shape
		{
				InvokeKingPowerPieceAt(xCo,v4basePos_y,3);
				InvokeKingPowerPieceAt(xCo, v4basePos_y + v5_LF-1,4);
				
				InvokeKingPowerPieceAt(xCo,v4basePos_y+1,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+1,2);		
				InvokeKingPowerPieceAt(xCo,v4basePos_y+2,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+2,2);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+3,1);
				InvokeKingPowerPieceAt(xCo,v4basePos_y+3,2);
				
				_5PowerX = xCo;
				_5PowerY = yCo;
				_5PowerCubeType = v5;				
				StartCoroutine("Start5PowerAnim");
				
				 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 5;
				
		}
		else if ( v5_LF >=4 )
		{				
				InvokeKingPowerPieceAt(xCo,v4basePos_y,3);
				InvokeKingPowerPieceAt(xCo, v4basePos_y + v5_LF-1,4);
				
					 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 3;
				
		}
		else if ( v5_UD >=5 ) // || shape
		{				
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);			
				
				
				
				InvokeKingPowerPieceAt(v4basePos+1,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+1,yCo,4);		
				InvokeKingPowerPieceAt(v4basePos+2,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+2,yCo,4);
				InvokeKingPowerPieceAt(v4basePos+3,yCo,3);
				InvokeKingPowerPieceAt(v4basePos+3,yCo,4);
				
				_5PowerX = xCo;
				_5PowerY = yCo;
				_5PowerCubeType = v5;				
				StartCoroutine("Start5PowerAnim");
				
				 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 5;
		}
		else if ( v5_UD >=4 )
		{	
				InvokeKingPowerPieceAt(v4basePos,yCo,2);
				InvokeKingPowerPieceAt(v4basePos+v5_UD-1,yCo,1);
				
					 MusicManager.GetInstance().PlaySE(48, 100, 4);
				 pMatchedType = 2;
				
		}		
		
		if ( v5_UD >= 3 || v5_LF >= 3 )
		{
			_userDragMatched = true;	
		}
		
		
		
		if (v5_UD >=3 )
		{	
			ret = true;
			int matchIndex = 0;
			if ( v5 == 32 || v5 == 33 || v5 == 34)
			{			
				_lastEggScript = cube;
			}
			// On a player swap, the combo factor resets to 1 and the move counter is refreshed. On
			// cascades it keeps growing.
			if ( _switching )
			{
				magicFactor=1;
				MessageWindow.GetInstance().CloseTrainingBanner();
				heteroFlag = true;
				GameTopBannerView.GetInstance().UpdateMoves();
			}
			else
			{
				magicFactor++;
			}
			scoreFactor+= v5_UD;

			bool magicPowerRight2Bottom = false;

			if (magicPowerRight2Bottom)
				InvokeSkillMagic(xCo, yCo, _data[xCo,yCo]);
		
			// Destroys the upper part of the run first, then the centre, then the lower part.
			// matchIndex counts up across all three steps.
			i = xCo+pTop;            
	        while (i > xCo)
	        {
						
					if (IsCubeOfTypeExDestroying(i, yCo, v5))
					{	
						if (magicPowerRight2Bottom)
							if ( _data[xCo,yCo] != 4)
								InvokeSkillMagic(i, yCo, _data[xCo,yCo]);
						if (IsTrappedCube(i, yCo))
						{
							StoreTrappedTargetsEx(i,yCo);
						}
						v4 += DestroyCubeByMatch(i, yCo, matchIndex++, _lastEggScript, false, pMatchedType == 1);
						i--;
					}
					else
					{
						break;
					}
			}
			// The cube handle is read again because the destroy calls above may have cleared the
			// grid cell.
			if ( _cubeData[xCo,yCo] == null )
				cube = null;
			else
				cube = _cubeData[xCo,yCo].GetComponent( typeof( GameCube ) ) as GameCube;
			//check center
			if (IsTrappedCube(xCo, yCo))
			{
				StoreTrappedTargetsEx(xCo,yCo);
			}
			v4 += DestroyCubeByMatch(xCo, yCo, matchIndex++, _lastEggScript, false, pMatchedType == 1);

			i = xCo-1;            
	        while (i >= _currentWindowStartRow)
	        {
					
					if (IsCubeOfTypeExDestroying(i, yCo, v5))
					{												
						if (magicPowerRight2Bottom)
							if ( _data[xCo,yCo] != 4)
								InvokeSkillMagic(i, yCo, _data[xCo,yCo]);
						if (IsTrappedCube(i, yCo))
						{
							StoreTrappedTargetsEx(i,yCo);
						}
						v4 += DestroyCubeByMatch(i, yCo, matchIndex++, _lastEggScript, false, pMatchedType == 1);
						
						i--;
					}
					else
					{
						break;
					}
			}	
		}
		
		
		if (v5_LF >=3 )
		{	
			bool magicPowerBottom2Right = false;
			ret = true;
			if ( v5 == 32 || v5 == 33 || v5 == 34)
			{
				_lastEggScript = cube;
			}			
			if ( _switching )
			{
				magicFactor=1;				
				MessageWindow.GetInstance().CloseTrainingBanner();
				GameTopBannerView.GetInstance().UpdateMoves();
			}
			else
			{
				magicFactor++;
			}			
			scoreFactor+= v5_LF;
			if ( _cubeData[xCo,yCo] == null )
			{
				cube = null;			
			}
			else
				cube = _cubeData[xCo,yCo].GetComponent( typeof( GameCube ) ) as GameCube;

				if ( cube != null && cube.IsPowerCube() && V4Flag != false)
				{
				}
				else
				{		
						//check center
						if (IsTrappedCube(xCo, yCo))
						{
							StoreTrappedTargetsEx(xCo,yCo);
						}
						
						// The centre is destroyed here too. If a vertical match already removed
						// it, the grid cell may be empty by now.
						h4 += DestroyCubeByMatch(xCo, yCo,0, _lastEggScript, true, pMatchedType == 1);
				}

			
			if (magicPowerBottom2Right)
				InvokeSkillMagic(xCo, yCo, _data[xCo,yCo]);
			
			i = yCo - 1;            
	        while (i >= 0)
	        {
					
					if (IsCubeOfTypeExDestroying(xCo, i, v5))
					{ 						
						if (magicPowerBottom2Right)
							if ( _data[xCo,yCo] != 4)
								InvokeSkillMagic(xCo, i, _data[xCo,yCo]);
						if (IsTrappedCube(xCo, i))
						{
							StoreTrappedTargetsEx(xCo,i);
						}
						h4 += DestroyCubeByMatch(xCo, i,0, _lastEggScript, true, pMatchedType == 1);
						i--;
					}
					else
					{
						break;
					}
			}
			
			i = yCo + 1;            
	        while (i < colum)
	        {
					
					if (IsCubeOfTypeExDestroying(xCo, i, v5))
					{						
						if (magicPowerBottom2Right)
							if ( _data[xCo,yCo] != 4)
								InvokeSkillMagic(xCo, i, _data[xCo,yCo]);
						if (IsTrappedCube(xCo, i))
						{
							StoreTrappedTargetsEx(xCo,i);
						}
						h4 += DestroyCubeByMatch(xCo, i,0, _lastEggScript, true, pMatchedType == 1);
						i++;
					}
					else
					{
						break;
					}
			}
		}		
		if ( v5_UD >= 3 || v5_LF >= 3 )
		{
			if ( _userDragMatched )
			{
			}			
			_userDragMatched = true;	
		}
		
		// One score popup is shown at the starting cell, with the total returned by all destroy
		// calls.
		if ( v4+h4 > 0 )
		{
		 	ShowGameTextAt(cc.transform.localPosition.x, cc.transform.localPosition.y, "+"+(v4+h4).ToString());
		}
		

		return ret;
	}
	
	public bool IsSuperPowerSplashing()
	{
		return _superPowerFlag;
	}
	
	private void SuperPowerPieceFlyFromToCube1(int x1, int y1, GameObject cube)
	{
		// Effects start only from cells inside the visible 9-row window and the column range.
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)	return;
		if (y1 < 0 || y1 >= colum)	return;		
		GameObject mObj;	
		GameCube cubeScript = cube.GetComponent( typeof( GameCube ) ) as GameCube;
		mObj = Instantiate(prop3BulletPrefab)as GameObject;
		mObj.transform.parent = _gamePanel.transform;
		mObj.name = "SuperPower";
		mObj.transform.localPosition = GetCubePosition(x1, y1);
		mObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		Props3PowerScript1 spScript = mObj.GetComponent( typeof( Props3PowerScript1 ) ) as Props3PowerScript1;		
		spScript.targetTransform = cubeScript.transform;
		spScript.PowerFlag = _superBombTargetPowerType;	
		spScript.cubeScript = cubeScript;
	}
	
	
	private void SuperPowerPieceFlyFromToCube(int x1, int y1, GameObject cube)
	{
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
			return;
		if (y1 < 0 || y1 >= colum)
			return;		
		GameObject mObj;	
		
		GameCube cubeScript = cube.GetComponent( typeof( GameCube ) ) as GameCube;
		
		mObj = Instantiate(superPowerPiecePrefab)as GameObject;
		mObj.transform.parent = _gamePanel.transform;
		mObj.name = "SuperPower";
		mObj.transform.localPosition = GetCubePosition(x1, y1);
		mObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// Rotates the piece along the vector from target to source. The -180 on negative x fixes
		// the range of Atan. When pos.x is 0, the division gives infinity and Atan returns ±90°.
		Vector3 pos = (GetCubePosition(x1, y1) - GetCubePosition(cubeScript.GetCOX(),cubeScript.GetCOY()));
		if (pos.x >= 0)
		{
			mObj.transform.Rotate(new Vector3(0.0f,0.0f, 1.0f) , Mathf.Atan(pos.y/pos.x)*180/3.1415926f ); 
		}
		else
		{
			mObj.transform.Rotate(new Vector3(0.0f,0.0f, 1.0f) , Mathf.Atan(pos.y/pos.x)*180/3.1415926f -180); 
		}
		SuperPowerScript spScript = mObj.GetComponent( typeof( SuperPowerScript ) ) as SuperPowerScript;
		
		spScript.TargetPos = GetCubePosition(cubeScript.GetCOX(),cubeScript.GetCOY());
		spScript.PowerFlag = _superBombTargetPowerType;			
		spScript.CubeObj = cube;
		spScript.CubeBaseScript = cubeScript;
	}
	
	private void SuperPowerPieceFlyFromTo1(int x1, int y1, int x2, int y2, GameCube cubeScript)
	{
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
			return;
		if (x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + 9)
			return;
		if (y1 < 0 || y1 >= colum)
			return;
		if (y2 < 0 || y2 >= colum)
			return;

		Vector3 pos1 = cubeScript.transform.localPosition;
		// Targets still above the board, not yet fallen in, get no bullet.
		if (pos1.y > row*tileHeight)
			return;
		GameObject mObj;	
		mObj = Instantiate(prop3BulletPrefab) as GameObject; 
		mObj.transform.parent = _gamePanel.transform;
		mObj.name = "SuperPower";
		mObj.transform.localPosition = GetCubePosition(x1, y1);
		mObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Props3PowerScript1 spScript = mObj.GetComponent( typeof( Props3PowerScript1 ) ) as Props3PowerScript1;		
		spScript.targetTransform = cubeScript.transform;
		spScript.PowerFlag = _superBombTargetPowerType;	
		spScript.cubeScript = cubeScript;	
		spScript.CheckDestroyTypeWallFlag = true;
	}
	
	private void SuperPowerPieceFlyFromTo(int x1, int y1, int x2, int y2)
	{
		if (x1 < _currentWindowStartRow || x1 >= _currentWindowStartRow + 9)
			return;
		if (x2 < _currentWindowStartRow || x2 >= _currentWindowStartRow + 9)
			return;
		if (y1 < 0 || y1 >= colum)
			return;
		if (y2 < 0 || y2 >= colum)
			return;
		if (_cubeData[x2,y2] == null )
			return;
		GameObject mObj;				
		mObj = Instantiate(superPowerPiecePrefab)as GameObject;
		mObj.transform.parent = _gamePanel.transform;
		mObj.name = "SuperPower";
		mObj.transform.localPosition = GetCubePosition(x1, y1);
		mObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Vector3 pos = (GetCubePosition(x1, y1) - GetCubePosition(x2,y2));
		if (pos.x >= 0)
		{
			mObj.transform.Rotate(new Vector3(0.0f,0.0f, 1.0f) , Mathf.Atan(pos.y/pos.x)*180/3.1415926f ); 
		}
		else
		{
			mObj.transform.Rotate(new Vector3(0.0f,0.0f, 1.0f) , Mathf.Atan(pos.y/pos.x)*180/3.1415926f -180); 
		}
		SuperPowerScript spScript = mObj.GetComponent( typeof( SuperPowerScript ) ) as SuperPowerScript;
		
		spScript.TargetPos = GetCubePosition(x2,y2);
		spScript.PowerFlag = _superBombTargetPowerType;	
		spScript.CubeObj = _cubeData[x2,y2];
	}	
	
	
	
	
	public void InvokeMagicBoosterAt(int boostIndex, int xCo, int yCo, int targetType=0)
	{
		switch (boostIndex)
		{
			case 1:
				//hummer
				break;
			case 2:
				//horizone
		       GameObject mObj = Instantiate(booster2Prefab)as GameObject;
		       mObj.transform.parent = _gamePanel.transform;
		       mObj.name = "MagicPower";
		       mObj.transform.localPosition= new Vector3(200, -45, 0);
		       mObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				// This position replaces the fixed one set above. The effect starts at column 0 of
				// row xCo.
				mObj.transform.localPosition = GetCubePosition(xCo, 0);  
                GameBottomBannerView.GetInstance().ResetAllBoosters();
         	    ResetBackgroundBlockFlags();
				GetInstance().HideGameBackgroundParticle();
				break;
			case 3:
				for(int x=CurrentWindowStartRow; x<CurrentWindowStartRow+9; x++)
				{
					for(int y=0; y<colum; y++)
					{
						if (_cubeData[x,y] == null)
								continue;
						GameCube cube = _cubeData[x,y].GetComponent( typeof( GameCube ) )  as GameCube;						
						// Super bombs of the target type are skipped, so they do not receive a
						// bullet.
						if (cube.GetCubeType() == targetType && !cube.IsPowerSuperBomb())
						{
							GameObject boosterObj = Instantiate(booster3Prefab)as GameObject;
							boosterObj.transform.parent =_gamePanel.transform;
							boosterObj.name = "MagicPower";
							boosterObj.transform.localPosition= cube.transform.localPosition;
							boosterObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
							Boost3BulletScript bmScript = boosterObj.GetComponent( typeof( Boost3BulletScript ) ) as Boost3BulletScript;
							bmScript.TargetCube = cube;
						}
					}
				}
                GameBottomBannerView.GetInstance().ResetAllBoosters();
                GameBottomBannerView.GetInstance().UseBoost(3);		
				ResetBackgroundBlockFlags();
				GetInstance().HideGameBackgroundParticle();
		
				break;
			case 4:
		       GameObject zObj = Instantiate(booster4Prefab)as GameObject;
		       zObj.transform.parent = _gamePanel.transform;
		       zObj.name = "MagicPower";
		       zObj.transform.localPosition= new Vector3(200, CurrentWindowStartRow*tileHeight-45, 0);
		       zObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				// This position replaces the fixed one set above. The effect starts at row 0 of
				// column yCo.
				zObj.transform.localPosition = GetCubePosition(0, yCo);  
                GameBottomBannerView.GetInstance().ResetAllBoosters();
				ResetBackgroundBlockFlags();
				GetInstance().HideGameBackgroundParticle();
		
				break;
			case 5:
				// This booster adds two moves directly to the stage and spawns no effect.
				StageManager.GetInstance().StageMoves+=2;
                GameBottomBannerView.GetInstance().ResetAllBoosters();
				ShowGameText("+2 Moves");
				ResetBackgroundBlockFlags();
		
				break;
		}
	}
	public void StartPowerLastForSeconds(float se)
	{
		StartCoroutine("PowerLast", se);
	}
	/// <summary>
	/// The power is created at once and destroyed after the given number of seconds. The coroutine
	/// is started by name, so it can be stopped by name.
	/// </summary>
	IEnumerator PowerLast(float seconds)
	{
		PowerBirth();
        yield return new WaitForSeconds(seconds);	
		PowerDestroy();
	}
}
