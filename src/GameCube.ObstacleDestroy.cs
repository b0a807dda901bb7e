using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// Peels one foam layer per hit: levels 6 to 2 step down by one type code, and only level 1
	/// removes the cube. Any other foam variant is left untouched.
	/// </summary>
	public void DestroyMeFoam()
	{
		if (!IsFoamCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		MusicManager.GetInstance().PlaySE(45, 100, 4);
		if (IsFoamCubeLevel6() || IsFoamCubeLevel5() || IsFoamCubeLevel4() || IsFoamCubeLevel3() || IsFoamCubeLevel2()) {
			// Relies on adjacent foam levels having consecutive type codes, so subtracting one
			// drops exactly one layer.
			SetCubeType(_type - 1);
		    GameEngine.GetInstance().PlayFoamDowngradeEffect(transform.position);
			return;
		}
		if (!IsFoamCubeLevel1()) {
			return;
		}
		// The board is notified before Destroy; Unity destroys the object at the end of the frame,
		// so _xCo, _yCo and transform.position below still read valid values.
		GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY);
		Destroy(this.gameObject);
		if (IsFoamCube1()) {
			// In gather stages the foam flies to the goal display as a bullet; otherwise it only
			// plays the break effect. The number passed (0 for the normal variant, 1 to 6
			// otherwise) picks the variant.
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 1);
			} else {
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 1);
			}
			
			return;
		}
		if (IsFoamCube2()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 2);
			} else {
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 2);
			}
			
			return;
		}
		if (IsFoamCube3()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 3);
			} else {
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 3);
			}
			
			return;
		}
		if (IsFoamCube4()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 4);
			} else {
				GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 4);
			}
			
			return;
		}
		if (IsFoamCube5()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 5);
			} else {
			    GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 5);
			}
			
			return;
		}
		if (IsFoamCube6()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 6);
			} else {
			    GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 6);
			}
			
			return;
		}
		if (IsFoamCubeNormal()) {
			if (StageManager.GetInstance().IsGatherFoam()) {
				GameEngine.GetInstance().BirthAFoamBulletRandom(_xCo, _yCo, transform.position, 0);
			} else {
			    GameEngine.GetInstance().PlayFoamDestroyEffect(transform.position, 0);
			}
			
		}
	}

	/// <summary>
	/// Two-stage foam: the first hit turns it into type 702, and the second hit removes it.
	/// </summary>
	public void DestroyMeFoamFix()
	{
		if (!IsFoamCubeFix()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		if (IsFoamCube_Fix_2()) {
			SetCubeType(702);
		    GameEngine.GetInstance().PlayFoamFixDowngradeEffect(transform.position);
			return;
		}
		if (!IsFoamCube_Fix_1()) {
			return;
		}
		GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY);
		Destroy(this.gameObject);
		if (StageManager.GetInstance().IsGatherFoamFix()) {
		    GameEngine.GetInstance().BirthAFoamFixBulletRandom(_xCo, _yCo, transform.position);
		} else {
		    GameEngine.GetInstance().PlayFoamFixDestroyEffect(transform.position);
		}
		
	}

	/// <summary>
	/// Spread ice over a musk is removed first and takes a whole hit, so the musk layers below are
	/// untouched that turn.
	/// </summary>
	public void DestroyMeMusk()
	{
		if (!IsMusked()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		if (IsMuskSpreadIce()) {
			MusicManager.GetInstance().PlaySE(52, 100, 4);
		    GameEngine.GetInstance().PlaySpreadIceBreakEffect(transform.position);
			DisableMuskSpreadIce();
			GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
			return;
		}
		PlayMuskDestroyEffect();
		MusicManager.GetInstance().PlaySE(45, 100, 4);
		// Layers step 3 to 2 to 1, then off. A DMusk drops straight to one layer and does not
		// clear in the same hit.
		if (IsMusk3()) {
			EnableMusk2();
		} else if (IsMusk2()) {
			EnableMusk1();
		} else if (IsMusk1()) {
			DisableMusk();
			GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
			// Only the final layer changes the musk count, so the goal display is refreshed only
			// there.
			GameTopBannerView.GetInstance().UpdateTargetObj();
		} else if (IsDMusk()) {
			EnableMusk1();
		}
	}

	public void DestroyMeCloudWall()
	{
		if (!IsCloudWallCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// The effect is parented to the cube to take its local offset and scale, then moved to the
		// cube's parent so it outlives the cube being destroyed.
		GameObject go = (GameObject)Instantiate(cloudDestroyPrefab);
		go.transform.parent = this.transform;
		go.transform.localPosition = new Vector3(0, 0, -30);
		go.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		go.transform.parent = transform.parent;
		
		MusicManager.GetInstance().PlaySE(45, 100, 4);
		// Cloud walls step down through type codes 97 and 96 before level 1 breaks.
		if (IsCloudWall3()) {
			SetCubeType(97);
			return;
		}
		if (IsCloudWall2()) {
			SetCubeType(96);
			return;
		}
		if (!IsCloudWall1()) {
			return;
		}
		GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Counts hits in a cycle of 1 to 3. Every third hit resets the counter and spreads mud to a
	/// random nearby cell.
	/// </summary>
	public void DestroyMeWasher()
	{
		if (!IsWasherCube()) {
			return;
		}
		_washerLevel++;
		if (_washerLevel > 3) {
			_washerLevel = 1;
			GameEngine.GetInstance().BirthMudRandom(_xCo, _yCo);
		}
	}

	/// <summary>
	/// Bowling is a 2x2 piece anchored at the bottom-left cell. The other cells redirect to the
	/// anchor: on a normal match through the board at the anchor's coordinates, otherwise straight
	/// to PanBaseCube.
	/// </summary>
	public void DestroyMeBowling(bool normalMatchFlag)
	{
		if (IsBowlingTopCube()) {
			if (normalMatchFlag) {
				GameEngine.GetInstance().GrowBowlingWithTarget(_xCo - 1, _yCo);
			} else {
			   this.PanBaseCube.DestroyMeBowling(normalMatchFlag);
		    }
			
			return;
		}
		if (IsBowlingRightCube()) {
			if (normalMatchFlag) {
			    GameEngine.GetInstance().GrowBowlingWithTarget(_xCo, _yCo - 1);
			} else {
			    this.PanBaseCube.DestroyMeBowling(normalMatchFlag);
			}
			
			return;
		}
		if (IsBowlingTopRightCube()) {
			if (normalMatchFlag) {
			    GameEngine.GetInstance().GrowBowlingWithTarget(_xCo - 1, _yCo - 1);
			} else {
			    this.PanBaseCube.DestroyMeBowling(normalMatchFlag);
			}
			
			return;
		}
		if (!IsBowlingCube()) {
			return;
		}
		// Caps the anchor at three hits per round, so one round of combos cannot smash the whole
		// pin.
		if (this.DestroyedTimesThisRound >= 3) {
			return;
		}
		DestroyedTimesThisRound += 1;
		_bowlingLevel++;
		if (_bowlingLevel <= 10) {
		    // Each hit drops one ball sprite; level n uses sprite n-2. For example level 2 drops
		    // sprite 0 and level 10 drops sprite 8, so _bowlingLevel is expected to start at 1.
		    GameEngine.GetInstance().PlayBowlingBallDropEffect(_bowlingBallSprites[_bowlingLevel - 2].transform.position);
		}
		
		_bowlingFrameIndex = 0;
		_bowlingShakeFlag = true;
		// Restarts the shake animation for this hit.
		_bowlingShakeGap = 2f;
		// On the hit after level 10, the piece breaks. The anchor is removed and then the three
		// other cells (right, up, and up-right) are cleared at once.
		if (_bowlingLevel > 10) {
		    GameEngine.GetInstance().PlayBowlingBreakEffect(_bowlingBallSprites[10 - 1].transform.position);
			GameEngine.GetInstance().BirthABowlingRandom(_xCo, _yCo, transform.position);
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
		    GameObject.Destroy(gameObject);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo);
			GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo + 1);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo + 1);
		}
	}

	/// <summary>
	/// Same 2x2 layout as bowling, but every hit on a non-anchor cell goes through the board and
	/// passes the pan's type.
	/// </summary>
	public void DestroyMePan(bool normalMatchFlag)
	{
		if (IsPanTopCube()) {
			GameEngine.GetInstance().GrowPanWithTarget(_xCo - 1, _yCo, this.PanBaseCube.GetPanOfCubeType());
			return;
		}
		if (IsPanRightCube()) {
			GameEngine.GetInstance().GrowPanWithTarget(_xCo, _yCo - 1, this.PanBaseCube.GetPanOfCubeType());
			return;
		}
		if (IsPanTopRightCube()) {
			GameEngine.GetInstance().GrowPanWithTarget(_xCo - 1, _yCo - 1, this.PanBaseCube.GetPanOfCubeType());
			return;
		}
		if (!IsPanCube()) {
			return;
		}
		_panLevel++;
		if (_panLevel <= 6) {
		    // Sprites are used from the top down: level 1 uses sprite 6 and level 6 uses sprite 1.
		    // The level minus one selects the drop variant.
		    GameEngine.GetInstance().PlayPanDropEffect(_panSprites[7 - _panLevel].transform.position, _panLevel - 1);
		}
		
		_panFrameIndex = 0;
		_panShakeFlag = true;
		_panShakeGap = 2f;
		// The seventh hit breaks the pan. It reuses sprite 0 for the last drop and then clears all
		// four cells.
		if (_panLevel > 6) {
		    GameEngine.GetInstance().PlayPanBreakEffect(_panSprites[1 - 1].transform.position);
			GameEngine.GetInstance().PlayPanDropEffect(_panSprites[1 - 1].transform.position, _panLevel - 1);
			GameEngine.GetInstance().BirthAPanRandom(_xCo, _yCo, transform.position);
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
			GameObject.Destroy(gameObject);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo);
			GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo + 1);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo + 1);
		}
	}

	/// <summary>
	/// Same 2x2 layout. A special hit on the anchor costs two levels and two attack steps instead
	/// of one.
	/// </summary>
	public void DestroyMeBear(bool normalMatchFlag)
	{
		if (IsBearTopCube()) {
			if (normalMatchFlag) {
				GameEngine.GetInstance().GrowBearWithTarget(_xCo - 1, _yCo);
			} else {
			    this.PanBaseCube.DestroyMeBear(normalMatchFlag);
		    }
			
			return;
		}
		if (IsBearRightCube()) {
			if (normalMatchFlag) {
			    GameEngine.GetInstance().GrowBearWithTarget(_xCo, _yCo - 1);
			} else {
			    this.PanBaseCube.DestroyMeBear(normalMatchFlag);
			}
			
			return;
		}
		if (IsBearTopRightCube()) {
			if (normalMatchFlag) {
			    GameEngine.GetInstance().GrowBearWithTarget(_xCo - 1, _yCo - 1);
			} else {
			    this.PanBaseCube.DestroyMeBear(normalMatchFlag);
			}
			
			return;
		}
		if (!IsBearCube()) {
			return;
		}
		_bearFrameIndex = 0;
		_bearShakeFlag = true;
		_bearShakeGap = 2f;
		GameEngine.GetInstance().PlayBearDropEffect(transform.position);
		_bearAttackCounter--;
		_bearLevel--;
		if (!normalMatchFlag) {
			_bearLevel--;
			_bearAttackCounter--;
		}
		// When the counter falls below zero the bear attacks, and the counter resets to 3, which
		// allows about four more normal hits until the next attack.
		if (_bearAttackCounter < 0) {
		    GameEngine.GetInstance().InvokeBearAttack(_xCo, _yCo);
			_bearAttackCounter = 3;
		}
		// The bear breaks once its level goes negative. Level 0 still takes one more normal hit.
		if (_bearLevel < 0) {
			GameEngine.GetInstance().BirthABearRandom(_xCo, _yCo, transform.position);
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
		    GameObject.Destroy(gameObject);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo);
			GameEngine.GetInstance().DestroyCubeIm(_xCo, _yCo + 1);
			GameEngine.GetInstance().DestroyCubeIm(_xCo + 1, _yCo + 1);
		}
	}

	/// <summary>
	/// The fifth hit releases eggs. The coroutine lowers the level back down as it spawns them.
	/// </summary>
	public void DestroyMeEggyPot()
	{
		if (!IsEggyPotCube()) {
			return;
		}
		_eggyPotLevel++;
		if (_eggyPotLevel > 4) {
		    StartCoroutine("MakeEggyCo");
		}
	}
	
	IEnumerator MakeEggyCo() {
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		// Runs with i = 4, 3, 2, spawning three eggs 0.1s apart and leaving the level at 1. The
		// 0.3s power window spans all three spawns.
		for (int i = 4; i > 1; i--) {
			yield return new WaitForSeconds(0.1f);
			_eggyPotLevel = i - 1;
			GameEngine.GetInstance().GrowOneEggyRandom(_xCo, _yCo);
		}
	}
	
	public void DestroyMeBallSpot()
	{
		if (!IsBallSpotCube()) {
			return;
		}
		_ballSpotLevel++;
		// The fourth hit starts the release. The coroutine resets the level to 1 after three
		// balls, so the next cycle again takes three hits.
		if (_ballSpotLevel > 3) {
		   StartCoroutine("MakeBallCo");
		}
	}
	
	IEnumerator MakeBallCo() {
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		for (int i = 4; i > 1; i--) {
			yield return new WaitForSeconds(0.1f);
			_ballSpotLevel = i - 1;
		    GameEngine.GetInstance().GrowOneBallRandom(_xCo, _yCo);
		}
	}

	public void DestroyMeSoap()
	{
		if (!IsSoapCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Soap is never removed here. Each hit only spreads bubbles around it.
		GameEngine.GetInstance().BirthPaoAround(_xCo, _yCo);
	}

	public void DestroyMeFlower()
	{
		if (!IsFlowerCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Types 36 and 37 each step down one stage on a hit. Only type 38 flies to the goal and is
		// removed.
		if (_type == 36) {
			StartFlowerRotate();
			ChangeCubeType(37);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
		    GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
		    return;
		}
		if (_type == 37) {
			StartFlowerRotate();
			ChangeCubeType(38);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
		    GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
		    return;
		}
		if (_type != 38) {
			GameTopBannerView.GetInstance().UpdateTargetObj();
			return;
		}
		GameObject gatherObj = (GameObject)Instantiate(GatherBulletPrefab);
		// Parented two levels up so the bullet is not destroyed with the cube's parent cell, and
		// placed slightly nearer the camera so it draws in front.
		gatherObj.transform.parent = transform.parent.parent;
		gatherObj.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f);
		gatherObj.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// Counts bullets still in flight so the engine can wait for them to land.
		GameEngine.GetInstance().FlyingGatherBulletNum += 1;
	    GameEngine.GetInstance().PlayFlowerDowngradeEffect(transform.position);
		Transform sprite = gatherObj.transform.Find("s");
		UISprite uiSprite = ((sprite.GetComponent(typeof(UISprite))) as UISprite);
		uiSprite.spriteName = "cubeFlower3";
		uiSprite.depth = 50;
		GatherBullet gb = null;
		// The bullet targets the first of the four goal slots whose gather type is 38. If no slot
		// matches, gb stays null and the bullet has no target.
		if (StageManager.GetInstance().GetGatherType(1) == 38) {
			gb = ((gatherObj.GetComponent(typeof(GatherBullet))) as GatherBullet);
			gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
			gb.cubeType = _type;
		} else if (StageManager.GetInstance().GetGatherType(2) == 38) {
			gb = ((gatherObj.GetComponent(typeof(GatherBullet))) as GatherBullet);
			gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
			gb.cubeType = _type;
		} else if (StageManager.GetInstance().GetGatherType(3) == 38) {
			gb = ((gatherObj.GetComponent(typeof(GatherBullet))) as GatherBullet);
			gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
			gb.cubeType = _type;
		} else if (StageManager.GetInstance().GetGatherType(4) == 38) {
			gb = ((gatherObj.GetComponent(typeof(GatherBullet))) as GatherBullet);
			gb.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
			gb.cubeType = _type;
		}
		GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
		Destroy(this.gameObject);
	}
	
	public void DestroyMeHoneyPot()
	{
		if (!IsHoneyPotCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Cycles 87, 88, 89, then back to 87. Honey spawns only when wrapping from 89, so it takes
		// one spawn per three hits.
		if (_type == 87) {
			ChangeCubeType(88);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 88) {
			ChangeCubeType(89);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 89) {
			ChangeCubeType(87);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			GameEngine.GetInstance().GrowHoneyRandom(_xCo, _yCo);
			return;
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	public void DestroyMeCandyBox()
	{
		if (!IsCandyBoxCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Cycles 717 to 720 and back. The wrap hit spawns three candies of a random kind from 1 to
		// 6 (Random.Range excludes its upper bound).
		if (_type == 717) {
			ChangeCubeType(718);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 718) {
			ChangeCubeType(719);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 719) {
			ChangeCubeType(720);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type != 720) {
			return;
		}
		ChangeCubeType(717);
		GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
		SniffSelectJump();
		GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, UnityEngine.Random.Range(1, 7));
	}

	public void DestroyMeCandyPot()
	{
		if (!IsCandyPotCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Levels 1 to 3 advance one type code per hit. Level 4 breaks the pot, and its variant (1
		// to 6) sets both the candy kind and the break effect.
		if (IsCandyPotCubeLevel1() || IsCandyPotCubeLevel2() || IsCandyPotCubeLevel3()) {
			ChangeCubeType(_type + 1);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (!IsCandyPotCubeLevel4()) {
			GameTopBannerView.GetInstance().UpdateTargetObj();
			return;
		}
		GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
	    if (IsCandyPotCube1()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 1);
	        GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 1);
	    }
	    if (IsCandyPotCube2()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 2);
	        GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 2);
	    }
	    if (IsCandyPotCube3()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 3);
		    GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 3);
	    }
	    if (IsCandyPotCube4()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 4);
	        GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 4);
	    }
	    if (IsCandyPotCube5()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 5);
	        GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 5);
	    }
	    if (IsCandyPotCube6()) {
			GameEngine.GetInstance().BirthCandyRandom(_xCo, _yCo, transform.position, 3, 6);
	        GameEngine.GetInstance().PlayCandyPotBreakEffect(transform.position, 6);
	    }
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Reports whether this windmill still needs the given piece type. Types 1 to 6 each map to
	/// the section of the same number, as in DestroyMeWindmill.
	/// </summary>
	public bool IsWindmillOfCubeType(int cType)
	{
		if (!IsWindmillCube()) {
			return false;
		}
		if (cType == 1 && !_windmillSec1Flag) {
			return true;
		}
		if (cType == 2 && !_windmillSec2Flag) {
			return true;
		}
		if (cType == 3 && !_windmillSec3Flag) {
			return true;
		}
		if (cType == 4) {
			if (!_windmillSec4Flag) {
				return true;
			}
		}
		// Matches DestroyMeWindmill, which fills section 5 for type 5 and section 6 for type 6.
		if (cType == 5 && !_windmillSec5Flag) {
			return true;
		}
		if (cType == 6) {
			if (!_windmillSec6Flag) {
				return true;
			}
		}
		return false;
	}

	public void DestroyMeWindmill(int cType)
	{
		if (!IsWindmillCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Each section fills once; repeat hits on a filled section change nothing except the
		// banner refresh.
		if (cType == 1 && !_windmillSec1Flag) {
			_windmillSec1Flag = true;
			_windmillSec1.alpha = 1f;
			_windmillRotateSpeed = 500f;
		}
		if (cType == 2 && !_windmillSec2Flag) {
			_windmillSec2Flag = true;
			_windmillSec2.alpha = 1f;
			_windmillRotateSpeed = 500f;
		}
		if (cType == 3 && !_windmillSec3Flag) {
			_windmillSec3Flag = true;
			_windmillSec3.alpha = 3f;
			_windmillRotateSpeed = 500f;
		}
		if (cType == 4 && !_windmillSec4Flag) {
			_windmillSec4Flag = true;
			_windmillSec4.alpha = 4f;
			_windmillRotateSpeed = 500f;
		}
		if (cType == 5 && !_windmillSec5Flag) {
			_windmillSec5Flag = true;
			_windmillSec5_1.alpha = 1f;
			_windmillSec5_2.alpha = 1f;
			_windmillRotateSpeed = 500f;
		}
		if (cType == 6 && !_windmillSec6Flag) {
			_windmillSec6Flag = true;
			_windmillSec6.alpha = 1f;
			_windmillRotateSpeed = 500f;
		}
		// The windmill breaks only when all six sections are filled.
		if (_windmillSec1Flag && _windmillSec2Flag && _windmillSec3Flag && _windmillSec4Flag && _windmillSec5Flag && _windmillSec6Flag) {
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _lastCOX, _lastCOY, false);
			GameEngine.GetInstance().BirthAWindmillRandom(_xCo, _yCo, transform.position, 6);
			Destroy(this.gameObject);
			return;
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	/// <summary>
	/// Hats are never removed here; each hit spawns one hat of the cube's variant.
	/// </summary>
	public void DestroyMeHat()
	{
		if (!IsHatCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		if (IsHatCube1()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 1);
		}
		if (IsHatCube2()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 2);
		}
	    if (IsHatCube3()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 3);
	    }
	    if (IsHatCube4()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 4);
	    }
	    if (IsHatCube5()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 5);
	    }
	    if (IsHatCube6()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 6);
	    }
	    if (IsHatCubeNormal()) {
			GameEngine.GetInstance().BirthAHatRandom(_xCo, _yCo, transform.position, 0);
	    }
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	public void DestroyMePumpkin()
	{
		if (!IsPumpkinCube()) {
			return;
		}
		if (CheckChainDestroy()) {
			return;
		}
		// Types 60 to 63 advance one per hit. At 63, the coroutine spawns pumpkins and then resets
		// the type to 61, not 60.
		if (_type == 60) {
			ChangeCubeType(61);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 61) {
			ChangeCubeType(62);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 62) {
			ChangeCubeType(63);
		    GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
			return;
		}
		if (_type == 63) {
		    	// Returns before the banner refresh, so the refresh does not happen on this hit.
		    	StartCoroutine("GrowPumpkinCo");
		    	return;
		    }
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}
	
	IEnumerator  GrowPumpkinCo() {
		GameEngine.GetInstance().StartPowerLastForSeconds(0.3f);
		// Spawns three pumpkins 0.1s apart inside a 0.3s power window. The type changes only after
		// the last spawn, so further hits during the window still see type 63.
		for (int i = 4; i > 1; i--) {
			yield return new WaitForSeconds(0.1f);
			SniffSelectJump();
			GameEngine.GetInstance().GrowOnePumpkingRandom(_xCo, _yCo);
		}
		ChangeCubeType(61);
		GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
	}

	public int EggBulletNum {
		get {
			return _eggBulletNum;
		}
		set {
			_eggBulletNum = value;
		}
	}
}
