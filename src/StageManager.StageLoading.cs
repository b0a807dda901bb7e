/*
 * Loads a stage's grid and goal settings from the StageData singleton into StageManager's fields,
 * and answers per-cell questions about that grid. The load paths (CheckStage, ReInitStageData,
 * GotoStage, GotoNextStage) call GetStageData to fill the layered grid arrays plus the mode, move
 * count and cube type count. They then copy the move count to _stageOrigMoves, store the stage's
 * row and column counts both here and on the GameEngine singleton, and call GetStageParams to set
 * that mode's targets and reset its counters. The Background* queries and the gap methods read
 * _stageData, so a stage must be loaded first. The SetTo* methods rewrite saved progress in
 * PlayerPrefs.
 */
using UnityEngine;
using System;

public partial class StageManager
{
	/// <summary>
	/// Runs the same load sequence as GotoStage but leaves _currentStage and UserManager's stage
	/// untouched, then runs consistency checks on the loaded stage. Each check only writes a
	/// Debug.Log line naming the level; nothing is corrected, thrown or returned.
	/// </summary>
	private void CheckStage(int level)
	{
		// GetStageData fills every grid layer through ref and the mode, moves and cube type count
		// through out; its return value is kept as wallNum.
		wallNum = StageData.GetInstance().GetStageData(level, ref _stageData, ref _stageDataArrow, 
			ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution, 
			ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain, 
			out _stageMode, out _stageMoves, out _cubeTypeCount);
		// Keeps a separate copy of the move count just loaded, so the starting value stays
		// available apart from _stageMoves.
		_stageOrigMoves = _stageMoves;
		// The chained assignment gives GameEngine and this instance the same size; the Background*
		// bounds checks use this instance's row and colum.
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		// Must follow GetStageData, because GetStageParams switches on the _stageMode that call
		// just set.
		this.GetStageParams();

		if(StageMoves == 60)
		{
			Debug.Log("Stage " + level + " 60 moves!");
		}

		if(IsBirthBall())
		{
			Debug.Log("Stage " + level + " birth balls!");
		}

		//Gather Candy
		if(IsGatherCandy() && !StageData.GetInstance().HaveCandyBox())
		{
			// Starts from slot 1's target, and each later slot whose gather type is 716 overrides
			// it, so the last matching slot wins. For example, if slots 2 and 4 both match, target
			// 4 is used. Slot 1's own type is not tested.
			int gatherNum = _gatherTarget1;
			if(GetGatherType(2) == 716) gatherNum = _gatherTarget2;
			if(GetGatherType(3) == 716) gatherNum = _gatherTarget3;
			if(GetGatherType(4) == 716) gatherNum = _gatherTarget4;
			// Each candy pot counts as 3 in this check. With 4 pots, a gather number above 12 is
			// logged and 12 is not.
			if(gatherNum > StageData.GetInstance().GetCandyPotNum() * 3)
			{
				Debug.Log("Stage " + level + " gather candies but not enough candy pots. gather num=" + 
				          gatherNum + ",  candy pots num=" + StageData.GetInstance().GetCandyPotNum());
			}
		}
		
		//Gether UFO
		if(IsGatherUFO())
		{
			// Unlike the flower, eggy, pao and mud checks below, the UFO count must equal each
			// matching slot's target exactly; any difference in either direction is logged.
			int ufoTarget = StageData.GetInstance().GetUFOTarget();
			if(StageData.GetInstance().GetGatherType(1) == 751 && ufoTarget != _gatherTarget1)
			{
				Debug.Log("Stage " + level + " UFO number wrong!====" + "target=" + ufoTarget + " and gather=" + 
				          _gatherTarget1);
			}
			if(StageData.GetInstance().GetGatherType(2) == 751 && ufoTarget != _gatherTarget2)
			{
				Debug.Log("Stage " + level + " UFO number wrong!====" + "target=" + ufoTarget + " and gather=" + 
				          _gatherTarget2);
			}
			if(StageData.GetInstance().GetGatherType(3) == 751 && ufoTarget != _gatherTarget3)
			{
				Debug.Log("Stage " + level + " UFO number wrong!====" + "target=" + ufoTarget + " and gather=" + 
				          _gatherTarget3);
			}
			if(StageData.GetInstance().GetGatherType(4) == 751 && ufoTarget != _gatherTarget4)
			{
				Debug.Log("Stage " + level + " UFO number wrong!====" + "target=" + ufoTarget + " and gather=" + 
				          _gatherTarget4);
			}
		}

		//Gather Flower
		if(IsGatherFlower())
		{
			int flowerTarget = StageData.GetInstance().GetFlowerTarget();
			// Logs only when the stage supplies fewer flowers than a slot asks for. With
			// flowerTarget 10 and a gather target of 12 it logs; with 12 and 10 it stays silent.
			if(StageData.GetInstance().GetGatherType(1) == 38 && flowerTarget < _gatherTarget1)
			{
				Debug.Log("Stage " + level + " flower number wrong!====" + "target=" + flowerTarget + " and gather=" + 
				          _gatherTarget1);
			}
			if(StageData.GetInstance().GetGatherType(2) == 38 && flowerTarget < _gatherTarget2)
			{
				Debug.Log("Stage " + level + " flower number wrong!====" + "target=" + flowerTarget + " and gather=" + 
				          _gatherTarget2);
			}
			if(StageData.GetInstance().GetGatherType(3) == 38 && flowerTarget < _gatherTarget3)
			{
				Debug.Log("Stage " + level + " flower number wrong!====" + "target=" + flowerTarget + " and gather=" + 
				          _gatherTarget3);
			}
			if(StageData.GetInstance().GetGatherType(4) == 38 && flowerTarget < _gatherTarget4)
			{
				Debug.Log("Stage " + level + " flower number wrong!====" + "target=" + flowerTarget + " and gather=" + 
				          _gatherTarget4);
			}
		}

		//Gather Eggy
		if(IsGatherEggy() && !StageData.GetInstance().HaveEggyPot())
		{
			// This block is reached only when HaveEggyPot is false; the four slots are then
			// checked the same way as the flower slots.
			int eggyTarget = StageData.GetInstance().GetStageTargetEggy();
			if(StageData.GetInstance().GetGatherType(1) == 763 && eggyTarget < _gatherTarget1)
			{
				Debug.Log("Stage " + level + " eggy number wrong!====" + "target=" + eggyTarget + " and gather=" + 
				          _gatherTarget1);
			}
			if(StageData.GetInstance().GetGatherType(2) == 763 && eggyTarget < _gatherTarget2)
			{
				Debug.Log("Stage " + level + " eggy number wrong!====" + "target=" + eggyTarget + " and gather=" + 
				          _gatherTarget2);
			}
			if(StageData.GetInstance().GetGatherType(3) == 763 && eggyTarget < _gatherTarget3)
			{
				Debug.Log("Stage " + level + " eggy number wrong!====" + "target=" + eggyTarget + " and gather=" + 
				          _gatherTarget3);
			}
			if(StageData.GetInstance().GetGatherType(4) == 763 && eggyTarget < _gatherTarget4)
			{
				Debug.Log("Stage " + level + " eggy number wrong!====" + "target=" + eggyTarget + " and gather=" + 
				          _gatherTarget4);
			}
		}
		
		//Gather Pao
		if(IsGatherPao() && !StageData.GetInstance().HaveSoap() && !StageData.GetInstance().HaveWasher())
		{
			// Skipped entirely when the stage has soap or a washer, as reported by HaveSoap and
			// HaveWasher.
			int paoTarget = StageData.GetInstance().GetStageTargetPao();
			if(StageData.GetInstance().GetGatherType(1) == 789 && paoTarget < _gatherTarget1)
			{
				Debug.Log("Stage " + level + " pao number wrong!====" + "target=" + paoTarget + " and gather=" + 
				          _gatherTarget1);
			}
			if(StageData.GetInstance().GetGatherType(2) == 789 && paoTarget < _gatherTarget2)
			{
				Debug.Log("Stage " + level + " pao number wrong!====" + "target=" + paoTarget + " and gather=" + 
				          _gatherTarget2);
			}
			if(StageData.GetInstance().GetGatherType(3) == 789 && paoTarget < _gatherTarget3)
			{
				Debug.Log("Stage " + level + " pao number wrong!====" + "target=" + paoTarget + " and gather=" + 
				          _gatherTarget3);
			}
			if(StageData.GetInstance().GetGatherType(4) == 789 && paoTarget < _gatherTarget4)
			{
				Debug.Log("Stage " + level + " pao number wrong!====" + "target=" + paoTarget + " and gather=" + 
				          _gatherTarget4);
			}
		}
		
		//Mud
		if(IsGatherMud())
		{
			// Same shorter-than-target rule as the flower check, applied to slots whose gather
			// type is 18.
			int mudTarget = StageData.GetInstance().GetStageTargetMud();
			if(StageData.GetInstance().GetGatherType(1) == 18 && mudTarget < _gatherTarget1)
			{
				Debug.Log("Stage " + level + " mud number wrong!====" + "target=" + mudTarget + " and gather=" + 
				          _gatherTarget1);
			}
			if(StageData.GetInstance().GetGatherType(2) == 18 && mudTarget < _gatherTarget2)
			{
				Debug.Log("Stage " + level + " mud number wrong!====" + "target=" + mudTarget + " and gather=" + 
				          _gatherTarget2);
			}
			if(StageData.GetInstance().GetGatherType(3) == 18 && mudTarget < _gatherTarget3)
			{
				Debug.Log("Stage " + level + " mud number wrong!====" + "target=" + mudTarget + " and gather=" + 
				          _gatherTarget3);
			}
			if(StageData.GetInstance().GetGatherType(4) == 18 && mudTarget < _gatherTarget4)
			{
				Debug.Log("Stage " + level + " mud number wrong!====" + "target=" + mudTarget + " and gather=" + 
				          _gatherTarget4);
			}
		}

		//Egg
		if(IsGatherBird() && cubeTypeCount < 4)
		{
			// Logs when bird gathering is combined with fewer than 4 cube types.
			Debug.Log("Stage " + level + " Egg & Cube Type Count < 4====");
		}
		if(IsGatherBird())
		{
			// With bird gathering on, any slot whose gather type is 4 is logged, one line per
			// matching slot.
			if(StageData.GetInstance().GetGatherType(1) == 4) Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
			if(StageData.GetInstance().GetGatherType(2) == 4) Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
			if(StageData.GetInstance().GetGatherType(3) == 4) Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
			if(StageData.GetInstance().GetGatherType(4) == 4) Debug.Log("Stage " + level + " Egg & Cube4 wrong!====");
		}
		if(IsGatherBird()){
			// This group reads GetGatherTypeEx rather than GetGatherType and logs each slot equal
			// to 35.
			if(StageData.GetInstance().GetGatherTypeEx(1) == 35) Debug.Log("Stage " + level + " Egg Target wrong!====");
			if(StageData.GetInstance().GetGatherTypeEx(2) == 35) Debug.Log("Stage " + level + " Egg Target wrong!====");
			if(StageData.GetInstance().GetGatherTypeEx(3) == 35) Debug.Log("Stage " + level + " Egg Target wrong!====");
			if(StageData.GetInstance().GetGatherTypeEx(4) == 35) Debug.Log("Stage " + level + " Egg Target wrong!====");
		}

		if(StageData.GetInstance().GetGatherTypeEx(1) != 6 &&
		   StageData.GetInstance().GetGatherTypeEx(2) != 6 &&
		   StageData.GetInstance().GetGatherTypeEx(3) != 6 &&
		   StageData.GetInstance().GetGatherTypeEx(4) == 6)
		{
		}

		// Only types below 6 are compared with CubeTypeCount. With 4 cube types, a slot of type 5
		// is logged, while a type of 6 or more is never checked here.
		if(StageData.GetInstance().GetGatherTypeEx(1) < 6 && StageData.GetInstance().GetGatherTypeEx(1) > CubeTypeCount)
		{
			Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
		}
		if(StageData.GetInstance().GetGatherTypeEx(2) < 6 && StageData.GetInstance().GetGatherTypeEx(2) > CubeTypeCount)
		{
			Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
		}
		if(StageData.GetInstance().GetGatherTypeEx(3) < 6 && StageData.GetInstance().GetGatherTypeEx(3) > CubeTypeCount)
		{
			Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
		}
		if(StageData.GetInstance().GetGatherTypeEx(4) < 6 && StageData.GetInstance().GetGatherTypeEx(4) > CubeTypeCount)
		{
			Debug.Log("Stage " + level + " Gather target >> CubeTypeCount _+_+_++_+__+");
		}

		// Each slot is passed to IsValidTarget separately, and the log line carries the slot's
		// index so a bad slot can be located.
		if(! IsValidTarget(StageData.GetInstance().GetGatherTypeEx(1))) Debug.Log("Stage " + level + " target [1] is invalid _+_+_++_+__+");
		if(! IsValidTarget(StageData.GetInstance().GetGatherTypeEx(2))) Debug.Log("Stage " + level + " target [2] is invalid _+_+_++_+__+");
		if(! IsValidTarget(StageData.GetInstance().GetGatherTypeEx(3))) Debug.Log("Stage " + level + " target [3] is invalid _+_+_++_+__+");
		if(! IsValidTarget(StageData.GetInstance().GetGatherTypeEx(4))) Debug.Log("Stage " + level + " target [4] is invalid _+_+_++_+__+");
	}

