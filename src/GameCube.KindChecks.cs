using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// This is close to IsNonDraggableCube, but it also includes ball and diamond tiles, so the two
	/// sets are not interchangeable.
	/// </summary>
	public bool IsNonDraggingCube()
	{
		return this.IsBugCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPigCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsChained() || this.IsMusked() || this.IsDiamondCube() || this.IsTrappedInMudCube();
	}

	/// <summary>
	/// Chained and diamond tiles are absent here, so those can still be clicked even though they
	/// cannot be dragged.
	/// </summary>
	public bool IsNonClickableCube()
	{
		return this.IsBugCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsPigCube() || this.IsMusked() || this.IsMushroomCube() || this.IsFoamCube() || this.IsTrappedInMudCube() || this.IsFoamCubeFix() || this.IsCloudWallCube();
	}

	/// <summary>
	/// Ball and diamond tiles are absent, unlike IsNonDraggingCube.
	/// </summary>
	public bool IsNonDraggableCube()
	{
		return this.IsBugCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsPigCube() || this.IsChained() || this.IsMusked() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsTrappedInMudCube();
	}

	/// <summary>
	/// Besides the obstacle kinds, this also rejects power, egg and bomb tiles, type code 6, and
	/// any Trapped tile, whatever the trap type.
	/// </summary>
	public bool IsNonBugCanDuplicateCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsDiamondCube() || this.IsChained() || this.IsEggCube() || this.IsMusked() || this.IsBombCube() || this._type == 6 || this.Trapped;
	}

	/// <summary>
	/// Same set as IsNonBugCanDuplicateCube, except that bug tiles and chained tiles are left out.
	/// </summary>
	public bool IsNonSpreadIceCanSpreadCube()
	{
		return this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsDiamondCube() || this.IsEggCube() || this.IsMusked() || this.IsBombCube() || this._type == 6 || this.Trapped;
	}

	/// <summary>
	/// Musked tiles are left out here, while chained and trapped tiles are rejected.
	/// </summary>
	public bool IsNonMuskCanMoveCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsDiamondCube() || this.IsEggCube() || this.IsBombCube() || this.IsChained() || this.Trapped;
	}

	/// <summary>
	/// Adds type codes 6 and 7 and PiggyTarget on top of the move rules, so a tile that is already
	/// a piggy target is not picked again.
	/// </summary>
	public bool IsNonPiggyCanMoveCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsDiamondCube() || this.GetCubeType() == 7 || this.GetCubeType() == 6 || this.IsEggCube() || this.IsBombCube() || this.IsChained() || this.PiggyTarget || this.Trapped;
	}

	/// <summary>
	/// Only diamond and windmill tiles qualify. IsNonBoosterCanUse returns the same set, so a
	/// change to one probably belongs in the other too.
	/// </summary>
	public bool IsNonBoosterCanDestroy()
	{
		return this.IsDiamondCube() || this.IsWindmillCube() || this.IsDiamondCube();
	}

	public bool IsNonBoosterCanUse()
	{
		return this.IsDiamondCube() || this.IsWindmillCube() || this.IsDiamondCube();
	}

	/// <summary>
	/// Only fixed foam (702..713) is covered. Other foam codes are not included.
	/// </summary>
	public bool IsNonRocketPowerObstacle()
	{
		return this.IsFoamCubeFix();
	}

	/// <summary>
	/// Includes type code 7 but not 6, unlike the boss and normal target rules.
	/// </summary>
	public bool IsNonCanChangeToMushroom()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsDiamondCube() || this.GetCubeType() == 7 || this.IsEggCube() || this.IsBombCube() || this.IsChained() || this.IsMusked() || this.Trapped;
	}

	/// <summary>
	/// Power, enemy, egg, bomb, diamond and chained tiles are absent, so they stay valid targets
	/// here.
	/// </summary>
	public bool IsNonNormalCubeWithTarget()
	{
		return this.IsBugCube() || this.IsPigCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsTrappedInMudCube();
	}

	public bool IsNonNormalMuskCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.GetCubeType() == 7 || this.IsDiamondCube() || this.IsEggCube() || this.IsBombCube() || this.IsMusked() || this.Trapped;
	}

	/// <summary>
	/// This is the widest target rule: it adds chained tiles on top of IsNonNormalTargetCube.
	/// </summary>
	public bool IsNonBossTargetCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.GetCubeType() == 7 || this.GetCubeType() == 6 || this.IsDiamondCube() || this.IsEggCube() || this.IsChained() || this.IsBombCube() || this.IsMusked() || this.Trapped;
	}

	/// <summary>
	/// Chained tiles are absent here, though they appear in IsNonBossTargetCube.
	/// </summary>
	public bool IsNonNormalTargetCube()
	{
		return this.IsBugCube() || this.IsPowerCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsEnemyCube() || this.IsPiggyCube() || this.IsEggyCube() || this.IsUFOCube() || this.IsBallCube() || this.IsPigCube() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.GetCubeType() == 7 || this.GetCubeType() == 6 || this.IsDiamondCube() || this.IsEggCube() || this.IsBombCube() || this.IsMusked() || this.Trapped;
	}

	/// <summary>
	/// Only fixed obstacle kinds are listed. Bug, pig, foam, mushroom and cloud wall tiles can
	/// still be mud targets.
	/// </summary>
	public bool IsNonMudTargetCube()
	{
		return this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsHoneyPotCube();
	}

	/// <summary>
	/// This set is exactly the union of IsFixedCubeAndCanNotDestroy and IsFixedCubeAndCanDestroy,
	/// and those two sets share no member. Adding a tile kind here means adding it to exactly one
	/// of them.
	/// </summary>
	public bool IsFixedCube()
	{
		return this.IsBugCube() || this.IsFlowerCube() || this.IsWasherCube() || this.IsEggyPotCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsBallSpotCube() || this.IsSoapCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsHatCube() || this.IsPigCube() || this.IsChained() || this.IsMusked() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsTrappedInMudCube();
	}

	/// <summary>
	/// This set must stay disjoint from IsFixedCubeAndCanDestroy, and both together must stay equal
	/// to IsFixedCube.
	/// </summary>
	public bool IsFixedCubeAndCanNotDestroy()
	{
		return this.IsWasherCube() || this.IsEggyPotCube() || this.IsBallSpotCube() || this.IsPumpkinCube() || this.IsHoneyPotCube() || this.IsCandyBoxCube() || this.IsHatCube();
	}

	public bool IsFixedCubeAndCanDestroy()
	{
		return this.IsBugCube() || this.IsFlowerCube() || this.IsBowlingCubeAll() || this.IsPanCubeAll() || this.IsBearCubeAll() || this.IsSoapCube() || this.IsCandyPotCube() || this.IsWindmillCube() || this.IsPigCube() || this.IsChained() || this.IsMusked() || this.IsMushroomCube() || this.IsFoamCube() || this.IsFoamCubeFix() || this.IsCloudWallCube() || this.IsTrappedInMudCube();
	}

	/// <summary>
	/// Both conditions are required: a trapped tile with any other _trappedType is not mud-trapped.
	/// IsNonDuplicate and the other rules test the wider Trapped instead.
	/// </summary>
	public bool IsTrappedInMudCube()
	{
		return this._trapped && this._trappedType == 2;
	}

	public bool IsBugCube()
	{
		return this._type == 27;
	}

	public bool IsMushroom1()
	{
		return this._type == 8;
	}

	public bool IsMushroom2()
	{
		return this._type == 9;
	}

	public bool IsMushroom3()
	{
		return this._type == 10;
	}

	public bool IsMushroom4()
	{
		return this._type == 11;
	}

	public bool IsMushroom5()
	{
		return this._type == 12;
	}

	/// <summary>
	/// Covers codes 8..12, the same values as IsMushroom1..5.
	/// </summary>
	public bool IsMushroomCube()
	{
		return this._type == 8 || this._type == 9 || this._type == 10 || this._type == 11 || this._type == 12;
	}

	/// <summary>
	/// Covers the coloured hats 753..758 and the normal hat 788.
	/// </summary>
	public bool IsHatCube()
	{
		return this._type == 753 || this._type == 754 || this._type == 755 || this._type == 756 || this._type == 757 || this._type == 758 || this._type == 788;
	}

	/// <summary>
	/// Code 788 (the normal hat) matches every targetType, even values outside 1..6. The coloured
	/// hats 753..758 match only their own index 1..6.
	/// </summary>
	public bool IsHatOfCubeType(int targetType)
	{
		if (this.IsHatCubeNormal())
		{
			return true;
		}
		if (targetType == 1 && this.IsHatCube1())
		{
			return true;
		}
		if (targetType == 2 && this.IsHatCube2())
		{
			return true;
		}
		if (targetType == 3 && this.IsHatCube3())
		{
			return true;
		}
		if (targetType == 4 && this.IsHatCube4())
		{
			return true;
		}
		if (targetType == 5 && this.IsHatCube5())
		{
			return true;
		}
		return targetType == 6 && this.IsHatCube6();
	}

	public bool IsHatCubeNormal()
	{
		return this._type == 788;
	}

	public bool IsHatCube1()
	{
		return this._type == 753;
	}

	public bool IsHatCube2()
	{
		return this._type == 754;
	}

	public bool IsHatCube3()
	{
		return this._type == 755;
	}

	public bool IsHatCube4()
	{
		return this._type == 756;
	}

	public bool IsHatCube5()
	{
		return this._type == 757;
	}

	public bool IsHatCube6()
	{
		return this._type == 758;
	}

	/// <summary>
	/// Unlike hats and foam, candy pots have no wildcard variant. A targetType outside 1..6 always
	/// gives false.
	/// </summary>
	public bool IsCandyPotOfCubeType(int targetType)
	{
		return (targetType == 1 && this.IsCandyPotCube1()) || (targetType == 2 && this.IsCandyPotCube2()) || (targetType == 3 && this.IsCandyPotCube3()) || (targetType == 4 && this.IsCandyPotCube4()) || (targetType == 5 && this.IsCandyPotCube5()) || (targetType == 6 && this.IsCandyPotCube6());
	}

	/// <summary>
	/// Normal foam (780..785) matches any targetType. Coloured foam matches only its own colour
	/// index 1..6. Fixed foam (702..713) never matches.
	/// </summary>
	public bool IsFoamOfCubeType(int targetType)
	{
		return this.IsFoamCubeNormal() || (targetType == 1 && this.IsFoamCube1()) || (targetType == 2 && this.IsFoamCube2()) || (targetType == 3 && this.IsFoamCube3()) || (targetType == 4 && this.IsFoamCube4()) || (targetType == 5 && this.IsFoamCube5()) || (targetType == 6 && this.IsFoamCube6());
	}

	/// <summary>
	/// Maps the pan level to a colour index, and the order is not straight: level 6→1, 5→6, 4→2,
	/// 3→3, 2→4, 1→5. A non-pan tile, or a level outside 1..6, returns 1, so a caller cannot tell
	/// those cases apart from a level-6 pan.
	/// </summary>
	public int GetPanOfCubeType()
	{
		int result = 1;
		if (!this.IsPanCubeAll())
		{
			return result;
		}
		if (this._panLevel == 6)
		{
			result = 1;
		}
		if (this._panLevel == 5)
		{
			result = 6;
		}
		if (this._panLevel == 4)
		{
			result = 2;
		}
		if (this._panLevel == 3)
		{
			result = 3;
		}
		if (this._panLevel == 2)
		{
			result = 4;
		}
		if (this._panLevel == 1)
		{
			result = 5;
		}
		return result;
	}

	/// <summary>
	/// Uses the same level-to-index pairing as GetPanOfCubeType, so the two must change together.
	/// Example: _panLevel 5 matches targetType 6 only. A non-pan tile, or a targetType outside
	/// 1..6, gives false.
	/// </summary>
	public bool IsPanOfCubeType(int targetType)
	{
		bool result = false;
		if (!this.IsPanCubeAll())
		{
			return result;
		}
		if (targetType == 1)
		{
			if (this._panLevel == 6)
			{
				result = true;
			}
		}
		else if (targetType == 6)
		{
			if (this._panLevel == 5)
			{
				result = true;
			}
		}
		else if (targetType == 2)
		{
			if (this._panLevel == 4)
			{
				result = true;
			}
		}
		else if (targetType == 3)
		{
			if (this._panLevel == 3)
			{
				result = true;
			}
		}
		else if (targetType == 4)
		{
			if (this._panLevel == 2)
			{
				result = true;
			}
		}
		else if (targetType == 5 && this._panLevel == 1)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Coloured foam codes follow 666 + 6*(colour-1) + (level-1). Example: 680 = 666 + 12 + 2,
	/// which is colour 3, level 3. Codes 780..785 are the normal foam at levels 1..6. The fixed
	/// foam codes 702..713 are checked by IsFoamCubeFix and are not included here.
	/// </summary>
	public bool IsFoamCube()
	{
		return this._type == 666 || this._type == 667 || this._type == 668 || this._type == 669 || this._type == 670 || this._type == 671 || this._type == 672 || this._type == 673 || this._type == 674 || this._type == 675 || this._type == 676 || this._type == 677 || this._type == 678 || this._type == 679 || this._type == 680 || this._type == 681 || this._type == 682 || this._type == 683 || this._type == 684 || this._type == 685 || this._type == 686 || this._type == 687 || this._type == 688 || this._type == 689 || this._type == 690 || this._type == 691 || this._type == 692 || this._type == 693 || this._type == 694 || this._type == 695 || this._type == 696 || this._type == 697 || this._type == 698 || this._type == 699 || this._type == 700 || this._type == 701 || this._type == 780 || this._type == 781 || this._type == 782 || this._type == 783 || this._type == 784 || this._type == 785;
	}

	/// <summary>
	/// Each level check takes one code from every colour block (a step of 6) plus the matching
	/// normal code, so level N is 666+(N-1), 672+(N-1), … and 780+(N-1).
	/// </summary>
	public bool IsFoamCubeLevel1()
	{
		return this._type == 666 || this._type == 672 || this._type == 678 || this._type == 684 || this._type == 690 || this._type == 696 || this._type == 780;
	}

	public bool IsFoamCubeLevel2()
	{
		return this._type == 667 || this._type == 673 || this._type == 679 || this._type == 685 || this._type == 691 || this._type == 697 || this._type == 781;
	}

	public bool IsFoamCubeLevel3()
	{
		return this._type == 668 || this._type == 674 || this._type == 680 || this._type == 686 || this._type == 692 || this._type == 698 || this._type == 782;
	}

	public bool IsFoamCubeLevel4()
	{
		return this._type == 669 || this._type == 675 || this._type == 681 || this._type == 687 || this._type == 693 || this._type == 699 || this._type == 783;
	}

	public bool IsFoamCubeLevel5()
	{
		return this._type == 670 || this._type == 676 || this._type == 682 || this._type == 688 || this._type == 694 || this._type == 700 || this._type == 784;
	}

	public bool IsFoamCubeLevel6()
	{
		return this._type == 671 || this._type == 677 || this._type == 683 || this._type == 689 || this._type == 695 || this._type == 701 || this._type == 785;
	}

	public bool IsFoamCubeNormal()
	{
		return this._type == 780 || this._type == 781 || this._type == 782 || this._type == 783 || this._type == 784 || this._type == 785;
	}

	public bool IsFoamCube1()
	{
		return this._type == 666 || this._type == 667 || this._type == 668 || this._type == 669 || this._type == 670 || this._type == 671;
	}

	public bool IsFoamCube2()
	{
		return this._type == 672 || this._type == 673 || this._type == 674 || this._type == 675 || this._type == 676 || this._type == 677;
	}

	public bool IsFoamCube3()
	{
		return this._type == 678 || this._type == 679 || this._type == 680 || this._type == 681 || this._type == 682 || this._type == 683;
	}

	public bool IsFoamCube4()
	{
		return this._type == 684 || this._type == 685 || this._type == 686 || this._type == 687 || this._type == 688 || this._type == 689;
	}

	public bool IsFoamCube5()
	{
		return this._type == 690 || this._type == 691 || this._type == 692 || this._type == 693 || this._type == 694 || this._type == 695;
	}

	public bool IsFoamCube6()
	{
		return this._type == 696 || this._type == 697 || this._type == 698 || this._type == 699 || this._type == 700 || this._type == 701;
	}

	/// <summary>
	/// Fixed foam is a separate range from IsFoamCube. Lists that should cover both must call both
	/// methods, as the rules above do.
	/// </summary>
	public bool IsFoamCubeFix()
	{
		return this._type == 702 || this._type == 703 || this._type == 704 || this._type == 705 || this._type == 706 || this._type == 707 || this._type == 708 || this._type == 709 || this._type == 710 || this._type == 711 || this._type == 712 || this._type == 713;
	}

	public bool IsFoamCube_normal_1()
	{
		return this._type == 780;
	}

	public bool IsFoamCube_normal_2()
	{
		return this._type == 781;
	}

	public bool IsFoamCube_normal_3()
	{
		return this._type == 782;
	}

	public bool IsFoamCube_normal_4()
	{
		return this._type == 783;
	}

	public bool IsFoamCube_normal_5()
	{
		return this._type == 784;
	}

	public bool IsFoamCube_normal_6()
	{
		return this._type == 785;
	}

	public bool IsFoamCube_1_1()
	{
		return this._type == 666;
	}

	public bool IsFoamCube_1_2()
	{
		return this._type == 667;
	}

	public bool IsFoamCube_1_3()
	{
		return this._type == 668;
	}

	public bool IsFoamCube_1_4()
	{
		return this._type == 669;
	}

	public bool IsFoamCube_1_5()
	{
		return this._type == 670;
	}

	public bool IsFoamCube_1_6()
	{
		return this._type == 671;
	}

	public bool IsFoamCube_2_1()
	{
		return this._type == 672;
	}

	public bool IsFoamCube_2_2()
	{
		return this._type == 673;
	}

	public bool IsFoamCube_2_3()
	{
		return this._type == 674;
	}

	public bool IsFoamCube_2_4()
	{
		return this._type == 675;
	}

	public bool IsFoamCube_2_5()
	{
		return this._type == 676;
	}

	public bool IsFoamCube_2_6()
	{
		return this._type == 677;
	}

	public bool IsFoamCube_3_1()
	{
		return this._type == 678;
	}

	public bool IsFoamCube_3_2()
	{
		return this._type == 679;
	}

	public bool IsFoamCube_3_3()
	{
		return this._type == 680;
	}

	public bool IsFoamCube_3_4()
	{
		return this._type == 681;
	}

	public bool IsFoamCube_3_5()
	{
		return this._type == 682;
	}

	public bool IsFoamCube_3_6()
	{
		return this._type == 683;
	}

	public bool IsFoamCube_4_1()
	{
		return this._type == 684;
	}

	public bool IsFoamCube_4_2()
	{
		return this._type == 685;
	}

	public bool IsFoamCube_4_3()
	{
		return this._type == 686;
	}

	public bool IsFoamCube_4_4()
	{
		return this._type == 687;
	}

	public bool IsFoamCube_4_5()
	{
		return this._type == 688;
	}

	public bool IsFoamCube_4_6()
	{
		return this._type == 689;
	}

	public bool IsFoamCube_5_1()
	{
		return this._type == 690;
	}

	public bool IsFoamCube_5_2()
	{
		return this._type == 691;
	}

	public bool IsFoamCube_5_3()
	{
		return this._type == 692;
	}

	public bool IsFoamCube_5_4()
	{
		return this._type == 693;
	}

	public bool IsFoamCube_5_5()
	{
		return this._type == 694;
	}

	public bool IsFoamCube_5_6()
	{
		return this._type == 695;
	}

	public bool IsFoamCube_6_1()
	{
		return this._type == 696;
	}

	public bool IsFoamCube_6_2()
	{
		return this._type == 697;
	}

	public bool IsFoamCube_6_3()
	{
		return this._type == 698;
	}

	public bool IsFoamCube_6_4()
	{
		return this._type == 699;
	}

	public bool IsFoamCube_6_5()
	{
		return this._type == 700;
	}

	public bool IsFoamCube_6_6()
	{
		return this._type == 701;
	}

	public bool IsFoamCube_Fix_1()
	{
		return this._type == 702;
	}

	public bool IsFoamCube_Fix_2()
	{
		return this._type == 703;
	}

	public bool IsFoamCube_Fix_3()
	{
		return this._type == 704;
	}

	public bool IsFoamCube_Fix_4()
	{
		return this._type == 705;
	}

	public bool IsFoamCube_Fix_5()
	{
		return this._type == 706;
	}

	public bool IsFoamCube_Fix_6()
	{
		return this._type == 707;
	}

	public bool IsFoamCube_Fix2_1()
	{
		return this._type == 708;
	}

	public bool IsFoamCube_Fix2_2()
	{
		return this._type == 709;
	}

	public bool IsFoamCube_Fix2_3()
	{
		return this._type == 710;
	}

	public bool IsFoamCube_Fix2_4()
	{
		return this._type == 711;
	}

	public bool IsFoamCube_Fix2_5()
	{
		return this._type == 712;
	}

	public bool IsFoamCube_Fix2_6()
	{
		return this._type == 713;
	}

	public bool IsBombCube()
	{
		// Bomb codes step by 25 (111, 136, 161, 186). These are the same four codes as
		// IsBomb1/2/3/5Cube.
		return this._type == 111 || this._type == 136 || this._type == 161 || this._type == 186;
	}

	/// <summary>
	/// The four codes name the base, top, right and top-right cells of one bowling piece. Pan
	/// (769..772) and bear (773..776) use the same scheme, but their right and top-right codes are
	/// in a different order.
	/// </summary>
	public bool IsBowlingCubeAll()
	{
		return this._type == 765 || this._type == 767 || this._type == 766 || this._type == 768;
	}

	public bool IsBowlingCube()
	{
		return this._type == 765;
	}

	public bool IsBowlingTopCube()
	{
		return this._type == 767;
	}

	public bool IsBowlingRightCube()
	{
		return this._type == 766;
	}

	public bool IsBowlingTopRightCube()
	{
		return this._type == 768;
	}

	public bool IsPanCubeAll()
	{
		// Here 771 is the top-right cell and 772 is the right cell, the reverse of the bowling and
		// bear ordering.
		return this._type == 769 || this._type == 770 || this._type == 772 || this._type == 771;
	}

	public bool IsPanCube()
	{
		return this._type == 769;
	}

	public bool IsPanTopCube()
	{
		return this._type == 770;
	}

	public bool IsPanRightCube()
	{
		return this._type == 772;
	}

	public bool IsPanTopRightCube()
	{
		return this._type == 771;
	}

	public bool IsBearCubeAll()
	{
		return this._type == 773 || this._type == 775 || this._type == 774 || this._type == 776;
	}

	public bool IsBearCube()
	{
		return this._type == 773;
	}

	public bool IsBearTopCube()
	{
		return this._type == 775;
	}

	public bool IsBearRightCube()
	{
		return this._type == 774;
	}

	public bool IsBearTopRightCube()
	{
		return this._type == 776;
	}

	public bool IsBomb1Cube()
	{
		return this._type == 111;
	}

	public bool IsBomb2Cube()
	{
		return this._type == 136;
	}

	public bool IsBomb3Cube()
	{
		return this._type == 161;
	}

	public bool IsBomb5Cube()
	{
		return this._type == 186;
	}

	/// <summary>
	/// Only the indices 1, 2, 3 and 5 can match. Code 186 pairs with 5, so targetType 4 is never
	/// true.
	/// </summary>
	public bool IsBombOfCubeType(int targetType)
	{
		return (this._type == 111 && targetType == 1) || (this._type == 136 && targetType == 2) || (this._type == 161 && targetType == 3) || (this._type == 186 && targetType == 5);
	}

	public bool IsCloudWall1()
	{
		return this._type == 96;
	}

	public bool IsCloudWall2()
	{
		return this._type == 97;
	}

	public bool IsCloudWall3()
	{
		return this._type == 98;
	}

	public bool IsCloudWallCube()
	{
		// Covers codes 96..98, the same values as IsCloudWall1..3.
		return this._type == 96 || this._type == 97 || this._type == 98;
	}

	public bool IsPigCube()
	{
		return this._type == 65;
	}

	public bool IsWasherCube()
	{
		return this._type == 714;
	}

	public bool IsSoapCube()
	{
		return this._type == 715;
	}

	public bool IsFlowerCube()
	{
		return this._type == 36 || this._type == 37 || this._type == 38;
	}

	public bool IsPumpkinCube()
	{
		return this._type == 60 || this._type == 61 || this._type == 62 || this._type == 63;
	}

	public bool IsHoneyPotCube()
	{
		return this._type == 87 || this._type == 88 || this._type == 89;
	}

	public bool IsCandyBoxCube()
	{
		return this._type == 717 || this._type == 718 || this._type == 719 || this._type == 720;
	}

	/// <summary>
	/// Candy pot codes follow 721 + 4*(colour-1) + (level-1), so there are 4 levels for each of 6
	/// colours. Example: 731 = 721 + 8 + 2, which is colour 3, level 3.
	/// </summary>
	public bool IsCandyPotCubeLevel1()
	{
		return this._type == 721 || this._type == 725 || this._type == 729 || this._type == 733 || this._type == 737 || this._type == 741;
	}

	public bool IsCandyPotCubeLevel2()
	{
		return this._type == 722 || this._type == 726 || this._type == 730 || this._type == 734 || this._type == 738 || this._type == 742;
	}

	public bool IsCandyPotCubeLevel3()
	{
		return this._type == 723 || this._type == 727 || this._type == 731 || this._type == 735 || this._type == 739 || this._type == 743;
	}

	public bool IsCandyPotCubeLevel4()
	{
		return this._type == 724 || this._type == 728 || this._type == 732 || this._type == 736 || this._type == 740 || this._type == 744;
	}

	public bool IsCandyPotCube1()
	{
		return this._type == 721 || this._type == 722 || this._type == 723 || this._type == 724;
	}

	public bool IsCandyPotCube2()
	{
		return this._type == 725 || this._type == 726 || this._type == 727 || this._type == 728;
	}

	public bool IsCandyPotCube3()
	{
		return this._type == 729 || this._type == 730 || this._type == 731 || this._type == 732;
	}

	public bool IsCandyPotCube4()
	{
		return this._type == 733 || this._type == 734 || this._type == 735 || this._type == 736;
	}

	public bool IsCandyPotCube5()
	{
		return this._type == 737 || this._type == 738 || this._type == 739 || this._type == 740;
	}

	public bool IsCandyPotCube6()
	{
		return this._type == 741 || this._type == 742 || this._type == 743 || this._type == 744;
	}

	/// <summary>
	/// Covers the whole range 721..744, which is the union of IsCandyPotCube1..6.
	/// </summary>
	public bool IsCandyPotCube()
	{
		return this._type == 721 || this._type == 722 || this._type == 723 || this._type == 724 || this._type == 725 || this._type == 726 || this._type == 727 || this._type == 728 || this._type == 729 || this._type == 730 || this._type == 731 || this._type == 732 || this._type == 733 || this._type == 734 || this._type == 735 || this._type == 736 || this._type == 737 || this._type == 738 || this._type == 739 || this._type == 740 || this._type == 741 || this._type == 742 || this._type == 743 || this._type == 744;
	}

	public bool IsEggCube()
	{
		return this._type == 32 || this._type == 33 || this._type == 34 || this._type == 35;
	}
}
