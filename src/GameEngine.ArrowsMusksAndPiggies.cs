using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public partial class GameEngine : MonoBehaviour {

	/// <summary>
	/// Moves every tile standing on an arrow cell one step in the arrow's direction, or to the cell
	/// named by an End arrow. Writes go into copies of _data and _cubeData, so every move reads the
	/// board as it was before this pass and a tile moved earlier in the loop is not moved again
	/// when the loop reaches its new cell.
	/// </summary>
	public void CheckArrowMove()
	{
            int xx1,yy1;
		int[,] tempData = new int[row,colum];
		GameObject[,] tempCubeData = new GameObject[row,colum];
		
		// Snapshot of both grids; any cell that no arrow writes into keeps its old value.
		for(int i=0;i<row;i++)
			for(int j=0;j<colum;j++)
			{
				tempData[i,j] = _data[i,j];
				tempCubeData[i,j] = _cubeData[i,j];
			}
		for(int i=0;i<row;i++)
			for(int j=0;j<colum;j++)
			{
				// An empty arrow cell still copies its null and its data value forward, so the
				// cell it feeds is cleared when the tile that was there moves on and nothing
				// arrives.
				if(_cubeData[i,j] == null)
				{
					if(StageManager.GetInstance().BackgroundFrameArrowLeft(i,j))
					{
						tempData[i,(j-1)] = _data[i,j];
						tempCubeData[i,(j-1)] = _cubeData[i,j];
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowLeftStart(i, j, out xx1, out yy1))
                    {
                        tempData[i, (j - 1)] = _data[i, j];
                        tempCubeData[i, (j - 1)] = _cubeData[i, j];

                    }
                    // End arrows give their destination through xx1/yy1 instead of a fixed
                    // neighbour, which lets a chain of arrows wrap to any cell.
                    if (StageManager.GetInstance().BackgroundFrameArrowLeftEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowRight(i,j))
					{
                        tempData[i, (j + 1)] = _data[i, j];
                        tempCubeData[i, (j + 1)] = _cubeData[i, j];
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowRightStart(i, j, out xx1, out yy1))
                    {
                        tempData[i, (j + 1)] = _data[i, j];
                        tempCubeData[i, (j + 1)] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowRightEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowUp(i,j))
					{
                        tempData[(i + 1), j] = _data[i, j];
                        tempCubeData[(i + 1), j] = _cubeData[i, j];
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowUpStart(i, j, out xx1, out yy1))
                    {
                        tempData[(i + 1), j] = _data[i, j];
                        tempCubeData[(i + 1), j] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowUpEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowDown(i,j))
					{
                        tempData[(i - 1), j] = _data[i, j];
                        tempCubeData[(i - 1), j] = _cubeData[i, j];
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowDownStart(i, j, out xx1, out yy1))
                    {
                        tempData[(i - 1), j] = _data[i, j];
                        tempCubeData[(i - 1), j] = _cubeData[i, j];

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowDownEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                    }
				
				}
				else
				{
					// The direction codes passed to StartMoveArrow are 1 left, 2 right, 3 up, 4
					// down; "up" raises the row index.
					GameCube cubeScript = (_cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube);

					// The Left and LeftStart tests are joined by ||, so when the plain arrow
					// matches, LeftStart is not called and xx1/yy1 keep their last values; only
					// the End branch below reads them.
					if(StageManager.GetInstance().BackgroundFrameArrowLeft(i,j) || StageManager.GetInstance().BackgroundFrameArrowLeftStart(i, j, out xx1, out yy1))
					{
						tempData[i,(j-1)] = _data[i,j];
						tempCubeData[i,(j-1)] = _cubeData[i,j];

						cubeScript.SetGameCoordinate(i, (j - 1));
						cubeScript.StartMoveArrow(1, 1f);
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowLeftEnd(i, j, out xx1, out yy1))
                    {
                        
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                        cubeScript.SetGameCoordinate(xx1, yy1);
                        cubeScript.StartMoveArrow(1, 1f);
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowRight(i,j) || StageManager.GetInstance().BackgroundFrameArrowRightStart(i, j, out xx1, out yy1))
					{
                        tempData[i, (j + 1)] = _data[i, j];
                        tempCubeData[i, (j + 1)] = _cubeData[i, j];

                        cubeScript.SetGameCoordinate(i, (j + 1));
                        cubeScript.StartMoveArrow(2, 1f);
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowRightEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                        cubeScript.SetGameCoordinate(xx1, yy1);
                        cubeScript.StartMoveArrow(2, 1f);

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowUp(i,j) || StageManager.GetInstance().BackgroundFrameArrowUpStart(i, j, out xx1, out yy1))
					{
                        tempData[(i + 1), j] = _data[i, j];
                        tempCubeData[(i + 1), j] = _cubeData[i, j];
						
						cubeScript.SetGameCoordinate((i+1), j);
						cubeScript.StartMoveArrow(3, 1f);
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowUpEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                        cubeScript.SetGameCoordinate(xx1, yy1);
                        cubeScript.StartMoveArrow(3, 1f);

                    }
                    if (StageManager.GetInstance().BackgroundFrameArrowDown(i,j) || StageManager.GetInstance().BackgroundFrameArrowDownStart(i, j, out xx1, out yy1))
					{
                        tempData[(i - 1), j] = _data[i, j];
                        tempCubeData[(i - 1), j] = _cubeData[i, j];
						
						cubeScript.SetGameCoordinate((i-1), j);
						cubeScript.StartMoveArrow(4, 1f);
					
					}
                    if (StageManager.GetInstance().BackgroundFrameArrowDownEnd(i, j, out xx1, out yy1))
                    {
                        tempData[xx1, yy1] = _data[i, j];
                        tempCubeData[xx1, yy1] = _cubeData[i, j];

                        cubeScript.SetGameCoordinate(xx1, yy1);
                        cubeScript.StartMoveArrow(4, 1f);

                    }
			
				}
			
			}
		// Commit only after every cell has been read, so the result does not depend on scan order.
		for(int i=0;i<row;i++)
			for(int j=0;j<colum;j++)
			{
				_data[i,j] = tempData[i,j];
				_cubeData[i,j] = tempCubeData[i,j];
			}
		
	}
			
	public int CubeColorTypeChangingNum
	{
		get { return _cubeColorTypeChangingNum; }
		set { _cubeColorTypeChangingNum = value; }
	}

	public int CubeColorChangingNum
	{
		get { return _cubeColorChangingNum; }
		set { _cubeColorChangingNum = value; }
	}

	/// <summary>
	/// True while any colour change started by this engine is still counting down.
	/// </summary>
	public bool IsCubeColorChanging()
	{
		return _cubeColorChangingNum > 0;
	}
	
	/// <summary>
	/// Gives every tile on a colour-change cell a random new type, then refreshes the frame
	/// colours. Empty cells are skipped.
	/// </summary>
	public void CheckColorTypeChange()
	{
		bool needCheckColorType = false;
		for(int i=0;i<row;i++)
			for(int j=0;j<colum;j++)
			{
				if(_cubeData[i,j] == null)
					continue;
				if(StageManager.GetInstance().BackgroundFrameColor(i,j))
				{
					GameCube cubeScript = (_cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube);
					cubeScript.ChangeToRandomType();
					
					needCheckColorType = true;
				}
			}
		
		UpdateGameFrameColors();
	}

	public void UpdateUFOLives()
	{
		ArrayList _ufoMoveTargets = new ArrayList();
		// Scans only the 9 visible rows, from _currentWindowStartRow+8 down to
		// _currentWindowStartRow.
		for(int i = _currentWindowStartRow+9-1;i >= _currentWindowStartRow;i --)
			for(int j = 0;j < colum;j ++)
			{
				if(_cubeData[i,j] == null)
					continue;
				
				GameCube cubeScript = (_cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube);
				
				// Tiles already destroyed by a power gain no life.
				if(cubeScript.IsUFOCube() && !cubeScript.HaveDestroyedByPower)
				{
					cubeScript.LiveLives = (cubeScript.LiveLives+1);
					
				}
			}
	}
	
	/// <summary>
	/// Turns every IsUFOCube2 tile that has at least one life back into a UFOCUBE and notifies
	/// listeners. Candidates are gathered first so the type changes do not affect the scan.
	/// </summary>
	public void CheckUFORevert()
	{
		ArrayList _ufoMoveTargets = new ArrayList();
		for(int i = _currentWindowStartRow+9-1;i >= _currentWindowStartRow;i --)
			for(int j = 0;j < colum;j ++)
			{
				if(_cubeData[i,j] == null)
					continue;
				
				GameCube cubeScript = (_cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube);
				
				if(cubeScript.IsUFOCube2())
				{
					_ufoMoveTargets.Add(_cubeData[i,j]);
					
				}
			}
		
		if(_ufoMoveTargets.Count > 0)
		{
			for(int i =0;i < _ufoMoveTargets.Count;i ++)
			{
				GameCube cubeScript = ((_ufoMoveTargets[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube);
				if(cubeScript.LiveLives < 1)
					continue;
				cubeScript.ChangeCubeType(CubeType.UFOCUBE);

				NotifyCubeTypeChanged(cubeScript.GetCOX(), cubeScript.GetCOY(), CubeType.UFOCUBE, cubeScript);
				cubeScript.SniffSelectJump();
			}
		}
	}
	
	public bool SpreadIceDestroyed
	{
		get { return _spreadIceDestroyed; }
		set { _spreadIceDestroyed = value; }
	}
	
	/// <summary>
	/// Spreads ice from one ice tile to one neighbour per call. The start tile and start direction
	/// are random, then both are tried in rotation, so every tile and every direction gets one try
	/// before giving up. The method returns after the first success.
	/// </summary>
	public void CheckSpreadIceSpread()
	{
		ArrayList noSpreadCubes = new ArrayList();
		// Once the spread ice has been destroyed, it no longer spreads.
		if(SpreadIceDestroyed)
			return;
		foreach(GameObject aCube in allCubes)
		{
			GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
			if(cubeScript.IsMuskSpreadIce())
			{
				noSpreadCubes.Add(aCube);
			}
		}
		if(noSpreadCubes.Count <= 0)
			return;
		
		// ii is the random start; it wraps at the count, so with 3 tiles and ii=2 the order is
		// 2,0,1.
		int ii = UnityEngine.Random.Range(0, noSpreadCubes.Count);
		
		for(int i=0;i<noSpreadCubes.Count;i++)
		{
			GameCube cubeScript = (noSpreadCubes[ii] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			// Directions 0..3 are column-1, column+1, row+1 and row-1, starting at a random one
			// and wrapping after 3.
			int dirc = UnityEngine.Random.Range(0, 4);
			for(int j=0;j<4;j++)
			{
				switch(dirc)
				{
				case 0:
					if(SpreadIceSpreadToCube(xCo, yCo, (xCo), (yCo-1), cubeScript))
						return;
					break;
				case 1:
					if(SpreadIceSpreadToCube(xCo, yCo, (xCo), (yCo+1), cubeScript))
						return;
					
					break;
				case 2:
					if(SpreadIceSpreadToCube(xCo, yCo, (xCo+1), (yCo), cubeScript))
						return;
					
					break;
				
				case 3:
					if(SpreadIceSpreadToCube(xCo, yCo, (xCo-1), (yCo), cubeScript))
						return;
					break;

				}
				
				dirc = dirc + 1;
				if(dirc >= 4)
				{
					dirc = 0;
				}
			}
			
			ii = ii + 1;
			if(ii >= noSpreadCubes.Count)
			{
				ii = 0;
			}
		}

	}

	/// <summary>
	/// Turns the tile at (tX,tY) into spread ice and fires a bullet from the source toward it.
	/// Returns false when either cell lies outside the window rows or the columns, when the target
	/// is empty or cannot take ice, or when it is moving, being destroyed or falling.
	/// </summary>
	public bool SpreadIceSpreadToCube(int xCo, int yCo, int tX, int tY, GameCube srcCube)
	{
		if(xCo < _currentWindowStartRow || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(tX < _currentWindowStartRow || tX >= row)
			return false;
		if(tY < 0 || tY >= colum)
			return false;
		if(_cubeData[tX, tY] == null)
			return false;
		
		GameCube tScript = (_cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube);
		if(tScript.IsNonSpreadIceCanSpreadCube())
			return false;
		if(tScript.IsMoving() || tScript.IsDestroying() || tScript.IsFalling())
			return false;
		

		tScript.EnableMuskSpreadIce();
		
		GameTopBannerView.GetInstance().UpdateTargetObj();

		GameObject bug = UnityEngine.Object.Instantiate(spreadIceBulletPrefab) as GameObject;
		bug.transform.parent = _gamePanel.transform;
		bug.transform.localScale = new Vector3(1, 1, 1);
		
		// The bullet is placed just in front of the source tile in z, so it draws above the board.
		bug.transform.position = new Vector3(srcCube.transform.position.x, srcCube.transform.position.y, srcCube.transform.position.z - SPEED_FACTOR_ACC);
		
		
		SpreadIceBulletScript bugBullet = (bug.GetComponent(typeof(SpreadIceBulletScript)) as SpreadIceBulletScript);
		bugBullet.TargetPos = tScript.transform.position;

		UpdateAllCubesPowerTips();
		return true;
	}
	
	/// <summary>
	/// Same random start tile and rotating direction as the ice spread, but for bug tiles; at most
	/// one duplication per call.
	/// </summary>
	public void CheckBugDuplicate()
	{
		ArrayList noSpreadCubes = new ArrayList();
		if(BugDestroyed)
			return;
		foreach(GameObject aCube in allCubes)
		{
			GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
			if(cubeScript.IsBugCube())
			{
				noSpreadCubes.Add(aCube);
			}
		}
		if(noSpreadCubes.Count <= 0)
			return;
		
		int ii = UnityEngine.Random.Range(0, noSpreadCubes.Count);
		
		for(int i=0;i<noSpreadCubes.Count;i++)
		{
			GameCube cubeScript = (noSpreadCubes[ii] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			
			int dirc = UnityEngine.Random.Range(0, 4);
			for(int j=0;j<4;j++)
			{
				switch(dirc)
				{
				case 0:
					if(BugDuplicateToCube(xCo, yCo, (xCo), (yCo-1)))
						return;
					break;
				case 1:
					if(BugDuplicateToCube(xCo, yCo, (xCo), (yCo+1)))
						return;
					
					break;
				case 2:
					if(BugDuplicateToCube(xCo, yCo, (xCo+1), (yCo)))
						return;
					
					break;
				
				case 3:
					if(BugDuplicateToCube(xCo, yCo, (xCo-1), (yCo)))
						return;
					break;

				}
				
				dirc = dirc + 1;
				if(dirc >= 4)
				{
					dirc = 0;
				}
			}
			
			ii = ii + 1;
			if(ii >= noSpreadCubes.Count)
			{
				ii = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Setting this to zero or below means the last creature move has ended. The board is then
	/// checked: if nothing was cleared and no swap is possible, the game board is rebuilt.
	/// </summary>
	public int MoveMuskNum
	{
		get { return _moveMuskNum; }
		set { _moveMuskNum = value;
			if(_moveMuskNum <= 0)
			{
				if (!CheckDisappearAll()) {

					if (!CheckIfCanSwitch()) {
						GameReinit ();
					}
				}
			}
		}
	}
	
	public bool HaveMuskMoving()
	{
		return _moveMuskNum > 0;
	}

	

	/// <summary>
	/// Moves a creature onto a neighbouring tile. The bounds and target checks are the same as in
	/// SpreadIceSpreadToCube.
	/// </summary>
	public bool MuskMoveToCube(GameCube srcScript, int xCo, int yCo, int tX, int tY)
	{
		if(xCo < _currentWindowStartRow || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(tX < _currentWindowStartRow || tX >= row)
			return false;
		if(tY < 0 || tY >= colum)
			return false;
		if(_cubeData[tX, tY] == null)
			return false;
		
		GameCube tScript = (_cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube);
		if(tScript.IsNonMuskCanMoveCube())
			return false;
		if(tScript.IsMoving() || tScript.IsDestroying() || tScript.IsFalling())
			return false;
		
		
		srcScript.MoveMuskToCube(tScript);
		return true;
	}
	
	/// <summary>
	/// Moves a sand cell to (tX,tY). The target must be inside the window and must not already hold
	/// sand, a single wall or a sun. The sand level (1 or 2) goes with the frame object, and the
	/// source cell is set to level 0.
	/// </summary>
	public bool SandMoveToCube(GameCubeBackgroundFrame srcScript, int xCo, int yCo, int tX, int tY)
	{

        if (xCo < _currentWindowStartRow || xCo >= row)
            return false;
        if(yCo < 0 || yCo >= colum)
			return false;
		if(tX < _currentWindowStartRow || tX >= row)
			return false;
		if(tY < 0 || tY >= colum)
			return false;
		if(StageManager.GetInstance().BackgroundFrameSand2(tX, tY))
			return false;
		if(StageManager.GetInstance().BackgroundFrameSand1(tX, tY))
			return false;

		if (StageManager.GetInstance().BackgroundWallSingle(tX, tY))
			return false;

		if (StageManager.GetInstance().BackgroundSun(tX, tY))
			return false;
		if(_backgroundFrameSand[tX, tY] != null)
			return false;

		// The frame reference is moved before the source cell is cleared, so the object is never
		// lost.
		_backgroundFrameSand[tX, tY] = _backgroundFrameSand[xCo, yCo];
		_backgroundFrameSand[xCo, yCo] = null;

		if (StageManager.GetInstance().BackgroundFrameSand2(xCo, yCo))
		{
            StageManager.GetInstance().SetBackgroundFrameSand2(tX, tY);
			srcScript.SetType(BackgroundConstant.FRAME_SAND2);
		}
		if (StageManager.GetInstance().BackgroundFrameSand1(xCo, yCo))
		{
            StageManager.GetInstance().SetBackgroundFrameSand1(tX, tY);
			srcScript.SetType(BackgroundConstant.FRAME_SAND1);
		}

        StageManager.GetInstance().SetBackgroundFrameSand0(xCo, yCo);

        srcScript.SetCordinate(tX, tY);
		srcScript.StartMove();
		
		return true;
	}
	
	
	/// <summary>
	/// Every creature tile tries to move once. Unlike the ice spread, all creatures move, not just
	/// one. Setting j=99 ends the direction loop after the first success.
	/// </summary>
	public void CheckMuskMove()
	{
		ArrayList spreadCubes = new ArrayList();
		for(int i = _currentWindowStartRow+9-1;i >= _currentWindowStartRow;i --)
			for(int j = 0;j < colum;j ++)
			{
				if(_cubeData[i,j] == null)
					continue;
				
				GameCube cubeScript = (_cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube);
				
				if(cubeScript.IsMusk1() || cubeScript.IsMusk2() || cubeScript.IsMusk3())
				{
					spreadCubes.Add(_cubeData[i,j]);
					
				}
			}
		
		if(spreadCubes.Count <= 0)
			return;
		
		for(int ii =0;ii < spreadCubes.Count;ii ++)
		{
			GameCube cubeScript = ((spreadCubes[ii] as GameObject).GetComponent(typeof(GameCube)) as GameCube);
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			int dirc = UnityEngine.Random.Range(0, 4);
			
			for(int j=0;j<4;j++)
			{
				switch(dirc)
				{
				case 0:
					if (MuskMoveToCube (cubeScript, xCo, yCo, (xCo), (yCo - 1)))
						j=99;
					break;
				case 1:
					if (MuskMoveToCube (cubeScript, xCo, yCo, (xCo), (yCo + 1)))
						j=99;
					
					break;
				case 2:
					if (MuskMoveToCube (cubeScript, xCo, yCo, (xCo + 1), (yCo)))
						j=99;
					
					break;
				
				case 3:
					if (MuskMoveToCube (cubeScript, xCo, yCo, (xCo - 1), (yCo)))
						j=99;
					break;
					
				}
				
				dirc=dirc+1;
				if(dirc >= 4)
				{
					dirc = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Gathers sand cells by their stage flag and moves each one like the creatures above. Because
	/// the list is gathered first, sand that has already moved is not processed again.
	/// </summary>
	public void CheckSandMove()
	{
		ArrayList spreadBackgrounds = new ArrayList();
		for(int i = _currentWindowStartRow+9-1;i >= _currentWindowStartRow;i --)
			for(int j = 0;j < colum;j ++)
			{

				if(StageManager.GetInstance().BackgroundFrameSand2(i, j) ||	StageManager.GetInstance().BackgroundFrameSand1(i, j))
				{
					spreadBackgrounds.Add(_backgroundFrameSand[i,j]);
					
				}
			}
		
		if(spreadBackgrounds.Count <= 0)
			return;
		
		for(int ii =0;ii < spreadBackgrounds.Count;ii ++)
		{
			GameCubeBackgroundFrame cubeScript = ((spreadBackgrounds[ii] as GameObject).GetComponent(typeof(GameCubeBackgroundFrame)) as GameCubeBackgroundFrame);
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			int dirc = UnityEngine.Random.Range(0, 4);
			
			for(int j=0;j<4;j++)
			{
				switch(dirc)
				{
				case 0:
					if (SandMoveToCube (cubeScript, xCo, yCo, (xCo), (yCo - 1)))
						j=99;
					break;
				case 1:
					if (SandMoveToCube (cubeScript, xCo, yCo, (xCo), (yCo + 1)))
						j=99;
					
					break;
				case 2:
					if (SandMoveToCube (cubeScript, xCo, yCo, (xCo + 1), (yCo)))
						j=99;
					
					break;
				
				case 3:
					if (SandMoveToCube (cubeScript, xCo, yCo, (xCo - 1), (yCo)))
						j=99;
					break;
					
				}
				
				dirc=dirc+1;
				if(dirc >= 4)
				{
					dirc = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Picks a target tile for a jumping creature. It first tries 1000 random cells in the visible
	/// window. If none are usable, it falls back to the first usable cube in allCubes. It returns
	/// null with xCo=yCo=0 when no cube can be used.
	/// </summary>
	public GameObject GetARandomFruitForMusk(out int xCo, out int yCo)
	{
        bool findRes = false;
		int loopNum = 0;
		xCo = yCo = 0;
		while(loopNum < 1000)
		{
			loopNum ++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = UnityEngine.Random.Range(0, colum);
			if(_cubeData[xCo, yCo] == null)
				continue;
			
			GameCube cubeScript = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube);
			if(cubeScript.IsNonMuskCanMoveCube())
			{
				continue;
			}
			
			findRes = true;
			break;
		}
		if(!findRes)
		{
            foreach (GameObject aCube in allCubes)
			{
				if (aCube == null)
					continue;
				GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
				
				if(cubeScript.IsNonMuskCanMoveCube())
				{
					continue;
				}
				
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return aCube;
			}
		}
		else
		{
            // On stage 3 with stage3PowerFlag set, the coordinates are forced to (1,3), but the
            // object returned is the tile at that cell, not the random pick.
            if (UserManager.GetInstance ().Stage == 3 && stage3PowerFlag)
            {
                xCo = 1;
                yCo = 3;
            }
            return _cubeData[xCo, yCo];
		}

		return null;
	}
	
	/// <summary>
	/// Same search as GetARandomFruitForMusk, using the piggy filter and without the stage
	/// override.
	/// </summary>
	public GameObject GetARandomFruitForPiggy(out int xCo, out int yCo)
	{
		bool findRes = false;
		int loopNum = 0;
		xCo = yCo = 0;
		while(loopNum < 1000)
		{
			loopNum ++;
			xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = UnityEngine.Random.Range(0, colum);
			if(_cubeData[xCo, yCo] == null)
				continue;
			
			GameCube cubeScript = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube);
			if(cubeScript.IsNonPiggyCanMoveCube())
			{
				continue;
			}
			
			findRes = true;
			break;
		}
		if(!findRes)
		{
            foreach(GameObject aCube in allCubes)
			{
				if (aCube == null)
					continue;
				GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
				
				if(cubeScript.IsNonPiggyCanMoveCube())
				{
					continue;
				}
				
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return aCube;
			}
		}
		else
		{
			
			return _cubeData[xCo, yCo];
		}
		
		return null;
	}
	
	
	public bool MuskJumpToCube(GameCube srcScript, int xCo, int yCo, int tX, int tY)
	{
		if(xCo < _currentWindowStartRow || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(tX < _currentWindowStartRow || tX >= row)
			return false;
		if(tY < 0 || tY >= colum)
			return false;
		if(_cubeData[tX, tY] == null)
			return false;
		
		GameCube tScript = (_cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube);
		if(tScript.IsNonMuskCanMoveCube())
			return false;
		if(tScript.IsMoving() || tScript.IsDestroying() || tScript.IsFalling())
			return false;
		
		srcScript.MoveDMuskToCube(tScript);
		
		return true;
	}
	
	public bool PiggyJumpToCube(GameCube srcScript, int xCo, int yCo, int tX, int tY)
	{
		if(xCo < _currentWindowStartRow || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(tX < _currentWindowStartRow || tX >= row)
			return false;
		if(tY < 0 || tY >= colum)
			return false;
		if(_cubeData[tX, tY] == null)
			return false;
		
		GameCube tScript = (_cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube);
		if(tScript.IsNonPiggyCanMoveCube())
			return false;
		if(tScript.IsMoving() || tScript.IsDestroying() || tScript.IsFalling())
			return false;
		
		srcScript.JumpPiggyToCube(tScript);
		
		return true;
	}
	
	/// <summary>
	/// Each jumping creature picks its own random target. Two creatures may pick the same target;
	/// MuskJumpToCube then checks that the target is not already moving.
	/// </summary>
	public void CheckDMuskJump()
	{
		ArrayList DMuskCubes = new ArrayList();
        foreach(GameObject aCube in allCubes)
		{
			GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
			
			if(cubeScript.IsDMusk())
			{
				DMuskCubes.Add(aCube);
			}
		}
		if(DMuskCubes.Count <= 0)
			return;
		
		for(int i =0;i < DMuskCubes.Count;i ++)
		{
			GameCube cubeScript = ((DMuskCubes[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube);
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			int tCo1, tCo2;
			GameObject target = GetARandomFruitForMusk(out tCo1, out tCo2);
			if(target == null)
				continue;
			MuskJumpToCube(cubeScript, xCo, yCo, tCo1, tCo2);
			
		}
	}
	
	public void CheckPiggyJump()
	{
		ArrayList DMuskCubes = new ArrayList();
        foreach(GameObject aCube in allCubes)
		{
			GameCube cubeScript = (aCube.GetComponent(typeof(GameCube)) as GameCube);
			
			if(cubeScript.IsPiggyCube3())
			{
				DMuskCubes.Add(aCube);
			}
		}
		if(DMuskCubes.Count <= 0)
			return;
		
		for(int i =0;i < DMuskCubes.Count;i ++)
		{
			GameCube cubeScript = ((DMuskCubes[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube);
			int xCo = cubeScript.GetCOX();
			int yCo = cubeScript.GetCOY();
			
			int tCo1, tCo2;
			GameObject target = GetARandomFruitForPiggy(out tCo1, out tCo2);
			if(target == null)
				continue;
			PiggyJumpToCube(cubeScript, xCo, yCo, tCo1, tCo2);
			
		}
	}
	
	/// <summary>
	/// Only type values 0..7 count as plain fruit. Any cell that is out of range or empty is not
	/// fruit.
	/// </summary>
	public bool IsValidFruit(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(cubesScriptReflection[xCo, yCo] == null)
			return false;
		if((cubesScriptReflection[xCo, yCo].GetCubeType()) <= 7)
			return true;
		return false;
	}
	
	/// <summary>
	/// Always false while cubes are being destroyed, while the board is being rebuilt, or outside
	/// the BLOCKS_POWER_COLUM mode. Rows are scanned from the window start to the last row, not
	/// only the 9 visible ones.
	/// </summary>
	public bool HavePigs()
	{
		if(DestroyingCubes)
			return false;
		if(IsGameReiniting())
			return false;

		if (StageManager.GetInstance().StageMode != BLOCKS_POWER_COLUM)
			return false;

		for (int i = _currentWindowStartRow; i < row; ++i)
        {
            for (int j = 0; j < colum; ++j)
            {
                if (cubesTypeReflection[i, j] > 0)
                {
                    if (cubesScriptReflection[i, j] != null &&  cubesScriptReflection[i,j].IsPigCube())
					{
						return true;
					}
                }

            }
        }

		return false;
	}
	
	public bool HaveBallSpot()
	{
		for (int i = _currentWindowStartRow; i < row; ++i)
		{
			for (int j = 0; j < colum; ++j)
			{
				if (cubesTypeReflection[i, j] > 0)
				{
					if (cubesScriptReflection[i, j] != null &&  cubesScriptReflection[i,j].IsBallSpotCube())
					{
						return true;
					}
				}
				
			}
		}
		
		return false;
	}



	/// <summary>
	/// Moves the tiles of rows startX..endX from srcCol into destCol, working from endX down to
	/// startX. Each source cell is cleared and FallOneLevel is called on it right away, so the
	/// order of rows matters.
	/// </summary>
	public void MoveColumSecToLeft(int srcCol, int startX, int endX, int destCol)
	{
		Debug.Log ("MoveColumSecToLeft  col[" + srcCol + "]-[" + startX + "," + endX + "] to destCol=" + destCol);
		for (int i = endX; i >= startX; i--)
        {
				if((_cubeData[i, srcCol]) == null)
					continue;
				GameCube cubeScript = _cubeData[i, srcCol].GetComponent(typeof(GameCube)) as GameCube;
				cubeScript.SetGameCoordinate(i, destCol);
                cubeScript.StartMove(1.0f);
					
				_cubeData[i, srcCol] = null;
				_data[i, srcCol] = 0;
			
				FallOneLevel(i,srcCol);
		}
	}

	
	/// <summary>
	/// A cell is empty when its data is 0, it is not a wall, and no tile is heading into it. Cells
	/// outside the board are never empty.
	/// </summary>
	public bool IsEmptyBlock(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(_data[xCo, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) && !HaveCubeWithTarget(xCo, yCo))
			return true;
		return false;
	}

	/// <summary>
	/// Both row bounds must lie inside the 9-row window. The range is inclusive, and startX &gt;
	/// endX with valid bounds returns true without checking any cell.
	/// </summary>
	public bool IsEmyptColum(int col, int startX, int endX)
	{
		if(col < 0 || col >= colum)
			return false;
		if(startX < _currentWindowStartRow || startX >= _currentWindowStartRow + 9)
			return false;
		if(endX < _currentWindowStartRow || endX >= _currentWindowStartRow + 9)
			return false;

		for (int i = startX; i <= endX; i++)
        {
			if(!IsEmptyBlock(i, col))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Like IsValidFruit, but chained, bug and egg tiles cannot hold a star.
	/// </summary>
	public bool IsValidStar(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row)
			return false;
		if(yCo < 0 || yCo >= colum)
			return false;
		if(cubesScriptReflection[xCo, yCo] == null)
			return false;
		
		if(cubesScriptReflection[xCo, yCo].IsChained())
			return false;
		
		if(cubesScriptReflection[xCo, yCo].IsBugCube())
			return false;

		if (cubesScriptReflection[xCo, yCo].IsEggCube())
			return false;

		if((cubesScriptReflection[xCo, yCo].GetCubeType()) <= 7)
			return true;
		return false;
	}
	
}