	public void WriteStageCNToFile()
	{
	}
	
	public void WriteStageDataToFile()
	{
	}


	public void WriteStageDataSwitchCaseToFile()
	{
	}


	//////////////////////////////////////////////////////
	/// Convert Stages
	public void ConvertStages()
	{
	}
	
	public void ConvertStages2BitTo3Bit()
	{
	}

	/// <summary>
	/// Marks stages 1 to t as unlocked with score 150 and 1 or 2 stars. It then opens stage t+1
	/// with zero score and stars, records t as the highest stage, saves, and resets boost data.
	/// Keys are a prefix plus the stage number. For t = 3, keys 1 to 3 get score 150 and key 4 gets
	/// 0.
	/// </summary>
	public void SyncToStageByFacebook(int t)
	{
		for(int i = 0; i < t; i++)
		{
			PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
			PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
			// Random.Range with int arguments excludes the upper bound, so 2+1 yields 1 or 2
			// stars.
			PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 2+1));
		}
		PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (t + 1).ToString(), 0);
		PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (t + 1).ToString(), 0);
		PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (t + 1).ToString(), 0);

		PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
		PlayerPrefs.Save();
		
		GameBottomBannerView.GetInstance().ResetBoostData();
	}

	/// <summary>
	/// The loop runs i from 1 to t but writes key i+1, so it fills keys 2 to t+1 and does not touch
	/// key 1. For t = 3, keys 2, 3 and 4 get score 150. Stages past that keep their saved values.
	/// It also writes 0 to the first-launch record.
	/// </summary>
	public void SetToStageWithoutReset(int t)
	{
		for(int i = 1; i <= t; i++)
		{
			PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
			PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
			PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 2+1));
		}
		
		PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
		
		PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, 0);
		
		
		PlayerPrefs.Save();
		
		GameBottomBannerView.GetInstance().ResetBoostData();
	}

	/// <summary>
	/// Writes the same records as SetToStageWithoutReset, then locks every key from t+2 to
	/// STAGE_NUM+1 with zero score and stars. For t = 3 and STAGE_NUM 5, keys 2 to 4 are open and
	/// keys 5 and 6 are locked.
	/// </summary>
	public void SetToStage(int t)
	{
		for(int i = 1; i <= t; i++)
		{
			PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 0);
			PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 150);
			PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), UnityEngine.Random.Range(1, 2+1));
		}
		
		PlayerPrefs.SetInt(HIGHEST_STAGE_RECORD_PREFIX, t);
		
		// Like the first loop, this one writes key i+1, so the key for stage STAGE_NUM+1 is also
		// written.
		for(int i = t + 1; i <= MapPanel.STAGE_NUM; i++)
		{
			PlayerPrefs.SetInt(LOCK_RECORD_PREFIX + (i + 1).ToString(), 1);
			PlayerPrefs.SetInt(SCORE_RECORD_PREFIX + (i + 1).ToString(), 0);
			PlayerPrefs.SetInt(STAR_RECORD_PREFIX + (i + 1).ToString(), 0);
		}
		
		PlayerPrefs.SetInt(FIRST_LAUNCH_RECORD_PREFIX, 0);
		
		
		PlayerPrefs.Save();
		
		GameBottomBannerView.GetInstance().ResetBoostData();
	}

	public void ResetAllStages()
	{
	}

	/// <summary>
	/// Reloads stage s into _currentStage without updating UserManager's stage, which
	/// GetStageParams reads for the mode-9 override. The row and colum values read first are
	/// replaced once the stage size is known.
	/// </summary>
	public void ReInitStageData(int s)
	{
		_currentStage = s;
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, ref _stageDataArrow, 
		                                               ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution, 
		                                               ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain,
		                                               out _stageMode, out _stageMoves, out _cubeTypeCount);
		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		this.GetStageParams();
}
	
	/// <summary>
	/// Counts leading columns, from y = 0 upward, in which every cell holds value 1, and stops at
	/// the first column with any other value. For example, if columns 0 and 1 are all value 1 and
	/// column 2 has an open cell, the result is 2. A grid made entirely of that value returns
	/// colum.
	/// </summary>
	public int GetLeftGap()
	{
		int gapLeft = 0;
		// Loop bounds come from GameEngine while BackgroundWallSingle checks this instance's row
		// and colum; each load sets the two to the same values.
		for(int y = 0; y < GameEngine.GetInstance().colum; y++)
		{
			for(int x = 0; x < GameEngine.GetInstance().row; x++)
			{
				if(! this.BackgroundWallSingle(x, y))
				{
					return gapLeft;
				}
			}
			gapLeft ++;
		}
		return gapLeft;
	}

	/// <summary>
	/// Mirrors GetLeftGap from the last column, colum - 1, downward.
	/// </summary>
	public int GetRightGap()
	{
		int gapRight = 0;
		for(int y = GameEngine.GetInstance().colum - 1; y >= 0; y--)
		{
			for(int x = 0; x < GameEngine.GetInstance().row; x++)
			{
				if(! this.BackgroundWallSingle(x, y))
				{
					return gapRight;
				}
			}
			gapRight ++;
		}
		return gapRight;
	}
	
	/// <summary>
	/// Scans x from row - 1 down to 0, so the top edge here is the highest x index. The result
	/// counts the rows in which every cell holds value 1.
	/// </summary>
	public int GetTopGap()
	{	
		int gapTop = 0;
		for(int x = GameEngine.GetInstance().row - 1; x >= 0; x--)
		{
			for(int y = 0; y < GameEngine.GetInstance().colum; y++)
			{
				if(! this.BackgroundWallSingle(x, y))
				{
					return gapTop;
				}
			}	
			gapTop ++;
		}	
		return gapTop;
	}

	/// <summary>
	/// Scans x upward from 0, the opposite edge to GetTopGap.
	/// </summary>
	public int GetBottomGap()
	{
		int gapBottom = 0;
		for(int x = 0; x < GameEngine.GetInstance().row; x++)
		{
			for(int y = 0; y < GameEngine.GetInstance().colum; y++)
			{
				if(! this.BackgroundWallSingle(x, y))
				{
					return gapBottom;
				}
			}
			gapBottom ++;
		}
		return gapBottom;
	}
	
	/// <summary>
	/// Records the stage on UserManager before loading. GetStageParams reads UserManager's stage in
	/// mode 9, so this order is what makes the stage-41 override apply.
	/// </summary>
	public void GotoStage(int stage)
	{
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;
		_currentStage = stage;
		UserManager.GetInstance().Stage = _currentStage;
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, ref _stageDataArrow, 
		                                               ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution, 
		                                               ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain,
		                                               out _stageMode, out _stageMoves, out _cubeTypeCount);
		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		this.GetStageParams();

	}
	
	/// <summary>
	/// Advances by one with no upper bound check here, then loads the new stage exactly as
	/// GotoStage does.
	/// </summary>
	public void GotoNextStage()
	{
		_currentStage ++;
		row = GameEngine.GetInstance().row;
		colum = GameEngine.GetInstance().colum;

		UserManager.GetInstance().Stage = _currentStage;
		wallNum = StageData.GetInstance().GetStageData(_currentStage, ref _stageData, ref _stageDataArrow, 
		                                               ref _stageDataBorder, ref _stageDataColor, ref _stageDataVolution, 
		                                               ref _stageDataSand, ref _stageDataMud, ref _stageDataPao, ref _stageDataChain,
		                                               out _stageMode, out _stageMoves, out _cubeTypeCount);
		_stageOrigMoves = _stageMoves;
		row = GameEngine.GetInstance().row = StageData.GetInstance().GetStageRow();
		colum = GameEngine.GetInstance().colum = StageData.GetInstance().GetStageColum();
		this.GetStageParams();

	}

	public int GetToppestRow()
	{
		return StageData.GetInstance().GetToppestRow();
	}

	public int GetBottomRow()
	{
		return StageData.GetInstance().GetBottomRow();
	}
	
	/// <summary>
	/// Reads the target and full score for every mode, then resets counters and loads targets only
	/// for the mode just loaded. Counters and targets that belong to other modes keep whatever
	/// values they held before.
	/// </summary>
	public void GetStageParams()
	{
		StageData.GetInstance().GetStageTargetScore(out _targetScore, out _fullScore);
		switch(_stageMode)
		{
			case 1:
			{
				StageData.GetInstance().GetStageTargetScore(out _targetScore, out _fullScore);
				break;
			}
			
			// Gather mode: clears all four gather counters and loads four targets. It also loads
			// the enemy target and the rescue target with its four credits.
			case 3:                  // 收集一定数量的提莫
			{
				_gatherNum1 = 0;
				_gatherNum2 = 0;
				_gatherNum3 = 0;
				_gatherNum4 = 0;

				StageData.GetInstance().GetStageGatherTarget(out _gatherTarget1, out _gatherTarget2, out _gatherTarget3, out _gatherTarget4);
				// A slot is enabled only when its target is above 0, so a target of 0 or less
				// disables that slot.
				if(_gatherTarget1 > 0)
				{
					_gatherTarget1Enabel = true;
				}
				else
				{
					_gatherTarget1Enabel = false;
				}
				if(_gatherTarget2 > 0)
				{
					_gatherTarget2Enabel = true;
				}
				else
				{
					_gatherTarget2Enabel = false;
				}
				if(_gatherTarget3 > 0)
				{
					_gatherTarget3Enabel = true;
				}
				else
				{
					_gatherTarget3Enabel = false;
				}
				if(_gatherTarget4 > 0)
				{
					_gatherTarget4Enabel = true;
				}
				else
				{
					_gatherTarget4Enabel = false;
				}
				_targetEnemyNum = StageData.GetInstance().GetEnemyTarget();
				_rescueNum = 0;
				// GetRescueTarget returns the total rescue target and fills the four credit fields
				// through out.
				_targetRescueNum = StageData.GetInstance().GetRescueTarget(out _rescueCredit1, out _rescueCredit2, out _rescueCredit3, out _rescueCredit4);
				break;
			}

			// Boss mode: clears the hit count and loads the boss target and three cube types. This
			// is the only place shown that sets the three boss cube fields.
			case 13:
			{
				_bossCubeNum = 0;
				_bossTarget = StageData.GetInstance().GetBossTarget();
				_bossCubeType1 = StageData.GetInstance().GetBossCubeType(1);
				_bossCubeType2 = StageData.GetInstance().GetBossCubeType(2);
				_bossCubeType3 = StageData.GetInstance().GetBossCubeType(3);
				break;
			}

			case 4:                // 获取钻石数量
			{
				_diamondNum = 0;
				_targetDiamondNum = StageData.GetInstance().GetDiamondTarget();
				break;
			}
			
			case 5:               // 移除指定数量的蘑菇
			{
				_targetMushroomNum = StageData.GetInstance().GetMushroomTarget();
				break;
			}

			case 7:              	// 移除指定数量的敌人
			{
				_targetEnemyNum = StageData.GetInstance().GetEnemyTarget();
				break;
			}

			case 10:              	// 移除指定数量的旋转蛋
			{
				_eggNum = 0;
				_targetEggNum = StageData.GetInstance().GetEggTarget();
				break;
			}

			case 11:              // 移除指定数量的花朵
			{
				_flowerNum = 0;
				_targetFlowerNum = StageData.GetInstance().GetFlowerTarget();
				break;
			}

			case 12:              	// 移除指定数量的猪猪侠
			{
				_pigNum = 0;
				_targetPigNum = StageData.GetInstance().GetPigTarget();
				break;
			}

			// Modes 6 and 8 share one branch: the rescue count restarts at 0 and the target and
			// credits come from StageData.
			case 6:              // 救出所有喵星人
			case 8:              // 救出指定数量的喵星人
			{
				_rescueNum = 0;
				_targetRescueNum = StageData.GetInstance().GetRescueTarget(out _rescueCredit1, out _rescueCredit2, out _rescueCredit3, out _rescueCredit4);
				break;
			}

			// Builds a seven-slot colour sequence. The sequence counters restart at 0 and every
			// slot receives a random cube type.
			case 9:    // 按一定颜色顺序移除提莫
			{
				_colorSeqCount = 0;
				_colorSeq = new int[7]{0, 0, 0, 0, 0, 0, 0};
				_colorSeqCubeType = new int[7] {0, 0, 0, 0, 0, 0, 0};
				_targetColorSeqCount = StageData.GetInstance().GetColorSeq();
				for(int i = 0; i < 7; i++)
				{
					// The integer Range excludes its upper bound, so adding 1 makes _cubeTypeCount
					// reachable. With 5 cube types, values run from 1 to 5.
					_colorSeqCubeType[i] = UnityEngine.Random.Range(1, _cubeTypeCount + 1);
				}
				// Tests UserManager's stage, not _currentStage, so after ReInitStageData or
				// CheckStage the override follows whatever stage UserManager last held.
				if(UserManager.GetInstance().Stage == 41)
				{
					_colorSeqCubeType[0] = 3;
					_colorSeqCubeType[1] = 2;
					_colorSeqCubeType[2] = 1;
				}

				break;
			}
		}
	}

	/// <summary>
	/// Compares against GameEngine's four gather types, not StageData's. A type matching any one of
	/// the slots returns true.
	/// </summary>
	public bool IsCubeTypeInGather(int cType)
	{
		if(cType == GameEngine.GetInstance().GetGatherType(1)) return true;
		if(cType == GameEngine.GetInstance().GetGatherType(2)) return true;
		if(cType == GameEngine.GetInstance().GetGatherType(3)) return true;
		if(cType == GameEngine.GetInstance().GetGatherType(4)) return true;

		return false;
	}

	/// <summary>
	/// Compares with the three boss cube fields, which only the boss-mode branch of GetStageParams
	/// sets.
	/// </summary>
	public bool IsCubeTypeForBoss(int cType)
	{
		if(cType == _bossCubeType1) return true;
		if(cType == _bossCubeType2) return true;
		if(cType == _bossCubeType3) return true;

		return false;
	}

	public string GetBossLifeString()
	{
		// Remaining life is clamped at 0. With a target of 20 and 25 boss cubes counted, the
		// string is "0/20".
		int tempNum = this.BossTarget - _bossCubeNum;
		if(tempNum < 0) tempNum = 0;
		return tempNum.ToString() + "/" + this.BossTarget;
	}

	/// <summary>
	/// Returns 100 before any hit and 0 once the hit count reaches the target. In between it
	/// returns the integer floor of the remaining share, raised to at least 1. With a target of 200
	/// and 199 hits, 100/200 gives 0, which becomes 1. Division happens only when 0 &lt;
	/// _bossCubeNum &lt; BossTarget, so the divisor is never 0.
	/// </summary>
	public int GetBossLifePercent()
	{
		if(_bossCubeNum <= 0) return 100;
		if(_bossCubeNum >= BossTarget) return 0;

		int temp = (BossTarget - _bossCubeNum) * 100 / BossTarget;
		if(temp <= 0) temp = 1;

		return temp;
	}

	public int GetBossCubeNum()
	{
		return _bossCubeNum;
	}

	public int GetBossTarget()
	{
		return this.BossTarget;
	}

	/// <summary>
	/// A slot is enabled when its cube type lies in 1 to 7 inclusive. Any index other than 1, 2 or
	/// 3 returns false.
	/// </summary>
	public bool BossCubeEnable(int index)
	{
		switch(index)
		{
			case 1:
			{
				if(_bossCubeType1 >= 1 && _bossCubeType1 <= 7) return true; else return false;}

			case 2:
			{
				if(_bossCubeType2 >= 1 && _bossCubeType2 <= 7) return true; else return false;}

			case 3:
			{
				if(_bossCubeType3 >= 1 && _bossCubeType3 <= 7) return true; else return false;}
		}

		return false;
	}

	/// <summary>
	/// Any index other than 1 or 2, including 0 or 4, returns slot 3's type.
	/// </summary>
	public int GetBossCubeType(int index)
	{
		if(index == 1) return _bossCubeType1;
		if(index == 2) return _bossCubeType2;
		return _bossCubeType3;
	}

	public int WallBlockNum
	{
		get
		{ 
			return 0;
		}
	}
		
	/// <summary>
	/// Read-only; only the load methods and GotoNextStage change _currentStage.
	/// </summary>
	public int CurrentStage
	{
		get
		{
			return _currentStage;
		}
	}
	
	/// <summary>
	/// All the cell queries share one rule: x is checked against row and y against colum, and any
	/// out-of-range coordinate returns false. Callers can therefore probe neighbours past the grid
	/// edge without their own bounds checks.
	/// </summary>
	public bool BackgroundSun(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 59) return true;
		return false;
	}

	public bool BackgroundKey(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 64) return true;
		return false;
	}

	public bool BackgroundKeyCloudChain1(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 93) return true;
		return false;
	}

	public bool BackgroundKeyCloudChain2(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 94) return true;
		return false;
	}

	public bool BackgroundKeyCloudChain3(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 95) return true;
		return false;
	}

	/// <summary>
	/// True for a fixed set of cell values. The set includes 1, which BackgroundWallSingle tests,
	/// and 59, which BackgroundSun tests.
	/// </summary>
	public bool BackgroundCannotDestroyBlock(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 1) return true;
		if(_stageData[x, y] == 715) return true;
		if(_stageData[x, y] == 764) return true;
		if(_stageData[x, y] == 60) return true;
		if(_stageData[x, y] == 61) return true;
		if(_stageData[x, y] == 62) return true;
		if(_stageData[x, y] == 63) return true;
		if(_stageData[x, y] == 746) return true;
		if(_stageData[x, y] == 87) return true;
		if(_stageData[x, y] == 88) return true;
		if(_stageData[x, y] == 89) return true;
		if(_stageData[x, y] == 717) return true;
		if(_stageData[x, y] == 718) return true;
		if(_stageData[x, y] == 719) return true;
		if(_stageData[x, y] == 720) return true;
		if(_stageData[x, y] == 59) return true;
		if(_stageData[x, y] == 714) return true;
		if(_stageData[x, y] == 715) return true;
		return false;
	}

	public bool BackgroundWallSingle(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 1) return true;
		return false;
	}

	/// <summary>
	/// A cell holding 59 counts as a block wall here, as well as a cell holding 1.
	/// </summary>
	public bool BackgroundBlockWall(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 1) return true;
		if(_stageData[x, y] == 59) return true;
		return false;
	}

	/// <summary>
	/// Covers 8, 9, the three STAGE_MODE_ values used by BackgroundMushroom3 to 5, and every value
	/// from 39 to 58. Any cell for which BackgroundMushroom1 to 5 returns true also returns true
	/// here.
	/// </summary>
	public bool BackgroundMushroomAll(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 8) return true;
		if(_stageData[x, y] == 9) return true;
		if(_stageData[x, y] == STAGE_MODE_EGG) return true;
		if(_stageData[x, y] == STAGE_MODE_FLOWER) return true;
		if(_stageData[x, y] == STAGE_MODE_PIG) return true;
		if(_stageData[x, y] == 39) return true;
		if(_stageData[x, y] == 40) return true;
		if(_stageData[x, y] == 41) return true;
		if(_stageData[x, y] == 42) return true;
		if(_stageData[x, y] == 43) return true;
		if(_stageData[x, y] == 44) return true;
		if(_stageData[x, y] == 45) return true;
		if(_stageData[x, y] == 46) return true;
		if(_stageData[x, y] == 47) return true;
		if(_stageData[x, y] == 48) return true;
		if(_stageData[x, y] == 49) return true;
		if(_stageData[x, y] == 50) return true;
		if(_stageData[x, y] == 51) return true;
		if(_stageData[x, y] == 52) return true;
		if(_stageData[x, y] == 53) return true;
		if(_stageData[x, y] == 54) return true;
		if(_stageData[x, y] == 55) return true;
		if(_stageData[x, y] == 56) return true;
		if(_stageData[x, y] == 57) return true;
		if(_stageData[x, y] == 58) return true;
		return false;
	}

	/// <summary>
	/// Returns -2 for coordinates off the grid instead of indexing out of range; otherwise it
	/// returns the raw stored value.
	/// </summary>
	public int GetBackgroundBlockType(int x, int y)
	{
		if(x < 0 || x >= row) return -2;
		if(y < 0 || y >= colum) return -2;
		return _stageData[x, y];
	}

	public bool BackgroundMushroom1(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 8) return true;
		return false;
	}

	/// <summary>
	/// Overwrites whatever the cell held with 8, the value BackgroundMushroom1 tests; out-of-range
	/// writes are ignored without any signal.
	/// </summary>
	public void SetBackgroundMushroom1(int x, int y)
	{
		if(x < 0 || x >= row) return;
		if(y < 0 || y >= colum) return;
		_stageData[x, y] = 8;
	}

	public bool BackgroundMushroom2(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 9) return true;
		return false;
	}

	public void SetBackgroundMushroom2(int x, int y)
	{
		if(x < 0 || x >= row) return;
		if(y < 0 || y >= colum) return;
		_stageData[x, y] = 9;
	}

	public bool BackgroundMushroom3(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		// The cell value compared here is the STAGE_MODE_EGG constant itself, and
		// SetBackgroundMushroom3 writes that same constant.
		if(_stageData[x, y] == STAGE_MODE_EGG) return true;
		return false;
	}

	public void SetBackgroundMushroom3(int x, int y)
	{
		if(x < 0 || x >= row) return;
		if(y < 0 || y >= colum) return;
		_stageData[x, y] = STAGE_MODE_EGG;
	}

	public bool BackgroundMushroom4(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == STAGE_MODE_FLOWER) return true;
		return false;
	}
	
	public void SetBackgroundMushroom4(int x, int y)
	{
		if(x < 0 || x >= row) return;
		if(y < 0 || y >= colum) return;
		_stageData[x, y] = STAGE_MODE_FLOWER;
	}

	public bool BackgroundMushroom5(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == STAGE_MODE_PIG) return true;
		return false;
	}

	public void SetBackgroundMushroom5(int x, int y)
	{
		if(x < 0 || x >= row) return;
		if(y < 0 || y >= colum) return;
		_stageData[x, y] = STAGE_MODE_PIG;
	}

	/// <summary>
	/// True only for value 2.
	/// </summary>
	public bool BackgroundBlockGold(int x, int y)
	{
		if(x < 0 || x >= row) return false;
		if(y < 0 || y >= colum) return false;
		if(_stageData[x, y] == 2) return true;
		return false;
	}
}
