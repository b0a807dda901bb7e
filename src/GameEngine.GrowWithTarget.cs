using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Launches one collectible from the cleared tile at cubePos toward whichever goal counter
	/// collects type 763. Does nothing unless the stage gathers this collectible.
	/// </summary>
	public void BirthAEggyBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if(!StageManager.GetInstance().IsGatherEggy())
			return;

		GameObject _teffectObj = (GameObject)Instantiate(gatherCandyBulletPrefab);
		_teffectObj.transform.parent = _gamePanel.transform.parent;
		_teffectObj.name = "GatherEggyBullet";
		_teffectObj.transform.position = cubePos;
		// Unlike the other z changes, this one works in the parent's local space after the world
		// position is set. Setting position first places the bullet over the tile, and subtracting
		// 10 then lifts it above the cubes without shifting x or y.
		_teffectObj.transform.localPosition = new Vector3(_teffectObj.transform.localPosition.x, _teffectObj.transform.localPosition.y,
		                                                  _teffectObj.transform.localPosition.z - 10) ; // make its depth higher than the cubes
		_teffectObj.transform.localScale = new Vector3(1, 1, 1);
		GatherCandyBulletScript _bulletScript = (GatherCandyBulletScript)_teffectObj.GetComponent(typeof(GatherCandyBulletScript));
		// Slots 1 to 4 are checked in order and the first slot collecting 763 wins. If no slot
		// matches, targetTransform keeps the prefab's default, so the stage setup must list 763 in
		// one of the four slots.
		if (StageManager.GetInstance().GetGatherType(1) == 763)
		{
			_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 763)
		{
			_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 763)
		{
			_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 763)
		{
			_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		_bulletScript.cubeType = 763;
		// Columns left of 4 fly right and columns right of 4 fly left. At column 4,
		// Random.Range(1, 3) returns 1 or 2 (the upper bound is exclusive), so each side has an
		// even chance.
		if (xCo < 4)
		{
			_bulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			_bulletScript.LeftFlag = (Random.Range(1, 3) == 1);
		}
		else
		{
			_bulletScript.LeftFlag = true;
		}

		// set sprite image
		UISprite _tsprite = (UISprite)_teffectObj.transform.Find("s").GetComponent(typeof(UISprite));
		// The sprite lives on a child named "s". If that child is renamed in the prefab, Find
		// returns null and the next line throws.
		_tsprite.spriteName = "CubeEggy-4";
		_tsprite.MakePixelPerfect();
		_tsprite.depth = 200;
	}

	/// <summary>
	/// Launches count collectibles of type 745, one bullet per iteration, all from the same tile
	/// position. If count is zero or less, nothing is spawned.
	/// </summary>
	public void BirthBallBulletRandom(int xCo, int yCo, Vector3 cubePos, int count, int cType)
	{
		if (!StageManager.GetInstance().IsGatherBall())
			return;

		for (int i = 0; i < count; i++)
		{
			// flying cube
			GameObject _teffectObj = (GameObject)Instantiate(gatherCandyBulletPrefab);
			_teffectObj.transform.parent = _gamePanel.transform.parent;
			_teffectObj.name = "GatherBallBullet";
			_teffectObj.transform.position = cubePos;
			_teffectObj.transform.localPosition = new Vector3(_teffectObj.transform.localPosition.x, _teffectObj.transform.localPosition.y, _teffectObj.transform.localPosition.z - 10) ; // make its depth higher than the cubes
			_teffectObj.transform.localScale = new Vector3(1, 1, 1);
			GatherCandyBulletScript _bulletScript = (GatherCandyBulletScript)_teffectObj.GetComponent(typeof(GatherCandyBulletScript));
			if (StageManager.GetInstance().GetGatherType(1) == 745)
			{
				_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(2) == 745)
			{
				_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(3) == 745)
			{
				_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(4) == 745)
			{
				_bulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
			}
			_bulletScript.cubeType = 745;
			// Each bullet carries Output 1, so a call with count n sends n separate bullets toward
			// the counter.
			_bulletScript.Output = 1;
			if (xCo < 4)
			{
				_bulletScript.LeftFlag = false;
			}
			else if (xCo == 4)
			{
				_bulletScript.LeftFlag = (Random.Range(1, 3) == 1);
			}
			else
			{
				_bulletScript.LeftFlag = true;
			}

			// set sprite image
			UISprite _tsprite = (UISprite)_teffectObj.transform.Find("s").GetComponent(typeof(UISprite));
			// Unlike the eggy bullet, this sprite is not made pixel-perfect, so its size comes
			// from the prefab.
			_tsprite.spriteName = "CubeBallGather";
			_tsprite.depth = 200;

		}
	}

	/// <summary>
	/// Fires up to three honey shots from (xCo, yCo) at randomly chosen tiles. A draw whose tile
	/// holds no cube is skipped rather than redrawn, so fewer than three shots may fly. Two draws
	/// can also hit the same tile.
	/// </summary>
	public void GrowHoneyRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 3; i++)
		{
			int xResult;
			int yResult;
			GetARandomFruitForHoney(out xResult, out yResult);
			if (cubesScriptReflection[xResult, yResult] == null)
			{
				continue;
			}
			GameObject _teffectObj = (GameObject)Instantiate(honeyBulletPrefab);
			_teffectObj.transform.parent = _gamePanel.transform;
			// This bullet is parented to the game panel itself, so GetCubePosition's panel-local
			// coordinates apply directly. The collectible bullets are parented to the panel's
			// parent and positioned in world space instead.
			_teffectObj.transform.localPosition = GetCubePosition(xCo, yCo);
			_teffectObj.transform.localPosition = new Vector3(_teffectObj.transform.localPosition.x, _teffectObj.transform.localPosition.y,
															  _teffectObj.transform.localPosition.z - 10) ; // make its depth higher than the cubes
			HoneyBulletScript _bulletScript = (HoneyBulletScript)_teffectObj.GetComponent(typeof(HoneyBulletScript));
			_bulletScript.SetBulletType(6);
			_bulletScript.SetTargetCube(cubesScriptReflection[xResult, yResult]);
			// FlyingHoneyNum counts shots still in flight. It is raised only for shots actually
			// spawned, so a skipped draw leaves it unchanged.
			GetInstance().FlyingHoneyNum++;
		}
	}

	/// <summary>
	/// Clears a pumpkin at the tile, but only when the grid lookup is active. Without it this
	/// method does nothing, because there is no scan-all-cubes fallback here.
	/// </summary>
	private void GrowPumpkinWithTarget(int xCo, int yCo)
	{
		if (_userCubesReflection)
		{
			// The lookup arrays are indexed [x, y] with x bounded by row and y by colum.
			// Out-of-range input returns quietly instead of throwing.
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			// A tile counts as occupied only if its type is positive and a script is present.
			// Either check alone is not enough.
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsPumpkinCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	/// <summary>
	/// Like the pumpkin case, this acts only through the grid lookup.
	/// </summary>
	private void GrowHoneyPotWithTarget(int xCo, int yCo)
	{
		if (_userCubesReflection)
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsHoneyPotCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	/// <summary>
	/// This and the similar methods below resolve the tile in one of two ways. Without the grid
	/// lookup, they scan allCubes for the cube whose previous position equals (xCo, yCo), destroy
	/// the first match and stop. That path does no bounds check, so out-of-range coordinates simply
	/// match nothing.
	/// </summary>
	private void GrowWasherWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				// Matching uses GetPrevX and GetPrevY, so a cube that is moving is found at the
				// tile it left, not the one it is heading to.
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsWasherCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsWasherCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void GrowEggyWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsEggyCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsEggyCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void GrowBallSpotWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsBallSpotCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsBallSpotCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void GrowEggyPotWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsEggyPotCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsEggyPotCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	/// <summary>
	/// Only the pan's anchor cell can be destroyed. The top, right and top-right filler cells
	/// redirect to it by stepping x down 1, y down 1, or both; for example, a top-right filler at
	/// (5, 3) recurses to (4, 2). The anchor is destroyed only when its pan kind matches cubeType.
	/// </summary>
	public void GrowPanWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if ((_tcubeScript.GetPrevX() == xCo) && (_tcubeScript.GetPrevY() == yCo))
				{
					if (_tcubeScript.IsPanTopCube())
					{
						// Each recursion moves toward the anchor and ends there. Grid-path
						// recursion can step out of range, and the bounds check then stops it.
						GrowPanWithTarget(xCo - 1, yCo, cubeType);
						return;
					}
					if (_tcubeScript.IsPanRightCube())
					{
						GrowPanWithTarget(xCo, yCo - 1, cubeType);
						return;
					}
					if (_tcubeScript.IsPanTopRightCube())
					{
						GrowPanWithTarget(xCo - 1, yCo - 1, cubeType);
						return;
					}
					if (_tcubeScript.IsPanCube() && _tcubeScript.IsPanOfCubeType(cubeType))
					{
						// Pans, bowling and bear pass true to DestroyMeByPower, while the other
						// obstacles pass false.
						_tcubeScript.DestroyMeByPower(true);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsPanTopCube())
				{
					GrowPanWithTarget(xCo - 1, yCo, cubeType);
					return;
				}
				if (_tcube.IsPanRightCube())
				{
					GrowPanWithTarget(xCo, yCo - 1, cubeType);
					return;
				}
				if (_tcube.IsPanTopRightCube())
				{
					GrowPanWithTarget(xCo - 1, yCo - 1, cubeType);
					return;
				}
				if (_tcube.IsPanCube() && _tcube.IsPanOfCubeType(cubeType))
				{
					_tcube.DestroyMeByPower(true);
				}
			}
		}
	}

	public void GrowBowlingWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsBowlingCubeAll())
					{
						_tcubeScript.DestroyMeByPower(true);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsBowlingCubeAll())
				{
					_tcube.DestroyMeByPower(true);
				}
			}
		}
	}

	public void GrowBearWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsBearCubeAll())
					{
						_tcubeScript.DestroyMeByPower(true);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsBearCubeAll())
				{
					_tcube.DestroyMeByPower(true);
				}
			}
		}
	}

	private void GrowFlowerWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsFlowerCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsFlowerCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	/// <summary>
	/// UFOs and mushrooms are always found by scanning allCubes, even when the grid lookup is
	/// active.
	/// </summary>
	private void GrowUFOWithTarget(int xCo, int yCo)
	{
		foreach (GameObject _tcube in allCubes)
		{
			GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
			if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
			{
				if (_tcubeScript.IsUFOCube())
				{
					_tcubeScript.DestroyMeByPower(false);
					return;
				}
			}
		}
	}

	private void DestroyBugWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsBugCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsBugCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void DestroyCloudKeyWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					// A cloud key here is a diamond cube that is also chained. An unchained
					// diamond on the same tile is left alone.
					if (_tcubeScript.IsDiamondCube() && _tcubeScript.IsChained())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsDiamondCube() && _tcube.IsChained())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void DestroyCloudCube6WithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					// The match is on raw cube type 6 together with cloud chaining, not on a type
					// predicate.
					if (_tcubeScript.GetCubeType() == 6 && _tcubeScript.IsCloudChained())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.GetCubeType() == 6 && _tcube.IsCloudChained())
				{
					_tcube.DestroyMeByPower(false);
					return;
				}
			}
		}
	}

	private void DestroyMuskWithTarget(int xCo, int yCo)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					// The test is whether the cube is musked, whatever its cube type.
					if (_tcubeScript.IsMusked())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsMusked())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void DestroyMushroomWithTarget(int xCo, int yCo)
	{
		foreach (GameObject _tcube in allCubes)
		{
			GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
			if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
			{
				if (_tcubeScript.IsMushroomCube())
				{
					_tcubeScript.DestroyMeByPower(false);
					return;
				}
			}
		}
	}

	private void DestroyCandyPotWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsCandyPotCube() && _tcubeScript.IsCandyPotOfCubeType(cubeType))
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsCandyPotCube() && _tcube.IsCandyPotOfCubeType(cubeType))
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void GrowHatWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsHatCube() && _tcubeScript.IsHatOfCubeType(cubeType))
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsHatCube() && _tcube.IsHatOfCubeType(cubeType))
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void GrowWindmillWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsWindmillCube())
					{
						// Windmills are not destroyed by power. They receive cubeType so the
						// windmill itself decides how it reacts.
						_tcubeScript.DestroyMeWindmill(cubeType);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsWindmillCube())
				{
					_tcube.DestroyMeWindmill(cubeType);
				}
			}
		}
	}

	private void DestroyCandyBoxWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsCandyBoxCube())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsCandyBoxCube())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	/// <summary>
	/// Foam is cleared only when its kind matches cubeType. Fixed foam, in the next method, ignores
	/// cubeType even though it takes it as a parameter.
	/// </summary>
	private void DestroyFoamWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsFoamCube() && _tcubeScript.IsFoamOfCubeType(cubeType))
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsFoamCube() && _tcube.IsFoamOfCubeType(cubeType))
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}

	private void DestroyFoamFixWithTarget(int xCo, int yCo, int cubeType)
	{
		if (!_userCubesReflection)
		{
			foreach (GameObject _tcube in allCubes)
			{
				GameCube _tcubeScript = (GameCube)_tcube.GetComponent(typeof(GameCube));
				if (_tcubeScript.GetPrevX() == xCo && _tcubeScript.GetPrevY() == yCo)
				{
					if (_tcubeScript.IsFoamCubeFix())
					{
						_tcubeScript.DestroyMeByPower(false);
						return;
					}
				}
			}
		}
		else
		{
			if (xCo < 0 || xCo >= row)
			{
				return;
			}
			if (yCo < 0 || yCo >= colum)
			{
				return;
			}
			if (cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null)
			{
				GameCube _tcube = cubesScriptReflection[xCo, yCo];
				if (_tcube.IsFoamCubeFix())
				{
					_tcube.DestroyMeByPower(false);
				}
			}
		}
	}
}
