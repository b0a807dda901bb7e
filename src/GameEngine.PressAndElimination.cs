using UnityEngine;
using System;

public partial class GameEngine : MonoBehaviour {

	public void NotifyCubePress( int xCo, int yCo, GameCube cubeS, Vector3 startP )
	{
		bool printLog = false;
		if( printLog ) {
			Debug.Log( "NotifyCubePress  [" + xCo + "," + yCo + "]" );
		}
		// The pressed cell is stored before any guard, so a later swap uses this cell even when
		// the tap itself is rejected below.
		_pressedCubeX = xCo;
		_pressedCubeY = yCo;

		if( !_gamePlaying )
		{
			return;
		}
		if( _loseAnimingFlag )
		{
			return;
		}
		// With no moves left a tap only starts the lose check, and only once: when a lose check is
		// already pending nothing new is queued.
		if (StageManager.GetInstance ().StageMoves <= 0) {
			if (!StageManager.GetInstance().IsPendingCheckLose()) {
				if (StageManager.GetInstance ().CheckLose()) {
					GameLosePending();
				}
			}
			return;
		}

		// Rows outside the 9-row view window starting at _currentWindowStartRow cannot be played.
		if (xCo < _currentWindowStartRow) {
			return;
		}
		if (xCo >= _currentWindowStartRow + 9) {
			return;
		}

		if (victoryAnimingFlag) {
			return;
		}
		if (_victoryDialogAniming) {
			return;
		}
		if (BossAtttacking)
		{
			return;
		}
		if (BossManager.GetInstance().Attacking)
		{
			return;
		}
		if( IsViewWindowMoving() ) {
			PrintDebugMessage( "GameEngine NotifyCubePress ViewWindow moving" );
			return;
		}

		if( _pendingGameLose ) {
			PrintDebugMessage( "GameEngine NotifyCubePress _pendingGameVictory" );
			return;
		}
		if( _pendingGameVictory ) {
			PrintDebugMessage( "GameEngine NotifyCubePress _pendingGameVictory" );
			return;
		}
		if( _gamePendingV ) {
			PrintDebugMessage( "GameEngine NotifyCubePress _pendingGameVictory" );
			return;
		}

		if( HaveMovingCubesEx() ) {
			PrintDebugMessage( "GameEngine NotifyCubePress HaveMovingCubes" );
			return;
		}

		if( DestroyingCubes ) {
			PrintDebugMessage( "GameEngine NotifyCubePress DestroyingCubes" );
			return;
		}
		if( ISDestroying( xCo, yCo ) ) {
			PrintDebugMessage( "GameEngine NotifyCubePress ISDestroying(xCo,yCo)" );
			return;
		}
		if( IsCubeChained( xCo, yCo ) ) {
			PrintDebugMessage( "GameEngine NotifyCubePress BackgroundBlockDChain" );
			return;
		}

		// This lose check runs even while moves remain, so a board that reports a loss ends the
		// game on the next accepted tap.
		if (StageManager.GetInstance ().CheckLose ()) {
			GameLosePending();
			return;
		}

		if( printLog ) {
			Debug.Log( "NotifyCubePressed  pressed xy=[" + _pressedCubeX + "," + _pressedCubeY + "]" );
		}

		// Only a tap that passes every guard refreshes lastMatchTime.
		lastMatchTime = DateTime.Now;
	}

	public bool HaveMovableCubeRow( int r ) {
		for (int x=0; x<colum; x++) {
			if( IsMovableCube( r, x ) ) {
				return true;
			}
		}
		return false;
	}

	public bool HaveMovableCubeColum( int c ) {
		for (int y=0; y<row; y++) {
			if( IsMovableCube( y, c ) ) {
				return true;
			}
		}
		return false;
	}
	
	public bool IsFallableCube( int xCo, int yCo ) {
		if( xCo<0 || xCo>=row )
		{
			return false;
		}
		if( yCo<0 || yCo>=colum )
		{
			return false;
		}
		if( _cubeData[xCo,yCo] == null ) {
			return false;
		}
		if( cubesScriptReflection[xCo,yCo] == null ) {
			return false;
		}
		GameCube cubeScript = _cubeData[xCo,yCo].GetComponent( typeof(GameCube) ) as GameCube;
		if( cubeScript.IsFixedCube() ) {
			return false;
		}
		return true;
	}

