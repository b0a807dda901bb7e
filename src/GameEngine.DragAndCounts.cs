/*
 * Handles a player's drag on the board and the clean-up after special pieces are destroyed.
 * NotifyCubeDragged runs a long chain of guards over game state, running animations, the view
 * window and both cells. It then picks the neighbouring target cell from the drag direction,
 * records super-bomb and power-combination state, rewrites the dragged cell in _data/_cubeData and
 * hands off to Switch. The Notify...Destroyed handlers clear a cell in _data and let the column
 * drop through FallOneLevel, some continuing upward through further empty cells. The Get...Num
 * counters and the cell lookups either scan allCubes or, when _userCubesReflection is set, read
 * the cubesTypeReflection/cubesScriptReflection grids directly.
 */
using UnityEngine;
using System;
using System.Diagnostics;
public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Every guard below returns without touching board state, so a rejected drag leaves _data,
	/// _cubeData and the super-bomb fields exactly as they were; only after all checks pass are
	/// fields written and Switch called.
	/// </summary>
	public void NotifyCubeDragged (int xCo, int yCo, int direction, GameObject cube)
	{
		// The target starts at the pressed cell, and the direction switch shifts one axis by one,
		// so tx,ty is always a neighbour of _pressedCubeX/_pressedCubeY rather than of xCo,yCo.
		int tx = _pressedCubeX;
		int ty = _pressedCubeY;
		
		// DebugFlag is a local constant false, so the Debug.Log branches never run while the
		// OutputLog calls always do.
		bool DebugFlag=false;
		
		if (!_gamePlaying || _loseAnimingFlag) {
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _gamePlaying");
			}
			
			OutputLog("GameEngine NotifyCubeDragged _gamePlaying");
			return;
		}
		// When no moves remain, a lose is flagged only if one isn't already pending and CheckLose
		// agrees; the drag is rejected either way.
		if (StageManager.GetInstance().StageMoves <= 0) {
			if (!StageManager.GetInstance ().IsPendingCheckLose () && StageManager.GetInstance ().CheckLose ()) {
				GameLosePending ();
			}
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged StageMoves<0");
			}
			
			OutputLog("GameEngine NotifyCubeDragged StageMoves<0");
			return;
		}

		// The x axis scrolls: only the nine rows from _currentWindowStartRow are live, e.g. a
		// start of 4 accepts 4 through 12.
		if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9) {

			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged out ViewWindow");
			}
			
			OutputLog("GameEngine NotifyCubeDragged out ViewWindow");
			return;
		}

		if (victoryAnimingFlag || _victoryDialogAniming) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged victoryAnimingFlag");
			}
			
			OutputLog("GameEngine NotifyCubeDragged victoryAnimingFlag");
			return;
		}

		if (BossAtttacking) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged  BossAtttacking");
			}
			
			OutputLog("GameEngine NotifyCubeDragged  BossAtttacking");
			return;
		}

		if (BossManager.GetInstance ().Attacking) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged  Attacking");
			}
			
					return;
		}

		if (IsViewWindowMoving ()) {
			

			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged ViewWindow moving");
			}
			
			OutputLog("GameEngine NotifyCubeDragged ViewWindow moving");
			return;
		}

		if (_pendingGameLose || _pendingGameVictory || _gamePendingV) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _pendingGameVictory");
			}
			
			OutputLog("GameEngine NotifyCubeDragged _pendingGameVictory");
			return;
		}
	
		if (HaveMovingCubes ()) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged HaveMovingCubes");
			}
			
			OutputLog("GameEngine NotifyCubeDragged HaveMovingCubes");
			return;
		}
	
		if (DestroyingCubes) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged DestroyingCubes");
			}
			
			OutputLog("GameEngine NotifyCubeDragged DestroyingCubes");
			return;
		}
	
		if (ISDestroying (xCo, yCo)) {
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged ISDestroying(xCo,yCo)");
			}
			
			OutputLog("GameEngine NotifyCubeDragged ISDestroying(xCo,yCo)");
			return;
		}
	
		if (IsCubeChained (xCo, yCo)) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged BackgroundBlockDChain");
			}
			
			OutputLog("GameEngine NotifyCubeDragged BackgroundBlockDChain");
			return;
		}
		
		if (_switching ) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _switching");
			}
			
			OutputLog("GameEngine NotifyCubeDragged _switching");
			return;
		}
		// CheckLose is asked again even when moves remain; if it reports a loss the drag is
		// dropped and the lose is flagged.
		if (StageManager.GetInstance ().CheckLose ()) {
			GameLosePending ();
			OutputLog("GameEngine NotifyCubeDragged GameLosePending");
			return;
		}
		// TOUCH_DIRECTION_NONE rejects the drag; any other value not listed leaves tx,ty on the
		// pressed cell itself.
		switch (direction) {
		case TouchState.TOUCH_DIRECTION_NONE:
		{

			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged TOUCH_DIRECTION_NONE");
			}
			
			OutputLog("GameEngine NotifyCubeDragged TOUCH_DIRECTION_NONE");
			return;
		}
		case TouchState.TOUCH_DIRECTION_UP:
		{
			// UP and DOWN move along y, LEFT and RIGHT along x; e.g. pressed (5,3) dragged UP
			// gives target (5,2).
			ty = _pressedCubeY - 1;
			break;
		}
		case TouchState.TOUCH_DIRECTION_DOWN:
		{
			ty = _pressedCubeY + 1;
			break;
		}
		case TouchState.TOUCH_DIRECTION_LEFT:
		{
			tx = _pressedCubeX - 1;
			break;
		}
		case TouchState.TOUCH_DIRECTION_RIGHT:
		{
			tx = _pressedCubeX + 1;
			break;
		}
		}
		// Check Bound
		if (tx < _currentWindowStartRow || tx >= _currentWindowStartRow + 9) {
			OutputLog("GameEngine NotifyCubeDragged tx=" +tx + ",_currentWindowStartRow" );
			
			OutputLog("GameEngine NotifyCubeDragged _pressedCubeX=" +  _pressedCubeX+ ",_pressedCubeY=" + _pressedCubeY );
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged tx=" +tx + ",_currentWindowStartRow" );
			
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _pressedCubeX=" +  _pressedCubeX+ ",_pressedCubeY=" + _pressedCubeY );
			}
			
			return;
		}
		// Unlike x, the y bound is fixed to 0..colum-1 and does not follow the view window.
		if (ty < 0 || ty >= colum) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged tx<0");
			}
			
			OutputLog("GameEngine NotifyCubeDragged tx<0");
			return;
		}


		// A negative _data value marks a cell that cannot hold a piece, and a null _cubeData entry
		// means no object is there, so either rejects the swap.
		if (_data [tx, ty] < 0) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _data[tx,ty]<0");
			}
			
			OutputLog("GameEngine NotifyCubeDragged _data[tx,ty]<0");
			return;
		}
		if (_cubeData [tx, ty] == null) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged _cubeData[tx,ty]==null");
			}
			
			OutputLog("GameEngine NotifyCubeDragged _cubeData[tx,ty]==null");
			return;
		}
		
		
		if (IsCubeChained (tx, ty)) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged BackgroundBlockDChain(tx,ty)");
			}
			
			OutputLog("GameEngine NotifyCubeDragged BackgroundBlockDChain(tx,ty)");
			return;
		}

		// The target must be idle: a moving, falling, destroying or covered cube cannot be swapped
		// into.
		GameCube  targetCubeScript = (_cubeData [tx, ty].GetComponent (typeof(GameCube)) as GameCube);
		if ( targetCubeScript.IsMoving () || targetCubeScript.IsFalling () || targetCubeScript.IsDestroying () || targetCubeScript.Covered) {
			
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.Covered");
			}
			OutputLog("GameEngine NotifyCubeDragged targetCubeScript.Covered");
			return;
		}
		if ( targetCubeScript.IsNonDraggableCube()) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.IsEnemyCube()");
			}
			
			OutputLog("GameEngine NotifyCubeDragged targetCubeScript.IsEnemyCube()");
			return;
		}
		
		GameCube cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
		
		
		// CheckFrameBorder is asked from xCo,yCo; when it returns true, a border blocks that
		// direction, so the dragged cube plays a hint in that direction and the swap is abandoned.
		switch (direction) {
		case TouchState.TOUCH_DIRECTION_UP:
		{
			bool flag=CheckFrameBorder(xCo,yCo,MoveSwitch.MS_UP);
			if(flag)
			{
				cubeScript.ShowHintSniff(MoveSwitch.MS_UP,1);
				return;
			}
			break;
		}
		case TouchState.TOUCH_DIRECTION_DOWN:
		{
			bool flag=CheckFrameBorder(xCo,yCo,MoveSwitch.MS_DOWN);
			if(flag)
			{
				cubeScript.ShowHintSniff(MoveSwitch.MS_DOWN,1);
				return;
			}
			break;
		}
		case TouchState.TOUCH_DIRECTION_LEFT:
		{
			bool flag=CheckFrameBorder(xCo,yCo,MoveSwitch.MS_LEFT);
			if(flag)
			{
				cubeScript.ShowHintSniff(MoveSwitch.MS_LEFT,1);
				return;
			}
			break;
		}
		case TouchState.TOUCH_DIRECTION_RIGHT:
		{
			bool flag=CheckFrameBorder(xCo,yCo,MoveSwitch.MS_RIGHT);
			if(flag)
			{
				cubeScript.ShowHintSniff(MoveSwitch.MS_RIGHT,1);
				return;
			}
			break;
		}
		}
		
		
		
		
		if ( cubeScript.IsNonDraggableCube()) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged cubeScript.IsEnemyCube()");
			}
			
			OutputLog("GameEngine NotifyCubeDragged cubeScript.IsEnemyCube()");
			return;
		}
	
		if (ISDestroying (tx, ty)) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged ISDestroying(tx,ty)");
			}
			
			OutputLog("GameEngine NotifyCubeDragged ISDestroying(tx,ty)");
			return;
		}
	
		// The stored trapped targets are reset before the super-bomb checks, so this reset also
		// happens on a drag later rejected for a diamond.
		ResetStoreTrappedTargetsEx ();
		// A super bomb swapped with a diamond cube is refused in either order.
		if (cubeScript.IsPowerSuperBomb () && targetCubeScript.IsDiamondCube()) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged targetCubeScript.IsDiamondCube()");
			}
			
			OutputLog("GameEngine NotifyCubeDragged targetCubeScript.IsDiamondCube()");
			return;
		}
	
		if (targetCubeScript.IsPowerSuperBomb () && cubeScript.IsDiamondCube ()) {
			
			if(DebugFlag)
			{
				UnityEngine.Debug.Log("GameEngine NotifyCubeDragged cubeScript.IsDiamondCube()");
			}
			
			OutputLog("GameEngine NotifyCubeDragged cubeScript.IsDiamondCube()");
			return;
		}
		// When the dragged cube is the super bomb, the target's object, type, script and power
		// type become the bomb's target, and matching either trapped fruit type marks that fruit
		// as selected.
		if (cubeScript.IsPowerSuperBomb ()) {
			_superBombTargetCube = _cubeData [tx, ty];
			_superBombTargetCubeType = targetCubeScript.GetCubeType ();
			_superTargetCubeScript = targetCubeScript;
			if (_superBombTargetCubeType == _trappedFruit1Type) {
				_trapped1FruitSelected = true;
			}
			if (_superBombTargetCubeType == _trappedFruit2Type) {
				_trapped2FruitSelected = true;
			}
			_superBombTargetPowerType=targetCubeScript.GetPowerType();
		}



		// The dragged cube's script is kept aside while cubeScript is pointed at the target to run
		// the mirrored check below.
		GameCube tempcubeScript = cubeScript;


		cubeScript = (_cubeData [tx, ty].GetComponent (typeof(GameCube)) as GameCube);


		// If the target is the super bomb, the dragged cube becomes its target; when both are
		// super bombs this block runs after the one above and overwrites it, leaving the dragged
		// cube stored.
		if (cubeScript.IsPowerSuperBomb ()) {
			_superBombTargetCube = cube;
			UnityEngine.Debug.Log("GameEngine   NotfiyCubeDragged   store target cube 2");
			_superBombTargetCubeType = tempcubeScript.GetCubeType ();
			_superTargetCubeScript = tempcubeScript;
			if (_superBombTargetCubeType == _trappedFruit1Type) {
				_trapped1FruitSelected = true;
			}
			if (_superBombTargetCubeType == _trappedFruit2Type) {
				_trapped2FruitSelected = true;
			}
			_superBombTargetPowerType=tempcubeScript.GetPowerType();
			
			UnityEngine.Debug.Log("NotifycubeDragged 1   store targetcube  enter   power type=" +tempcubeScript.GetPowerType());
		}

		
		// cubeScript is restored to the dragged cube before the data write and the
		// power-combination check rely on it.
		cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
		
		// swap data
		_data [xCo, yCo] = cubeScript.GetCubeType ();
		// Only the dragged cell is rewritten here, with the dragged cube's current type and
		// object; the target cell is not changed in this method.
		_cubeData [xCo, yCo] = cube;
		
		// combine two power cubes into one.
		if (cubeScript.IsPowerCube () && targetCubeScript.IsPowerCube () ) {
			_powerCubesCombine = true;
			_powerCubeType1 = cubeScript.GetPowerType ();
			_powerCubeType2 = targetCubeScript.GetPowerType ();
			
			if (cubeScript.IsPowerSuperBomb () && targetCubeScript.IsPowerSuperBomb ()) {
				_powerCubeScript1 = cubeScript;
				_powerCubeScript2 = targetCubeScript;
			} else {
				_powerCubeScript1 = null;
				_powerCubeScript2 = null;
			}
			
		} else {
			_powerCubesCombine = false;
		}
		
		
		// The dragged cell is recorded for later stages of the move.
		_draggedCubeX = xCo;
		_draggedCubeY = yCo;
		
		ResetBackgroundBlockFlags ();
		GameHint.GetInstance().Hide();
		// Each accepted move resets the match clock and scoreFactor to 1, and marks the move as
		// player-made with no match found yet.
		lastMatchTime = DateTime.Now;
		scoreFactor = 1;
		
		_userDragFlag = true;
		_userDragMatched = false;	
		
		if(DebugFlag)
		{
			UnityEngine.Debug.Log("NotifyCubeDragged swich cueb leave  playing="+_gamePlaying+", pause="+_gamePause);
		}
		
		OutputLog("NotifyCubeDragged swich cueb leave  playing="+_gamePlaying+", pause="+_gamePause);
		// Per-move destruction flags are cleared before Switch so they reflect only this move.
		BugDestroyed = false;
		SpreadIceDestroyed = false;
		// Switch runs last, once all state is recorded, and receives only the target cell.
		Switch (tx, ty);
	}
	/// <summary>
	/// After clearing the cell, if the cell above it (xCo-1, still inside the window) is empty and
	/// not walled, fixed or holding a targeted cube, it drops this cell and then walks upward
	/// dropping each further such cell until the first blocked one. E.g. xCo=6, start 2, cells 5
	/// and 4 free, 3 occupied: FallOneLevel runs on 6, 5 and 4. Otherwise a single FallOneLevel
	/// runs.
	/// </summary>
	public void NotifyMushroomDestroyed (int xCo, int yCo, int lastX, int lastY)
	{
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		
		
		// The xCo > _currentWindowStartRow test comes first so xCo-1 is never read outside the
		// window.
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance ().BackgroundBlockWall (xCo - 1, yCo)
		    && !IsCubeFixed (xCo - 1, yCo)
		    && !HaveCubeWithTarget (xCo - 1, yCo)
		    && _data [xCo - 1, yCo] == CubeType.TYPE_NONE) {
			_data [xCo, yCo] = CubeType.TYPE_NONE;
			
			FallOneLevel (xCo, yCo);
			int count1 = 0;
			for (int i1 = xCo-1; i1 >= _currentWindowStartRow; i1--) {
				if (_data [i1, yCo] == CubeType.TYPE_NONE
				    && !StageManager.GetInstance ().BackgroundBlockWall (i1, yCo)
				    && !IsCubeFixed (i1, yCo) && !HaveCubeWithTarget(i1,yCo)
				    ) {
					count1++;
					FallOneLevel (i1, yCo);
				} else {
					break;
				}
				
			}
		} else {
			FallOneLevel (xCo, yCo);
		}
		
	}
	/// <summary>
	/// Uses the same upward-drop rule as NotifyMushroomDestroyed: a single FallOneLevel unless the
	/// cell above is empty and free, in which case every consecutive empty, unwalled, unfixed,
	/// untargeted cell above is dropped as well.
	/// </summary>
	public void NotifyWallDestroyed (int xCo, int yCo, int lastX, int lastY)
	{
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance ().BackgroundBlockWall (xCo - 1, yCo)
		    && !IsCubeFixed (xCo - 1, yCo) && !HaveCubeWithTarget(xCo - 1,yCo)
		    && _data [xCo - 1, yCo] == CubeType.TYPE_NONE) {
			_data [xCo, yCo] = CubeType.TYPE_NONE;
			
			FallOneLevel (xCo, yCo);
			int count1 = 0;
			for (int i1 = xCo-1; i1 >= _currentWindowStartRow; i1--) {
				if (_data [i1, yCo] == CubeType.TYPE_NONE
				    && !StageManager.GetInstance ().BackgroundBlockWall (i1, yCo)
				    && !IsCubeFixed (i1, yCo) && !HaveCubeWithTarget(i1,yCo)) {
					count1++;
					FallOneLevel (i1, yCo);
				} else {
					break;
				}
				
			}
		} else {
			FallOneLevel (xCo, yCo);
		}
		
	}
	
	/// <summary>
	/// Each counter walks allCubes, skips null entries, and counts cubes whose GameCube reports the
	/// matching kind; an empty list gives 0.
	/// </summary>
	public int GetFlowerNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsFlowerCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetEggNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsEggCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetMuskNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsMusked ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetChainedNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			// A cube at any of the five chain levels counts once.
			if (cubeScript.IsChain1 () || cubeScript.IsChain2 () ||
			    cubeScript.IsChain3 () || cubeScript.IsChain4 () ||
			    cubeScript.IsChain5 ()
			    ) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetPiggyNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsPiggyCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetMushroomNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsMushroomCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetBallNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsBallCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetFoamNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsFoamCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetFoamFixNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsFoamCubeFix ()) {
				cnt++;
			}
		}
		return cnt;
	}
	public int GetCloudWallNum ()
	{
		GameCube  cubeScript;
		int cnt = 0;
		
		foreach (GameObject cube in allCubes) {
			if (cube == null) {
				continue;
			}
			cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
			if (cubeScript.IsCloudWallCube ()) {
				cnt++;
			}
		}
		return cnt;
	}
	/// <summary>
	/// Reports whether a cube that is not IsNonNormalCubeWithTarget, not chained and not musked
	/// sits at the cell. The scan path compares GetCOX/GetCOY and returns on the first match; the
	/// grid path returns false outside 0..row-1 / 0..colum-1 and requires a type above TYPE_NONE.
	/// </summary>
	private bool HaveCubeWithTargetExChained (int xCo, int yCo)
	{
		if (!_userCubesReflection) {
			GameCube  cubeScript;
			foreach (GameObject cube in allCubes) {
				cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					continue;
				}
				if (cubeScript.IsChained ()) {
					continue;
				}
				if (cubeScript.IsMusked ()) {
					continue;
				}
				if ((cubeScript.GetCOX () == xCo) && (cubeScript.GetCOY () == yCo)) {
					return true;
				}
			}
			return false;
		} else {
			if (xCo < 0 || xCo >= row) {
				return false;
			}
			if (yCo < 0 || yCo >= colum) {
				return false;
			}
			
			if (cubesTypeReflection [xCo, yCo] > CubeType.TYPE_NONE) {
				GameCube cubeScript = cubesScriptReflection [xCo, yCo];
				
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					return false;
				}
				if (cubeScript.IsChained ()) {
					return false;
				}
				if (cubeScript.IsMusked ()) {
					return false;
				}
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Returns the local y of the cube at the cell, raised to at least row*tileHeight -
	/// tileHeight/2, or -1 when no cube is found. E.g. row 9, tileHeight 80 gives a floor of 680,
	/// so a cube at 600 yields 680 and one at 700 yields 700.
	/// </summary>
	private float GetCubePosYWithTarget(int xCo,int yCo)
	{
		if (!_userCubesReflection) {
			GameCube  cubeScript;
			foreach (GameObject cube in allCubes) {
				cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
				if ((cubeScript.GetCOX () == xCo) && (cubeScript.GetCOY () == yCo)) {
					if(cubeScript.transform.localPosition.y<row * tileHeight - tileHeight / 2)
					{
						return row*tileHeight-tileHeight/2;
					}
					return cubeScript.transform.localPosition.y;
				}
			}
			return -1;
		} else {
			if (xCo < 0 || xCo >= row) {
				return -1;
			}
			if (yCo < 0 || yCo >= colum) {
				return -1;
			}
			
			if (cubesTypeReflection [xCo, yCo] > CubeType.TYPE_NONE&&cubesScriptReflection[xCo,yCo]!=null) {
				if(cubesScriptReflection [xCo, yCo].transform.localPosition.y<row * tileHeight - tileHeight / 2)
				{
					return row*tileHeight-tileHeight/2;
				}
				return cubesScriptReflection [xCo, yCo].transform.localPosition.y;
			}
			return -1;
		}
	}
	/// <summary>
	/// Like HaveCubeWithTarget, but a cube already destroying does not count as occupying the cell.
	/// </summary>
	private bool HaveCubeWithTargetExDestroying(int xCo,int yCo)
	{
		if (!_userCubesReflection) {
			GameCube  cubeScript;
			foreach (GameObject cube in allCubes) {
				cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					continue;
				}
				if (cubeScript.IsDestroying()) {
					continue;
				}
				if ((cubeScript.GetCOX () == xCo) && (cubeScript.GetCOY () == yCo)) {
					return true;
				}
			}
			return false;
		} else {
			if (xCo < 0 || xCo >= row) {
				return false;
			}
			if (yCo < 0 || yCo >= colum) {
				return false;
			}
			
			if (cubesTypeReflection [xCo, yCo] > CubeType.TYPE_NONE&&cubesScriptReflection[xCo,yCo]!=null) {
				GameCube cubeScript = cubesScriptReflection [xCo, yCo];
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					return false;
				}
				if (cubeScript.IsDestroying()) {
					return false;
				}
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// Same lookup as GetCubePosYWithTarget but returns the raw local y without the lower floor; -1
	/// still means no cube found.
	/// </summary>
	public float GetCubePosYWithTargetEx(int xCo,int yCo)
	{
		if (!_userCubesReflection) {
			GameCube  cubeScript;
			foreach (GameObject cube in allCubes) {
				cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
				if ((cubeScript.GetCOX () == xCo) && (cubeScript.GetCOY () == yCo)) {
					return cubeScript.transform.localPosition.y;
				}
			}
			return -1;
		} else {
			if (xCo < 0 || xCo >= row) {
				return -1;
			}
			if (yCo < 0 || yCo >= colum) {
				return -1;
			}
			
			if (cubesTypeReflection [xCo, yCo] > CubeType.TYPE_NONE&&cubesScriptReflection[xCo,yCo]!=null) {
				GameCube cubeScript = cubesScriptReflection [xCo, yCo];
				return cubeScript.transform.localPosition.y;
			}
			return -1;
		}
	}
	
	/// <summary>
	/// True when any cube not flagged IsNonNormalCubeWithTarget occupies the cell; the fall loops
	/// use it to stop at an occupied cell. In grid mode the answer depends on cubesTypeReflection
	/// being current.
	/// </summary>
	private bool HaveCubeWithTarget (int xCo, int yCo)
	{
		if (!_userCubesReflection) {
			GameCube  cubeScript;
			foreach (GameObject cube in allCubes) {
				cubeScript = (cube.GetComponent (typeof(GameCube)) as GameCube);
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					continue;
				}
				if ((cubeScript.GetCOX () == xCo) && (cubeScript.GetCOY () == yCo)) {
					return true;
				}
			}
			return false;
		} else {
			if (xCo < 0 || xCo >= row) {
				return false;
			}
			if (yCo < 0 || yCo >= colum) {
				return false;
			}
			
			if (cubesTypeReflection [xCo, yCo] > CubeType.TYPE_NONE) {
				GameCube cubeScript = cubesScriptReflection [xCo, yCo];
				
				if (cubeScript.IsNonNormalCubeWithTarget ()) {
					return false;
				}
				
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Resetting the frame index to 0 restarts the wait before the switch check; the ball and enemy
	/// handlers set the same pair.
	/// </summary>
	public void NotifyPendingCheckIfCanSwitch ()
	{
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// The cube leaves allCubes before NotifyDestroyCubes and the fall, so scanning lookups no
	/// longer find it at this cell; the column drops one level and a switch check is scheduled.
	/// </summary>
	public void NotifyBallDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		
		allCubes.Remove (cube);
		
		
		GetInstance ().NotifyDestroyCubes (xCo, yCo, cube);
		FallOneLevel (xCo, yCo);

		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	/// <summary>
	/// This overload also removes the cube from allCubes and reports it through NotifyDestroyCubes,
	/// then applies the same upward-drop rule as the coordinate-only NotifyMushroomDestroyed.
	/// </summary>
	public void NotifyMushroomDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		allCubes.Remove (cube);
		GetInstance ().NotifyDestroyCubes (xCo, yCo, cube);
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance ().BackgroundBlockWall (xCo - 1, yCo)
			&& !IsCubeFixed (xCo - 1, yCo)
			&& !HaveCubeWithTarget (xCo - 1, yCo)
			&& _data [xCo - 1, yCo] == CubeType.TYPE_NONE) {
			_data [xCo, yCo] = CubeType.TYPE_NONE;
			
			FallOneLevel (xCo, yCo);
			int count1 = 0;
			for (int i1 = xCo-1; i1 >= _currentWindowStartRow; i1--) {
				if (_data [i1, yCo] == CubeType.TYPE_NONE
					&& !StageManager.GetInstance ().BackgroundBlockWall (i1, yCo)
					&& !IsCubeFixed (i1, yCo) && !HaveCubeWithTarget(i1,yCo)
					) {
					count1++;
					FallOneLevel (i1, yCo);
				} else {
					break;
				}
				
			}
		} else {
			FallOneLevel (xCo, yCo);
		}
	}
	
	/// <summary>
	/// Same removal and upward-drop rule as the mushroom overload with a cube; no switch check is
	/// scheduled here.
	/// </summary>
	public void NotifyBugDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		allCubes.Remove ( cube);

		GetInstance ().NotifyDestroyCubes (xCo, yCo,  cube);
		
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance ().BackgroundBlockWall (xCo - 1, yCo)
			&& !IsCubeFixed (xCo - 1, yCo)
			&& !HaveCubeWithTarget (xCo - 1, yCo)
			&& _data [xCo - 1, yCo] == CubeType.TYPE_NONE) {
			_data [xCo, yCo] = CubeType.TYPE_NONE;
			
			FallOneLevel (xCo, yCo);
			int count1 = 0;
			for (int i1 = xCo-1; i1 >= _currentWindowStartRow; i1--) {
				if (_data [i1, yCo] == CubeType.TYPE_NONE
					&& !StageManager.GetInstance ().BackgroundBlockWall (i1, yCo)
					&& !IsCubeFixed (i1, yCo) &&!HaveCubeWithTarget(i1,yCo)
					) {
					count1++;
					FallOneLevel (i1, yCo);
				} else {
					break;
				}
				
			}
		} else {
			FallOneLevel (xCo, yCo);
		}
	}
	
	/// <summary>
	/// Same steps as NotifyBallDestroyed: clear, remove from allCubes, report, drop one level, then
	/// schedule a switch check.
	/// </summary>
	public void NotifyEnemyDestroyed (int xCo, int yCo, GameObject cube, int lastX, int lastY) 
	{
		
		_data [xCo, yCo] = CubeType.TYPE_NONE;
		allCubes.Remove (cube);

		GetInstance ().NotifyDestroyCubes (xCo, yCo, cube);

		FallOneLevel (xCo, yCo);

		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}
	
	/// <summary>
	/// When lastX falls outside 0..row or lastY outside 0..colum, the egg's own cell is used
	/// instead; e.g. lastX=-1 sends (xCo,yCo) to NotifyMudDestroyed.
	/// </summary>
	public void NotifyEggGrowedAt (int xCo, int yCo, GameObject cube, int lastX, int lastY)
	{
		if (lastX < 0 || lastX >= row) {
			lastX = xCo;
			lastY = yCo;
		}
		if (lastY < 0 || lastY >= colum ) {
			lastX = xCo;
			lastY = yCo;
		}
		NotifyMudDestroyed (lastX, lastY);
	}
	
	/// <summary>
	/// The four orthogonal neighbours of lastX,lastY are each checked against the destroyed cube's
	/// type; the coordinates are passed to CheckDestroyTypeWall without a bounds check here.
	/// </summary>
	public void NotifyTrappedCubeDestroyed (int xCo, int yCo, GameCube cube, int lastX, int lastY)
	{
		
		CheckDestroyTypeWall (lastX - 1, lastY, cube.GetCubeType ());
		CheckDestroyTypeWall (lastX + 1, lastY, cube.GetCubeType ());
		CheckDestroyTypeWall (lastX, lastY - 1, cube.GetCubeType ());
		CheckDestroyTypeWall (lastX, lastY + 1, cube.GetCubeType ());
	}
}
