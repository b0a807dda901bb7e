using UnityEngine;



public partial class StageManager
{
	/// <summary>
	/// Checks slots 1 to 4 in order and reports the first unfinished mushroom goal, type 8. Both
	/// out values stay 0 when it returns false.
	/// </summary>
	public bool IsGatherMushroomAndNotFinished(out int gatherNum, out int gatherTarget)
	{		
		gatherNum = gatherTarget = 0;
		if(StageData.GetInstance().GetGatherType(1)==8)
		{
			if(GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
			{
				gatherNum =  GetGatherNum(1);
				gatherTarget = StageData.GetInstance().GetGatherTarget(1);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(2)==8)
		{
			if(GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
			{
				gatherNum =  GetGatherNum(2);
				gatherTarget = StageData.GetInstance().GetGatherTarget(2);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(3)==8)
		{
			if(GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
			{
				gatherNum =  GetGatherNum(3);
				gatherTarget = StageData.GetInstance().GetGatherTarget(3);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(4)==8)
		{
			if(GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
			{
				gatherNum =  GetGatherNum(4);
				gatherTarget = StageData.GetInstance().GetGatherTarget(4);
				return true;
			}
		}	
		return false;
	}

	public bool IsGatherMushroom()
	{				
		if(StageData.GetInstance().GetGatherType(1)==8)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==8)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==8)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==8)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherMushroomAndNotFinished()
	{				
		if(StageData.GetInstance().GetGatherType(1)==8
			&& GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==8
			&& GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==8
			&& GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==8
			&& GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same slot-order search as the mushroom version, for goal type 666.
	/// </summary>
	public bool IsGatherFoamAndNotFinished(out int gatherNum, out int gatherTarget)
	{		
		gatherNum = gatherTarget = 0;

		if(StageData.GetInstance().GetGatherType(1)==666)
		{
			if(GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
			{
				gatherNum =  GetGatherNum(1);
				gatherTarget = StageData.GetInstance().GetGatherTarget(1);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(2)==666)
		{
			if(GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
			{
				gatherNum =  GetGatherNum(2);
				gatherTarget = StageData.GetInstance().GetGatherTarget(2);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(3)==666)
		{
			if(GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
			{
				gatherNum =  GetGatherNum(3);
				gatherTarget = StageData.GetInstance().GetGatherTarget(3);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(4)==666)
		{
			if(GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
			{
				gatherNum =  GetGatherNum(4);
				gatherTarget = StageData.GetInstance().GetGatherTarget(4);
				return true;
			}
		}	
		return false;
	}

	public bool IsGatherFoam()
	{				
		if(StageData.GetInstance().GetGatherType(1)==666)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==666)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==666)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==666)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherFoamFix()
	{				
		if(StageData.GetInstance().GetGatherType(1)==702)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==702)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==702)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==702)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// Types 32 to 35 all count as a bird goal.
    /// </summary>
    public bool IsGatherBird()
    {
        if (StageData.GetInstance().GetGatherType(1) == 32
            || StageData.GetInstance().GetGatherType(1) == 33
            || StageData.GetInstance().GetGatherType(1) == 34
            || StageData.GetInstance().GetGatherType(1) == 35)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(2) == 32
            || StageData.GetInstance().GetGatherType(2) == 33
            || StageData.GetInstance().GetGatherType(2) == 34
            || StageData.GetInstance().GetGatherType(2) == 35)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(3) == 32
            || StageData.GetInstance().GetGatherType(3) == 33
            || StageData.GetInstance().GetGatherType(3) == 34
            || StageData.GetInstance().GetGatherType(3) == 35)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(4) == 32
            || StageData.GetInstance().GetGatherType(4) == 33
            || StageData.GetInstance().GetGatherType(4) == 34
            || StageData.GetInstance().GetGatherType(4) == 35)
        {
            return true;
        }
        return false;
    }

	public bool IsGatherBirdAndNotFinished()
	{
        if (StageData.GetInstance().GetGatherType(1) == 35
            || StageData.GetInstance().GetGatherType(1) == 34
            || StageData.GetInstance().GetGatherType(1) == 33
            || StageData.GetInstance().GetGatherType(1) == 32)
        {
            if (GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(2) == 35
            || StageData.GetInstance().GetGatherType(2) == 34
            || StageData.GetInstance().GetGatherType(2) == 33
            || StageData.GetInstance().GetGatherType(2) == 32)
        {
            if (GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(3) == 35
            || StageData.GetInstance().GetGatherType(3) == 34
            || StageData.GetInstance().GetGatherType(3) == 33
            || StageData.GetInstance().GetGatherType(3) == 32)
        {
            if (GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(4) == 35
            || StageData.GetInstance().GetGatherType(4) == 34
            || StageData.GetInstance().GetGatherType(4) == 33
            || StageData.GetInstance().GetGatherType(4) == 32)
        {
            if (GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
            {
                return true;
            }
        }
		return false;
	}

	/// <summary>
	/// Same slot-order search, for goal type 716.
	/// </summary>
	public bool IsGatherCandyAndNotFinished(out int gatherNum, out int gatherTarget)
	{		
		gatherNum = gatherTarget = 0;

		if(StageData.GetInstance().GetGatherType(1)==716)
		{
			if(GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
			{
				gatherNum =  GetGatherNum(1);
				gatherTarget = StageData.GetInstance().GetGatherTarget(1);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(2)==716)
		{
			if(GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
			{
				gatherNum =  GetGatherNum(2);
				gatherTarget = StageData.GetInstance().GetGatherTarget(2);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(3)==716)
		{
			if(GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
			{
				gatherNum =  GetGatherNum(3);
				gatherTarget = StageData.GetInstance().GetGatherTarget(3);
				return true;
			}
		}
		if(StageData.GetInstance().GetGatherType(4)==716)
		{
			if(GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
			{
				gatherNum =  GetGatherNum(4);
				gatherTarget = StageData.GetInstance().GetGatherTarget(4);
				return true;
			}
		}	
		return false;
	}
    public bool IsGatherCandy()
    {
        if (StageData.GetInstance().GetGatherType(1) == 716)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(2) == 716)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(3) == 716)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(4) == 716)
        {
            return true;
        }
        return false;
    }
    public bool IsBirthBall()
    {
        return StageData.GetInstance().IsBirthBall();
    }
    public bool IsGatherBall()
    {
        if (StageData.GetInstance().GetGatherType(1) == 745)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(2) == 745)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(3) == 745)
        {
            return true;
        }
        if (StageData.GetInstance().GetGatherType(4) == 745)
        {
            return true;
        }
        return false;
    }
    public bool IsGatherBallAndNotFinished()
    {
        if (StageData.GetInstance().GetGatherType(1) == 745)
        {
            if (GetGatherNum(1) < StageData.GetInstance().GetGatherTarget(1))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(2) == 745)
        {
            if (GetGatherNum(2) < StageData.GetInstance().GetGatherTarget(2))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(3) == 745)
        {
            if (GetGatherNum(3) < StageData.GetInstance().GetGatherTarget(3))
            {
                return true;
            }
        }
        if (StageData.GetInstance().GetGatherType(4) == 745)
        {
            if (GetGatherNum(4) < StageData.GetInstance().GetGatherTarget(4))
            {
                return true;
            }
        }
        return false;
    }

	public bool IsGather5Power()
	{
		if(StageData.GetInstance().GetGatherType(1)==663)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==663)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==663)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==663)
		{
			return true;
		}
		return false;
	}
	public bool IsGatherRescue()
	{
		if(StageData.GetInstance().GetGatherType(1)==22)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==22)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==22)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==22)
		{
			return true;
		}
		return false;
	}

	public bool IsGatherRescueInMud()
	{
		if(StageData.GetInstance().GetGatherType(1)==23)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==23)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==23)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==23)
		{
			return true;
		}
		return false;
	}
	public bool IsGatherDiamond()
	{
		if(StageData.GetInstance().GetGatherType(1)==64)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(2)==64)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(3)==64)
		{
			return true;
		}
		if(StageData.GetInstance().GetGatherType(4)==64)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Only cube types 0 to 7 can match here; any higher value returns false before the goal slots
	/// are checked.
	/// </summary>
	public bool CubeTypeInGather(int cType)
	{
		if(cType>7)
		{
			return false;
		}

		if(cType==StageData.GetInstance().GetGatherType(1))
		{
			return true;
		}
		if(cType==StageData.GetInstance().GetGatherType(2))
		{
			return true;
		}
		if(cType==StageData.GetInstance().GetGatherType(3))
		{
			return true;
		}
		if(cType==StageData.GetInstance().GetGatherType(4))
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Always returns -1.
	/// </summary>
	public int GetUnfinishedNonCubeType()
	{
		return -1;
	}
	/// <summary>
	/// Returns the type of the first unfinished goal, checking slots 1 to 4 in order, among types 7
	/// or below, or -1 if there is none.
	/// </summary>
	public int GetUnfinishedCubeType()
	{
		if(GetGatherType(1)<=7 && GetGatherNum(1)<GetGatherTarget(1))
		{
			return GetGatherType(1);
		}

		if(GetGatherType(2)<=7 && GetGatherNum(2)<GetGatherTarget(2))
		{
			return GetGatherType(2);
		}

		if(GetGatherType(3)<=7 && GetGatherNum(3)<GetGatherTarget(3))
		{
			return GetGatherType(3);
		}

		if(GetGatherType(4)<=7 && GetGatherNum(4)<GetGatherTarget(4))
		{
			return GetGatherType(4);
		}

		return -1;
	}

	/// <summary>
	/// Some goal types take their target from elsewhere instead of from the slot's stored value.
	/// For the mud type 18, the larger of the stored target and the stage's mud target is used; for
	/// example, a stored 10 with a stage mud target of 14 gives 14.
	/// </summary>
	public int GetGatherTarget(int ii)
	{
		if(GetGatherType(ii) == 787)
		{
			return GameEngine.GetInstance().CubeSpreadIceNum();
		}else
		if(GetGatherType(ii) == 38)
		{
			return StageData.GetInstance().GetFlowerTarget();
		}else
		if(GetGatherType(ii) == 747)
		{
			return StageData.GetInstance().GetPiggyTarget();
		}else
		if(GetGatherType(ii) == 602
			||GetGatherType(ii) == 603
			||GetGatherType(ii) == 604
			||GetGatherType(ii) == 605)
		{
			return StageData.GetInstance().GetMuskTarget();
		}else
		if(GetGatherType(ii) == 606)
		{
			return StageData.GetInstance().GetChainedTarget();
		}else
		if(GetGatherType(ii) == 664)
		{
			return  StageData.GetInstance().GetTargetSand();
		}else
		if(GetGatherType(ii) == 8)
		{
			return StageData.GetInstance().GetMushroomTarget();
		}else
		if(GetGatherType(ii) == 96)
		{
			return StageData.GetInstance().GetCloudWallTarget();
		}else
		if(GetGatherType(ii) == 26 //ENEMY3
			||GetGatherType(ii) == 25 //ENEMY2
			||GetGatherType(ii) == 24)//ENEMY1
		{
			return TargetEnemyNum;
		}

		// The mud target is taken only for slots 1 to 4; any other index falls through to the
		// final return of 0.
		if(GetGatherType(ii)==18)
		{
			int target =  GetTargetMud();
			if(ii==1)
			{
				return _gatherTarget1<=target?target:_gatherTarget1;
			}else if(ii==2)
			{
				return _gatherTarget2<=target?target:_gatherTarget2;
			}else if(ii==3)
			{
				return _gatherTarget3<=target?target:_gatherTarget3;
			}else if(ii==4)
			{
				return _gatherTarget4<=target?target:_gatherTarget4;
			}
		}

		if(ii==1)
		{
			return _gatherTarget1;
		}else if(ii==2)
		{
			return _gatherTarget2;
		}else if(ii==3)
		{
			return _gatherTarget3;
		}else if(ii==4)
		{
			return _gatherTarget4;
		}
		return 0;
	}

	public int GetCurrentFlowerNum()
	{	
		return GameEngine.GetInstance().GetFlowerNum();
	}

	/// <summary>
	/// Counts every sand cell holding 664 or 665 across the row by colum grid; the sand goal uses
	/// this as the amount still left to clear.
	/// </summary>
	public int GetCurrentSandNum()
	{
		int ret = 0;
		for(int i=0;i<row;++i)
			for(int j=0;j<colum;++j)
			{
				if(_stageDataSand[i,j] == 664
					 || _stageDataSand[i,j] == 665)
				{
					++ret;
				}
			}
		return ret;
	}

	public int GetCurrentMuskNum()
	{	
		return GameEngine.GetInstance().GetMuskNum();
	}

	public int GetCurrentChainedNum()
	{	
		return GameEngine.GetInstance().GetChainedNum();
	}

	public int GetCurrentMushroomNum()
	{	
		return GameEngine.GetInstance().GetMushroomNum();
	}

	public int GetCurrentFoamNum()
	{	
		return GameEngine.GetInstance().GetFoamNum();
	}

	public int GetCurrentFoamFixNum()
	{	
		return GameEngine.GetInstance().GetFoamFixNum();
	}

	public int GetCurrentCloudWallNum()
	{	
		return GameEngine.GetInstance().GetCloudWallNum();
	}

	/// <summary>
	/// Targets always refresh once no gather bullets are flying. While bullets are still in flight,
	/// only mud slots of type 18 skip the refresh.
	/// </summary>
	public bool NeedUpdateTargetObjs(int ii)
	{
		if(GameEngine.GetInstance().FlyingGatherBulletSpriteNum<=0)
		{
			return true;
		}
		if(GetGatherType(ii)==18)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts for type 787 are always 0. For the counted types, progress is the target minus what
	/// is still left on the board; for example, a mushroom target of 12 with 5 mushrooms left gives
	/// 7. Every other type reads the slot's stored counter.
	/// </summary>
	public int GetGatherNum(int ii)
	{
		if(GetGatherType(ii)==787)
		{
			return 0;
		} else if(GetGatherType(ii)==38 /*GATHER_ALL_FLOWER*/)
		{
			return StageData.GetInstance().GetFlowerTarget()- GetCurrentFlowerNum();
		}else
		if(GetGatherType(ii) == 602
			||GetGatherType(ii) == 603
			||GetGatherType(ii) == 604
			||GetGatherType(ii) == 605)
		{
			return StageData.GetInstance().GetMuskTarget() - GetCurrentMuskNum();
		}else
		if(GetGatherType(ii) == 606)
		{
			return StageData.GetInstance().GetChainedTarget() - GetCurrentChainedNum();
		}else
		if(GetGatherType(ii) == 664)
		{
			return  StageData.GetInstance().GetTargetSand() - GetCurrentSandNum();
		}else
		if(GetGatherType(ii) == 8)
		{
			return StageData.GetInstance().GetMushroomTarget() - GetCurrentMushroomNum();
		}else
		if(GetGatherType(ii) == 96)
		{
			return StageData.GetInstance().GetCloudWallTarget()  - GetCurrentCloudWallNum();
		}else
		if(GetGatherType(ii) == 26  //ENEMY3
		   ||GetGatherType(ii) == 25 //ENEMY2
		   ||GetGatherType(ii) == 24) //ENEMY1
		{
			// Enemy progress is the target minus EnemyNum, so EnemyNum here is the number of
			// enemies still left.
			return TargetEnemyNum - EnemyNum;
		}


		if(ii==1)
		{
			return _gatherNum1;
		}else if(ii==2)
		{
			return _gatherNum2;
		}else if(ii==3)
		{
			return _gatherNum3;
		}else if(ii==4)
		{
			return _gatherNum4;
		}
		return 0;
	}

	public int GetTargetMud()
	{
		return StageData.GetInstance().GetStageTargetMud();
	}

	public int GetTargetFoam()
	{
		return StageData.GetInstance().GetStageTargetFoam();
	}
	public int GetTargetFoamFix()
	{
		return StageData.GetInstance().GetStageTargetFoamFix();
	}
	public int GetStageKeyNum()
	{
		return StageData.GetInstance().GetStageKeyNum();
	}

	/// <summary>
	/// Counts every mud cell on the main board. The values 18 to 21, 39 to 58 and 66 to 85 all
	/// count as mud, so a new mud variant must be added here or the mud total will be off.
	/// </summary>
	public int GetMudNum()
	{
		int ret = 0;
		for(int i=0;i<row;++i)
			for(int j=0;j<colum;++j)
			{
				if(_stageData[i,j]==18
					||_stageData[i,j]==19
					||_stageData[i,j]==20
					||_stageData[i,j]==21

					||_stageData[i,j]==39
					||_stageData[i,j]==40
					||_stageData[i,j]==41
					||_stageData[i,j]==42
					||_stageData[i,j]==43
					||_stageData[i,j]==44
					||_stageData[i,j]==45
					||_stageData[i,j]==46
					||_stageData[i,j]==47
					||_stageData[i,j]==48
					||_stageData[i,j]==49
					||_stageData[i,j]==50
					||_stageData[i,j]==51
					||_stageData[i,j]==52
					||_stageData[i,j]==53
					||_stageData[i,j]==54
					||_stageData[i,j]==55
					||_stageData[i,j]==56
					||_stageData[i,j]==57
					||_stageData[i,j]==58

					||_stageData[i,j]==66
					||_stageData[i,j]==67
					||_stageData[i,j]==68
					||_stageData[i,j]==69
					||_stageData[i,j]==70
					||_stageData[i,j]==71
					||_stageData[i,j]==72
					||_stageData[i,j]==73
					||_stageData[i,j]==74
					||_stageData[i,j]==75
					||_stageData[i,j]==76
					||_stageData[i,j]==77
					||_stageData[i,j]==78
					||_stageData[i,j]==79
					||_stageData[i,j]==80
					||_stageData[i,j]==81
					||_stageData[i,j]==82
					||_stageData[i,j]==83
					||_stageData[i,j]==84
					||_stageData[i,j]==85
					)
				{
					++ret;
				}
			}

			return ret;
	}

	/// <summary>
	/// Out-of-range coordinates read as not mud. Only the four values 18 to 21 are checked here, a
	/// narrower set than GetMudNum counts.
	/// </summary>
	public bool BackgroundMudAll(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}

		return _stageData[x,y]==18
			||_stageData[x,y]==19
				||_stageData[x,y]==20
				||_stageData[x,y]==21
				;
	}

	public bool BackgroundMud1(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}

		return _stageData[x,y]==18;
	}	
	public bool BackgroundMud2(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}

		return _stageData[x,y]==19;
	}	
	public bool BackgroundMud3(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}

		return _stageData[x,y]==20;
	}	
	public bool BackgroundMud4(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}

