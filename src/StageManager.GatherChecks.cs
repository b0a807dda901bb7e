using UnityEngine;

public partial class StageManager
{
	public void AddGatherTypeN(int type, int N)
	{
		// Boss hits are counted only in boss mode and only for the three boss cube types. This
		// block has no else, so a boss cube that is also a gather type still counts toward the
		// gather slots below.
		if (this.StageMode == StageManager.STAGE_MODE_BOSS && (type == this._bossCubeType1 || type == this._bossCubeType2 || type == this._bossCubeType3))
		{
			// Life percent is read before and after the increment so that a threshold is reported
			// only on the call that crosses it, not on every later hit below it.
			int bossLifePercent = this.GetBossLifePercent();
			this._bossCubeNum += N;
			int bossLifePercent2 = this.GetBossLifePercent();
			// The chain runs from the highest threshold down and shows at most one reaction per
			// call. With a large N that drops life from 70 to 10, only the angry reaction plays;
			// the 20 and 0 crossings are not shown.
			if (bossLifePercent > 60 && bossLifePercent2 <= 60)
			{
				BossManager.GetInstance().ShowBossAngry();
			}
			else if (bossLifePercent > 20 && bossLifePercent2 <= 20)
			{
				BossManager.GetInstance().ShowBossYun();
			}
			else if (bossLifePercent > 0 && bossLifePercent2 <= 0)
			{
				BossManager.GetInstance().ShowBossDie();
			}
			else
			{
				// The plain hit and the banner hit effect play only when no threshold was crossed
				// on this call.
				BossManager.GetInstance().ShowBossHitted();
				GameTopBannerView.GetInstance().ShowBossHitEffect();
			}
		}
		// These are separate ifs, not else-ifs. A type that appears in more than one slot adds N
		// to each matching counter and plays each effect.
		if (type == GameEngine.GetInstance().GetGatherType(1))
		{
			// N is added without clamping, so a counter can go past its target. Unfinished checks
			// elsewhere use a strict less-than, so any count at or above the target counts as
			// done.
			this._gatherNum1 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(1);
		}
		if (type == GameEngine.GetInstance().GetGatherType(2))
		{
			this._gatherNum2 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(2);
		}
		if (type == GameEngine.GetInstance().GetGatherType(3))
		{
			this._gatherNum3 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(3);
		}
		if (type == GameEngine.GetInstance().GetGatherType(4))
		{
			this._gatherNum4 += N;
			GameTopBannerView.GetInstance().ShowGatherEffect(4);
		}
		// Victory is checked before loss, and loss is checked only when the win condition is not
		// met. A move that both completes the goals and triggers the lose condition is treated as
		// a win.
		if (this.CheckVictory())
		{
			GameEngine.GetInstance().GameVictoryPending();
		}
		else if (this.CheckLose())
		{
			GameEngine.GetInstance().GameLosePending();
		}
		// The banner, stars and score refresh after the pending win or lose is set, so they also
		// show the final counts on the move that ends the level.
		GameTopBannerView.GetInstance().UpdateTargetObj();
		GameTopBannerView.GetInstance().UpdateStars(0);
		GameView.GetInstance().UpdateScoreTo(this.CaculateScores());
	}