	public bool IsEmptyCube( int xCo, int yCo ) {
		if( xCo<0 || xCo >= row )
		{
			return false;
		}
		if( yCo<0 || yCo >= colum )
		{
			return false;
		}
		if( StageManager.GetInstance().BackgroundBlockWall( xCo, yCo ) ) {
			return false;
		}
		if( HaveCubeWithTarget( xCo, yCo ) ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Fixed, diamond, enemy, piggy, eggy, UFO and ball cubes never count as movable, so a row or
	/// column holding only these reports no movable cube.
	/// </summary>
	public bool IsMovableCube( int xCo, int yCo ) {
		if( xCo<0 || xCo>=row )
		{
			return false;
		}
		if( yCo<0 || yCo>=colum )
		{
			return false;
		}
		if( _cubeData[xCo,yCo] == null ) {
			return false;
		}
		GameCube cubeScript = _cubeData[xCo,yCo].GetComponent( typeof(GameCube) ) as GameCube;
		if( cubeScript.IsFixedCube() ) {
			return false;
		}
		if( cubeScript.IsDiamondCube() ) {
			return false;
		}
		if( cubeScript.IsEnemyCube() ) {
			return false;
		}
		if( cubeScript.IsPiggyCube() ) {
			return false;
		}
		if( cubeScript.IsEggyCube() ) {
			return false;
		}
		if( cubeScript.IsUFOCube() ) {
			return false;
		}
		if( cubeScript.IsBallCube() ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Compares local x positions of the other draggable cubes in the same row; true when none of
	/// them lies further left, including when the row has no other cube.
	/// </summary>
	private bool IsMostLeftCube( GameCube cubeScript ) {
		GameCube cubeS;
		for (int y=0; y<colum; y++) {
			cubeS = GetCubeScriptWithTarget( cubeScript.GetCOX(), y );
			if( cubeS == null ) {
				continue;
			}
			if( cubeS.Equals( cubeScript ) ) {
				continue;
			}
			if( cubeS.IsNonDraggingCube() ) {
				continue;
			}
			if( cubeScript.IsDiamondCube() ) {
				continue;
			}

			Vector3 p = cubeS.transform.localPosition;
			if( p.x < cubeScript.transform.localPosition.x ) {
				return false;
			}
		}
		return true;
	}

	private bool IsMostRightCube( GameCube cubeScript ) {
		GameCube cubeS;
		for (int y=0; y<colum; y++) {
			cubeS = GetCubeScriptWithTarget( cubeScript.GetCOX(), y );
			if( cubeS == null ) {
				continue;
			}
			if( cubeS.Equals( cubeScript ) ) {
				continue;
			}
			if( cubeS.IsNonDraggingCube() ) {
				continue;
			}
			if( cubeScript.IsDiamondCube() ) {
				continue;
			}
			Vector3 p = cubeS.transform.localPosition;
			if( p.x > cubeScript.transform.localPosition.x ) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Direction selects the border to test: 1 is the right border of the cell to the left (yCo-1),
	/// 2 the right border of this cell, 3 the bottom border of the row below (xCo+1), 4 the bottom
	/// border of this cell. Any other value returns false.
	/// </summary>
	public bool CheckFrameBorder( int xCo, int yCo, int direction ) {
		switch( direction ) {
		case 1:
			if( StageManager.GetInstance().BackgroundFrameBorderRight1( xCo, yCo-1 )||
			   StageManager.GetInstance().BackgroundFrameBorderRight2( xCo, yCo-1 )||
			   StageManager.GetInstance().BackgroundFrameBorderRight3( xCo, yCo-1 )||
			   StageManager.GetInstance().BackgroundFrameBorderRight4( xCo, yCo-1 )||
				StageManager.GetInstance().BackgroundFrameBorderRightFix( xCo, yCo-1 ) ) {
				return true;
			}
			break;
		case 2:
			if( StageManager.GetInstance().BackgroundFrameBorderRight1( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderRight2( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderRight3( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderRight4( xCo, yCo )||
				StageManager.GetInstance().BackgroundFrameBorderRightFix( xCo, yCo ) ) {
				return true;
			}
			break;
		case 3:
			if( StageManager.GetInstance().BackgroundFrameBorderBottom1( xCo+1, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom2( xCo+1, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom3( xCo+1, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom4( xCo+1, yCo )||
				StageManager.GetInstance().BackgroundFrameBorderBottomFix( xCo+1, yCo ) ) {
				return true;
			}
			break;
		case 4:
			if( StageManager.GetInstance().BackgroundFrameBorderBottom1( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom2( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom3( xCo, yCo )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom4( xCo, yCo )||
				StageManager.GetInstance().BackgroundFrameBorderBottomFix( xCo, yCo ) ) {
				return true;
			}
			break;
		}
		return false;
	}

	public bool CheckFrameBorderRow( int r ) {
		for( int c=0; c<colum; c++ ) {
			if( StageManager.GetInstance().BackgroundFrameBorderRight1( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderRight2( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderRight3( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderRight4( r, c )||
				StageManager.GetInstance().BackgroundFrameBorderRightFix( r, c ) ) {
				return true;
			}
		}
		return false;
	}

	public bool CheckFrameBorderColum( int c ) {
		// Only rows inside the 9-row window are scanned, while CheckFrameBorderRow scans every
		// column of its row.
		for( int r=_currentWindowStartRow; r<_currentWindowStartRow+9; r++ ) {
			if( StageManager.GetInstance().BackgroundFrameBorderBottom1( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom2( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom3( r, c )||
			   StageManager.GetInstance().BackgroundFrameBorderBottom4( r, c )||
				StageManager.GetInstance().BackgroundFrameBorderBottomFix( r, c ) ) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans the cube's column within the 9-row window and compares local y; true when no other
	/// draggable cube sits higher, and the same holds for lowest in IsMostBottomCube.
	/// </summary>
	private bool IsMostTopCube( GameCube cubeScript ) {
		GameCube cubeS;
		for (int x=_currentWindowStartRow; x<_currentWindowStartRow+9; x++) {
			cubeS = GetCubeScriptWithTarget( x, cubeScript.GetCOY() );
			if( cubeS == null ) {
				continue;
			}
			if( cubeS.Equals( cubeScript ) ) {
				continue;
			}
			if( cubeS.IsNonDraggingCube() ) {
				continue;
			}
			if( cubeScript.IsDiamondCube() ) {
				continue;
			}
			Vector3 p = cubeS.transform.localPosition;
			if( p.y > cubeScript.transform.localPosition.y ) {
				return false;
			}
		}
		return true;
	}
	
	private bool IsMostBottomCube( GameCube cubeScript ) {
		GameCube cubeS;
		for (int x=_currentWindowStartRow; x<_currentWindowStartRow+9; x++) {
			cubeS = GetCubeScriptWithTarget( x, cubeScript.GetCOY() );
			if( cubeS == null ) {
				continue;
			}
			if( cubeS.Equals( cubeScript ) ) {
				continue;
			}
			if( cubeS.IsNonDraggingCube() ) {
				continue;
			}
			if( cubeScript.IsDiamondCube() ) {
				continue;
			}
			Vector3 p = cubeS.transform.localPosition;
			if( p.y < cubeScript.transform.localPosition.y ) {
				return false;
			}
		}
		return true;
	}

	private void DestroyCubePopStone( int xCo, int yCo, int index, int resPower, GameCube clickedCubeScript ) {
		GameCube cubeScript = _cubeData[(xCo), (yCo)].GetComponent(typeof(GameCube)) as GameCube;
		// The tapped cube itself gets no bullet; every other cube of the group sends one toward it
		// carrying the power type, which only happens when the group earned a power.
		if( resPower>0 && !cubeScript.Equals( clickedCubeScript ) ) {
			GameObject bullet = Instantiate(cubePowerGenBulletPrefab);
			bullet.transform.parent = _gamePanel.transform;
			bullet.transform.localPosition = cubeScript.transform.localPosition;
			bullet.transform.localScale  = new Vector3( tileWidth, tileHeight, 1 );
			UISprite bulletSprite = bullet.GetComponent( typeof(UISprite) ) as UISprite;
			bulletSprite.alpha = 0.7f;
			CubePowerGenBulletScript bulletScript = bullet.GetComponent( typeof(CubePowerGenBulletScript) ) as CubePowerGenBulletScript;
			bulletScript.TargetCubeScript = clickedCubeScript;
			bulletScript.PowerType = resPower;
		}
		cubeScript.DestroyMeNormal(0);
	}

	/// <summary>
	/// Handles at most one focused cube per call and returns true, so the caller loops until false.
	/// Focus is cleared first so each cube is handled once. Since the loop returns at once,
	/// stoneIndex is always 0.
	/// </summary>
	public bool DoEliminationOneCube( int resPower, GameCube clickedCubeScript ) {
		GameCube cubeScript;

		int stoneIndex = 0;

		for (int x=_currentWindowStartRow; x<row; x++) {
			for (int y=0; y<colum; y++) {
				if( _cubeData[x,y] != null ) {
					cubeScript = _cubeData[x,y].GetComponent(typeof(GameCube)) as GameCube;
					if( cubeScript.Focus ) {
						// With a power earned, the tapped cube is flagged to turn into the power
						// tile instead of being destroyed.
						if( resPower>0 && cubeScript.Equals( clickedCubeScript ) ) {
							cubeScript.Focus = false;
							cubeScript.PowerToBeFlag = true;
							return true;
						} else {
							cubeScript.Focus = false;
							DestroyCubePopStone(x, y, stoneIndex++, resPower, clickedCubeScript );
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	private void DoElimination( int blocksNum, GameCube clickedCubeScript )
	{
		GameCube cubeScript;
		// eleCubeNum counts focused cubes in the window but is not used afterwards; the power
		// choice depends on blocksNum alone.
		int eleCubeNum = 0;

		for (int x=_currentWindowStartRow; x<row; x++) {
			for (int y=0; y<colum; y++) {
				if( _cubeData[x,y] != null ) {
					cubeScript = _cubeData[x,y].GetComponent(typeof(GameCube)) as GameCube;
					if( cubeScript.Focus ) {
						eleCubeNum++;
					}
				}
			}
		}

		// Bigger groups unlock bigger powers only from a given stage on, and the largest
		// qualifying tier wins: 11+ cubes at stage 5 or later, 9+ at stage 4, 7+ at stage 3, 5+ at
		// stage 2. A 10-cube group at stage 3 gets the 7+ power; at stage 1 no group earns a
		// power.
		int powerByStage = 0;
		if (blocksNum >= 11 && UserManager.GetInstance ().Stage >= 5) {
			powerByStage = 14;
		} else if (blocksNum >= 9 && UserManager.GetInstance ().Stage >= 4) {
			powerByStage = 15;
		} else if (blocksNum >= 7 && UserManager.GetInstance ().Stage >= 3) {
			powerByStage = BLOCKS_POWER_BOMB3;
		} else if (blocksNum >= 5 && UserManager.GetInstance ().Stage >= 2) {
			// Random.Range with int bounds excludes the upper bound, so this gives 1 or 2 and each
			// power has a one-in-two chance.
			if (UnityEngine.Random.Range (1, 3) == 1) {
				powerByStage = 11;
			} else {
				powerByStage = BLOCKS_POWER_COLUM;
			}
		}

		// The loop ends only when no focused cube remains; then the destroy timestamp is set and
		// the coroutine that ends the destroying state starts.
		while(true) {
			if( DoEliminationOneCube( powerByStage, clickedCubeScript ) ) {
			} else {
				destroyingTime = System.DateTime.Now;
				StartCoroutine( "DestroyingCubesStopCo" );
				break;
			}
		}
	}
	
	/// <summary>
	/// Flood fill over four neighbours counting connected cubes of the same _data type. Cells are
	/// marked with Focus so each is counted once and cycles end; the caller must clear Focus
	/// afterwards, for example with ClearSelection. Power cubes, masked cubes and cells outside the
	/// 9-row window stop the fill.
	/// </summary>
	private int CheckCanEliminate( int xCo, int yCo, int type )
	{
		int	num = 0;
		
		GameCube cubeScript;
		
		if( xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9)
		{
			return num;
		}
		if( yCo<0 || yCo>=colum )
		{
			return num;
		}
		
		if (_cubeData [xCo, yCo] == null)
		{
			return num;
		}
		
		cubeScript = ((_cubeData[xCo,yCo].GetComponent(typeof(GameCube))) as GameCube);

		if (cubeScript.IsPowerCube()) {
			return num;
		}

		if( cubeScript.IsMusked() ) {
			return num;
		}
		
		if (_data [xCo, yCo] != type)
		{
			return num;
		}
		
		if (cubeScript.Focus)
		{
			return num;
		}
		
		num++;
		cubeScript.Focus = true;
		
		num += CheckCanEliminate (xCo-1, yCo, type);
		num += CheckCanEliminate (xCo+1, yCo, type);
		num += CheckCanEliminate (xCo, yCo-1, type);
		num += CheckCanEliminate (xCo, yCo+1, type);
		
		return num;
	}
	
	/// <summary>
	/// Same fill as CheckCanEliminate but over the whole board, not only the window, without the
	/// mask check, and it shows the hint on every cube it reaches. It also leaves Focus set.
	/// </summary>
	private int CheckHintCanEliminate( int xCo, int yCo, int type )
	{
		int	num = 0;
		
		GameCube cubeScript;
		
		if( xCo<0 || xCo>=row)
		{
			return num;
		}
		if( yCo<0 || yCo>=colum )
		{
			return num;
		}
		
		if (_cubeData [xCo, yCo] == null)
		{
			return num;
		}
		
		cubeScript = ((_cubeData[xCo,yCo].GetComponent(typeof(GameCube))) as GameCube);
		
		if (cubeScript.IsPowerCube()) {
			return num;
		}
		
		if (_data [xCo, yCo] != type)
		{
			return num;
		}
		
		if (cubeScript.Focus)
		{
			return num;
		}
		
		num++;
		cubeScript.Focus = true;
		cubeScript.ShowHint();
		
		num += CheckHintCanEliminate (xCo-1, yCo, type);
		num += CheckHintCanEliminate (xCo+1, yCo, type);
		num += CheckHintCanEliminate (xCo, yCo-1, type);
		num += CheckHintCanEliminate (xCo, yCo+1, type);
		
		return num;
	}

	private bool CubeOfType( int xCo, int yCo, int type )
	{
		if( xCo<0 || xCo>=row)
		{
			return false;
		}
		if( yCo<0 || yCo>=colum )
		{
			return false;
		}
		if( _cubeData [xCo, yCo] == null )
		{
			return false;
		}
		GameCube cubeScript = (_cubeData[xCo,yCo].GetComponent(typeof(GameCube))) as GameCube;
		if(cubeScript.IsMusked())
		{
			return false;
		}
		return _data [xCo, yCo] == type;
	}

	/// <summary>
	/// Same as CubeOfType but limited to the 9-row window and also rejecting power cubes.
	/// </summary>
	private bool CubeOfType1( int xCo, int yCo, int type )
	{
		if( xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9)
		{
			return false;
		}
		if( yCo<0 || yCo>=colum )
		{
			return false;
		}
		if( _cubeData [xCo, yCo] == null )
		{
			return false;
		}
		GameCube cubeScript = (_cubeData[xCo,yCo].GetComponent(typeof(GameCube))) as GameCube;
		if(cubeScript.IsMusked())
		{
			return false;
		}
		if( cubeScript.IsPowerCube() ) {
			return false;
		}
		return _data [xCo, yCo] == type;
	}

	public bool NotifyClickCube( int xCo, int yCo, GameObject cube  )
	{
		if( _switching ) {
			return false;
		}
		if( !gameInitFinished && !MessageWindow.GetInstance().IsShowTrainingBanner() ) {
			return false;
		}
		if( StageManager.GetInstance().StageMoves <= 0 ) {
			return false;
		}
		
		if( _pendingGameLose )
		{
			return false;
		}
		if( _pendingGameVictory ) {
			return false;
		}
		if( victoryAnimingFlag ) {
			return false;
		}
		if( _gamePendingV )
		{
			return false;
		}
		if( !_gamePlaying ) {
			return false;
		}
		if( ISDestroying(xCo, yCo) ) {
			return false;
		}
		_pressedCubeX = xCo;
		_pressedCubeY = yCo;

		// Always returns false; a click only records the pressed cell when no guard blocks it.
		return false;
	}
	
	public void ClearSelection()
	{
		GameCube cubeScript;
		
		for (int x=0; x<row; x++) {
			for (int y=0; y<colum; y++) {
				if (_cubeData [x, y] != null) {
					cubeScript = (_cubeData [x, y].GetComponent (typeof(GameCube))) as GameCube;
					
					cubeScript.Focus = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Recall cubes after 2 cubes switched failed.
	/// </summary>
	private void ReSwitch()
	{
		// _switchingPass = true marks this move as the undo, so the returning cubes are not
		// rejected again. The flags are set before the null checks, so a missing cube leaves
		// _switching set.
		_switching = true;
		_switchingPass = true;
		_switchingCount = 0;
		
		if (_cubeData [_switchingCube1X, _switchingCube1Y] == null)
			return;
		if (_cubeData [_switchingCube2X, _switchingCube2Y] == null)
			return;
		
		GameCube cubeScript;
		cubeScript = ((_cubeData [_switchingCube1X, _switchingCube1Y].GetComponent (typeof(GameCube))) as GameCube);
		cubeScript.SetGameCoordinate (_switchingCube2X, _switchingCube2Y);
		cubeScript.StartMoveSwitch ();
		// -2 marks a cell whose cube is moving, so it matches no real type until the cube lands
		// and writes its type back.
		_data [_switchingCube1X, _switchingCube1Y] = -2;
		
		cubeScript = ((_cubeData [_switchingCube2X, _switchingCube2Y].GetComponent (typeof(GameCube))) as GameCube);
		cubeScript.SetGameCoordinate (_switchingCube1X, _switchingCube1Y);
		cubeScript.StartMoveSwitch ();
		_data [_switchingCube2X, _switchingCube2Y] = -2;

		// A failed swap counts as a wrong move for the combo counter.
		ComboManager.GetInstance ().Wrong ();
	}
	
	/// <summary>
	/// Switch the specified two cubes.
	/// </summary>
	private void Switch( int xCo, int yCo )
	{
		bool printLog = false;
		if( printLog ) {
			Debug.Log( "Switch [" + xCo + "," + yCo + "]  enter" );
		}
		if (_cubeData [_pressedCubeX, _pressedCubeY] == null) {
			if( printLog ) {
				Debug.Log( "Switch   pressed cube null" );
			}
			OutputLog("Switch   pressed cube null");
			return;
		}
		if (_cubeData [xCo, yCo] == null) {
			if( printLog ) {
				Debug.Log( "Switch   cube null" );
			}
			OutputLog("Switch   cube null");
			return;
		}
		
		// A new swap resets the chain combo count and reinitTryTimes.
		matchCombo = 0;
		
		reinitTryTimes = 0;
		
		_switching = true;
		// false means this is the player's swap; if it makes no match, ReSwitch moves the two
		// cubes back.
		_switchingPass = false;
		
		// Both ends are kept so ReSwitch can undo the swap later.
		_switchingCube1X = _pressedCubeX;
		_switchingCube1Y = _pressedCubeY;
		_switchingCube2X = xCo;
		_switchingCube2Y = yCo;
		_switchingCount = 0;
		
		GameCube cubeScript;
		cubeScript = ((_cubeData [_pressedCubeX, _pressedCubeY].GetComponent (typeof(GameCube))) as GameCube);
		cubeScript.SetGameCoordinate (xCo, yCo);
		cubeScript.StartMoveSwitch ();
		_data [_pressedCubeX, _pressedCubeY] = -2;
		
		cubeScript = ((_cubeData [xCo, yCo].GetComponent (typeof(GameCube))) as GameCube);
		cubeScript.SetGameCoordinate (_pressedCubeX, _pressedCubeY);
		cubeScript.StartMoveSwitch ();
		_data [xCo, yCo] = -2;
	}
	
	/// <summary>
	/// Cubes destroy.
	/// </summary>
	private void DestroyCubeEx( int xCo, int yCo, GameCube lastEggScript, int delayFrames = 0 )
	{
		if( xCo<0 || xCo>=row) {
			return;
		}
		if( yCo<0 || yCo>=colum ) {
			return;
		}
		if( xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9) {
			return;
		}
		// An empty cell that was cleared turns its blank background into gold.
		if( _cubeData[xCo, yCo] == null ) {
			if( StageManager.GetInstance().BackgroundBlockBlank( xCo, yCo ) ) {
				StageManager.GetInstance().SetBackgroundGold( xCo, yCo );
			}
			return;
		}

		GameCube cubeScript = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
		if (!cubeScript.IsPowerCube()) {
			// Score per cube grows by 10 for each scoreFactor step: scoreFactor 3 gives 100 + 30 =
			// 130. Power cubes keep their own score.
			cubeScript.FruitScore = 100 + (10 * scoreFactor);
		}
		cubeScript.LastEggScript = lastEggScript;
		cubeScript.DestroyMe (delayFrames, true);
	}

	private int DestroyCubeByMatch( int xCo, int yCo, int delayFrames, GameCube lastScript, bool rowMatch, bool crossed = false )
	{
		GameCube cubeScript;
		int output = 0;

		if( xCo<0 || xCo>=row) {
			return 0;
		}
		if( yCo<0 || yCo>=colum ) {
			return 0;
		}
		if( xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9) {
			return 0;
		}
		// Counts the run through (xCo, yCo) along rows (inside the window) and along columns.
		// first is the top end of the row run and last the left end of the column run; setting i
		// to -1 or 100 ends a loop.
		int first, last;

		int matchNum = 1;
		first = xCo;
		for (int i=xCo-1; i>=_currentWindowStartRow; i--) {
			if( IsCubeOfType( i, yCo, _data[xCo, yCo] ) ) {
				matchNum++;
				first = i;
			} else {
				i = -1;
			}
		}
		for (int i=xCo+1; i<_currentWindowStartRow+9; i++) {
			if( IsCubeOfType( i, yCo, _data[xCo, yCo] ) ) {
				matchNum++;
			} else {
				i = 100;
			}
		}
		int hMatch = matchNum;
		matchNum = 1;

		last = yCo;
		for (int i=yCo-1; i>=0; i--) {
			if( IsCubeOfType( xCo, i, _data[xCo, yCo] ) ) {
				matchNum++;
				last = i;
			} else {
				i = -1;
			}
		}
		for (int i=yCo+1; i<colum; i++) {
			if( IsCubeOfType( xCo, i, _data[xCo, yCo] ) ) {
				matchNum++;
			} else {
				i = 100;
			}
		}
		// Example: a run of rows 2..4 through row 3 gives first = 2 and hMatch = 3, so the ends
		// are rows 2 and 4.
		int vMatch = matchNum;

		if( _cubeData[xCo, yCo] == null ) {
			if( StageManager.GetInstance().BackgroundBlockBlank( xCo, yCo ) ) {
				StageManager.GetInstance().SetBackgroundGold( xCo, yCo );
			}
			return 0;
		}
		cubeScript = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
		// Only types up to 7 can count toward a stage gather goal; for them the cube's OutputNum
		// is returned.
		if (cubeScript.GetCubeType () <= 7) {
			if( StageManager.GetInstance().IsCubeTypeInGather( cubeScript.GetCubeType() ) ) {
				output = cubeScript.OutputNum;
			}
		}
		if (!cubeScript.IsPowerCube()) {
			cubeScript.FruitScore = 100 + (10 * scoreFactor);
		}
		cubeScript.LastEggScript = lastScript;
		// A cube already matched in the other direction lies on a cross of a row and a column
		// match. The king power then fires at all four run ends, once per cross: after both flags
		// are set, the inner test fails.
		if( (rowMatch && cubeScript.MatchColumFlag) || (!rowMatch && cubeScript.MatchRowFlag) ) {
			if( !crossed ) {
				if( !cubeScript.MatchRowFlag || !cubeScript.MatchColumFlag ) {
					InvokeKingPowerPieceAt( first, yCo, 2 );
					InvokeKingPowerPieceAt( first+hMatch-1, yCo, 1 );
					InvokeKingPowerPieceAt( xCo, last, 3 );
					InvokeKingPowerPieceAt( xCo, last+vMatch-1, 4 );
					
					MusicManager.GetInstance().PlaySE( 48, 100, 4 );
				}
			}
		}

		// A crossed pass leaves the flags unchanged so the cross test is not set off again.
		if( !crossed ) {
			if (rowMatch) {
				cubeScript.MatchRowFlag = true;
			} else {
				cubeScript.MatchColumFlag = true;
			}
		}
		cubeScript.DestroyMeNormal (delayFrames);
		return output;
	}

	private void DestroyCube( int xCo, int yCo, int delayFrames = 0 )
	{
		if( xCo<0 || xCo>=row) {
			return;
		}
		if( yCo<0 || yCo>=colum ) {
			return;
		}
		if( xCo<_currentWindowStartRow || xCo>=_currentWindowStartRow+9) {
			return;
		}
		if( _cubeData[xCo, yCo] == null ) {
			if( StageManager.GetInstance().BackgroundBlockBlank( xCo, yCo ) ) {
				StageManager.GetInstance().SetBackgroundGold( xCo, yCo );
			}
			return;
		}
		GameCube cubeScript = _cubeData [xCo, yCo].GetComponent (typeof(GameCube)) as GameCube;
		if (!cubeScript.IsPowerCube()) {
			cubeScript.FruitScore = 100 + (10 * scoreFactor);
		}
		cubeScript.DestroyMe (delayFrames, true);
	}

	/// <summary>
	/// Determines if is cubes exist of a special type exist and it's not
	/// destroying. Used for check whether destroying will really has any
	/// effect.
	/// </summary>
	/// <returns><c>true</c> if is cube of type ex destroying the specified xCo yCo type; otherwise, <c>false</c>.</returns>
	/// <param name="xCo">X co.</param>
	/// <param name="yCo">Y co.</param>
	/// <param name="type">Type.</param>
	private bool IsCubeOfTypeExDestroying( int xCo, int yCo, int type )
	{
		if( xCo<0 || xCo>=row) {
			return false;
		}
		if( yCo<0 || yCo>=colum ) {
			return false;
		}

		if( cubesScriptReflection[xCo, yCo] == null ) {
			return false;
		}
		// Type values of 0 or less in cubesTypeReflection mean no matchable cube is there.
		if (cubesTypeReflection [xCo, yCo] <= 0) {
			return false;
		}
		if (cubesScriptReflection [xCo, yCo].IsMoving() ) {
			return false;
		}
		if( cubesScriptReflection[xCo, yCo].IsPowerSuperBomb() ) {
			return false;
		}
		if( cubesScriptReflection[xCo, yCo].IsMusked() )
		{
			return false;
		}
		// A bomb linked to the type matches as well as a plain cube of that type.
		return (_data [xCo, yCo] == type) || cubesScriptReflection[xCo, yCo].IsBombOfCubeType( type );
	}

	/// <summary>
	/// Determines if is cubes exist of a special type exist. Used for
	/// check whether it's ready for matching.
	/// </summary>
	/// <returns><c>true</c> if is cube of type the specified xCo yCo
	/// type; otherwise, <c>false</c>.</returns>
	/// <param name="xCo">X co.</param>
	/// <param name="yCo">Y co.</param>
	/// <param name="type">Type.</param>
	private bool IsCubeOfType( int xCo, int yCo, int type )
	{
		if( xCo<0 || xCo>=row) {
			return false;
		}
		if( yCo<0 || yCo>=colum ) {
			return false;
		}
		
		if( cubesScriptReflection[xCo, yCo] == null ) {
			return false;
		}
		if (cubesTypeReflection [xCo, yCo] <= 0) {
			return false;
		}
		if (cubesScriptReflection [xCo, yCo].IsMoving() ) {
			return false;
		}
		if( cubesScriptReflection[xCo, yCo].IsPowerSuperBomb() ) {
			return false;
		}
		// Unlike IsCubeOfTypeExDestroying, an egg that is already being destroyed does not count
		// here.
		if( cubesScriptReflection[xCo, yCo].IsEggCube() && cubesScriptReflection[xCo, yCo].IsDestroying() ) {
			return false;
		}
		if( cubesScriptReflection[xCo, yCo].IsMusked() )
		{
			return false;
		}

		return (_data [xCo, yCo] == type) || cubesScriptReflection[xCo, yCo].IsBombOfCubeType( type );
	}
	
	private bool IsTrappedCube( int xCo, int yCo ) {
		if( xCo<0 || xCo>=row) {
			return false;
		}
		if( yCo<0 || yCo>=colum ) {
			return false;
		}
		if( _cubeData[xCo, yCo] == null ) {
			return false;
		}
		GameCube gameCubeScript = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube))) as GameCube;
		if( gameCubeScript.Trapped ) {
			return true;
		}
		return false;
	}

	private void DestroyGameBackground()
	{
		if( _background1Panel != null ) {
			_background1Panel.gameObject.SetActive( false );
			_backgroundTilePanel.gameObject.SetActive( false );
		}

		// Debug hint and label children are kept; everything else under the background panel is
		// destroyed. Destroy takes effect at the end of the frame, so indexes stay valid during
		// the loop.
		int k = _backgroundPanel.transform.childCount;
		for( int i=0; i<k; i++ ) {
			if( _backgroundPanel.transform.GetChild(i).name.Equals( "NOTHint" ) ) {
				continue;
			}
			if( _backgroundPanel.transform.GetChild(i).name.Equals( "NOTHintDrag" ) ) {
				continue;
			}
			if( _backgroundPanel.transform.GetChild(i).name.Equals( "NOTLabel" ) ) {
				continue;
			}
			if( _backgroundPanel.transform.GetChild(i).name.Equals( "NOTLabelBg" ) ) {
				continue;
			}
			Destroy( _backgroundPanel.transform.GetChild(i).gameObject );
		}
		DestroyGameTileBackground();
	}

	private string GetCubeTypeStringEx( int xCo, int yCo )
	{
		if (_cubeData [xCo, yCo] == null) {
			return "F";
		}
		
		GameCube cubeScript = ((_cubeData [xCo, yCo].GetComponent (typeof(GameCube))) as GameCube);

		return cubeScript.GetCubeType() + "";
	}

	public string GetCubeType( int x, int y ) {
		// Debug text "data:cube type or F for none:reflected type".
		return _data[x,y] + ":" + GetCubeTypeStringEx( x, y ) + ":" + cubesTypeReflection[x, y];
	}

	public bool HasCubeObject( int x, int y ) {
		return cubesScriptReflection[x, y] != null;
	}

	public void ResetAllCubesPowerTipsFlag() {
		GameCube cubeScript;
		for (int x =_currentWindowStartRow+9-1; x>=_currentWindowStartRow; x--)
		{
			for (int y=0; y<colum; y++)
			{
				if (_cubeData [x, y] == null) {
					continue;
				}
				cubeScript = (_cubeData [x, y].GetComponent (typeof(GameCube))) as GameCube;
				cubeScript.PowerTipsFlag = false;
				cubeScript.PowerTipsTargetCube = null;
			}
		}
	}

	public void HideAllCubesPowerTips() {
		GameCube cubeScript;
		for (int x =_currentWindowStartRow+9-1; x>=_currentWindowStartRow; x--)
		{
			for (int y=0; y<colum; y++)
			{
				if (_cubeData [x, y] == null) {
					continue;
				}
				cubeScript = (_cubeData [x, y].GetComponent (typeof(GameCube))) as GameCube;
				cubeScript.HidePowerTips();
			}
		}
	}
}
