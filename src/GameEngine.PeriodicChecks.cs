using UnityEngine;
using System.Collections;

public partial class GameEngine : MonoBehaviour {

	public void CheckPigDuplicate ()
	{
		if (StageManager.GetInstance().StageMode != BLOCKS_POWER_COLUM)
			return;
		
		// New pigs appear only when none remain on the board.
		if (HavePigs())
			return;
		
		
		int createNumber = 0;
		// Caps spawning at the remaining target: with PigNum 8 and PigTarget 10 only 2 pigs are
		// created, otherwise 3.
		if (StageManager.GetInstance().PigNum + 3 > StageManager.GetInstance().PigTarget)
		{
			createNumber = StageManager.GetInstance().PigTarget - StageManager.GetInstance().PigNum;
		}
		else
		{
			createNumber = 3;
		}
		for (int i = 0; i < createNumber; i ++)
		{
			int tempX;
			int tempY;

			GameObject go = GetARandomFruit(out tempX, out tempY);

			GameCube cube = go.GetComponent(typeof(GameCube)) as GameCube;
			//把猪的位置稍稍降低一点点
			cube.transform.localPosition = new Vector3(cube.transform.localPosition.x, cube.transform.localPosition.y - 20f, cube.transform.localPosition.z);
			cube.SetCubeType(65,false);
			cube.StartMoveSlow();
		}
	}
	
	public void CheckSunOutput ()
	{
		for (int x = 0; x < row; x ++)
		{
			for (int y = 0; y < colum; y ++)
			{
				if (StageManager.GetInstance().BackgroundSun(x, y))
				{
					for (int xx = x - 1; xx <= x + 1; xx ++)
					{
						for (int yy = y - 1; yy <= y + 1; yy ++)
						{
							if (IsValidFruit(xx,yy))
							{
								// The sun tile itself is skipped; only its up to eight valid
								// neighbours receive power.
								if (xx != x || yy != y)
								{
									//出魔力
									GameObject piece = Instantiate(magicPowerPiecePrefab) as GameObject;
									piece.transform.parent = _gamePanel.transform;
									piece.name = "MagicPower";
									piece.transform.localPosition = GetCubePosition (x,y);
									piece.transform.localScale = new Vector3(1f,1f,1f);
									
									Vector3 tPos = piece.transform.localPosition - GetCubePosition(xx,yy);
									if (tPos.x >= 0)
									{
										piece.transform.Rotate(new Vector3(0f,0f,1f), Mathf.Atan (tPos.y / tPos.x) * 180 / Mathf.PI);
									}
									else
									{
										// When the source lies left of the target, Atan alone
										// would point the opposite way, so 180 degrees are
										// subtracted to flip it.
										piece.transform.Rotate(new Vector3(0f,0f,1f), Mathf.Atan (tPos.y / tPos.x) * 180 / Mathf.PI - 180);
									}
									
									KingBoosterPowerPieceScript script = piece.GetComponent(typeof(KingBoosterPowerPieceScript)) as KingBoosterPowerPieceScript;
									script.TargetPos = GetCubePosition (xx,yy);
									script.PowerFlag = 6;
									script.CubeObj = _cubeData[xx,yy];
								}
							}
						}
					}
				}
			}
		}
	}//检查是否有Sun的输出 20110620
	
