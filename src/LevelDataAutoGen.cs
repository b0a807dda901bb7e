using System;
using UnityEngine;

/// <summary>
/// Singleton that builds one random stage at a time into its own grids and then hands them to the
/// StageData singleton. It is not thread-safe, and each GetStageDataAutoGen call overwrites the
/// previous stage's arrays.
/// </summary>
public class LevelDataAutoGen
{
	public static LevelDataAutoGen GetInstance()
	{
		if (LevelDataAutoGen._instance == null)
		{
			LevelDataAutoGen._instance = new LevelDataAutoGen();
		}
		return LevelDataAutoGen._instance;
	}

	private LevelDataAutoGen()
	{
	}

	private int StageToUsePaoLevel(int stage)
	{
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_PAO_4)
		{
			return 4;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_PAO_3)
		{
			return 3;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_PAO_2)
		{
			return 2;
		}
		return 1;
	}

	private int StageToUseMudLevel(int stage)
	{
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUD_4)
		{
			return 4;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUD_3)
		{
			return 3;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUD_2)
		{
			return 2;
		}
		return 1;
	}

	private int StageToUseChainLevel(int stage)
	{
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_CHAIN_5)
		{
			return 5;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_CHAIN_4)
		{
			return 4;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_CHAIN_3)
		{
			return 3;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_CHAIN_2)
		{
			return 2;
		}
		return 1;
	}

	private int StageToUseMushroomLevel(int stage)
	{
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUSHROOM_5)
		{
			return 5;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUSHROOM_4)
		{
			return 4;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUSHROOM_3)
		{
			return 3;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_MUSHROOM_2)
		{
			return 2;
		}
		return 1;
	}

	private void GenerateRandomTarget(int stage, out int target1, out int target2, out int target3, out int target4)
	{
		int totalTargetCount = 0;
		int loopCount = 0;
		// Counts the table entries unlocked at this stage. This relies on stageAndTarget being
		// sorted by ascending stage, so the first N rows are exactly the unlocked ones.
		for (int i = 0; i < this.stageAndTarget.GetLength(0); i++)
		{
			if (stage >= this.stageAndTarget[i, 0])
			{
				totalTargetCount++;
			}
		}
		target1 = this.stageAndTarget[UnityEngine.Random.Range(0, totalTargetCount), 1];
		int index = UnityEngine.Random.Range(0, totalTargetCount);
		target2 = this.stageAndTarget[index, 1];
		loopCount = 0;
		// Steps to the next entry, wrapping around, then rerolls. The 100-try cap stops the loop
		// when too few distinct targets are unlocked, so in that case duplicates can remain.
		while (target2 == target1)
		{
			index++;
			if (index >= totalTargetCount)
			{
				index = 0;
			}
			target2 = this.stageAndTarget[index, 1];
			index = UnityEngine.Random.Range(0, totalTargetCount);
			loopCount++;
			if (loopCount > 100)
			{
				break;
			}
		}
		index = UnityEngine.Random.Range(0, totalTargetCount);
		target3 = this.stageAndTarget[index, 1];
		loopCount = 0;
		while (target3 == target1 || target3 == target2)
		{
			index++;
			if (index >= totalTargetCount)
			{
				index = 0;
			}
			target3 = this.stageAndTarget[index, 1];
			index = UnityEngine.Random.Range(0, totalTargetCount);
			loopCount++;
			if (loopCount > 100)
			{
				break;
			}
		}
		// Range(1,3) is 1 or 2, giving a 1-in-2 branch. Range(1,5) yields 1 to 4.
		if (UnityEngine.Random.Range(1, 3) == 1)
		{
			target4 = UnityEngine.Random.Range(1, 5);
		}
		else
		{
			index = UnityEngine.Random.Range(0, totalTargetCount);
			target4 = this.stageAndTarget[index, 1];
			loopCount = 0;
			while (target4 == target1 || target4 == target2 || target4 == target3)
			{
				index++;
				if (index >= totalTargetCount)
				{
					index = 0;
				}
				target4 = this.stageAndTarget[index, 1];
				index = UnityEngine.Random.Range(0, totalTargetCount);
				loopCount++;
				if (loopCount > 100)
				{
					break;
				}
			}
		}
		target4 = 0;
	}

	/// <summary>
	/// Uses four consecutive table entries from startIndex as targets. Slots past the end of the
	/// table stay 0, which CheckGatherNumber treats as no target.
	/// </summary>
	public void GetStageDataAutoGenTest(int stage, int startIndex)
	{
		int target1;
		int target2;
		int target3;
		int target4 = target2 = (target3 = (target1 = 0));
		int index = startIndex;
		if (index < this.stageAndTarget.GetLength(0))
		{
			target1 = this.stageAndTarget[index, 1];
		}
		index++;
		if (index < this.stageAndTarget.GetLength(0))
		{
			target2 = this.stageAndTarget[index, 1];
		}
		index++;
		if (index < this.stageAndTarget.GetLength(0))
		{
			target3 = this.stageAndTarget[index, 1];
		}
		index++;
		if (index < this.stageAndTarget.GetLength(0))
		{
			target4 = this.stageAndTarget[index, 1];
		}
		bool longStageFlag = false;
		longStageFlag = (UnityEngine.Random.Range(1, 7) == 1);
		// Any target equal to 64 forces the normal 9-row height.
		if (target1 == 64 || target2 == 64 || target3 == 64 || target4 == 64)
		{
			longStageFlag = false;
		}
		// Int Range excludes its max, so the odds are 1 in 6 for arrows, 1 in 3 for colour masks
		// and 1 in 10 for borders.
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, UnityEngine.Random.Range(1, 7) == 1, UnityEngine.Random.Range(1, 4) == 1, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage)
	{
		int target1;
		int target2;
		int target3;
		int target4;
		this.GenerateRandomTarget(stage, out target1, out target2, out target3, out target4);
		bool longStageFlag = false;
		longStageFlag = (UnityEngine.Random.Range(1, 7) == 1);
		if (target1 == 64 || target2 == 64 || target3 == 64 || target4 == 64)
		{
			longStageFlag = false;
		}
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, UnityEngine.Random.Range(1, 7) == 1, UnityEngine.Random.Range(1, 4) == 1, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4)
	{
		bool longStageFlag = false;
		longStageFlag = (UnityEngine.Random.Range(1, 7) == 1);
		if (target1 == 64 || target2 == 64 || target3 == 64 || target4 == 64)
		{
			longStageFlag = false;
		}
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, UnityEngine.Random.Range(1, 7) == 1, UnityEngine.Random.Range(1, 4) == 1, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag)
	{
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, UnityEngine.Random.Range(1, 7) == 1, UnityEngine.Random.Range(1, 4) == 1, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag)
	{
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, arrowFlag, UnityEngine.Random.Range(1, 4) == 1, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag, bool colorFlag)
	{
		this.GetStageDataAutoGen(stage, target1, target2, target3, target4, longStageFlag, arrowFlag, colorFlag, UnityEngine.Random.Range(1, 11) == 1);
	}

	public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag, bool colorFlag, bool borderFlag)
	{
		// A long stage never gets arrows, whatever the caller passed.
		if (longStageFlag)
		{
			arrowFlag = false;
		}
		global::UnityEngine.Debug.Log(string.Concat(new object[]
		{
			"GetStageDataAutoGen stage[",
			stage,
			"] enter ======================"
		}));
		// Clears every optional layer from the previous call. StageData only receives the layers
		// that are non-null at the end.
		this._dataArrow = null;
		this._dataBorder = null;
		this._dataChain = null;
		this._dataColor = null;
		this._dataMud = null;
		this._dataPao = null;
		this._dataSand = null;
		this._dataVolution = null;
		this.colum = 8;
		if (longStageFlag)
		{
			// Gives 9 to 24 rows, matching ROW_NUM and MAX_ROW_NUM.
			this.row = UnityEngine.Random.Range(9, 25);
		}
		else
		{
			this.row = 9;
		}
		// The grid has row + 3 rows. Rows 0 to row-1 are the board. Row `row` is a header that
		// holds moves (60) and the four gather counts in columns 4 to 7. Row row+1 holds the
		// trapped values and the ball-drop marker. Row row+2 holds the target list.
		this._data = new int[this.row + 3, this.colum];
		this._data[this.row, 0] = 3;
		this._data[this.row, 1] = 60;
		this._data[this.row, 2] = 1000;
		this._data[this.row, 3] = 1000;
		this._data[this.row, 4] = 200;
		this._data[this.row, 5] = 200;
		this._data[this.row, 6] = 200;
		this._data[this.row, 7] = 200;
		this._data[this.row + 2, 0] = 5;
		this._data[this.row + 2, 1] = target1;
		this._data[this.row + 2, 2] = target2;
		this._data[this.row + 2, 3] = target3;
		this._data[this.row + 2, 4] = target4;
		// The float Range is inclusive, and the cast truncates. With row 9 this gives 2.7 to 16.2
		// walls, so 2 to 16. Repeated picks probe to the next non-wall cell, so the loop always
		// ends while the grid has a free cell.
		int wallCount = (int)UnityEngine.Random.Range((float)this.row * 0.3f, (float)this.row * 1.8f);
		for (int i = 0; i < wallCount; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] == 1)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 1;
		}
		// These checks depend on the target row (row + 2) already being written. The 22/23 helpers
		// read it to decide how many trapped pieces to place.
		if (target1 != 18 && target1 != 789 && target1 != 664)
		{
			this.AddTargetItems(stage, target1);
		}
		if (target2 != 18 && target2 != 789 && target2 != 664)
		{
			this.AddTargetItems(stage, target2);
		}
		if (target3 != 18 && target3 != 789 && target3 != 664)
		{
			this.AddTargetItems(stage, target3);
		}
		if (target4 != 18 && target4 != 789 && target4 != 664)
		{
			this.AddTargetItems(stage, target4);
		}
		// Targets 18, 789 and 664 are placed last because they paint overlay layers that skip wall
		// and 2x2 cells. Placing them after the other targets means the overlays also avoid the
		// wall-type items those targets add, such as honey, hats, washers and candy boxes.
		if (target1 == 18 || target1 == 789 || target1 == 664)
		{
			this.AddTargetItems(stage, target1);
		}
		if (target2 == 18 || target2 == 789 || target2 == 664)
		{
			this.AddTargetItems(stage, target2);
		}
		if (target3 == 18 || target3 == 789 || target3 == 664)
		{
			this.AddTargetItems(stage, target3);
		}
		if (target4 == 18 || target4 == 789 || target4 == 664)
		{
			this.AddTargetItems(stage, target4);
		}
		if (borderFlag)
		{
			global::UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"GetStageDataAutoGen stage[",
				stage,
				"] have borders!"
			}));
			this.AddBorder(stage);
		}
		if (colorFlag)
		{
			global::UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"GetStageDataAutoGen stage[",
				stage,
				"] have color musks!"
			}));
			this.AddColorMusk(stage);
		}
		if (arrowFlag)
		{
			global::UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"GetStageDataAutoGen stage[",
				stage,
				"] have arrows!"
			}));
			this.AddArrows();
		}
		this.AddVolution();
		// Chains skip fixed and 2x2 cells, each with a 1-in-15 chance. Their level runs from 3 to
		// 2 plus the stage chain level, so stage 200 (level 3) gives 3 to 5.
		this._dataChain = new int[this.row, this.colum];
		bool hasChain = false;
		for (int j = 0; j < this.row; j++)
		{
			for (int k = 0; k < this.colum; k++)
			{
				if (!this.IsCubeFixed(j, k) && !this.IsCube4Tiles(this._data[j, k]) && UnityEngine.Random.Range(0, 15) == 1)
				{
					hasChain = true;
					this._dataChain[j, k] = UnityEngine.Random.Range(3, 3 + this.StageToUseChainLevel(stage));
				}
			}
		}
		// Keeps the layer null when no cell got a chain, so StageData is not handed an all-zero
		// array.
		if (!hasChain)
		{
			this._dataChain = null;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_BUG)
		{
			for (int l = 0; l < this.row; l++)
			{
				for (int m = 0; m < this.colum; m++)
				{
					if (this._data[l, m] == 0 && UnityEngine.Random.Range(0, 18) == 1)
					{
						this._data[l, m] = 27;
						// Bugs can get a chain only when the chain layer already exists, in 1 of 5
						// cases, with level 3 to 6.
						if (this._dataChain != null && UnityEngine.Random.Range(1, 6) == 1)
						{
							this._dataChain[l, m] = UnityEngine.Random.Range(3, 7);
						}
					}
				}
			}
		}
		for (int n = 0; n < this.row; n++)
		{
			for (int c = 0; c < this.colum; c++)
			{
				if (this._data[n, c] == 0 && UnityEngine.Random.Range(0, 12) == 1)
				{
					// Mushroom type runs from 8 up to 7 plus the stage mushroom level, so it stays
					// within 8 to 12.
					this._data[n, c] = 8 + UnityEngine.Random.Range(0, this.StageToUseMushroomLevel(stage));
				}
			}
		}
		this.CheckEmptyTiles();
		// Gather counts are taken only after every placement step, so they include the pieces
		// added by chains, bugs, mushrooms and the empty-tile pass.
		int gatherNumber = this.CheckGatherNumber(this._data[this.row + 2, 1]);
		this._data[this.row, 4] = gatherNumber;
		gatherNumber = this.CheckGatherNumber(this._data[this.row + 2, 2]);
		this._data[this.row, 5] = gatherNumber;
		gatherNumber = this.CheckGatherNumber(this._data[this.row + 2, 3]);
		this._data[this.row, 6] = gatherNumber;
		gatherNumber = this.CheckGatherNumber(this._data[this.row + 2, 4]);
		this._data[this.row, 7] = gatherNumber;
		StageData.GetInstance()._data = this._data;
		if (this._dataArrow != null)
		{
			StageData.GetInstance()._dataArrow = this._dataArrow;
		}
		if (this._dataMud != null)
		{
			StageData.GetInstance()._dataMud = this._dataMud;
		}
		if (this._dataPao != null)
		{
			StageData.GetInstance()._dataPao = this._dataPao;
		}
		if (this._dataBorder != null)
		{
			StageData.GetInstance()._dataBorder = this._dataBorder;
		}
		if (this._dataColor != null)
		{
			StageData.GetInstance()._dataColor = this._dataColor;
		}
		if (this._dataVolution != null)
		{
			StageData.GetInstance()._dataVolution = this._dataVolution;
		}
		if (this._dataSand != null)
		{
			StageData.GetInstance()._dataSand = this._dataSand;
		}
		if (this._dataChain != null)
		{
			StageData.GetInstance()._dataChain = this._dataChain;
		}
		this.OutputToFile(stage);
	}

	private void CheckEmptyTiles()
	{
		// Scans bottom-up from the second-to-last row. A cell turned into 13 counts as blocked for
		// the row above it, so dead columns spread upward in one pass. Running this after bugs and
		// mushrooms makes those pieces count as blockers too.
		for (int i = this.row - 1 - 1; i >= 0; i--)
		{
			for (int j = 0; j < this.colum; j++)
			{
				// A cell is marked 13 only when all three cells below it (left, centre, right) are
				// blocked, out of the grid, or already 13, and nothing drops into the cell below
				// through a link.
				if (this._data[i, j] == 0 && this.IsCubeFixedOrOutSideOrEmpty(i + 1, j) && this.IsCubeFixedOrOutSideOrEmpty(i + 1, j - 1) && this.IsCubeFixedOrOutSideOrEmpty(i + 1, j + 1))
				{
					int prevX;
					int prevY;
					if (!this.IsCubeVolumOut(i + 1, j, out prevX, out prevY))
					{
						this._data[i, j] = 13;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns how many of a target must be collected. It returns 0 for no target and 200 for an
	/// open-ended count, such as when a spawner like a candy box, ball spot, eggy spot or washer
	/// exists, or when the ball drop marker is set.
	/// </summary>
	private int CheckGatherNumber(int gatherType)
	{
		int count = 0;
		if (gatherType == 0)
		{
			return 0;
		}
		switch (gatherType)
		{
		case 8:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 8 || this._data[i, j] == 9 || this._data[i, j] == 10 || this._data[i, j] == 11 || this._data[i, j] == 12)
					{
						count++;
					}
				}
			}
			return count;
		case 18:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._dataMud != null)
					{
						if (this._dataMud[i, j] == 18 || this._dataMud[i, j] == 19 || this._dataMud[i, j] == 20 || this._dataMud[i, j] == 21)
						{
							count++;
						}
					}
				}
			}
			return count;
		case 22:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 22)
					{
						count++;
					}
				}
			}
			return count;
		case 23:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 23)
					{
						count++;
					}
				}
			}
			return count;
		case 24:
		case 25:
		case 26:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 24 || this._data[i, j] == 25 || this._data[i, j] == 26)
					{
						count++;
					}
				}
			}
			return count;
		case 38:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 36 || this._data[i, j] == 37 || this._data[i, j] == 38)
					{
						count++;
					}
				}
			}
			return count;
		case 664:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					// Reads _dataSand with no null check. This case is reached only when 664 is a
					// target, which is the case where AddTargetItemsSand created the layer.
					if (this._dataSand[i, j] == 664 || this._dataSand[i, j] == 665)
					{
						count++;
					}
				}
			}
			return count;
		case 666:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] >= 666 && this._data[i, j] <= 701)
					{
						count++;
					}
					if (this._data[i, j] >= 780 && this._data[i, j] <= 785)
					{
						count++;
					}
				}
			}
			return count;
		case 702:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 702 || this._data[i, j] == 703)
					{
						count++;
					}
				}
			}
			return count;
		case 716:
		{
			bool hasCandyBox = false;
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 717)
					{
						hasCandyBox = true;
					}
					if (this._data[i, j] >= 721 && this._data[i, j] <= 744)
					{
						count++;
					}
				}
			}
			if (hasCandyBox)
			{
				return 200;
			}
			// Each candy pot counts as three pieces, so 4 pots need 12.
			return count * 3;
		}
		case 745:
		{
			bool hasBallSpot = false;
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 746)
					{
						hasBallSpot = true;
					}
					if (this._data[i, j] == 745)
					{
						count++;
					}
				}
			}
			// 745 in the last column of row+1 is the drop marker set by AddTargetItemsBall.
			if (hasBallSpot || this._data[this.row + 1, this.colum - 1] == 745)
			{
				return 200;
			}
			return count;
		}
		case 747:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 747 || this._data[i, j] == 748 || this._data[i, j] == 749)
					{
						count++;
					}
				}
			}
			return count;
		case 751:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 750)
					{
						count++;
					}
				}
			}
			return count;
		case 759:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 759 || this._data[i, j] == 790)
					{
						count++;
					}
				}
			}
			return count;
		case 763:
		{
			bool hasEggySpot = false;
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 764)
					{
						hasEggySpot = true;
					}
					if (this._data[i, j] == 760 || this._data[i, j] == 761 || this._data[i, j] == 762 || this._data[i, j] == 763)
					{
						count++;
					}
				}
			}
			if (hasEggySpot)
			{
				return 200;
			}
			return count;
		}
		case 765:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 765)
					{
						count++;
					}
				}
			}
			return count;
		case 769:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 769 || this._data[i, j] == 791)
					{
						count++;
					}
				}
			}
			return count;
		case 787:
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 787)
					{
						count++;
					}
				}
			}
			return count;
		case 789:
		{
			bool hasWasher = false;
			for (int i = 0; i < this.row; i++)
			{
				for (int j = 0; j < this.colum; j++)
				{
					if (this._data[i, j] == 714 || this._data[i, j] == 715)
					{
						hasWasher = true;
					}
					if (this._dataPao != null)
					{
						if (this._dataPao[i, j] == 18 || this._dataPao[i, j] == 19 || this._dataPao[i, j] == 20 || this._dataPao[i, j] == 21)
						{
							count++;
						}
					}
				}
			}
			if (hasWasher)
			{
				return 200;
			}
			return count;
		}
		default:
			return 200;
		}
	}

	/// <summary>
	/// Lays one random arrow path. It starts on a non-wall, non-2x2 cell and walks through free
	/// neighbours without reversing. It stops on a dead end, on reaching a cell already on the
	/// path, on a roll of Range(2,16) at or below the length, or on returning to the start.
	/// </summary>
	private void AddArrows()
	{
		this._dataArrow = new int[this.row, this.colum];
		int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
		int startX = cellIndex / this.colum;
		int startY = cellIndex % this.colum;
		while (this.IsCubeWallEx(this._data[startX, startY]) || this.IsCube4Tiles(this._data[startX, startY]))
		{
			cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			startX = cellIndex / this.colum;
			startY = cellIndex % this.colum;
		}
		int length = 1;
		int nextX;
		int nextY;
		int direction = this.GetAdjsentForArrow(startX, startY, out nextX, out nextY);
		if (direction > 0)
		{
			switch (direction)
			{
			case 1:
				// The stored codes differ from the step codes returned by GetAdjsentForArrow: step
				// 2 is stored as 3 and step 3 as 2, while 1 and 4 stay the same.
				this._dataArrow[startX, startY] = 1;
				break;
			case 2:
				this._dataArrow[startX, startY] = 3;
				break;
			case 3:
				this._dataArrow[startX, startY] = 2;
				break;
			case 4:
				this._dataArrow[startX, startY] = 4;
				break;
			}
			int curX = nextX;
			int curY = nextY;
			length++;
			for (;;)
			{
				int lastDirection = direction;
				direction = this.GetAdjsentForArrowExceptDirection(direction, curX, curY, out nextX, out nextY);
				if (direction <= 0)
				{
					// The path ends here. The start cell keeps its own code in the ten-thousands
					// and the end coordinates in the last four digits: code 3 ending at (5,2)
					// gives 30000 + 500 + 2 = 30502. This works only while row and colum stay
					// under 100.
					this._dataArrow[startX, startY] = this._dataArrow[startX, startY] * 10000 + curX * 100 + curY;
					// The end cell stores the negated start, so a positive start and a negative
					// end pair up. With no step left, the step into the end cell is used: step 2
					// from start (1,4) gives -(20000 + 100 + 4) = -20104.
					this._dataArrow[curX, curY] = -(lastDirection * 10000 + startX * 100 + startY);
					break;
				}
				switch (direction)
				{
				case 1:
					this._dataArrow[curX, curY] = 1;
					break;
				case 2:
					this._dataArrow[curX, curY] = 3;
					break;
				case 3:
					this._dataArrow[curX, curY] = 2;
					break;
				case 4:
					this._dataArrow[curX, curY] = 4;
					break;
				}
				// When the path closes back on the start, this cell gets a plain code for the move
				// into the start, and no start/end pair is written.
				if (nextX == startX && nextY == startY)
				{
					if (nextX > curX)
					{
						this._dataArrow[curX, curY] = 3;
					}
					else if (nextX < curX)
					{
						this._dataArrow[curX, curY] = 4;
					}
					else if (nextY < curY)
					{
						this._dataArrow[curX, curY] = 1;
					}
					else if (nextY > curY)
					{
						this._dataArrow[curX, curY] = 2;
					}
					break;
				}
				if (this._dataArrow[nextX, nextY] != 0)
				{
					this._dataArrow[startX, startY] = this._dataArrow[startX, startY] * 10000 + curX * 100 + curY;
					this._dataArrow[curX, curY] = -(direction * 10000 + startX * 100 + startY);
					break;
				}
				curX = nextX;
				curY = nextY;
				length++;
				// The chance to stop rises with length. At length 8 it is 7 in 14, and from length
				// 15 the path always stops.
				if (UnityEngine.Random.Range(2, 16) <= length)
				{
					this._dataArrow[startX, startY] = this._dataArrow[startX, startY] * 10000 + curX * 100 + curY;
					this._dataArrow[curX, curY] = -(direction * 10000 + startX * 100 + startY);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Marks roughly 1 in 15 free cells with a two-digit border value (tens and units, each 0 to
	/// 4). For example, rolls 3 and 1 give 31. Does nothing below STAGE_TO_USE_BORDER_DATA.
	/// </summary>
	private void AddBorder(int stage)
	{
		if (stage < LevelDataAutoGen.STAGE_TO_USE_BORDER_DATA)
		{
			return;
		}
		this._dataBorder = new int[this.row, this.colum];
		bool hasBorder = false;
		for (int i = 0; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				if (!this.IsCubeFixed(i, j) && !this.IsCube4Tiles(this._data[i, j]) && UnityEngine.Random.Range(0, 15) == 1)
				{
					hasBorder = true;
					// Range(0,10) % 5 spreads 0 to 9 evenly over 0 to 4.
					int high = UnityEngine.Random.Range(0, 10) % 5;
					int low = UnityEngine.Random.Range(0, 10) % 5;
					this._dataBorder[i, j] = high * 10 + low;
				}
			}
		}
		if (!hasBorder)
		{
			this._dataBorder = null;
		}
	}

	/// <summary>
	/// Walks a path like AddArrows, but every visited cell gets the same mask value 16, so the
	/// direction branches all write the same value. It starts only on ordinary pieces (type 7 or
	/// below).
	/// </summary>
	private void AddColorMusk(int stage)
	{
		if (stage < LevelDataAutoGen.STAGE_TO_USE_COLORMUSK_DATA)
		{
			return;
		}
		this._dataColor = new int[this.row, this.colum];
		int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
		int startX = cellIndex / this.colum;
		int startY = cellIndex % this.colum;
		while (this.IsCubeWallEx(this._data[startX, startY]) || this.IsCube4Tiles(this._data[startX, startY]) || this._data[startX, startY] > 7)
		{
			cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			startX = cellIndex / this.colum;
			startY = cellIndex % this.colum;
		}
		int length = 1;
		int nextX;
		int nextY;
		int direction = this.GetAdjsentForColor(startX, startY, out nextX, out nextY);
		if (direction > 0)
		{
			switch (direction)
			{
			case 1:
				this._dataColor[startX, startY] = 16;
				break;
			case 2:
				this._dataColor[startX, startY] = 16;
				break;
			case 3:
				this._dataColor[startX, startY] = 16;
				break;
			case 4:
				this._dataColor[startX, startY] = 16;
				break;
			}
			int curX = nextX;
			int curY = nextY;
			length++;
			for (;;)
			{
				direction = this.GetAdjsentForColorExceptDirection(direction, curX, curY, out nextX, out nextY);
				if (direction <= 0)
				{
					this._dataColor[startX, startY] = 16;
					this._dataColor[curX, curY] = 16;
					break;
				}
				switch (direction)
				{
				case 1:
					this._dataColor[curX, curY] = 16;
					break;
				case 2:
					this._dataColor[curX, curY] = 16;
					break;
				case 3:
					this._dataColor[curX, curY] = 16;
					break;
				case 4:
					this._dataColor[curX, curY] = 16;
					break;
				}
				if (nextX == startX && nextY == startY)
				{
					if (nextX > curX)
					{
						this._dataColor[curX, curY] = 16;
					}
					else if (nextX < curX)
					{
						this._dataColor[curX, curY] = 16;
					}
					else if (nextY < curY)
					{
						this._dataColor[curX, curY] = 16;
					}
					else if (nextY > curY)
					{
						this._dataColor[curX, curY] = 16;
					}
					break;
				}
				if (this._dataColor[nextX, nextY] != 0)
				{
					this._dataColor[startX, startY] = 16;
					this._dataColor[curX, curY] = 16;
					break;
				}
				curX = nextX;
				curY = nextY;
				length++;
				if (UnityEngine.Random.Range(2, 16) <= length)
				{
					this._dataColor[startX, startY] = 16;
					this._dataColor[curX, curY] = 16;
					break;
				}
			}
		}
	}

	/// <summary>
	/// For each column from top to bottom, a cell that cannot drop into blocked cells below gets a
	/// link to a free cell somewhere else.
	/// </summary>
	private void AddVolution()
	{
		this._dataVolution = new int[this.row, this.colum];
		bool hasVolution = false;
		for (int i = 0; i < this.colum; i++)
		{
			for (int j = 0; j < this.row; j++)
			{
				int inX;
				int inY;
				if (this.IsCubeNeedAVolution(j, i))
				{
					if (this.FindAVolutionInCube(j, i, out inX, out inY))
					{
						if (inY == i && inX == j + 2)
						{
							// When the first non-fixed cell straight below is only two rows down,
							// the link is marked with 10000 instead of coordinates. The Volum
							// helpers read 10000 as the cell directly above or below.
							this._dataVolution[j + 1, i] = 10000;
							hasVolution = true;
						}
						else
						{
							// This pairs the drop-out cell (negative, pointing at the entry) with
							// the cell above the entry (positive, pointing back at the source).
							// For example, source (2,3) and entry (6,1) give -601 below the source
							// and 203 above the entry. IsCubeVolumOut and IsCubeVolumIn decode
							// these signs.
							this._dataVolution[j + 1, i] = -(inX * 100 + inY);
							this._dataVolution[inX - 1, inY] = j * 100 + i;
							hasVolution = true;
						}
					}
				}
			}
		}
		if (!hasVolution)
		{
			this._dataVolution = null;
		}
	}

	/// <summary>
	/// Prefers the first free cell further down the same column. Otherwise it starts at a random
	/// column and takes the first column whose top free cell is neither on row 0 nor on the last
	/// row, and whose cell above is not already linked.
	/// </summary>
	private bool FindAVolutionInCube(int xCo, int yCo, out int inX, out int inY)
	{
		for (int i = xCo + 1; i < this.row; i++)
		{
			if (!this.IsCubeFixed(i, yCo))
			{
				inX = i;
				inY = yCo;
				return true;
			}
		}
		int startColum = UnityEngine.Random.Range(0, this.colum);
		int columIndex = 0;
		for (int j = 0; j < this.colum; j++)
		{
			columIndex = (j + startColum) % this.colum;
			int rowIndex;
			for (rowIndex = 0; rowIndex < this.row; rowIndex++)
			{
				if (!this.IsCubeFixed(rowIndex, columIndex))
				{
					break;
				}
			}
			if (rowIndex > 0 && rowIndex < this.row - 1 && this._dataVolution[rowIndex - 1, columIndex] == 0)
			{
				inX = rowIndex;
				inY = columIndex;
				return true;
			}
		}
		inX = (inY = 0);
		return false;
	}

	/// <summary>
	/// True for a free, non-bottom cell whose three lower neighbours are all fixed or outside the
	/// grid, and which is not already a link exit.
	/// </summary>
	private bool IsCubeNeedAVolution(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		if (xCo == this.row - 1)
		{
			return false;
		}
		int prevX;
		int prevY;
		if (this.IsCubeVolumOut(xCo + 1, yCo, out prevX, out prevY))
		{
			return false;
		}
		if (!this.IsCubeFixed(xCo, yCo) && this.IsCubeFixed(xCo + 1, yCo) && this.IsCubeFixedOrOutSide(xCo + 1, yCo - 1) && this.IsCubeFixedOrOutSide(xCo + 1, yCo + 1))
		{
			return true;
		}
		return false;
	}

	private bool IsCubeBowling(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		if (this._data[xCo, yCo] == 765 || this._data[xCo, yCo] == 766 || this._data[xCo, yCo] == 767 || this._data[xCo, yCo] == 768)
		{
			return true;
		}
		return false;
	}

	private bool IsCubeFixed(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		return this.IsCubeWallEx(this._data[xCo, yCo]);
	}

	/// <summary>
	/// Cells outside the grid count as fixed, unlike IsCubeFixed, which returns false for them.
	/// </summary>
	private bool IsCubeFixedOrOutSide(int xCo, int yCo)
	{
		return (xCo < 0 || xCo >= this.row) || yCo < 0 || yCo >= this.colum || this.IsCubeWallEx(this._data[xCo, yCo]);
	}

	/// <summary>
	/// Treats the listed piece ranges as blocking for the empty-tile pass, in addition to walls, 13
	/// and cells outside the grid.
	/// </summary>
	private bool IsCubeFixedOrOutSideOrEmpty(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= this.row)
		{
			return true;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return true;
		}
		if (this._data[xCo, yCo] == 13)
		{
			return true;
		}
		if (this.IsCubeWallEx(this._data[xCo, yCo]))
		{
			return true;
		}
		if (this._data[xCo, yCo] == 8 || this._data[xCo, yCo] == 9 || this._data[xCo, yCo] == 10 || this._data[xCo, yCo] == 11 || this._data[xCo, yCo] == 12)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 27 && this._data[xCo, yCo] <= 31)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 36 && this._data[xCo, yCo] <= 38)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 39 && this._data[xCo, yCo] <= 58)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 60 && this._data[xCo, yCo] <= 63)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 66 && this._data[xCo, yCo] <= 85)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 90 && this._data[xCo, yCo] <= 92)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 96 && this._data[xCo, yCo] <= 110)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 602 && this._data[xCo, yCo] <= 622)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 635 && this._data[xCo, yCo] <= 646)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 647 && this._data[xCo, yCo] <= 658)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 659 && this._data[xCo, yCo] <= 662)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 666 && this._data[xCo, yCo] <= 713)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 721 && this._data[xCo, yCo] <= 744)
		{
			return true;
		}
		if (this._data[xCo, yCo] >= 765 && this._data[xCo, yCo] <= 785)
		{
			return true;
		}
		if (this._data[xCo, yCo] == 759 || this._data[xCo, yCo] == 790 || this._data[xCo, yCo] == 787 || this._data[xCo, yCo] == 788)
		{
			return true;
		}
		return false;
	}

	private bool IsFallableCube(int xCo, int yCo)
	{
		return xCo >= 0 && xCo <= this.row && yCo >= 0 && yCo <= this.colum && !this.IsCubeWallEx(this._data[xCo, yCo]);
	}

	/// <summary>
	/// Decodes a positive link value as row*100+col. 10000 means the cell directly above.
	/// </summary>
	private bool IsCubeVolumIn(int x, int y, out int nextX, out int nextY)
	{
		nextX = (nextY = 0);
		if (this._dataVolution == null)
		{
			return false;
		}
		if (x < 0 || x >= this.row)
		{
			return false;
		}
		if (y < 0 || y >= this.colum)
		{
			return false;
		}
		if (this._dataVolution[x, y] == 10000)
		{
			nextX = x - 1;
			nextY = y;
			return true;
		}
		if (this._dataVolution[x, y] > 0)
		{
			nextX = this._dataVolution[x, y] / 100;
			nextY = this._dataVolution[x, y] % 100;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Decodes a negative link value. For example, -601 gives (6,1). 10000 means the cell directly
	/// below.
	/// </summary>
	private bool IsCubeVolumOut(int x, int y, out int prevX, out int prevY)
	{
		prevX = (prevY = 0);
		if (this._dataVolution == null)
		{
			return false;
		}
		if (x < 0 || x >= this.row)
		{
			return false;
		}
		if (y < 0 || y >= this.colum)
		{
			return false;
		}
		if (this._dataVolution[x, y] == 10000)
		{
			prevX = x + 1;
			prevY = y;
			return true;
		}
		if (this._dataVolution[x, y] < 0)
		{
			prevX = -this._dataVolution[x, y] / 100;
			prevY = -this._dataVolution[x, y] % 100;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Dispatches by target id. Ids without a branch place nothing.
	/// </summary>
	private void AddTargetItems(int stage, int target)
	{
		if (target == 8)
		{
			this.AddTargetItemsMushroom(stage);
		}
		if (target == 789)
		{
			this.AddTargetItemsPao(stage);
		}
		if (target == 38)
		{
			this.AddTargetItemsFlower(stage);
		}
		if (target == 745)
		{
			this.AddTargetItemsBall(stage);
		}
		if (target == 86)
		{
			this.AddTargetItemsHoney(stage);
		}
		if (target == 7)
		{
			this.AddTargetItemsBean(stage);
		}
		if (target == 24)
		{
			this.AddTargetItemsEnemy(stage);
		}
		if (target == 759)
		{
			this.AddTargetItemsWindmill(stage);
		}
		if (target == 751)
		{
			this.AddTargetItemsUFO(stage);
		}
		// When both trapped targets are chosen, each places one piece instead of two.
		if (target == 22)
		{
			if (this._data[this.row + 2, 1] == 23 || this._data[this.row + 2, 2] == 23 || this._data[this.row + 2, 3] == 23 || this._data[this.row + 2, 4] == 23)
			{
				this.AddTargetItemsTrapped(stage, 1);
			}
			else
			{
				this.AddTargetItemsTrapped(stage, 2);
			}
		}
		if (target == 23)
		{
			if (this._data[this.row + 2, 1] == 22 || this._data[this.row + 2, 2] == 22 || this._data[this.row + 2, 3] == 22 || this._data[this.row + 2, 4] == 22)
			{
				this.AddTargetItemsTrappedInMud(stage, 1);
			}
			else
			{
				this.AddTargetItemsTrappedInMud(stage, 2);
			}
		}
		if (target == 716)
		{
			this.AddTargetItemsCandy(stage);
		}
		if (target == 763)
		{
			this.AddTargetItemsEggy(stage);
		}
		if (target == 666)
		{
			this.AddTargetItemsFoam(stage);
		}
		if (target == 702)
		{
			this.AddTargetItemsFoamFix(stage);
		}
		if (target == 747)
		{
			this.AddTargetItemsPiggy(stage);
		}
		if (target == 787)
		{
			this.AddTargetItemsSpeardIce(stage);
		}
		if (target == 752)
		{
			this.AddTargetItemsHat(stage);
		}
		if (target == 765)
		{
			this.AddTargetItemsBowling(stage);
		}
		if (target == 769)
		{
			this.AddTargetItemsPan(stage);
		}
		if (target == 18)
		{
			this.AddTargetItemsMud(stage);
		}
		if (target == 664)
		{
			this.AddTargetItemsSand(stage);
		}
	}

	private void AddTargetItemsWindmill(int stage)
	{
		int count = UnityEngine.Random.Range(1, 5);
		for (int i = 0; i < count; i++)
		{
			// Picks a start in the top half of the board, then moves forward to the next empty
			// cell.
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum / 2);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 790;
			this._data[this.row + 2, 0] = 5;
		}
	}

	private void AddTargetItemsBowling(int stage)
	{
		int count = UnityEngine.Random.Range(1, 5);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			int tries = 0;
			// Needs a 2x2 block of empty cells not on the last row or column. After 1000 tries
			// the board has none, and no more pieces are placed.
			while (this._data[x, y] != 0 || x == this.row - 1 || y == this.colum - 1 || this._data[x + 1, y] != 0 || this._data[x, y + 1] != 0 || this._data[x + 1, y + 1] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
				tries++;
				if (tries > 1000)
				{
					return;
				}
			}
			this._data[x, y] = 765;
			this._data[x + 1, y] = 767;
			this._data[x, y + 1] = 766;
			this._data[x + 1, y + 1] = 768;
		}
	}

	private void AddTargetItemsPan(int stage)
	{
		int count = UnityEngine.Random.Range(1, 3);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			int tries = 0;
			while (this._data[x, y] != 0 || x == this.row - 1 || y == this.colum - 1 || this._data[x + 1, y] != 0 || this._data[x, y + 1] != 0 || this._data[x + 1, y + 1] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
				tries++;
				if (tries > 1000)
				{
					return;
				}
			}
			this._data[x, y] = 769;
			this._data[x + 1, y] = 770;
			this._data[x, y + 1] = 772;
			this._data[x + 1, y + 1] = 771;
		}
	}

	private void AddTargetItemsFoamFix(int stage)
	{
		int count = UnityEngine.Random.Range(2, 10);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 702 + UnityEngine.Random.Range(0, 2);
		}
	}

	private void AddTargetItemsEggy(int stage)
	{
		bool hasSpot = false;
		int chance = UnityEngine.Random.Range(1, 4);
		// 1 in 3 for spots once the stage is unlocked. Eggs are always placed when there are no
		// spots, and otherwise in another 1 in 3.
		if (chance == 1 && stage >= LevelDataAutoGen.STAGE_TO_USE_EGGY_SPOT)
		{
			int spotCount = UnityEngine.Random.Range(1, 6);
			for (int i = 0; i < spotCount; i++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 764;
			}
			hasSpot = true;
		}
		chance = UnityEngine.Random.Range(1, 4);
		if (!hasSpot || chance == 1)
		{
			int eggyCount = UnityEngine.Random.Range(4, 15);
			for (int j = 0; j < eggyCount; j++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 760;
			}
		}
	}

	private void AddTargetItemsUFO(int stage)
	{
		int count = UnityEngine.Random.Range(2, 15);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum / 2);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 750;
		}
	}

	private void AddTargetItemsTrapped(int stage, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum / 2);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 22;
			// Each call overwrites the two trapped values with 30 to 99. The same slots are used
			// for 22 and 23.
			this._data[this.row + 1, 0] = UnityEngine.Random.Range(30, 100);
			this._data[this.row + 1, 1] = UnityEngine.Random.Range(30, 100);
		}
	}

	private void AddTargetItemsTrappedInMud(int stage, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum / 2);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 23;
			this._data[this.row + 1, 0] = UnityEngine.Random.Range(30, 100);
			this._data[this.row + 1, 1] = UnityEngine.Random.Range(30, 100);
		}
	}

	private void AddTargetItemsFlower(int stage)
	{
		int count = UnityEngine.Random.Range(1, 15);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 36;
			UnityEngine.Random.Range(1, 4);
		}
	}

	private void AddTargetItemsHat(int stage)
	{
		int count = UnityEngine.Random.Range(1, 6);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 753 + UnityEngine.Random.Range(0, 5);
			if (UnityEngine.Random.Range(0, 6) == 1)
			{
				this._data[x, y] = 788;
			}
		}
	}

	private void AddTargetItemsBean(int stage)
	{
		int count = UnityEngine.Random.Range(1, 9);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 61;
		}
	}

	private void AddTargetItemsCandy(int stage)
	{
		bool hasPot = false;
		int chance = UnityEngine.Random.Range(1, 3);
		if (chance == 1 && stage >= LevelDataAutoGen.STAGE_TO_USE_CANDY_POT)
		{
			int potCount = UnityEngine.Random.Range(2, 10);
			for (int i = 0; i < potCount; i++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				// A pot type is drawn from 721 to 743.
				this._data[x, y] = 721 + UnityEngine.Random.Range(0, 23);
			}
			hasPot = true;
		}
		UnityEngine.Random.Range(1, 3);
		if (!hasPot)
		{
			int boxCount = UnityEngine.Random.Range(2, 6);
			for (int j = 0; j < boxCount; j++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 717;
			}
		}
	}

	private void AddTargetItemsSpeardIce(int stage)
	{
		int count = UnityEngine.Random.Range(2, 7);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 787;
		}
	}

	/// <summary>
	/// Adds one level per threshold reached, giving 1 to 6.
	/// </summary>
	private int GetFoamLevelAllowed(int stage)
	{
		int level = 1;
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_FOAM_LEVEL_2)
		{
			level++;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_FOAM_LEVEL_3)
		{
			level++;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_FOAM_LEVEL_4)
		{
			level++;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_FOAM_LEVEL_5)
		{
			level++;
		}
		if (stage >= LevelDataAutoGen.STAGE_TO_USE_FOAM_LEVEL_6)
		{
			level++;
		}
		return level;
	}

	private void AddTargetItemsFoam(int stage)
	{
		int count = UnityEngine.Random.Range(4, 11);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			// Picks one colour block (780, 666, 672 and so on), each six values apart. The foam
			// level adds 0 to level-1 within the block. Colours beyond those listed keep type 0
			// before the offset is added.
			switch (UnityEngine.Random.Range(0, StageManager.GetInstance().CubeTypeCount + 1))
			{
			case 0:
				this._data[x, y] = 780;
				break;
			case 1:
				this._data[x, y] = 666;
				break;
			case 2:
				this._data[x, y] = 672;
				break;
			case 3:
				this._data[x, y] = 678;
				break;
			case 4:
				this._data[x, y] = 684;
				break;
			case 5:
				this._data[x, y] = 690;
				break;
			case 6:
				this._data[x, y] = 696;
				break;
			}
			this._data[x, y] += UnityEngine.Random.Range(0, this.GetFoamLevelAllowed(stage));
		}
	}

	private void AddTargetItemsPiggy(int stage)
	{
		int count = UnityEngine.Random.Range(4, 11);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 747 + UnityEngine.Random.Range(0, 3);
		}
	}

	private void AddTargetItemsEnemy(int stage)
	{
		int count = UnityEngine.Random.Range(4, 17);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 24 + UnityEngine.Random.Range(0, 3);
		}
	}

	private void AddTargetItemsBall(int stage)
	{
		bool hasSpot = false;
		bool hasDrop = false;
		int chance = UnityEngine.Random.Range(1, 3);
		if (chance == 1 && stage >= LevelDataAutoGen.STAGE_TO_USE_BALL_SPOT)
		{
			int spotCount = UnityEngine.Random.Range(1, 4);
			for (int i = 0; i < spotCount; i++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 746;
			}
			hasSpot = true;
		}
		chance = UnityEngine.Random.Range(1, 4);
		// Sets the drop marker only without spots, 1 in 3. The same roll of 1 also adds balls
		// alongside the marker.
		if (chance == 1 && !hasSpot)
		{
			this._data[this.row + 1, this.colum - 1] = 745;
			hasDrop = true;
		}
		if ((!hasSpot && !hasDrop) || chance == 1)
		{
			int ballCount = UnityEngine.Random.Range(6, 17);
			for (int j = 0; j < ballCount; j++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 745;
			}
		}
	}

	private void AddTargetItemsHoney(int stage)
	{
		int count = UnityEngine.Random.Range(1, 4);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 87 + UnityEngine.Random.Range(0, 3);
		}
	}

	private void AddTargetItemsMud(int stage)
	{
		UnityEngine.Random.Range(1, 4);
		// The first Range result is discarded, but it still advances the random sequence.
		this._dataMud = new int[this.row, this.colum];
		int count = UnityEngine.Random.Range(4, 25);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this.IsCubeWallEx(this._data[x, y]) || this.IsCube4Tiles(this._data[x, y]) || this._dataMud[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			// Mud level is 18 up to 17 plus the stage mud level, so it stays within 18 to 21,
			// matching CheckGatherNumber.
			this._dataMud[x, y] = 18 + UnityEngine.Random.Range(0, this.StageToUseMudLevel(stage));
		}
	}

	private void AddTargetItemsSand(int stage)
	{
		this._dataSand = new int[this.row, this.colum];
		int count = UnityEngine.Random.Range(3, 21);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this.IsCubeWallEx(this._data[x, y]) || this.IsCube4Tiles(this._data[x, y]) || this._dataSand[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._dataSand[x, y] = 664 + UnityEngine.Random.Range(0, 2);
		}
	}

	private void AddTargetItemsPao(int stage)
	{
		bool hasWasher = false;
		bool hasSoap = false;
		int chance = UnityEngine.Random.Range(1, 3);
		if (chance == 1 && stage >= LevelDataAutoGen.STAGE_TO_USE_WASHER)
		{
			int washerCount = UnityEngine.Random.Range(1, 6);
			for (int i = 0; i < washerCount; i++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 714;
			}
			hasWasher = true;
		}
		chance = UnityEngine.Random.Range(1, 4);
		if (chance == 1 && stage >= LevelDataAutoGen.STAGE_TO_USE_SOAP)
		{
			int soapCount = UnityEngine.Random.Range(1, 9);
			for (int j = 0; j < soapCount; j++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this._data[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._data[x, y] = 715;
			}
			hasSoap = true;
		}
		// Bubbles are placed when there is no washer and no soap, or when the soap roll came up 1.
		if ((!hasWasher && !hasSoap) || chance == 1)
		{
			this._dataPao = new int[this.row, this.colum];
			int paoCount = UnityEngine.Random.Range(4, 25);
			for (int k = 0; k < paoCount; k++)
			{
				int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
				int x = cellIndex / this.colum;
				int y = cellIndex % this.colum;
				while (this.IsCubeWallEx(this._data[x, y]) || this.IsCube4Tiles(this._data[x, y]) || this._dataPao[x, y] != 0)
				{
					cellIndex++;
					if (cellIndex >= this.row * this.colum)
					{
						cellIndex = 0;
					}
					x = cellIndex / this.colum;
					y = cellIndex % this.colum;
				}
				this._dataPao[x, y] = 18 + UnityEngine.Random.Range(0, this.StageToUsePaoLevel(stage));
			}
		}
	}

	private void AddTargetItemsMushroom(int stage)
	{
		int count = UnityEngine.Random.Range(4, 11);
		for (int i = 0; i < count; i++)
		{
			int cellIndex = UnityEngine.Random.Range(0, this.row * this.colum);
			int x = cellIndex / this.colum;
			int y = cellIndex % this.colum;
			while (this._data[x, y] != 0)
			{
				cellIndex++;
				if (cellIndex >= this.row * this.colum)
				{
					cellIndex = 0;
				}
				x = cellIndex / this.colum;
				y = cellIndex % this.colum;
			}
			this._data[x, y] = 8 + UnityEngine.Random.Range(0, 5);
		}
	}

	private void OutputToFile(int stage)
	{
	}

	/// <summary>
	/// Types treated as walls or fixed for placement, paths and links.
	/// </summary>
	private bool IsCubeWallEx(int cubeType)
	{
		return cubeType == 1 || cubeType == 59 || cubeType == 60 || cubeType == 61 || cubeType == 62 || cubeType == 63 || cubeType == 714 || cubeType == 715 || cubeType == 746 || cubeType == 764 || cubeType == 87 || cubeType == 88 || cubeType == 89 || cubeType == 753 || cubeType == 754 || cubeType == 755 || cubeType == 756 || cubeType == 757 || cubeType == 758 || cubeType == 788 || cubeType == 717 || cubeType == 718 || cubeType == 719 || cubeType == 720;
	}

	/// <summary>
	/// The type ids of 2x2 pieces. Overlays and paths skip them.
	/// </summary>
	private bool IsCube4Tiles(int cubeType)
	{
		return cubeType == 765 || cubeType == 766 || cubeType == 767 || cubeType == 768 || cubeType == 773 || cubeType == 777 || cubeType == 778 || cubeType == 779 || cubeType == 774 || cubeType == 775 || cubeType == 776 || cubeType == 769 || cubeType == 772 || cubeType == 770 || cubeType == 771;
	}

	private int GetAdjsentForArrow(int xCo, int yCo, out int outX, out int outY)
	{
		int start = UnityEngine.Random.Range(0, 4);
		outX = (outY = 0);
		for (int i = 0; i < 4; i++)
		{
			switch ((start + i) % 4)
			{
			case 0:
				outX = xCo;
				outY = yCo - 1;
				if (outY >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 1;
				}
				break;
			case 1:
				outX = xCo + 1;
				outY = yCo;
				if (outX < this.row && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 2;
				}
				break;
			case 2:
				outX = xCo;
				outY = yCo + 1;
				if (outY < this.colum && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 3;
				}
				break;
			case 3:
				outX = xCo - 1;
				outY = yCo;
				if (outX >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 4;
				}
				break;
			}
		}
		return -1;
	}

	private int GetAdjsentForColor(int xCo, int yCo, out int outX, out int outY)
	{
		int start = UnityEngine.Random.Range(0, 4);
		outX = (outY = 0);
		for (int i = 0; i < 4; i++)
		{
			switch ((start + i) % 4)
			{
			case 0:
				outX = xCo;
				outY = yCo - 1;
				if (outY >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 1;
				}
				break;
			case 1:
				outX = xCo + 1;
				outY = yCo;
				if (outX < this.row && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 2;
				}
				break;
			case 2:
				outX = xCo;
				outY = yCo + 1;
				if (outY < this.colum && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 3;
				}
				break;
			case 3:
				outX = xCo - 1;
				outY = yCo;
				if (outX >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]))
				{
					return 4;
				}
				break;
			}
		}
		return -1;
	}

	/// <summary>
	/// Like GetAdjsentForArrow, but refuses the step that goes straight back along the previous
	/// step.
	/// </summary>
	private int GetAdjsentForArrowExceptDirection(int direction, int xCo, int yCo, out int outX, out int outY)
	{
		int start = UnityEngine.Random.Range(0, 4);
		outX = (outY = 0);
		for (int i = 0; i < 4; i++)
		{
			switch ((start + i) % 4)
			{
			case 0:
				outX = xCo;
				outY = yCo - 1;
				if (outY >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 3)
				{
					return 1;
				}
				break;
			case 1:
				outX = xCo + 1;
				outY = yCo;
				if (outX < this.row && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 4)
				{
					return 2;
				}
				break;
			case 2:
				outX = xCo;
				outY = yCo + 1;
				if (outY < this.colum && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 1)
				{
					return 3;
				}
				break;
			case 3:
				outX = xCo - 1;
				outY = yCo;
				if (outX >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 2)
				{
					return 4;
				}
				break;
			}
		}
		return -1;
	}

	private int GetAdjsentForColorExceptDirection(int direction, int xCo, int yCo, out int outX, out int outY)
	{
		int start = UnityEngine.Random.Range(0, 4);
		outX = (outY = 0);
		for (int i = 0; i < 4; i++)
		{
			switch ((start + i) % 4)
			{
			case 0:
				outX = xCo;
				outY = yCo - 1;
				if (outY >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 3)
				{
					return 1;
				}
				break;
			case 1:
				outX = xCo + 1;
				outY = yCo;
				if (outX < this.row && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 4)
				{
					return 2;
				}
				break;
			case 2:
				outX = xCo;
				outY = yCo + 1;
				if (outY < this.colum && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 1)
				{
					return 3;
				}
				break;
			case 3:
				outX = xCo - 1;
				outY = yCo;
				if (outX >= 0 && !this.IsCubeWallEx(this._data[outX, outY]) && !this.IsCube4Tiles(this._data[outX, outY]) && direction != 2)
				{
					return 4;
				}
				break;
			}
		}
		return -1;
	}

	private static LevelDataAutoGen _instance;

	private static int STAGE_TO_USE_WASHER = 12;

	private static int STAGE_TO_USE_SOAP = 5000;

	private static int STAGE_TO_USE_BALL_SPOT = 60;

	private static int STAGE_TO_USE_CANDY_BOX = 270;

	private static int STAGE_TO_USE_CANDY_POT = 180;

	private static int STAGE_TO_USE_EGGY_SPOT = 115;

	private static int STAGE_TO_USE_COLORMUSK_DATA = 42;

	private static int STAGE_TO_USE_BORDER_DATA = 65;

	private static int STAGE_TO_USE_BUG = 95;

	private static int STAGE_TO_USE_MUSHROOM_1 = 1;

	private static int STAGE_TO_USE_MUSHROOM_2 = 12;

	private static int STAGE_TO_USE_MUSHROOM_3 = 25;

	private static int STAGE_TO_USE_MUSHROOM_4 = 250;

	private static int STAGE_TO_USE_MUSHROOM_5 = 360;

	private static int STAGE_TO_USE_CHAIN_1 = 1;

	private static int STAGE_TO_USE_CHAIN_2 = 5;

	private static int STAGE_TO_USE_CHAIN_3 = 180;

	private static int STAGE_TO_USE_CHAIN_4 = 260;

	private static int STAGE_TO_USE_CHAIN_5 = 360;

	private static int STAGE_TO_USE_MUD_1 = 1;

	private static int STAGE_TO_USE_MUD_2 = 20;

	private static int STAGE_TO_USE_MUD_3 = 160;

	private static int STAGE_TO_USE_MUD_4 = 300;

	private static int STAGE_TO_USE_PAO_1 = 1;

	private static int STAGE_TO_USE_PAO_2 = 18;

	private static int STAGE_TO_USE_PAO_3 = 240;

	private static int STAGE_TO_USE_PAO_4 = 400;

	private static int STAGE_TO_USE_FOAM_LEVEL_2 = 200;

	private static int STAGE_TO_USE_FOAM_LEVEL_3 = 320;

	private static int STAGE_TO_USE_FOAM_LEVEL_4 = 420;

	private static int STAGE_TO_USE_FOAM_LEVEL_5 = 520;

	private static int STAGE_TO_USE_FOAM_LEVEL_6 = 3420;

	public const int ROW_NUM = 9;

	public const int MAX_ROW_NUM = 24;

	public const int COLUM_NUM = 8;

	public const int DEFAULT_GATHER_NUMBER = 200;

	public const int DEFAULT_MOVES = 60;

	public const int DEFAULT_CUBE_TYPE_COUNT = 5;

	public const float MIN_WALL_NUM = 0.3f;

	public const float MAX_WALL_NUM = 1.8f;

	public const int MIN_MUSHROOM_NUM = 4;

	public const int MAX_MUSHROOM_NUM = 11;

	public const int MIN_SPREADICE_NUM = 2;

	public const int MAX_SPREADICE_NUM = 7;

	public const int MIN_FLOWER_NUM = 1;

	public const int MAX_FLOWER_NUM = 15;

	public const int COLOR_FLOWER_RATIO = 4;

	public const int MIN_UFO_NUM = 2;

	public const int MAX_UFO_NUM = 15;

	public const int MIN_FOAMFIX_NUM = 2;

	public const int MAX_FOAMFIX_NUM = 10;

	public const int MIN_BOWLING_NUM = 1;

	public const int MAX_BOWLING_NUM = 5;

	public const int MIN_WINDMILL_NUM = 1;

	public const int MAX_WINDMILL_NUM = 5;

	public const int MIN_PAN_NUM = 1;

	public const int MAX_PAN_NUM = 3;

	public const int MIN_FOAM_NUM = 4;

	public const int MAX_FOAM_NUM = 11;

	public const int MIN_HAT_NUM = 1;

	public const int MAX_HAT_NUM = 6;

	public const int MIN_BEANPOT_NUM = 1;

	public const int MAX_BEANPOT_NUM = 9;

	public const int MIN_PIGGY_NUM = 4;

	public const int MAX_PIGGY_NUM = 11;

	public const int MIN_ENEMY_NUM = 4;

	public const int MAX_ENEMY_NUM = 17;

	public const int TRAPPED_CREDIT_MIN = 30;

	public const int TRAPPED_CREDIT_MAX = 100;

	public const int MIN_WASHER_NUM = 1;

	public const int MAX_WASHER_NUM = 6;

	public const int MIN_CANDYPOT_NUM = 2;

	public const int MAX_CANDYPOT_NUM = 10;

	public const int MIN_CANDYBOX_NUM = 2;

	public const int MAX_CANDYBOX_NUM = 6;

	public const int MIN_BALL_NUM = 6;

	public const int MAX_BALL_NUM = 17;

	public const int MIN_EGGY_NUM = 4;

	public const int MAX_EGGY_NUM = 15;

	public const int MIN_BALLSPOT_NUM = 1;

	public const int MAX_BALLSPOT_NUM = 4;

	public const int MIN_HONEYPOT_NUM = 1;

	public const int MAX_HONEYPOT_NUM = 4;

	public const int MIN_EGGYPOT_NUM = 1;

	public const int MAX_EGGYPOT_NUM = 6;

	public const int MIN_SOAP_NUM = 1;

	public const int MAX_SOAP_NUM = 9;

	public const int MIN_MUD_NUM = 4;

	public const int MAX_MUD_NUM = 25;

	public const int MIN_SAND_NUM = 3;

	public const int MAX_SAND_NUM = 21;

	public const int MAX_ARROW_LENGTH = 15;

	public const int MUSHROOM_RATIO = 12;

	public const int BUG_RATIO = 18;

	public const int BUG_CHAIN_RATIO = 6;

	public const int CHAIN_RATIO = 15;

	public const int BORDER_CUBE_RATIO = 15;

	public const int LONG_STAGE_RATIO = 10;

	public const int ARROW_STAGE_RATIO = 6;

	public const int COLOR_STAGE_RATIO = 3;

	public const int BORDER_STAGE_RATIO = 10;

	public const int NORMAL_TARGET_RATIO = 3;

	private int colum;

	private int row;

	private int[,] _data;

	private int[,] _dataArrow;

	private int[,] _dataBorder;

	private int[,] _dataColor;

	private int[,] _dataVolution;

	private int[,] _dataSand;

	private int[,] _dataMud;

	private int[,] _dataPao;

	private int[,] _dataChain;

	private const int DIRECTION_LEFT = 1;

	private const int DIRECTION_UP = 2;

	private const int DIRECTION_RIGHT = 3;

	private const int DIRECTION_DOWN = 4;

	/// <summary>
	/// Each pair is (first stage, target id). It must stay sorted by stage for
	/// GenerateRandomTarget.
	/// </summary>
	private int[,] stageAndTarget = new int[,]
	{
		{
			3,
			8
		},
		{
			4,
			789
		},
		{
			8,
			7
		},
		{
			16,
			745
		},
		{
			20,
			751
		},
		{
			28,
			765
		},
		{
			38,
			24
		},
		{
			51,
			763
		},
		{
			70,
			666
		},
		{
			85,
			38
		},
		{
			100,
			759
		},
		{
			135,
			769
		},
		{
			155,
			86
		},
		{
			180,
			716
		},
		{
			200,
			22
		},
		{
			230,
			787
		},
		{
			300,
			752
		},
		{
			340,
			18
		},
		{
			380,
			664
		},
		{
			420,
			747
		},
		{
			460,
			23
		},
		{
			999,
			702
		}
	};
}