		return _stageData[x,y]==21;
	}	

	/// <summary>
	/// Out-of-range coordinates are ignored without error, as in every setter below.
	/// </summary>
	public void SetBackgroundMud1(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}

		_stageData[x,y]=18;
	}	
	public void SetBackgroundMud2(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}

		_stageData[x,y]=19;
	}	
	public void SetBackgroundMud3(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}

		_stageData[x,y]=20;
	}	
	public void SetBackgroundMud4(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}

		_stageData[x,y]=21;
	}

	/// <summary>
	/// Returns the extra type value of the first bird-goal slot, or -1 when the level has no bird
	/// goal.
	/// </summary>
	public int GetGatherBirtStartType()
	{
		if(!IsGatherBird())
		{
			return -1;
		}
		if (StageData.GetInstance().GetGatherType(1) == 32
			|| StageData.GetInstance().GetGatherType(1) == 33
			|| StageData.GetInstance().GetGatherType(1) == 34
			|| StageData.GetInstance().GetGatherType(1) == 35)
		{
			return StageData.GetInstance().GetGatherTypeEx(1);
		}
		if (StageData.GetInstance().GetGatherType(2) == 32
			|| StageData.GetInstance().GetGatherType(2) == 33
			|| StageData.GetInstance().GetGatherType(2) == 34
			|| StageData.GetInstance().GetGatherType(2) == 35)
		{
			return StageData.GetInstance().GetGatherTypeEx(2);
		}
		if (StageData.GetInstance().GetGatherType(3) == 32
			|| StageData.GetInstance().GetGatherType(3) == 33
			|| StageData.GetInstance().GetGatherType(3) == 34
			|| StageData.GetInstance().GetGatherType(3) == 35)
		{
			return StageData.GetInstance().GetGatherTypeEx(3);
		}
		if (StageData.GetInstance().GetGatherType(4) == 32
			|| StageData.GetInstance().GetGatherType(4) == 33
			|| StageData.GetInstance().GetGatherType(4) == 34
			|| StageData.GetInstance().GetGatherType(4) == 35)
		{
			return StageData.GetInstance().GetGatherTypeEx(4);
		}
		return -1;
	}

	public int GetGatherType(int i)
	{
		return StageData.GetInstance().GetGatherType(i);
	}

	public void SetBackgroundGold(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}

		_stageData[x,y]=2;
	}
	
	public bool IsPendingCheckLose()
	{
		return checkLoseFlag;
	}

	/// <summary>
	/// Returns false on every path. It only decides whether a loss check should be pending, and it
	/// bails out while splashes, flying powers, moving cubes or gather bullets are still active, or
	/// while game time is not playing.
	/// </summary>
	public bool CheckLose()
	{
		bool print = false;
		// Each early return waits for the board to settle, because a cascade still in progress can
		// change the move count or finish a goal.
		if(GameEngine.GetInstance().Splashing)
		{
			if(print)
			{
				Debug.Log("CheckLose    Splashing   return");
			}
		
			return false;
		}

		if(GameEngine.GetInstance().HavePowerFlying())
		{
			if(print)
			{
				Debug.Log("CheckLose    Splashing   HavePowerFlying");
			}
			return false;
		}

		if(GameEngine.GetInstance().HaveMovingCubesExBug())
		{
			if(print)
			{
				Debug.Log("CheckLose    Splashing   HaveMovingCubesExBug");
			}
			return false;
		}
		
		if(GameEngine.GetInstance().HaveGatherBulletFlying())
		{
			if(print)
			{
				Debug.Log("CheckLose    Splashing   HaveGatherBulletFlying");
			}
			return false;
		}

			
		if(!GameEngine.GetInstance().GameTimePlaying())
		{
			if(print)
			{
				Debug.Log("CheckLose    Splashing   GameTimePlaying");
			}
			return false;
		}
		

		// A negative move count with a negative original move count marks a level with no move
		// limit, so running out of moves is never checked there.
		if(_stageMoves<0 && _stageOrigMoves<0)
		{						
			if(print)
			{
				Debug.Log("CheckLose    Splashing   _stageOrigMoves<0");
			}

			return false;
		}
			
		// Zero or fewer moves left starts a pending loss check; any positive count returns false
		// without changing state.
		if(_stageMoves<=0)
		{					
			if(print)
			{
				Debug.Log("CheckLose    pending check");
			}
			
			// Running out of moves does not end the level here; it only raises the pending flag
			// and resets the frame counter, and CheckLoseDo later confirms the loss once the board
			// has settled.
			checkLoseFlag = true;
			checkLoseFrameIndex = 0;
			return false;
		}


		
		if(print)
		{
			Debug.Log("CheckLose       _stageMoves>0");
		}
		
		return false;
	}
	/// <summary>
	/// Confirms the loss raised by CheckLose. It returns true only when nothing is splashing,
	/// flying or moving, game time is playing, and no moves remain.
	/// </summary>
	public bool CheckLoseDo()
	{
		bool print = false;
		
		if(GameEngine.GetInstance().Splashing)
		{
			if(print)
			{
				Debug.Log("CheckLoseDo    Splashing");
			}
			return false;
		}
		
		if(GameEngine.GetInstance().HavePowerFlying())
		{
			if(print)
			{
				Debug.Log("CheckLoseDo    HavePowerFlying");
			}
			return false;
		}
		
		// HaveMovingCubes is used here, while CheckLose uses HaveMovingCubesExBug, so the two
		// checks can disagree about whether cubes are still moving.
		if(GameEngine.GetInstance().HaveMovingCubes())
		{
			if(print)
			{
				Debug.Log("CheckLoseDo    HavePowerFlying");
			}
			return false;
		}
		
		if(!GameEngine.GetInstance().GameTimePlaying())
		{
			if(print)
			{
				Debug.Log("CheckLoseDo    HavePowerFlying");
			}
			return false;
		}
		
		
		if(_stageMoves<=0)
		{
			if(print)
				
			{
				Debug.Log("CheckLoseDo    TRUE");
			}
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Only enabled goal slots count toward the win. A level with no enabled slot is always a
	/// victory, and a goal whose count goes past its target still counts as met.
	/// </summary>
	public bool IsVictory()
	{
		if(_gatherTarget1Enabel 
			&& GetGatherNum(1)<GetGatherTarget(1))
		{
			return false;
		}
		
		
		if(_gatherTarget2Enabel 
			&& GetGatherNum(2)<GetGatherTarget(2))
		{
			return false;
		}
		
		
		if(_gatherTarget3Enabel 
			&& GetGatherNum(3)<GetGatherTarget(3))
		{
			return false;
		}
		
		
		if(_gatherTarget4Enabel 
			&& GetGatherNum(4)<GetGatherTarget(4))
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Nothing is decided while splashing. Mode 3 wins only when every enabled goal slot is met,
	/// the boss mode wins when the boss cube count reaches BossTarget, and every other mode never
	/// wins here.
	/// </summary>
	public bool CheckVictory()
	{
		if(GameEngine.GetInstance().Splashing)
		{
			return false;
		}

		switch(_stageMode)
		{
		case 3:
			{
				if(_gatherTarget1Enabel 
				   && GetGatherNum(1)<GetGatherTarget(1))
				{
					return false;
				}
				
				
				if(_gatherTarget2Enabel 
				   && GetGatherNum(2)<GetGatherTarget(2))
				{
					return false;
				}
				
				
				if(_gatherTarget3Enabel 
				   && GetGatherNum(3)<GetGatherTarget(3))
				{
					return false;
				}
				
				
				if(_gatherTarget4Enabel 
				   && GetGatherNum(4)<GetGatherTarget(4))
				{
					return false;
				}
				
				return true;
			}
		// Leaving this case falls through to the break and returns false, so a boss level below
		// its target is not yet won.
		case STAGE_MODE_BOSS:
			{
				if(_bossCubeNum>=BossTarget)
				{
					return true;
				}


			}
			break;
		default:
			break;
		}
		return false;
	}

	/// <summary>
	/// After a cell is cleared, the top banner's goal display is refreshed so it shows the new
	/// remaining count.
	/// </summary>
	public void SetBackgroundBlank(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=0;
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}

	public bool BackgroundBlockBlank(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		// Values 0, 13 and 22 are all treated as blank background. 22 is also the trapped-fruit
		// value checked below.
		return _stageData[x,y]==0 || _stageData[x,y]==13 || _stageData[x,y]==22;
	}
	public bool BackgroundBlockBlankTrappedFruit(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==22;
	}
	public bool BackgroundBlockTrappedInMudFruit(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==23;
	}
		
	public bool BackgroundBlockBlankNoCube(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==13;
	}

	public bool BackgroundBlockChain1(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==3;
	}

	public void SetBackgroundChain1(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=3;
	}
	
	public bool BackgroundBlockChain2(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==4;
	}
	
	public void SetBackgroundChain2(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=4;
	}
	
	
	public bool BackgroundBlockChain3(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==5;
	}
	
	public void SetBackgroundChain3(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=5;
	}
	
	public bool BackgroundBlockChain4(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==6;
	}
	
	public void SetBackgroundChain4(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=6;
	}
	
	
	public bool BackgroundBlockChain5(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==7;
	}
	
	public void SetBackgroundChain5(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return;
		}
		if(y<0 || y>=colum)
		{
			return;
		}
		
		_stageData[x,y]=7;
	}
	
	public bool BackgroundBlockEnemy3(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==26;
	}

	public bool BackgroundBlockEnemy2(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==25;
	}
	
	
	public bool BackgroundBlockEnemy1(int x, int y)
	{
		if(x<0 || x>=row)
		{
			return false;
		}
		if(y<0 || y>=colum)
		{
			return false;
		}
		
		return _stageData[x,y]==24;
	}
}
