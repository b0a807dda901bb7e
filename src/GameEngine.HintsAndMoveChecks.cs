using System;
using UnityEngine;
using System.Collections;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Praise is tied to the combo count: 2 to 6 each get their own sound and sprite, and anything
	/// above 6 reuses the level-6 look. Nothing is shown while the game is not playing.
	/// </summary>
	public void ShowComboText()
	{
		if (!_gamePlaying)
		{
			return;
		}
		GameObject comboTextBg;
		GameObject comboText;
		SpriteUpInDownOut1 s1;
		SpriteUpInDownOut1 s;

		// Counts above 6 take this early branch, so the switch below only ever sees 0 to 6.
		if (matchCombo > 6)
		{
			MusicManager.GetInstance().PlaySE(36, 100, 2);
			// Each praise is two sprites built from the same prefab. The background is at depth 34
			// and the text at 35, so the text always draws on top.
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			// Scale starts at zero so that SpriteUpInDownOut1 can grow the sprite in over InTime.
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			// The panel's own local offset is subtracted so the sprite lands at (320, 420) in the
			// panel's parent space. For example, a panel at x = 20 gives a local x of 300.
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextUnblievable";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			// The count is reset only after praise is shown. Case 1 leaves it unchanged, so a
			// later call still sees the value it has grown to.
			matchCombo = 0;
			return;
		}

		switch (matchCombo)
		{
		//1
		case 1:
			break;
			
		//2
		case 2:
			MusicManager.GetInstance().PlaySE(32, 100, 2);
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextGood";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			matchCombo = 0;
			break;
			
		//3
		case 3:
			MusicManager.GetInstance().PlaySE(33, 100, 2);
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextGreat";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			matchCombo = 0;
			break;
			
		//4
		case 4:
			MusicManager.GetInstance().PlaySE(34, 100, 2);
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextExcellent";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			matchCombo = 0;
			break;
			
		//5
		case 5:
			MusicManager.GetInstance().PlaySE(35, 100, 2);
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextAmazing";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			matchCombo = 0;
			break;
			
		//6
		case 6:
			MusicManager.GetInstance().PlaySE(36, 100, 2);
			comboTextBg=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboTextBg.transform.parent =  _powerPanel.transform;
			comboTextBg.transform.localScale = new Vector3(0,0,0);
			comboTextBg.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s1 = comboTextBg.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s1.SpriteName = "ComboTextBg";
			s1.Depth = 34;
			s1.InYOffsetPos = 1;
			s1.InTime = 0.4f;
			s1.LastTime = 0.4f;
			
			comboText=(GameObject)GameObject.Instantiate(victorySpritePrefab);
			comboText.transform.parent =  _powerPanel.transform;
			comboText.transform.localScale = new Vector3(0,0,0);
			comboText.transform.localPosition = new Vector3(320- _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			s = comboText.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		    s.SpriteName = "ComboTextUnblievable";
			s.Depth = 35;
			s.InYOffsetPos = 80;
			s.InTime = 0.4f;
			s.LastTime = 0.55f;
			
			matchCombo = 0;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Only trapped cubes are touched. Each one refills through TrappedRefill, and all other cubes
	/// keep their state.
	/// </summary>
	public void ResetCubesOutputNums()
	{
		GameCube gc;
		GameObject cubeGo;
		foreach (GameObject a in allCubes)
		{
			cubeGo = a;
			gc = (cubeGo.GetComponent(typeof(GameCube))) as GameCube;
			if (gc.Trapped)
			{
				gc.TrappedRefill();
			}
		}
	}

    public int FlyingBossBullet
    {
        get { return flyingBossBullet; }
        set { flyingBossBullet = value; }
    }
    /// <summary>
    /// This is derived from the bullet counter and is true while at least one bullet is in flight.
    /// </summary>
    public bool BossAtttacking
    {
        get { return flyingBossBullet > 0; }
    }

    /// <summary>
    /// _boostAttackingFlag stays set for a fixed 0.75 s rather than until the targets are gone.
    /// </summary>
    IEnumerator InvokeBossAttackCo()
    {
        _boostAttackingFlag = true;

        //if we just check if the target has already destoried ,when the bullet iss far from the target,
        //there will be a gap. So we use timer .
        Debug.Log("InvokeBossAttackCo  enter  ");
        yield return new WaitForSeconds(0.75f);
        _boostAttackingFlag = false;
        Debug.Log("InvokeBossAttackCo  leave  ");
    }

    /// <summary>
    /// Fires targetNum bullets from the boss anchor at random cubes. Bullet types are drawn from
    /// 1..targetTypeNum.
    /// </summary>
    public void InvokeBossAttack(int targetNum, int targetTypeNum)
    {
        Debug.Log("InvokeBossAttack  enter  " + "targetnum=" + targetNum + ", targetTyepNum=" + targetTypeNum);
        GetInstance().CheckDisappearAfterBossAttack();
        int lastTargetX = -1;
        int lastTargetY = -1;
        int last2TargetX = -1;
        int last2TargetY = -1;
        for (int i = 0; i < targetNum; i++)
        {
            int xCo,yCo;
            GetARandomFruitForBoss(out xCo, out yCo);
            // Rerolls only when the pick matches the first or second target. Targets from the
            // third onward are not compared with each other, so they can repeat.
            while ((xCo == lastTargetX && yCo == lastTargetY) ||
                (xCo == last2TargetX && yCo == last2TargetY))                                
            {
                GetARandomFruitForBoss(out xCo, out  yCo);
            }
            if (i == 0)
            {
                lastTargetX = xCo;
                lastTargetY = yCo;
            }
            else if (i == 1)
            {
                last2TargetX = xCo;
                last2TargetY = yCo;
            }
            
            // A chosen cell with no cube script still uses up one of the targetNum shots.
            if (cubesScriptReflection[xCo, yCo] == null)
            {
                continue;
            }
			GameObject bossAttack=(GameObject)GameObject.Instantiate(bossBulletPrefab);
			bossAttack.transform.parent = _powerPanel.transform;
			bossAttack.transform.position = GameTopBannerView.GetInstance().bossCubeTargetAnchor.transform.position;
			// The bullet is placed at the anchor's world position, then shifted down by
			// MAX_DRAG_OFF and 30 units toward the camera in local space.
			bossAttack.transform.localPosition = new Vector3(bossAttack.transform.localPosition.x, bossAttack.transform.localPosition.y-MAX_DRAG_OFF , bossAttack.transform.localPosition.z-30);

			BossAttackBulletScript bulletScript = bossAttack.GetComponent(typeof(BossAttackBulletScript)) as BossAttackBulletScript;
            // The integer Random.Range excludes its upper bound, so +1 makes targetTypeNum itself
            // reachable.
            bulletScript.SetBulletType(UnityEngine.Random.Range(1, targetTypeNum+1));
			bulletScript.SetTargetCube(cubesScriptReflection[xCo, yCo]);
		}
		if (targetNum > 0)
		{
			// The coroutine is started by name, so renaming InvokeBossAttackCo would break this
			// call without a compile error. It starts only if at least one bullet was requested.
			StartCoroutine("InvokeBossAttackCo");
		}
	}

	/// <summary>
	/// For columns 1 and up, each run of rows that pass IsValidStar inside the 9-row window is
	/// shifted left. A run that starts at the window's first row slides past every empty column it
	/// meets. Any other run moves at most one column. Returns true if anything moved.
	/// </summary>
	public bool CheckMoveLeft()
	{
		bool hasMove = false;
		int startEmptyRow;
		int lastEmptyRow ;
		int goalToLeftPos ;
		bool debug = false;
		if (debug)
		{
			Debug.Log("CheckMoveLeft  enter=====================");
		}

		for (int j = 1; j < colum; j++)
		{
			for (int i = _currentWindowStartRow; i < _currentWindowStartRow + 9; i++)
			{
				if (IsValidStar(i, j))
				{
					startEmptyRow=i;
					// Advances i to just past the run, so the outer loop continues after the run.
					for (; IsValidStar(i, j); ++i)
					{
						;
					}
					lastEmptyRow=i-1;
					goalToLeftPos=j-1;
					//if reach the begin of the cube :(
					if (startEmptyRow == _currentWindowStartRow)
					{
						// For example, with j = 4 and columns 3 and 2 empty over the run,
						// goalToLeftPos ends at 1 and the run moves to column 2.
						for (; IsEmyptColum(goalToLeftPos, startEmptyRow, lastEmptyRow); --goalToLeftPos)
						{
							;
						}
						if (goalToLeftPos + 1 < j)
						{
							MoveColumSecToLeft(j, startEmptyRow, lastEmptyRow, goalToLeftPos + 1);
							hasMove = true;
						}
					}
					else
					{
						if (IsEmyptColum(goalToLeftPos, startEmptyRow, lastEmptyRow))
						{
							MoveColumSecToLeft(j, startEmptyRow, lastEmptyRow, goalToLeftPos);
							hasMove = true;
						}
					}
				}
			}
		}
		return hasMove;
	}
	
	/// <summary>
	/// Reports whether a cube of the given type at (xCo, yCo) would complete a line of 3 or more in
	/// either direction. Row runs are limited to the 9-row window and column runs to 0..colum-1.
	/// </summary>
	bool CheckIfCanSwitchSingle(int xCo, int yCo, int type)
	{
		int i;
		bool ret = false;
		if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
		{
			return ret;
		}
		
		if (yCo < 0 || yCo >= colum)
		{
			return ret;
		}
		

        GameCube gc = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube))) as GameCube;
        if (gc.IsNonClickableCube())
		{
			return ret;
		}
		
		//left if match
		int num1 = 1;
		
		//left
		for (i = xCo - 1; i >= _currentWindowStartRow; --i)
		{
			if (IsCubeOfType(i, yCo, type))
			{
				num1++;
			}
			else
			{
				// Setting i out of range ends the scan at the first non-matching cell. The value
				// 100 used below works only while the window end and colum stay at or below 100.
				i = -1;
			}
		}
		
		//right
		for (i = xCo + 1; i < _currentWindowStartRow + 9; ++i)
		{
			if (IsCubeOfType(i, yCo, type))
			{
				num1++;
			}
			else
			{
				i = 100;
			}
		}
		
		if (num1 >= 3)
		{
			{
				ret = true;
			}
		}
		
		//top is match
		int num2 = 1;
		
		for (i = yCo - 1; i >= 0; --i)
		{
			if (IsCubeOfType(xCo, i, type))
			{
				++num2;
			}
			else
			{
				i = -1;
			}
		}
		
		//bottom
		for (i = yCo + 1; i < colum; ++i)
		{
			if (IsCubeOfType(xCo, i, type))
			{
				++num2;
			}
			else
			{
				i = 100;
			}
		}
		
		if (num2 >= 3)
		{
			{
				ret = true;
			}
		}
		
		return ret;
	}
	
	bool HavePowerSplashing()
	{
		return _powerFlyNum > 0;
	}
	
	/// <summary>
	/// Same as HaveMovingCubesEx except that moving, falling or destroying bug cubes do not count
	/// as activity.
	/// </summary>
	public bool HaveMovingCubesExBug()
	{
		if (DestroyingCubes)
        {
            return true;
        }
        if (IsGameReiniting())
        {
            return true;
        }

		// The scan runs from the window's first row to the end of the board, not just the 9
		// visible rows.
		for (int i =  _currentWindowStartRow; i < row; ++i)
		{
			for (int j = 0; j < colum; ++j)
			{
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] !=  null)
				{
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling())
					{
						if (!cubesScriptReflection[i, j].IsBugCube())
						{
							return true;
						}
					}
				}

			}
		}
		return false;
	}
	
	public bool HaveMovingCubesEx()
	{
		if (DestroyingCubes)
        {
            return true;
        }
        if (IsGameReiniting())
        {
            return true;
        }
		
		for (int i =  _currentWindowStartRow; i < row; ++i)
		{
			for (int j = 0; j < colum; ++j)
			{
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] !=  null)
				{
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling())
					{
						return true;
					}
				}
				
			}
		}
		return false;
	}
	
	public bool HaveMovingCubes()
	{
		if (DestroyingCubes)
        {
            return true;
        }
        if (IsGameReiniting())
        {
            return true;
        }
		
		for (int i =  _currentWindowStartRow; i < row; ++i)
		{
			for (int j = 0; j < colum; ++j)
			{
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] !=  null)
				{
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling())
					{
						return true;
					}
				}

			}
		}
		return false;
	}

	/// <summary>
	/// Highlights the stored hint pair. The partner cell gets the opposite direction code, so both
	/// cubes nudge toward each other. For example, direction 4 at (5,2) pairs with (4,2) shown as
	/// 3. Nothing is shown while cubes move, after victory, or with no moves left.
	/// </summary>
	public void ShowHint2()
	{
		if (HaveMovingCubes() || StageManager.GetInstance().CheckVictory() ||  StageManager.GetInstance().StageMoves <= 0)
		{
			return;
		}
		
		int hintX1 = hintX;
		
		int hintY1 = hintY + 1;
		
		int solution = 3;
		
		switch (hintDirection)
		{
		//left
		case 4:
			hintX1 = hintX - 1;
			hintY1 = hintY;
			solution = 3;
			break;
			
		//right
		case 3:
			hintX1 = hintX + 1;
			hintY1 = hintY;
			solution = 4;
			break;
			
		//top
		case 1:
			hintX1 = hintX;
			hintY1 = hintY - 1;
			solution = 2;
			break;
			
		//down
		case 2:
			hintX1 = hintX;
			hintY1 = hintY + 1;
			solution = 1;
			break;
		}
		
		GameCube gc1=GetCubeScriptWithTarget(hintX,hintY);
		if(gc1!=null)
		gc1.ShowHintSniff(hintDirection,3);
		
		GameCube gc2=GetCubeScriptWithTarget(hintX1,hintY1);
		if(gc2!=null)
		gc2.ShowHintSniff(solution,3);
		
		return;
	}
	
	public void ShowHint()
	{
		// The result is not used; only the call's effects matter here.
		int tempCheck = CheckHintCanEliminate(hintX, hintY, _data[hintX, hintY]);

		ClearSelection();
	}
	
	void StoreHint2(int x1, int y1, int x2, int y2, int cType)
	{
		hintX1 = x1;
		hintY1 = y1;
		hintX2 = x2;
		hintY2 = y2;
		hintCubeType = cType;
		
		return;
	}

	void StoreHint(int x, int y, int direction)
	{
		hintX = x;
		hintY = y;
		hintDirection = direction;
		return;
	}

	/// <summary>
	/// A cube can be moved only if it lies on the board, has a positive type, has an object, and is
	/// neither trapped nor chained.
	/// </summary>
	bool CanMovingCube(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return false;
		}
		
		if (yCo < 0 || yCo >= colum)
		{
			return false;
		}
		
		if (_data[xCo, yCo] <= 0)
		{
			return false;
		}
		
		if (_cubeData[xCo, yCo] == null)
		{
			return false;
		}

        GameCube gc = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube))) as GameCube;
        if (gc.Trapped)
		{
			return false;
		}
		
		if (IsCubeChained(xCo, yCo))
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Returns true while the board is busy, so no search runs in those states. Otherwise it looks
	/// for a swap that makes a match and stores it as the hint.
	/// </summary>
	bool CheckIfCanSwitch()
	{
		int i;
		int j;
		int type;
		bool debug=false;
		
		if(debug)Debug.Log("CheckIfCanSwitch  enter");
		
		if (Splashing)
		{
			if(debug)Debug.Log("CheckIfCanSwitch  splashing");
			return true;
		}
		if (!gameInitFinished)
		{
			if(debug)Debug.Log("CheckIfCanSwitch  !gameInitFinished");
			return true;
		}
		if (InState(GAME_STATE_INIT))
		{
			if(debug)Debug.Log("CheckIfCanSwitch  in state GAME_STATE_INIT");
			return true;
		}
		if (IsViewWindowMoving())
		{
			if(debug)Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			return true;
		}
		if (!GameTimePlaying())
		{
			if(debug)Debug.Log("CheckIfCanSwitch  !GameTimePlaying");
			return true;
		}
		
		if (destroyingCubesFlag)
		{
			if(debug)Debug.Log("CheckIfCanSwitch  DestroyingCubes");
			return true;
		}
		
		if (IsViewWindowMoving())
		{
			if(debug)Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			return true;
		}
		
		if (HaveMovingCubes())
		{
			if(debug)Debug.Log("CheckIfCanSwitch  have moving cubes");
			return true;
		}

		// Each neighbour is tested by writing that neighbour's type into _data[i, j] and then
		// asking whether this cell's original type would match at the neighbour's position.
		// _data[i, j] is restored before every return and after every test, and skipping a restore
		// would corrupt the board.
		for (i=_currentWindowStartRow; i<_currentWindowStartRow+9; ++i)
		{
			for (j = 0; j < colum; ++j)
			{
				if(debug)Debug.Log("["+i+","+j+"] loop once");
				if(StageManager.GetInstance().BackgroundBlockWall(i,j)||StageManager.GetInstance().BackgroundBlockBlankNoCube(i,j)||IsCubeMushroom(i,j)||IsCubeFoam(i,j)||IsCubeFoamFix(i,j)||IsCubeHat(i,j))
				{
					continue;
				}
				if (_cubeData[i, j] == null)
				{
					continue;
				}

                GameCube gc = (_cubeData[i, j].GetComponent(typeof(GameCube))) as GameCube;
                if (gc.IsNonClickableCube())
				{
					continue;
				}
				if(gc.IsChained())
				{
					continue;
				}
				
				type = gc.GetCubeType();
				int typeTemp=_data[i, j];
				
				// Swaps with row i-1 are allowed only inside the window. Row i+1 is bounded by the
				// board instead.
				if (i >= 1+ _currentWindowStartRow)
				{
					_data[i, j] = _data[i - 1, j];
					
					if (!IsCubeChained(i-1,j)&&!StageManager.GetInstance().BackgroundBlockWall(i-1,j) && !IsCubeMushroom(i-1,j) &&_cubeData[i - 1, j] != null && CheckIfCanSwitchSingle(i - 1, j,typeTemp))
					{
						if(debug)Debug.Log("CheckIfCanSwitch 1  i="+i+",j="+j+" - DOWN");
						_data[i, j] = typeTemp;

						// The direction codes are 4 for the i-1 neighbour, 3 for i+1, 1 for j-1
						// and 2 for j+1. ShowHint2 reverses this mapping.
						StoreHint(i, j, 4);
                        _hintValid = true;
						return true;
					}
				}
				_data[i, j] = typeTemp;
				
				if (i < row - 1)
				{
					_data[i, j] = _data[i + 1, j];
					
					if (!IsCubeChained(i+1,j)&&!StageManager.GetInstance().BackgroundBlockWall(i+1,j) && !IsCubeMushroom(i+1,j) && _cubeData[i + 1, j] != null && CheckIfCanSwitchSingle(i + 1, j,typeTemp))
					{
						if(debug)Debug.Log("CheckIfCanSwitch 3  i="+i+",j="+j+" - UP");

						_data[i, j] = typeTemp;
						StoreHint(i, j, 3);
                        _hintValid = true;
						return true;
					}
				}
				_data[i, j] = typeTemp;
				
				if (j >= 1)
				{
					_data[i, j] = _data[i, j - 1];
					
					if (!IsCubeChained(i,j-1)&&!StageManager.GetInstance().BackgroundBlockWall(i,j-1) && !IsCubeMushroom(i,j-1) && _cubeData[i, j-1] != null && CheckIfCanSwitchSingle(i , j-1,typeTemp))
					{
						if(debug)Debug.Log("CheckIfCanSwitch 5  i="+i+",j="+j+" - LEFT");

						_data[i, j] = typeTemp;
						StoreHint(i, j, 1);
                        _hintValid = true;
						return true;
					}
				}
				_data[i, j] = typeTemp;
				
				if (j < colum - 1)
				{
					_data[i, j] = _data[i, j + 1];
					
					if (!IsCubeChained(i,j+1)&& !StageManager.GetInstance().BackgroundBlockWall(i,j+1)&& !IsCubeMushroom(i,j+1) && _cubeData[i, j + 1] != null && CheckIfCanSwitchSingle(i , j + 1,typeTemp))
					{
						if(debug)Debug.Log("CheckIfCanSwitch 7  i="+i+",j="+j+" - RIGHT");

						_data[i, j] = typeTemp;
						StoreHint(i, j, 2);
                        _hintValid = true;
						return true;
					}
				}
				_data[i, j] = typeTemp;
			}
		}
		return false;
	}


	void DebugColum(int c)
	{
		for (int i = 0; i < row; ++i)
		{
			Debug.Log("_data["+i+","+c+"]="+_data[i, c]);
			Debug.Log("_cubeData["+i+","+c+"]="+_cubeData[i, c]);
		}
	}
	
	/// <summary>
	/// The empty-cell check is deferred to a later frame through the pending flag, with the frame
	/// counter restarted.
	/// </summary>
	public void NotifyCubeArrowMoveFinish(int xCo, int yCo, GameCube cubeScript)
	{
		_pendingCheckEmpty = true;
		_pendingCheckEmptyFrameIndex = 0;
	}
	
	/// <summary>
	/// A freed fixed cube cannot fall, so only a swap check is scheduled.
	/// </summary>
	public void NotifyCubeNMusked(int xCo, int yCo, GameCube cubeScript)
	{
		if (cubeScript.IsFixedCube())
		{
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			return;
		}
		
		// can drop left
		if (xCo > _currentWindowStartRow
			&& !StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo)
			&& !IsCubeFixed(xCo-1,yCo)
			&& !HaveCubeWithTarget(xCo-1,yCo) && _data[xCo - 1, yCo] == 0)
		{
			_data[xCo, yCo] = 0;
			int count = 0;
			for (int i = xCo-1; i >= _currentWindowStartRow; --i)
			{
				if (_data[i, yCo] == 0
					&& !StageManager.GetInstance().BackgroundBlockWall(i, yCo)
					&& !IsCubeFixed(i, yCo) && !HaveCubeWithTarget(i,yCo))
				{
					++count;
					FallOneLevel(i, yCo);
				}
				else
				{
					break;
				}
			}
		}
		else
		{
			// When no drop is possible, CheckEmptyCubeSlide handles refilling instead.
			CheckEmptyCubeSlide();
		}
	}
	
	/// <summary>
	/// Same drop rule as NotifyCubeNMusked. A diamond cube that cannot drop is handed to
	/// CubeAtPosition instead.
	/// </summary>
	public void NotifyCubeNChained(int xCo, int yCo, int type, GameObject cube)
	{
		GameCube gc = (cube.GetComponent(typeof(GameCube))) as GameCube;
		if (gc.IsFixedCube())
		{
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			return;
		}
		
		// can drop left
		if (xCo > _currentWindowStartRow
			&& !StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo)
			&& !IsCubeFixed(xCo-1,yCo)
			&& !HaveCubeWithTarget(xCo-1,yCo) && _data[xCo - 1, yCo] == 0)
		{
			_data[xCo, yCo] = 0;
			int count = 0;
			for (int i = xCo-1; i >= _currentWindowStartRow; --i)
			{
				if (_data[i, yCo] == 0
					&& !StageManager.GetInstance().BackgroundBlockWall(i, yCo)
					&& !IsCubeFixed(i, yCo) && !HaveCubeWithTarget(i,yCo))
				{
					++count;
					FallOneLevel(i, yCo);
				}
				else
				{
					break;
				}
			}
			return;
		}
		if(gc.IsDiamondCube())
		{
			CubeAtPosition(xCo,yCo,64,cube);
			return;
		}
	}
	
	public void NotifyCubeDragSwipeFinished(int lastX, int lastY, GameObject cube)
	{
	}

	public void SetSuperBombTargetCube(GameObject c)
	{
		_superBombTargetCube = c;
	}
    
	public void PrintDebugMessage(string m)
	{
	}
	
	public void PringCubePowerDebugMessage(GameCube cubeScript)
	{
		FloatingTextManager.GetInstance().DisplayTextAt(_gamePanel.transform, 320, 320, cubeScript.GetPowerDebugMessage());
	}
}