	/// <summary>
	/// Single-step version of AddGatherTypeN without the boss logic or gather effects. It follows
	/// the same counting, win-before-lose order and refresh sequence, so changes to one usually
	/// belong in both.
	/// </summary>
	public void AddGatherType(int type)
	{
		// Slot types here come from GameEngine, while the IsGather queries below read them from
		// StageData. Both sources must agree for counting and queries to match.
		if (type == GameEngine.GetInstance().GetGatherType(1))
		{
			this._gatherNum1++;
		}
		if (type == GameEngine.GetInstance().GetGatherType(2))
		{
			this._gatherNum2++;
		}
		if (type == GameEngine.GetInstance().GetGatherType(3))
		{
			this._gatherNum3++;
		}
		if (type == GameEngine.GetInstance().GetGatherType(4))
		{
			this._gatherNum4++;
		}
		if (this.CheckVictory())
		{
			GameEngine.GetInstance().GameVictoryPending();
		}
		else if (this.CheckLose())
		{
			GameEngine.GetInstance().GameLosePending();
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
		GameTopBannerView.GetInstance().UpdateStars(0);
		GameView.GetInstance().UpdateScoreTo(this.CaculateScores());
	}

	public bool IsGatherChain()
	{
		// True if any of the four goal slots uses this type code, whether or not that goal is
		// already met.
		return StageData.GetInstance().GetGatherType(1) == 606 || StageData.GetInstance().GetGatherType(2) == 606 || StageData.GetInstance().GetGatherType(3) == 606 || StageData.GetInstance().GetGatherType(4) == 606;
	}

	public bool IsGatherMud()
	{
		return StageData.GetInstance().GetGatherType(1) == 18 || StageData.GetInstance().GetGatherType(2) == 18 || StageData.GetInstance().GetGatherType(3) == 18 || StageData.GetInstance().GetGatherType(4) == 18;
	}

	public bool IsGatherPao()
	{
		return StageData.GetInstance().GetGatherType(1) == 789 || StageData.GetInstance().GetGatherType(2) == 789 || StageData.GetInstance().GetGatherType(3) == 789 || StageData.GetInstance().GetGatherType(4) == 789;
	}

	public bool IsGatherSand()
	{
		return StageData.GetInstance().GetGatherType(1) == 664 || StageData.GetInstance().GetGatherType(2) == 664 || StageData.GetInstance().GetGatherType(3) == 664 || StageData.GetInstance().GetGatherType(4) == 664;
	}

	public bool IsGatherTrapped()
	{
		// Two different type codes count as this goal kind, and a match on either one in any slot
		// returns true.
		return StageData.GetInstance().GetGatherType(1) == 22 || StageData.GetInstance().GetGatherType(2) == 22 || StageData.GetInstance().GetGatherType(3) == 22 || StageData.GetInstance().GetGatherType(4) == 22 || StageData.GetInstance().GetGatherType(1) == 23 || StageData.GetInstance().GetGatherType(2) == 23 || StageData.GetInstance().GetGatherType(3) == 23 || StageData.GetInstance().GetGatherType(4) == 23;
	}

	public bool IsGatherCube6()
	{
		return StageData.GetInstance().GetGatherType(1) == 6 || StageData.GetInstance().GetGatherType(2) == 6 || StageData.GetInstance().GetGatherType(3) == 6 || StageData.GetInstance().GetGatherType(4) == 6;
	}

	/// <summary>
	/// Returns the counter of the first slot, in order 1 to 4, whose type is 38. Returns -1 when no
	/// slot uses it, so callers can tell "not a goal" from a count of 0.
	/// </summary>
	public int GetGatherFlowerNum()
	{
		if (StageData.GetInstance().GetGatherType(1) == 38)
		{
			return this._gatherNum1;
		}
		if (StageData.GetInstance().GetGatherType(2) == 38)
		{
			return this._gatherNum2;
		}
		if (StageData.GetInstance().GetGatherType(3) == 38)
		{
			return this._gatherNum3;
		}
		if (StageData.GetInstance().GetGatherType(4) == 38)
		{
			return this._gatherNum4;
		}
		return -1;
	}

	/// <summary>
	/// Uses the same slot order as GetGatherFlowerNum, so the returned count and target belong to
	/// the same slot. Returns -1 when no slot uses the type.
	/// </summary>
	public int GetGatherFlowerTarget()
	{
		if (StageData.GetInstance().GetGatherType(1) == 38)
		{
			return this._gatherTarget1;
		}
		if (StageData.GetInstance().GetGatherType(2) == 38)
		{
			return this._gatherTarget2;
		}
		if (StageData.GetInstance().GetGatherType(3) == 38)
		{
			return this._gatherTarget3;
		}
		if (StageData.GetInstance().GetGatherType(4) == 38)
		{
			return this._gatherTarget4;
		}
		return -1;
	}

	/// <summary>
	/// Same lookup as GetGatherFlowerNum, for type 789. Returns -1 when no slot uses the type.
	/// </summary>
	public int GetGatherPaoNum()
	{
		if (StageData.GetInstance().GetGatherType(1) == 789)
		{
			return this._gatherNum1;
		}
		if (StageData.GetInstance().GetGatherType(2) == 789)
		{
			return this._gatherNum2;
		}
		if (StageData.GetInstance().GetGatherType(3) == 789)
		{
			return this._gatherNum3;
		}
		if (StageData.GetInstance().GetGatherType(4) == 789)
		{
			return this._gatherNum4;
		}
		return -1;
	}

	/// <summary>
	/// Same slot order as GetGatherPaoNum. Returns -1 when no slot uses the type.
	/// </summary>
	public int GetGatherPaoTarget()
	{
		if (StageData.GetInstance().GetGatherType(1) == 789)
		{
			return this._gatherTarget1;
		}
		if (StageData.GetInstance().GetGatherType(2) == 789)
		{
			return this._gatherTarget2;
		}
		if (StageData.GetInstance().GetGatherType(3) == 789)
		{
			return this._gatherTarget3;
		}
		if (StageData.GetInstance().GetGatherType(4) == 789)
		{
			return this._gatherTarget4;
		}
		return -1;
	}

	/// <summary>
	/// Both outs are set to 0 first, so on a false return the caller gets 0 and 0. On a true return
	/// they hold the first unfinished matching slot. A finished slot 1 is skipped in favour of an
	/// unfinished later slot with the same type.
	/// </summary>
	public bool IsGatherFlowerAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		// The strict less-than means a goal whose count has reached its target is finished. A
		// target of 0 is never unfinished.
		if (StageData.GetInstance().GetGatherType(1) == 38 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 38 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 38 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 38 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherFlower()
	{
		return StageData.GetInstance().GetGatherType(1) == 38 || StageData.GetInstance().GetGatherType(2) == 38 || StageData.GetInstance().GetGatherType(3) == 38 || StageData.GetInstance().GetGatherType(4) == 38;
	}

	/// <summary>
	/// Boolean-only form of the out overload below. Keep the slot and type checks of the two in
	/// step.
	/// </summary>
	public bool IsGatherMuskAndNotFinished()
	{
		return (StageData.GetInstance().GetGatherType(1) == 602 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1)) || (StageData.GetInstance().GetGatherType(2) == 602 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2)) || (StageData.GetInstance().GetGatherType(3) == 602 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3)) || (StageData.GetInstance().GetGatherType(4) == 602 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4));
	}

	public bool IsGatherMuskAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 602 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 602 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 602 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 602 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	/// <summary>
	/// General form of the typed checks, with the cube type passed in. It follows the same rules:
	/// outs are 0 on false, slots are checked 1 to 4, and the first unfinished match wins.
	/// </summary>
	public bool IsGatherCubeTypeAndNotFinished(int cubeType, out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (cubeType == StageData.GetInstance().GetGatherType(1) && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (cubeType == StageData.GetInstance().GetGatherType(2) && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (cubeType == StageData.GetInstance().GetGatherType(3) && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (cubeType == StageData.GetInstance().GetGatherType(4) && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherMusk()
	{
		return StageData.GetInstance().GetGatherType(1) == 602 || StageData.GetInstance().GetGatherType(2) == 602 || StageData.GetInstance().GetGatherType(3) == 602 || StageData.GetInstance().GetGatherType(4) == 602;
	}

	/// <summary>
	/// Any of three type codes counts as this goal kind. The first slot using any of them that is
	/// still unfinished is reported.
	/// </summary>
	public bool IsGatherEnemyAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if ((StageData.GetInstance().GetGatherType(1) == 24 || StageData.GetInstance().GetGatherType(1) == 25 || StageData.GetInstance().GetGatherType(1) == 26) && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if ((StageData.GetInstance().GetGatherType(2) == 24 || StageData.GetInstance().GetGatherType(2) == 25 || StageData.GetInstance().GetGatherType(2) == 26) && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if ((StageData.GetInstance().GetGatherType(3) == 24 || StageData.GetInstance().GetGatherType(3) == 25 || StageData.GetInstance().GetGatherType(3) == 26) && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if ((StageData.GetInstance().GetGatherType(4) == 24 || StageData.GetInstance().GetGatherType(4) == 25 || StageData.GetInstance().GetGatherType(4) == 26) && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherEnemy()
	{
		// True if any slot uses any of the three codes accepted by IsGatherEnemyAndNotFinished.
		return StageData.GetInstance().GetGatherType(1) == 24 || StageData.GetInstance().GetGatherType(1) == 25 || StageData.GetInstance().GetGatherType(1) == 26 || StageData.GetInstance().GetGatherType(2) == 24 || StageData.GetInstance().GetGatherType(2) == 25 || StageData.GetInstance().GetGatherType(2) == 26 || StageData.GetInstance().GetGatherType(3) == 24 || StageData.GetInstance().GetGatherType(3) == 25 || StageData.GetInstance().GetGatherType(3) == 26 || StageData.GetInstance().GetGatherType(4) == 24 || StageData.GetInstance().GetGatherType(4) == 25 || StageData.GetInstance().GetGatherType(4) == 26;
	}

	public bool IsGatherUFOAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 751 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 751 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 751 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 751 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherUFO()
	{
		return StageData.GetInstance().GetGatherType(1) == 751 || StageData.GetInstance().GetGatherType(2) == 751 || StageData.GetInstance().GetGatherType(3) == 751 || StageData.GetInstance().GetGatherType(4) == 751;
	}

	public bool IsGatherHatAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 752 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 752 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 752 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 752 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherHat()
	{
		return StageData.GetInstance().GetGatherType(1) == 752 || StageData.GetInstance().GetGatherType(2) == 752 || StageData.GetInstance().GetGatherType(3) == 752 || StageData.GetInstance().GetGatherType(4) == 752;
	}

	public bool IsGatherHoneyAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 86 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 86 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 86 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 86 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherHoney()
	{
		return StageData.GetInstance().GetGatherType(1) == 86 || StageData.GetInstance().GetGatherType(2) == 86 || StageData.GetInstance().GetGatherType(3) == 86 || StageData.GetInstance().GetGatherType(4) == 86;
	}

	/// <summary>
	/// Boolean-only check with no out values. It uses the same strict less-than rule as the other
	/// unfinished checks.
	/// </summary>
	public bool IsGatherBowlingAndNotFinished()
	{
		return (StageData.GetInstance().GetGatherType(1) == 765 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1)) || (StageData.GetInstance().GetGatherType(2) == 765 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2)) || (StageData.GetInstance().GetGatherType(3) == 765 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3)) || (StageData.GetInstance().GetGatherType(4) == 765 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4));
	}

	public bool IsGatherBowling()
	{
		return StageData.GetInstance().GetGatherType(1) == 765 || StageData.GetInstance().GetGatherType(2) == 765 || StageData.GetInstance().GetGatherType(3) == 765 || StageData.GetInstance().GetGatherType(4) == 765;
	}

	public bool IsGatherPanAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 769 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 769 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 769 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 769 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherPan()
	{
		return StageData.GetInstance().GetGatherType(1) == 769 || StageData.GetInstance().GetGatherType(2) == 769 || StageData.GetInstance().GetGatherType(3) == 769 || StageData.GetInstance().GetGatherType(4) == 769;
	}

	public bool IsGatherBear()
	{
		return StageData.GetInstance().GetGatherType(1) == 773 || StageData.GetInstance().GetGatherType(2) == 773 || StageData.GetInstance().GetGatherType(3) == 773 || StageData.GetInstance().GetGatherType(4) == 773;
	}

	public bool IsGatherWindmillAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 759 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 759 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 759 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 759 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherWindmill()
	{
		return StageData.GetInstance().GetGatherType(1) == 759 || StageData.GetInstance().GetGatherType(2) == 759 || StageData.GetInstance().GetGatherType(3) == 759 || StageData.GetInstance().GetGatherType(4) == 759;
	}

	public bool IsGatherPiggy()
	{
		return StageData.GetInstance().GetGatherType(1) == 747 || StageData.GetInstance().GetGatherType(2) == 747 || StageData.GetInstance().GetGatherType(3) == 747 || StageData.GetInstance().GetGatherType(4) == 747;
	}

	/// <summary>
	/// True while at least one slot with type 747 is below its target. Returns false when no slot
	/// has that type.
	/// </summary>
	public bool IsGatherPiggyAndNotFinished()
	{
		return (StageData.GetInstance().GetGatherType(1) == 747 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1)) || (StageData.GetInstance().GetGatherType(2) == 747 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2)) || (StageData.GetInstance().GetGatherType(3) == 747 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3)) || (StageData.GetInstance().GetGatherType(4) == 747 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4));
	}

	public bool IsGatherCube7()
	{
		return StageData.GetInstance().GetGatherType(1) == 7 || StageData.GetInstance().GetGatherType(2) == 7 || StageData.GetInstance().GetGatherType(3) == 7 || StageData.GetInstance().GetGatherType(4) == 7;
	}

	/// <summary>
	/// True while at least one slot with type 7 is below its target. Returns false when no slot has
	/// that type.
	/// </summary>
	public bool IsGatherCube7AndNotFinished()
	{
		return (StageData.GetInstance().GetGatherType(1) == 7 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1)) || (StageData.GetInstance().GetGatherType(2) == 7 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2)) || (StageData.GetInstance().GetGatherType(3) == 7 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3)) || (StageData.GetInstance().GetGatherType(4) == 7 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4));
	}

	public bool IsGatherSpreadIceAndNotFinished(out int gatherNum, out int gatherTarget)
	{
		gatherNum = (gatherTarget = 0);
		if (StageData.GetInstance().GetGatherType(1) == 787 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			gatherNum = this.GetGatherNum(1);
			gatherTarget = StageData.GetInstance().GetGatherTarget(1);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(2) == 787 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			gatherNum = this.GetGatherNum(2);
			gatherTarget = StageData.GetInstance().GetGatherTarget(2);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(3) == 787 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			gatherNum = this.GetGatherNum(3);
			gatherTarget = StageData.GetInstance().GetGatherTarget(3);
			return true;
		}
		if (StageData.GetInstance().GetGatherType(4) == 787 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			gatherNum = this.GetGatherNum(4);
			gatherTarget = StageData.GetInstance().GetGatherTarget(4);
			return true;
		}
		return false;
	}

	public bool IsGatherSpreadIce()
	{
		return StageData.GetInstance().GetGatherType(1) == 787 || StageData.GetInstance().GetGatherType(2) == 787 || StageData.GetInstance().GetGatherType(3) == 787 || StageData.GetInstance().GetGatherType(4) == 787;
	}

	public bool IsGatherSuperBlock()
	{
		return StageData.GetInstance().GetGatherType(1) == 663 || StageData.GetInstance().GetGatherType(2) == 663 || StageData.GetInstance().GetGatherType(3) == 663 || StageData.GetInstance().GetGatherType(4) == 663;
	}

	public bool IsGatherBomb5()
	{
		return StageData.GetInstance().GetGatherType(1) == 786 || StageData.GetInstance().GetGatherType(2) == 786 || StageData.GetInstance().GetGatherType(3) == 786 || StageData.GetInstance().GetGatherType(4) == 786;
	}

	/// <summary>
	/// True while at least one slot with type 763 is below its target. Returns false when no slot
	/// has that type.
	/// </summary>
	public bool IsGatherEggyAndNotFinished()
	{
		return (StageData.GetInstance().GetGatherType(1) == 763 && this.GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1)) || (StageData.GetInstance().GetGatherType(2) == 763 && this.GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2)) || (StageData.GetInstance().GetGatherType(3) == 763 && this.GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3)) || (StageData.GetInstance().GetGatherType(4) == 763 && this.GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4));
	}

	public bool IsGatherEggy()
	{
		return StageData.GetInstance().GetGatherType(1) == 763 || StageData.GetInstance().GetGatherType(2) == 763 || StageData.GetInstance().GetGatherType(3) == 763 || StageData.GetInstance().GetGatherType(4) == 763;
	}
}