	public void CheckBombCounter ()
	{
		//每次消消乐都要更新bomb cube counter
		// Get boombcubes from cube data
		ArrayList bombCubePool = new ArrayList ();
		//实际上这是 fruit cube
		foreach (GameObject obj in allCubes)
		{
			GameCube cube = obj.GetComponent(typeof(GameCube)) as GameCube;
			if (cube.IsBombCube())  //找出是bomb cube的object，保存到bombCubePool里
			{
				bombCubePool.Add(obj);
			}
		}
		
		// Nothing to update when no bomb cube is found.
		if(bombCubePool.Count <= 0)
			return;
		
		for (int i=0; i < bombCubePool.Count; i++)
		{
			GameCube cube = (bombCubePool[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			
			cube.UpdateBombCounter();
			
		}
	}
	
	public void CheckFruitsMoving () //底部出现新的一行，上托一行
	{
		//20110622 特产地图类型和水果产生器类型的地图有区别在：
		// * 这里的水果移动必须在 统计完魔力 和 可能性 以后，
		// * 而 水果产生器类型的地图是统计完，或统计完但是没有进行水果脱落动作后，就要判断生物生存
		
		if (!_checkFruitsMovingFlag)
			return;
		// Cleared first so the creature steps below run only once per raised flag.
		_checkFruitsMovingFlag = false;
		
		//AI部分

		CheckBugDuplicate ();
		CheckSpreadIceSpread ();
		
	    CheckArrowMove ();
		CheckColorTypeChange ();
        CheckMuskMove ();
		CheckSandMove ();			/////松松垮垮的沙子
		CheckDMuskJump ();
        CheckPiggyJump ();
		CheckSunOutput ();	//检查是否有Sun的输出 20110620
		
		// Bomb counters are updated after all creatures and sun output have acted for this move.
		CheckBombCounter();
		
		// In this stage mode trapped fruits stay where they are.
		if (StageManager.GetInstance().StageMode == BLOCKS_POWER_BOMB3)
			return;
		
		GameCube trappedFruitCube;
		int moveDirection;
		//这部分是两个陷阱自动移动
		if (_trappedFruit1 != null)
		{
			trappedFruitCube = _trappedFruit1.GetComponent(typeof(GameCube)) as GameCube;
			moveDirection = Random.Range(1,5);
			// Tries at most four directions starting from a random one, wrapping 4 back to 1;
			// setting q to 10 ends the loop after the first successful move, so a fruit moves at
			// most one step.
			for (int q = 0; q < 4; q ++)
			{
				switch (moveDirection)
				{
				case 1: //up
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() - 1))
					{
						MoveFruitsTo(_trappedFruit1, trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() - 1);
						q = 10;
					}
					break;
				case 2: //right
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX()+1, trappedFruitCube.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit1, trappedFruitCube.GetCOX() + 1, trappedFruitCube.GetCOY());
						q = 10;
					}
					break;
				case 3: //down
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() + 1))
					{
						MoveFruitsTo(_trappedFruit1, trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() + 1);
						q = 10;
					}
					break;
				case 4: //left
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX() - 1, trappedFruitCube.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit1, trappedFruitCube.GetCOX() - 1, trappedFruitCube.GetCOY());
						q = 10;
					}
					break;
				}
				// Cycles directions so every side is tried once, e.g. starting at 3 tries 3, 4, 1,
				// 2.
				moveDirection ++;
				if (moveDirection > 4)
					moveDirection = 1;
			}
		}
		if (_trappedFruit2 != null)
		{
			trappedFruitCube = _trappedFruit2.GetComponent(typeof(GameCube)) as GameCube;
			moveDirection = Random.Range(1,5);
			for (int q = 0; q < 4; q ++)
			{
				switch (moveDirection)
				{
				case 1: //up
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() - 1))
					{
						MoveFruitsTo(_trappedFruit2, trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() - 1);
						q = 10;
					}
					break;
				case 2: //right
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX()+1, trappedFruitCube.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit2, trappedFruitCube.GetCOX() + 1, trappedFruitCube.GetCOY());
						q = 10;
					}
					break;
				case 3: //down
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() + 1))
					{
						MoveFruitsTo(_trappedFruit2, trappedFruitCube.GetCOX(), trappedFruitCube.GetCOY() + 1);
						q = 10;
					}
					break;
				case 4: //left
					if (CheckFruitCanMoveTo(trappedFruitCube.GetCOX() - 1, trappedFruitCube.GetCOY()))
					{
						MoveFruitsTo(_trappedFruit2, trappedFruitCube.GetCOX() - 1, trappedFruitCube.GetCOY());
						q = 10;
					}
					break;
				}
				moveDirection ++;
				if (moveDirection > 4)
					moveDirection = 1;
			}
		}
	}
	
	
	private void ChangeToPowerCubeAndInvoke (int xCo, int yCo)
	{
		// Only rows inside the visible nine-row window starting at _currentWindowStartRow are
		// affected.
		if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9)
			return;
		if (yCo < 0 || yCo >= colum)
			return;
		if (_cubeData[xCo, yCo] == null)
			return;
		GameCube cube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		// Types above 7 are left unchanged; only types 0 to 7 become a power cube.
		if (cube.GetCubeType() > 7)
			return;
		cube.ChangeToPowerCube(1);
		// The flag is set before DestroyMe so the destroy call can see it.
		cube.PowerFruitsLiveOneStepFlag = true;
		cube.DestroyMe(0,true);
	}
	
}
