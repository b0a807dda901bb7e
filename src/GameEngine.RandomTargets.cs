using UnityEngine;

public partial class GameEngine : MonoBehaviour {

	/// <summary>
	/// Picks a cell for mud, skipping cells already muddy or walled and empty or excluded cubes;
	/// returns the background block at that cell.
	/// </summary>
	public GameObject GetARandomBlockForMud(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;
		
		// Random probing is capped at MOVE_SCORE_SUPER_POWER_AND_BALL tries; after that the full
		// scan below picks the first eligible cube so a crowded board still yields a target.
		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			// Random.Range with ints excludes the max, so rows span the current 9-row window:
			// start 10 gives rows 10..18. Columns likewise run 0..colum-1.
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			if (StageManager.GetInstance().BackgroundMudAll(xCo, yCo) || StageManager.GetInstance().BackgroundWallSingle(xCo, yCo) ) {
				// hit as wall
			} else {
				GameObject givenObject = _cubeData[xCo, yCo];
				if (givenObject == null) {
					continue;
				}
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonMudTargetCube()) {
					continue;
				}
				found = true;
				break;
			}
		}

		// Non-null and cube and no mud, regardless what type of cube is, even it is mud block itself as this is the last resort choosing
		if (!found) {
			// The scan uses allCubes order, so the fallback is deterministic, not random. Null
			// entries are skipped, as in the _cubeData probe.
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonMudTargetCube()) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				// The background block under the cube is returned, not the cube; xCo/yCo come from
				// the cube's own coordinates.
				return _backgroundBlockObjs[xCo, yCo];
			}
		} else {
			// I want to return the udnerlying block for tornado
			return _backgroundBlockObjs[xCo, yCo];
		}
		// Reached only when no cube passes the filter; xCo/yCo then hold the last probed cell or
		// 0,0, so callers must check for null.
		return null;
	}

	/// <summary>
	/// Same search as GetARandomBlockForMud, but skips cells that already have a pao frame instead
	/// of mud; the fallback scan does not recheck the frame.
	/// </summary>
	public GameObject GetARandomBlockForPao(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;
		
		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			// Only this probe checks frames and walls; a cube found by the fallback scan may sit
			// on a framed or walled cell.
			if (StageManager.GetInstance().BackgroundFramePaoAll(xCo, yCo) || StageManager.GetInstance().BackgroundWallSingle(xCo, yCo)) {

				// hit a wall
			} else {
				GameObject givenObject = _cubeData[xCo, yCo];
				if (givenObject == null) {
					continue;
				}
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonMudTargetCube()) {
					continue;
				}
				found = true;
				break;
			}
		}
		
		// Non-null and cube and no mud, regardless what type of cube is, even it is mud block itself as this is the last resort choosing
		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonMudTargetCube()) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return _backgroundBlockObjs[xCo, yCo];
			}
		} else {
			// I want to return the udnerlying block for tornado
			return _backgroundBlockObjs[xCo, yCo];
		}
		return null;
	}
    
	/// <summary>
	/// Returns the cube itself, not its background block. Honey, pumpkin, power and plain fruit
	/// picks all filter with IsNonNormalTargetCube.
	/// </summary>
	public GameObject GetARandomFruitForHoney(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;
		
		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			// No wall or background check here; only the cube's own type decides eligibility.
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			GameCube givenObjectCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (givenObjectCube.IsNonNormalTargetCube() == true) {
				continue;
			}
			found = true;
			break;
		}

		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonNormalTargetCube() == true) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return givenObject;
			}
		} else {
			// On stage 3 with stage3PowerFlag set, a successful random pick is replaced by the
			// fixed cell 1,3. The fallback scan skips this override, and the cube at 1,3 is not
			// checked for null or type.
			if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag == true) {
				xCo = 1; yCo = 3;
			}
			return _cubeData[xCo, yCo];
		}
		return null;
	}
	

	/// <summary>
	/// Like GetARandomFruitForHoney but filtered by IsNonBossTargetCube.
	/// </summary>
	public GameObject GetARandomFruitForBoss(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;

		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			GameCube givenObjectCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (givenObjectCube.IsNonBossTargetCube() == true) {
				continue;
			}
			found = true;
			break;
		}
		
		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonBossTargetCube() == true) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return givenObject;
			}
		} else {
			if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag == true) {
				xCo = 1; yCo = 3;
			}
			return _cubeData[xCo, yCo];
		}
		return null;
	}

	public GameObject GetARandomFruitForPumpkin(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;

		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			GameCube givenObjectCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (givenObjectCube.IsNonNormalTargetCube() == true) {
				continue;
			}
			found = true;
			break;
		}
		
		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonNormalTargetCube() == true) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return givenObject;
			}
		} else {
			if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag == true) {
				xCo = 1; yCo = 3;
			}
			return _cubeData[xCo, yCo];
		}
		return null;
	}

	/// <summary>
	/// No stage 3 override, unlike the honey, boss and pumpkin pickers.
	/// </summary>
	public GameObject GetARandomFruit(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;

		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			GameCube givenObjectCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (givenObjectCube.IsNonNormalTargetCube() == true) {
				continue;
			}
			found = true;
			break;
		}
		
		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonNormalTargetCube() == true) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return givenObject;
			}
		} else {
			return _cubeData[xCo, yCo];
		}
		return null;
	}

	public GameObject GetARandomFruitForPower(out int xCo, out int yCo) {
		bool found = false;
		int tries = 0;
		xCo = yCo = 0;
		
		while (tries < MOVE_SCORE_SUPER_POWER_AND_BALL) {
			tries++;
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
			yCo = Random.Range (0, colum);
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			GameCube givenObjectCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (givenObjectCube.IsNonNormalTargetCube() == true) {
				continue;
			}
			found = true;
			break;
		}
		
		if (!found) {
			foreach (GameObject givenObject in allCubes) {
				if (givenObject == null)
					continue;
				GameCube givenObjectCube = givenObject.GetComponent(typeof(GameCube)) as GameCube;
				if (givenObjectCube.IsNonNormalTargetCube() == true) {
					continue;
				}
				xCo = givenObjectCube.GetCOX();
				yCo = givenObjectCube.GetCOY();
				return givenObject;
			}
		} else {
			return _cubeData[xCo, yCo];
		}
		return null;
	}

	/** Splash Time **/
	public void NotifySplashTimeStart() {
		// Starts the end-of-stage bonus phase; the step count is the stage's move total from
		// StageManager.
		_splashTime = true;
		_splashTimeIndex = 0;
		_splashMaxStep = StageManager.GetInstance().StageMoves;
	}

	// DEV- test fishpower
	public bool FishPowerDisplaying {
		// The getter reads fishPowerDisplayCount, while the setter writes the separate
		// fishPowerDisplaying field, so setting does not change what is read back.
		get { return (fishPowerDisplayCount > 0); }
		set { fishPowerDisplaying = value; }
	}
	/// <summary>
	/// Values of t other than 1, 2 or 3 do nothing.
	/// </summary>
	public void TestFishPower(int t) {
		switch(t) {
		case 1:
			InvokeFishPower4At(3, 3, 2, 3, 4, 3, 5, 3);
			break;
		case 2:
			InvokeFishPowerCrossAt(3, 3, 3, 4, 3, 5, 2, 3, 1, 3);
			break;
		case 3:
			InvokeFishPower5At(3, 4, 3, 3, 3, 5, 3, 6, 3, 2, 1);
			break;
		}
	}
	
	// DEV- test fishpower 4
	public void InvokeFishPower4At(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4) {
		// The coordinates go through fields because StartCoroutine by name passes no arguments; a
		// second call before the coroutine reads them overwrites them.
		fpx1 = x1; fpx2 = x2; fpx3 = x3; fpx4 = x4;
		fpy1 = y1; fpy2 = y2; fpy3 = y3; fpy4 = y4;
		StartCoroutine("InvokeFishPower4AtCo");
	}

}
