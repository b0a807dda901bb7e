/*
 * Keeps the board's layered tile state and visuals in step with cube events, and launches
 * projectiles that change other tiles. When a cube is destroyed or turned into a power cube, the
 * cell it came from wears one layer of mud, sand or bubble and its bordering edges, or turns gold
 * if it had no such layer. Wall cubes beside that cell are also checked. Each event then re-arms
 * the shared _pendingCheckIfCanSwitch flag so the board is re-checked later. Output bonuses look
 * up the cube whose previous coordinates match a cell, either through allCubes or through the
 * per-cell reflection arrays, and the bullet launchers pick random targets and hand them to bullet
 * scripts.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	public void NotifyCubeChangeToMushroom(int xCo, int yCo, GameObject cube)
	{
		// Rejects coordinates outside the board; the cube must carry a
		// GameCube component, and its current type is copied into _data before the type change is
		// broadcast.
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}
		
		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		
        _data[xCo, yCo] = cubeScript.GetCubeType();

		NotifyCubeTypeChange(xCo, yCo, cube, cubeScript.GetCubeType());

		// Raises the pending flag and restarts its frame counter at zero, so several events in one
		// frame simply re-arm the same request.
		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	public void NotifyCubeChangeToPowerCube(int xCo, int yCo, GameCube cube, int lastX, int lastY, bool checkWall = true)
	{
		// An out-of-range lastX or lastY replaces both with the cube's own cell, so the layer wear
		// and wall checks fall back to where the cube sits now.
		if (lastX < 0 || lastX >= row)
		{
			lastX = xCo;
			lastY = yCo;
		}

		if (lastY < 0 || lastY >= colum)
		{
			lastX = xCo;
			lastY = yCo;
		}

		// A cell that had a mud, sand or bubble layer loses one level; only a cell with none of
		// these is marked gold, and its background sprite is refreshed if one exists.
		if (NotifyMudDestroyed(lastX, lastY))
		{
		}
		else
		{
			StageManager.GetInstance().SetBackgroundGold(lastX, lastY);

			if (_backgroundBlock[lastX, lastY] != null)
			{
				UISprite backgroundBlockSprite = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
				backgroundBlockSprite.MarkAsChanged();
			}
		}

		// Checks the four orthogonal neighbours of the source cell and passes the power cube's
		// type; callers can turn this off with checkWall.
		if (checkWall)
		{
			CheckDestroyTypeWall(lastX - 1, lastY, cube.GetCubeType());
			CheckDestroyTypeWall(lastX + 1, lastY, cube.GetCubeType());
			CheckDestroyTypeWall(lastX, lastY - 1, cube.GetCubeType());
			CheckDestroyTypeWall(lastX, lastY + 1, cube.GetCubeType());
		}

		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	public void NotifyBorderDestroyedBottom(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}

		// The destroy flag lets each bottom border drop at most one level while it stays set,
		// because the flag is set before the downgrade and nothing in this method clears it.
		if (_backgroundFrameBorderBottomDestroyFlag[xCo, yCo])
		{
			return;
		}

		_backgroundFrameBorderBottomDestroyFlag[xCo, yCo] = true;

		 // Levels are tested from 1 upward and only the first match is lowered, so a level-3
		 // border becomes level 2 with sprite CubeBlockBorder2-A, and a level-1 border is removed
		 // completely.
		 if (StageManager.GetInstance().BackgroundFrameBorderBottom1(xCo, yCo))
		 {
			 StageManager.GetInstance().SetBackgroundFrameBorderBottom0(xCo, yCo);

			 UISprite spriteFrameBottom = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;


			 PlayBorderDowngradeEffect(spriteFrameBottom.transform.position);             

			 // At level 0 the border sprite's GameObject is destroyed after the effect is started
			 // at its position, instead of being given another sprite name.
			 UnityEngine.Object.Destroy(spriteFrameBottom.gameObject);
		 }
		 else if (StageManager.GetInstance().BackgroundFrameBorderBottom2(xCo, yCo))
		 {
			 StageManager.GetInstance().SetBackgroundFrameBorderBottom1(xCo, yCo);

			 UISprite spriteFrameBottom = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			 spriteFrameBottom.spriteName = "CubeBlockBorder1-A";

			 PlayBorderDowngradeEffect(spriteFrameBottom.transform.position);    
		 }
		 else if (StageManager.GetInstance().BackgroundFrameBorderBottom3(xCo, yCo))
		 {
			 StageManager.GetInstance().SetBackgroundFrameBorderBottom2(xCo, yCo);

			 UISprite spriteFrameBottom = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			 spriteFrameBottom.spriteName = "CubeBlockBorder2-A";

			 PlayBorderDowngradeEffect(spriteFrameBottom.transform.position);    
		 }
		 else if (StageManager.GetInstance().BackgroundFrameBorderBottom4(xCo, yCo))
		 {
			 StageManager.GetInstance().SetBackgroundFrameBorderBottom3(xCo, yCo);

			 UISprite spriteFrameBottom = _backgroundFrameBorderBottom[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			 spriteFrameBottom.spriteName = "CubeBlockBorder3-A";

			 PlayBorderDowngradeEffect(spriteFrameBottom.transform.position);    
		 }
	}
	
	
	public void NotifyBorderDestroyedRight(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
		{
			return;
		}
		
		if (yCo < 0 || yCo >= colum)
		{
			return;
		}

		// Works like the bottom-border handler: the per-cell flag allows one downgrade while set,
		// and the plain CubeBlockBorder sprite names are used instead of the -A variants.
		if (_backgroundFrameBorderRightDestroyFlag[xCo, yCo])
		{
			return;
		}
		
		_backgroundFrameBorderRightDestroyFlag[xCo, yCo] = true;

		// Level 1 becomes level 0 and the sprite object is destroyed; levels 2 to 4 each drop by
		// one and swap to the matching sprite.
		if (StageManager.GetInstance().BackgroundFrameBorderRight1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight0(xCo, yCo);

			UISprite spriteFrameRight = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

			 
			PlayBorderDowngradeEffect(spriteFrameRight.transform.position);             
			
			UnityEngine.Object.Destroy(spriteFrameRight.gameObject);
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight2(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight1(xCo, yCo);

			UISprite spriteFrameRight = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFrameRight.spriteName = "CubeBlockBorder1";

			PlayBorderDowngradeEffect(spriteFrameRight.transform.position);   
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight2(xCo, yCo);

			UISprite spriteFrameRight = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFrameRight.spriteName = "CubeBlockBorder2";

			PlayBorderDowngradeEffect(spriteFrameRight.transform.position);   
		}
		else if (StageManager.GetInstance().BackgroundFrameBorderRight4(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameBorderRight3(xCo, yCo);

			UISprite spriteFrameRight = _backgroundFrameBorderRight[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFrameRight.spriteName = "CubeBlockBorder3";

			PlayBorderDowngradeEffect(spriteFrameRight.transform.position);   
		}
	}


	public bool NotifyMudDestroyed(int xCo, int yCo)
	{
		// Hits the four edges around the cell first: its own right and bottom borders, the right
		// border of the cell at yCo - 1 and the bottom border of the cell at xCo + 1. Each handler
		// skips coordinates outside the board.
		NotifyBorderDestroyedRight(xCo, yCo);
		NotifyBorderDestroyedBottom(xCo, yCo);
		NotifyBorderDestroyedRight(xCo, yCo - 1);
		NotifyBorderDestroyedBottom(xCo + 1, yCo);
		
		// Only one layer is worn per call, in a fixed priority: mud, then sand, then bubble. For
		// example, a cell holding mud level 3 and sand level 2 only has its mud lowered to 2 on
		// this call. The method returns true when any layer was worn and false when the cell had
		// none.
		if (StageManager.GetInstance().BackgroundMud1(xCo, yCo))
		{
			UISprite spriteBackground = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteBackground.spriteName = "CubeMud1";
			// The last mud level is hidden with alpha 0, a gather sprite of type 18 is sent from
			// its position, the stage cell is set blank, and then the sprite object is destroyed.
			spriteBackground.alpha = 0;
			spriteBackground.MarkAsChanged();
			GameEngine.GetInstance().GatherWithTypeSprite(spriteBackground.transform.position, 18);

			StageManager.GetInstance().SetBackgroundBlank(xCo, yCo);

			UnityEngine.Object.Destroy(spriteBackground.gameObject);

			return true;
		}
		else if (StageManager.GetInstance().BackgroundMud2(xCo, yCo))
		{
			// Mud levels 2 to 4 step down by one level, swap to the CubeMudN sprite for the new
			// level, stay fully visible and are drawn at depth 10.
			StageManager.GetInstance().SetBackgroundMud1(xCo, yCo);
			
			UISprite spriteBackground = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteBackground.spriteName = "CubeMud1";
			spriteBackground.alpha = 1;
			spriteBackground.MarkAsChanged();
			spriteBackground.transform.localPosition = new UnityEngine.Vector3(spriteBackground.transform.localPosition.x, spriteBackground.transform.localPosition.y, spriteBackground.transform.localPosition.z);
			spriteBackground.depth = 10;
			
			PlayMudowngradeEffect(spriteBackground.transform.position); 
			return true;
		}
		else if (StageManager.GetInstance().BackgroundMud3(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundMud2(xCo, yCo);
			
			UISprite spriteBackground = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteBackground.spriteName = "CubeMud2";
			spriteBackground.alpha = 1;
			spriteBackground.MarkAsChanged();
			spriteBackground.transform.localPosition = new UnityEngine.Vector3(spriteBackground.transform.localPosition.x, spriteBackground.transform.localPosition.y, spriteBackground.transform.localPosition.z);
			spriteBackground.depth = 10;
			
			PlayMudowngradeEffect(spriteBackground.transform.position);
			return true;
		}
		else if (StageManager.GetInstance().BackgroundMud4(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundMud3(xCo, yCo);
			
			UISprite spriteBackground = _backgroundBlock[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteBackground.spriteName = "CubeMud3";
			spriteBackground.alpha = 1;
			spriteBackground.MarkAsChanged();
			spriteBackground.transform.localPosition = new UnityEngine.Vector3(spriteBackground.transform.localPosition.x, spriteBackground.transform.localPosition.y, spriteBackground.transform.localPosition.z);
			spriteBackground.depth = 10;
			
			PlayMudowngradeEffect(spriteBackground.transform.position);

			return true;
		}
		else if (StageManager.GetInstance().BackgroundFrameSand2(xCo, yCo))
		{
			// Sand at level 2 becomes level 1 and keeps its object. Only at level 1 is the object
			// destroyed and its slot set to null.
			StageManager.GetInstance().SetBackgroundFrameSand1(xCo, yCo);

			UISprite spriteFrameSand = _backgroundFrameSand[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

			spriteFrameSand.spriteName = "CubeSand1";
			spriteFrameSand.alpha = 1;
			spriteFrameSand.MarkAsChanged();

			PlaySandDowngradeEffect(spriteFrameSand.transform.position);           
			
			return true;
		}
		else if (StageManager.GetInstance().BackgroundFrameSand1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFrameSand0(xCo, yCo);

			UISprite spriteFrameSand = _backgroundFrameSand[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;

			PlaySandDowngradeEffect(spriteFrameSand.transform.position);   
			
			UnityEngine.Object.Destroy(_backgroundFrameSand[xCo, yCo]);
			_backgroundFrameSand[xCo, yCo] = null;

			// Removing the last sand level updates the top banner's target display. Sand at level
			// 2 does not.
			GameTopBannerView.GetInstance().UpdateTargetObj();
			
			return true;
		}
		else if (StageManager.GetInstance().BackgroundFramePao4(xCo, yCo))    
		{
			// Bubble ("Pao") layers step from 4 down to 1. The last level sends a gather sprite of
			// type 789, and its object is destroyed and its slot set to null.
			StageManager.GetInstance().SetBackgroundFramePao3(xCo, yCo);
			
			UISprite spriteFramePao = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFramePao.spriteName = "CubePao3";
			spriteFramePao.alpha = 1;
			spriteFramePao.MarkAsChanged();
			
			PlayPaoDowngradeEffect(spriteFramePao.transform.position);          
			
			return true;
		}
		else if (StageManager.GetInstance().BackgroundFramePao3(xCo, yCo))    
		{
			StageManager.GetInstance().SetBackgroundFramePao2(xCo, yCo);
			
			UISprite spriteFramePao = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFramePao.spriteName = "CubePao2";						 
			spriteFramePao.alpha = 1;
			spriteFramePao.MarkAsChanged();
			
			PlayPaoDowngradeEffect(spriteFramePao.transform.position); 
			
			return true;
		}
		else if (StageManager.GetInstance().BackgroundFramePao2(xCo, yCo))    
		{
			StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
			
			UISprite spriteFramePao = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			spriteFramePao.spriteName = "CubePao1";						 
			spriteFramePao.alpha = 1;
			spriteFramePao.MarkAsChanged();
			
			PlayPaoDowngradeEffect(spriteFramePao.transform.position);  
			
			return true;
		}
		else if (StageManager.GetInstance().BackgroundFramePao1(xCo, yCo))
		{
			StageManager.GetInstance().SetBackgroundFramePao0(xCo, yCo);
			
			UISprite spriteFramePao = _backgroundFramePao[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			
			PlayPaoDowngradeEffect(spriteFramePao.transform.position);
			GetInstance().GatherWithTypeSprite(spriteFramePao.transform.position, 789);
			
			UnityEngine.Object.Destroy(_backgroundFramePao[xCo, yCo]);
			_backgroundFramePao[xCo, yCo] = null;

			return true;
		}

		return false;
	}

	public void NotifyCubeDestroyed(int xCo, int yCo, GameObject cube, int lastX, int lastY, bool checkWall = true)
	{
        // The cell's type is cleared in _data before anything else, so the calls below see the
        // cell as empty.
        _data[xCo, yCo] = (int)EnumCubeType.None;
		
		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;

		// Uses the same fallback as the power-cube path: an invalid lastX or lastY sends the layer
		// and wall effects to the cube's own cell.
		if (lastX < 0 || lastX >= row)
		{
			lastX = xCo;
			lastY = yCo;
		}
		
		if (lastY < 0 || lastY >= colum)
		{
			lastX = xCo;
			lastY = yCo;
		}

		// Cubes that report IsNonCanDestroyMudCube leave the source cell's layers and gold state
		// unchanged, but they are still removed and still trigger falling and wall checks.
		if (cubeScript.IsNonCanDestroyMudCube())
		{
			// 啥都不干
		}
		else 
		{
			if (NotifyMudDestroyed(lastX, lastY))
			{
			}
			else
			{
				StageManager.GetInstance().SetBackgroundGold(lastX, lastY);

				if (_backgroundBlock[lastX, lastY] != null)
				{
					UISprite backgroundBlockSprite = _backgroundBlock[lastX, lastY].GetComponent(typeof(UISprite)) as UISprite;
					backgroundBlockSprite.MarkAsChanged();
				}
			}
		}
		
		// The cube leaves allCubes before the destroy notification and before FallOneLevel refills
		// the emptied cell.
		allCubes.Remove(cube);	
		
		GameEngine.GetInstance().NotifyDestroyCubes(xCo, yCo, cube);

		FallOneLevel(xCo, yCo);

		if (checkWall)
		{
			// The four wall checks use the destroyed cube's type and the source cell, which may be
			// the fallback cell chosen above.
			CheckDestroyTypeWall(lastX - 1, lastY, cubeScript.GetCubeType());
			CheckDestroyTypeWall(lastX + 1, lastY, cubeScript.GetCubeType());
			CheckDestroyTypeWall(lastX, lastY - 1, cubeScript.GetCubeType());
			CheckDestroyTypeWall(lastX, lastY + 1, cubeScript.GetCubeType());
		}

		_pendingCheckIfCanSwitch = true;
		_pendingCheckFrameIndex = 0;
	}

	public void ShowOutputNumIncreaseEffect(GameCube cubeScript)
	{
		// A null cube shows nothing. Otherwise an output star is placed under the power panel at
		// the cube's local x and y, offset 30 units along z.
		if (cubeScript == null)
		{
			return;
		}
		
		GameObject power = GameObject.Instantiate(outputStarPrefab) as GameObject;
		power.transform.parent = _powerPanel.transform;
			
		power.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		power.transform.localPosition = new Vector3 (cubeScript.transform.localPosition.x, cubeScript.transform.localPosition.y, cubeScript.transform.localPosition.z - 30f);		
	}

	public void IncreaseFruitsOutputWithTargetByTarget(int xCo, int yCo)
	{
		GameCube cubeScript;

		// _userCubesReflection selects the lookup. Without it, every live cube in allCubes is
		// scanned. With it, the method checks bounds strictly (index < row and < colum) and scans
		// only column yCo of the reflection arrays for the cube whose previous coordinates are the
		// cell.
		if (!_userCubesReflection)
		{
			foreach (GameObject cube in allCubes)
			{
				if (cube == null)
				{
					continue;
				}
				
				cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				
				// The first cube that matches decides the result. Excluded kinds return without
				// any change, and the cell's backgroundBlockDestroyFlag makes each cell grant the
				// bonus at most once while the flag is set.
				if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo && !backgroundBlockDestroyFlag[xCo, yCo])
				{
					if (cubeScript.IsMushroomCube())
					{
						return;
					}
					
					if (cubeScript.IsCloudWallCube())
					{
						return;
					}

					if (cubeScript.IsEnemyCube())
					{
						return;
					}

					if (cubeScript.IsPiggyCube())
					{
						return;
					}

					if (cubeScript.IsEggyCube())
					{
						return;
					}
					
					if (cubeScript.IsUFOCube())
					{
						return;
					}

					if (cubeScript.IsBallCube())
					{
						return;
					}

					// These cube kinds never receive the bonus. The ball check here repeats the
					// earlier one, so it has no extra effect.
					if (cubeScript.IsFlowerCube() || cubeScript.IsWasherCube() || cubeScript.IsEggyPotCube() 
                        || cubeScript.IsBowlingCubeAll() || cubeScript.IsPanCubeAll() || cubeScript.IsBearCubeAll() || cubeScript.IsBallCube() || cubeScript.IsBallSpotCube()
					    || cubeScript.IsSoapCube())
					{
						return;
					}

					
					// A trapped cube also gains 3 trapped credit in addition to the output bonus.
					if (cubeScript.Trapped)
					{
						cubeScript.TrappedCredit += 3;
					}
					
					// The output grows by 2, or by 4 when _output2Flag is set. For example, an
					// OutputNum of 1 with the flag set becomes 5.
					cubeScript.OutputNum += 2;
					
					if (_output2Flag)
					{
						cubeScript.OutputNum += 2;
					}
					
					// The flag is set only after a bonus is actually granted, so an excluded cube
					// leaves the cell free to be tried again.
					backgroundBlockDestroyFlag[xCo, yCo] = true;
					
					ShowOutputNumIncreaseEffect(cubeScript);
					
					return;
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
			
			for (int i = 0; i < row; i++)
			{
				// A reflection slot counts only when its type value is positive and its script is
				// present.
				if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
				{
					cubeScript = cubesScriptReflection[i, yCo];

					if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo && !backgroundBlockDestroyFlag[xCo, yCo])
					{
						if (cubeScript.IsMushroomCube())
						{
							return;
						}
						
						if (cubeScript.IsCloudWallCube())
						{
							return;
						}
						
						if (cubeScript.IsEnemyCube())
						{
							return;
						}

						if (cubeScript.IsPiggyCube())
						{
							return;
						}

						if (cubeScript.IsEggyCube())
						{
							return;
						}
						
						if (cubeScript.IsUFOCube())
						{
							return;
						}
						
						if (cubeScript.IsBallCube())
						{
							return;
						}
						
						if (cubeScript.IsFlowerCube() || cubeScript.IsWasherCube() || cubeScript.IsEggyPotCube()
							|| cubeScript.IsBowlingCubeAll() || cubeScript.IsPanCubeAll() || cubeScript.IsBearCubeAll() || cubeScript.IsBallCube() || cubeScript.IsBallSpotCube()
							|| cubeScript.IsSoapCube())
						{
							return;
						}
						
						
						if (cubeScript.Trapped)
						{
							cubeScript.TrappedCredit += 3;
						}
						
						cubeScript.OutputNum += 2;
						
						if (_output2Flag)
						{
							cubeScript.OutputNum += 2;
						}
						
						backgroundBlockDestroyFlag[xCo, yCo] = true;
						
						ShowOutputNumIncreaseEffect(cubeScript);
						
						return;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Uses the same two lookup modes and the same +2 or +4 rule, but has no cube-kind exclusions,
	/// no trapped credit and no once-per-cell flag, so repeated calls keep adding output.
	/// </summary>
	public void IncreaseFruitsOutputWithTarget(int xCo, int yCo)
	{
		GameCube cubeScript;

		if (!_userCubesReflection)
		{
			foreach (GameObject cube in allCubes)
			{
				cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				
				if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
				{
					cubeScript.OutputNum += 2;
					
					if (_output2Flag)
					{
						cubeScript.OutputNum += 2;
					}
					
					return;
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
			
			for (int i = 0; i < row; i++)
			{
				if (cubesTypeReflection[i, yCo] > 0 && cubesScriptReflection[i, yCo] != null)
				{
					cubeScript = cubesScriptReflection[i, yCo];

					if (cubeScript.GetPrevX() == xCo && cubeScript.GetPrevY() == yCo)
					{
						cubeScript.OutputNum += 2;
						
						if (_output2Flag)
						{
							cubeScript.OutputNum += 2;
						}
						
						return;
					}
				}
			}
		}
	}


	public void ChangeBlockToPao(int xCo, int yCo)
	{
		// An existing bubble layer is left alone, so a cell never receives a second bubble object.
		if (_backgroundFramePao[xCo, yCo] != null)
		{
			return;
		}

		GameObject cubeBackground = GameObject.Instantiate(cubeBackgroundPrefab) as GameObject;
		_backgroundFramePao[xCo, yCo] = cubeBackground;
		
		cubeBackground.transform.parent = _backgroundPanel.transform;
		
		cubeBackground.transform.localScale = new Vector3(tileWidth, tileHeight, 1.0f);
		// Screen x comes from the column and screen y from the row. For example, row 2, column 3
		// is placed at (3 * tileWidth, 2 * tileHeight).
		cubeBackground.transform.localPosition = new Vector3 (yCo * tileWidth, xCo * tileHeight, 1.0f);
		
		UISprite cubeSpriteBackground = cubeBackground.GetComponent(typeof(UISprite)) as UISprite;

		// The integer overload of Random.Range excludes its upper bound, so only levels 1 to 3
		// occur and the default case is never reached. The sprite and the stage level are always
		// set together.
		switch(UnityEngine.Random.Range(1, 4))
		{
		case 1:
			cubeSpriteBackground.spriteName = "CubePao1";
			StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
			break;
		case 2:
			cubeSpriteBackground.spriteName = "CubePao2";
			StageManager.GetInstance().SetBackgroundFramePao2(xCo, yCo);
			break;
		case 3:
			cubeSpriteBackground.spriteName = "CubePao3";
			StageManager.GetInstance().SetBackgroundFramePao3(xCo, yCo);
			break;
		default:
			cubeSpriteBackground.spriteName = "CubePao1";
			StageManager.GetInstance().SetBackgroundFramePao1(xCo, yCo);
			break;
		}
		
		// Depth 300 puts the bubble sprite above the background layers, whose depth is set to 10
		// elsewhere in this code.
		cubeSpriteBackground.depth = 300;
	}

	public void BirthMudRandom(int xCo, int yCo)
	{
		int xCo2;
		int yCo2;
		GameObject targetCube;

		// Makes three attempts, and an attempt with no valid target is skipped, so between zero
		// and three bullets are launched.
		for (int i = 0; i < 3; i++)
		{
			targetCube = GetARandomBlockForMud(out xCo2, out yCo2);
			
			if (targetCube == null)
			{
				continue;
			}
			
			GameObject mudBullet = GameObject.Instantiate(mudBulletPrefab) as GameObject;
			mudBullet.transform.parent = _gamePanel.transform;
			// Every bullet starts at the source cell, moved 10 units along z from it, and flies to
			// the chosen target block and its coordinates.
			mudBullet.transform.localPosition = GetCubePosition(xCo, yCo);
			mudBullet.transform.localPosition = new Vector3 (mudBullet.transform.localPosition.x, mudBullet.transform.localPosition.y, mudBullet.transform.localPosition.z - 10.0f);
			
			MudBulletScript mudBulletScript = mudBullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
			mudBulletScript.SetBulletType((int)EnumBulletType.Mud);
			mudBulletScript.SetTargetCube(targetCube);
			mudBulletScript.SetTargetCo(xCo2, yCo2);
		}
	}


	public void BirthPaoRandom(int xCo, int yCo)
	{
		int xCo2;
		int yCo2;
		GameObject targetCube;
		
		for (int i = 0; i < 3; i++)
		{
			// Differs from BirthMudRandom only in how the target is chosen; the bullet prefab and
			// its Mud bullet type are the same.
			targetCube = GetARandomBlockForPao(out xCo2, out yCo2);
			
			if (targetCube == null)
			{
				continue;
			}
			
			GameObject mudBullet = GameObject.Instantiate(mudBulletPrefab) as GameObject;
			mudBullet.transform.parent = _gamePanel.transform;
			mudBullet.transform.localPosition = GetCubePosition(xCo, yCo);
			mudBullet.transform.localPosition = new Vector3 (mudBullet.transform.localPosition.x, mudBullet.transform.localPosition.y, mudBullet.transform.localPosition.z - 10.0f);
			
			MudBulletScript mudBulletScript = mudBullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
			mudBulletScript.SetBulletType((int)EnumBulletType.Mud);
			mudBulletScript.SetTargetCube(targetCube);
			mudBulletScript.SetTargetCo(xCo2, yCo2);
		}
	}
	
	public void BirthMudAround(int xCo, int yCo)
	{
		// Covers the 3x3 square around the cell, including the cell itself. Cells that already
		// have mud or a single wall, have no cube, hold a cube that cannot take mud, or have no
		// background block object are skipped.
		for (int xIndex = xCo - 1; xIndex <= xCo + 1; xIndex++)
		{
			for (int yIndex = yCo - 1; yIndex <= yCo + 1; yIndex++)
			{
				if (xIndex < 0 || xIndex >= row || yIndex < 0 || yIndex >= colum)
				{
					continue;
				}

				if (StageManager.GetInstance().BackgroundMudAll(xIndex, yIndex) || StageManager.GetInstance().BackgroundWallSingle(xIndex, yIndex))
				{
					continue;
				}

				if (_cubeData[xIndex, yIndex] == null)
				{
					continue;
				}

				GameCube cubeScript = _cubeData[xIndex, yIndex].GetComponent(typeof(GameCube)) as GameCube;
				
				if (cubeScript.IsNonMudTargetCube())
				{
					continue;
				}

				if (_backgroundBlockObjs[xIndex, yIndex] == null)
				{
					continue;
				}

				GameObject mudBullet = GameObject.Instantiate(mudBulletPrefab) as GameObject;
				mudBullet.transform.parent = _gamePanel.transform;
				mudBullet.transform.localPosition = GetCubePosition(xCo, yCo);
				mudBullet.transform.localPosition = new Vector3 (mudBullet.transform.localPosition.x, mudBullet.transform.localPosition.y, mudBullet.transform.localPosition.z - 10.0f);
				
				MudBulletScript mudBulletScript = mudBullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
				mudBulletScript.SetBulletType((int)EnumBulletType.Mud);
				mudBulletScript.SetTargetCube(_backgroundBlockObjs[xIndex, yIndex]);
				mudBulletScript.SetTargetCo(xIndex, yIndex);
			}
		}
	}

	public void BirthPaoAround(int xCo, int yCo)
	{
		for (int xIndex = xCo - 1; xIndex <= xCo + 1; xIndex++)
		{
			for (int yIndex = yCo - 1; yIndex <= yCo + 1; yIndex++)
			{
				// Unlike BirthMudAround, this limits rows to the nine-row window starting at
				// _currentWindowStartRow and columns to 0 up to colum - 1. For example, a window
				// start of 5 allows rows 5 to 13.
				if (xIndex < _currentWindowStartRow || 
					xIndex >= _currentWindowStartRow + 9 ||
				    yIndex < 0 ||
				    yIndex >= colum)
				{
					continue;
				}

				if (StageManager.GetInstance().BackgroundMudAll(xIndex, yIndex) || StageManager.GetInstance().BackgroundWallSingle(xIndex, yIndex))
				{
					continue;
				}

				if (_cubeData[xIndex, yIndex] == null)
				{
					continue;
				}

				GameCube cubeScript = _cubeData[xIndex, yIndex].GetComponent(typeof(GameCube)) as GameCube;
				
				if (cubeScript.IsNonMudTargetCube())
				{
					continue;
				}

				if (_backgroundBlockObjs[xIndex, yIndex] == null)
				{
					continue;
				}

				GameObject mudBullet = GameObject.Instantiate(mudBulletPrefab) as GameObject;
				mudBullet.transform.parent = _gamePanel.transform;
				mudBullet.transform.localPosition = GetCubePosition(xCo, yCo);
				mudBullet.transform.localPosition = new Vector3 (mudBullet.transform.localPosition.x, mudBullet.transform.localPosition.y, mudBullet.transform.localPosition.z - 10.0f);
				
				MudBulletScript mudBulletScript = mudBullet.GetComponent(typeof(MudBulletScript)) as MudBulletScript;
				mudBulletScript.SetBulletType((int)EnumBulletType.Mud);
				mudBulletScript.SetTargetCube(_backgroundBlockObjs[xIndex, yIndex]);
				mudBulletScript.SetTargetCo(xIndex, yIndex);
			}
		}
	}
	
	public void GrowPumpkingRandom(int xCo, int yCo)
	{
		int xCo2;
		int yCo2;

		// Makes four attempts, each of which picks random bean target coordinates and launches
		// only if a reflection script exists there.
		for (int i = 0; i < 4; i++)
		{
			GetARandomFruitForBeans(out xCo2, out yCo2);
			
			if (cubesScriptReflection[xCo2, yCo2] == null)
			{
				continue;
			}
			
			GameObject pumpkinBullet = GameObject.Instantiate(pumpkinBulletPrefab) as GameObject;
			pumpkinBullet.transform.parent = _gamePanel.transform;
			pumpkinBullet.transform.localPosition = GetCubePosition(xCo, yCo);
			pumpkinBullet.transform.localPosition = new Vector3 (pumpkinBullet.transform.localPosition.x, pumpkinBullet.transform.localPosition.y, pumpkinBullet.transform.localPosition.z - 10.0f);
			
			PumpkinBulletScript pumpkinBulletScript = pumpkinBullet.GetComponent(typeof(PumpkinBulletScript)) as PumpkinBulletScript;
			pumpkinBulletScript.SetBulletType((int)EnumBulletType.Mud);
			pumpkinBulletScript.SetTargetCube(cubesScriptReflection[xCo2, yCo2]);
			
			// FlyingBeansNum counts each bullet launched, so a call adds between zero and four to
			// it.
			GameEngine.GetInstance().FlyingBeansNum += 1;
		}
	}
	
	public void GrowOnePumpkingRandom(int xCo, int yCo)
	{
		int xCo2;
		int yCo2;
		
		// Does the same as GrowPumpkingRandom with a single attempt, so it launches at most one
		// bullet.
		for (int i = 0; i < 1; i++)
		{
			GetARandomFruitForBeans(out xCo2, out yCo2);
			
			if (cubesScriptReflection[xCo2, yCo2] == null)
			{
				continue;
			}
			
			GameObject pumpkinBullet = GameObject.Instantiate(pumpkinBulletPrefab) as GameObject;
			pumpkinBullet.transform.parent = _gamePanel.transform;
			pumpkinBullet.transform.localPosition = GetCubePosition(xCo, yCo);
			pumpkinBullet.transform.localPosition = new Vector3 (pumpkinBullet.transform.localPosition.x, pumpkinBullet.transform.localPosition.y, pumpkinBullet.transform.localPosition.z - 10.0f);
			
			PumpkinBulletScript pumpkinBulletScript = pumpkinBullet.GetComponent(typeof(PumpkinBulletScript)) as PumpkinBulletScript;
			pumpkinBulletScript.SetBulletType((int)EnumBulletType.Mud);
			pumpkinBulletScript.SetTargetCube(cubesScriptReflection[xCo2, yCo2]);
			
			GameEngine.GetInstance().FlyingBeansNum += 1;
		}
	}

	public bool BirthPiggyRandom(int xCo, int yCo)
    {
		int xCo2;
		int yCo2;
        
		GetARandomFruitForPiggy(out xCo2, out yCo2);
        
		// Fails without launching when the chosen cell has no script or is already the target of a
		// piggy in flight.
		if (cubesScriptReflection[xCo2, yCo2] == null || cubesScriptReflection[xCo2, yCo2].PiggyTarget)
        {
			return false;
        }

        GameObject piggyBullet = GameObject.Instantiate(piggyBulletPrefab) as GameObject;
        piggyBullet.transform.parent = _gamePanel.transform;
        piggyBullet.transform.localPosition = GetCubePosition(xCo, yCo);
        piggyBullet.transform.localPosition = new Vector3(piggyBullet.transform.localPosition.x, piggyBullet.transform.localPosition.y, piggyBullet.transform.localPosition.z - 10.0f);

        PiggyBulletScript piggyBulletScript = piggyBullet.GetComponent(typeof(PiggyBulletScript)) as PiggyBulletScript;
		piggyBulletScript.SetBulletType((int)EnumBulletType.Piggy);
        piggyBulletScript.SetTargetCube(cubesScriptReflection[xCo2, yCo2]);

		// Marks the target so later calls that pick the same cube return false instead of sending
		// a second piggy to it. Only a launched piggy increments FlyingBeansNum and returns true.
		cubesScriptReflection[xCo2, yCo2].PiggyTarget = true;

        GameEngine.GetInstance().FlyingBeansNum += 1;

		return true;
    }


	public void GrowBallRandom(int xCo, int yCo)
	{
		int xCo2;
		int yCo2;

		// Makes three attempts at random ball targets; each bullet launched adds one to
		// FlyingBeansNum.
		for (int i = 0; i < 3; i++)
		{
			GetARandomFruitForBall(out xCo2, out yCo2);
			
			if (cubesScriptReflection[xCo2, yCo2] == null)
			{
				continue;
			}
			
			GameObject ballBullet = GameObject.Instantiate(ballBulletPrefab) as GameObject;
			ballBullet.transform.parent = _gamePanel.transform;
			ballBullet.transform.localPosition = GetCubePosition(xCo, yCo);
			ballBullet.transform.localPosition = new Vector3 (ballBullet.transform.localPosition.x, ballBullet.transform.localPosition.y, ballBullet.transform.localPosition.z - 10.0f);
			
			BallBulletScript ballBulletScript = ballBullet.GetComponent(typeof(BallBulletScript)) as BallBulletScript;
			ballBulletScript.SetBulletType((int)EnumBulletType.Ball);
			ballBulletScript.SetTargetCube(cubesScriptReflection[xCo2, yCo2]);
			
			GameEngine.GetInstance().FlyingBeansNum += 1;
		}
	}
}
