/*
 * Drives an automated player for the board. DoNextStep refreshes allPossibleMovesList and
 * CaculateAllMovesScores simulates each swap on scratch copies of _data and _cubeData, summing
 * destroy and grow scores into a MoveOV; the highest-scoring move is then replayed through
 * NotifyCubePress and NotifyCubeDragged. WaitForNextStep polls until the board is idle, records
 * its state, optionally takes a screenshot and calls DoNextStep again. The Notify...WindowShowed
 * handlers close each run, advance loopTime and currentTestStage, and start the next loop.
 * Per-step state lines go straight to AutoTestResult.txt, while trace lines pass through an
 * in-memory buffer before reaching AutoTestLog.txt.
 */
using UnityEngine;

using System.Collections;
using System.IO;

//用于处理所有游戏相关的事件
public partial class GameEngine : MonoBehaviour {

	// comupterter a good move
	private class MoveOV
	{
		/// <summary>
		/// The two cubes of a candidate swap. Cube1Script is the cube DoNextStep presses and drags,
		/// and the drag direction comes from comparing its position with Cube2Script's.
		/// </summary>
		private GameCube cube1Script;
		private GameCube cube2Script;
		private int direction;

		private int score;

		public MoveOV(GameCube c1, GameCube c2, int d)
		{
			cube1Script = c1;
			cube2Script = c2;
			direction = d;
			// Every move starts from a base of 100. Bonuses and destroy/grow scores are added on
			// top of it, while some power-cube combinations overwrite it outright.
			score = 100;
		}

		public int Score{
			get{
				return score;
			}
			set{
				score = value;
			}
		}

		// Direction
		public int Direction{
			get{
				return direction;
			}
			set{
				direction = value;
			}
		}

		public GameCube Cube1Script{
			get{
				return cube1Script;
			}
			set{
				cube1Script = value;
			}
		}

		public GameCube Cube2Script{
			get{
				return cube2Script;
			}
			set{
				cube2Script = value;
			}
		}
	}

	/// <summary>
	/// Scores every entry of allPossibleMovesList in place by simulating its swap on scratch
	/// arrays. Power-cube pairs mark cells through fixed patterns, and plain swaps are checked for
	/// runs of three or more. Each flagged cell in the visible window then adds DestroyCubeScore or
	/// GrowCubeScore.
	/// </summary>
	private void CaculateAllMovesScores()
	{
		// With no candidates there is nothing to score; DoNextStep checks the count again after
		// this returns.
		if (allPossibleMovesList.Count <= 0)
			return;
		
		bool debugOn = false;

		// debugOn is forced on, so every trace line below and the final score dump always run.
		debugOn = true;
		if (debugOn) {
			OutputLog("CaculateAllMovesScores  enter    Left moves [" + StageManager.GetInstance().StageMoves + "] ********");
		}
		
		int totalColum = this.colum;
		int totalRow = this.row;
		
		// Scratch results for one move. destroyFlags marks the cells the move clears, and
		// growFlags with growCubeTypes marks cells affected around a cleared cell; when both are
		// set, destroy wins in the scoring pass.
		bool[,] destroyFlags = new bool[totalRow, totalColum];
		bool[,] growFlags = new bool[totalRow, totalColum];
		int[,] growCubeTypes = new int[totalRow, totalColum];
		
		int[,] tmpData = new int[totalRow, totalColum];
		GameObject[,] tmpCubeData = new GameObject[totalRow, totalColum];
		
		// Only rows from CurrentWindowStartRow onward are copied, so earlier rows keep the arrays'
		// default zero and null values.
		for (int r = CurrentWindowStartRow; r < totalRow; r++) {
			for (int c = 0; c < this.colum; c++) {
				tmpData [r, c] = this._data [r, c];
				tmpCubeData [r, c] = this._cubeData [r, c];
				
				growFlags [r, c] = false;
				growCubeTypes [r, c] = 0;
				destroyFlags [r, c] = false;
			}
		}
		
		// Each iteration writes only its own ov.Score; the list order is unchanged.
		foreach (MoveOV ov in allPossibleMovesList) {
			GameCube cube1 = ov.Cube1Script;
			GameCube cube2 = ov.Cube2Script;
			
			// GetCOX gives the row (the first array index) and GetCOY the column, as the tmpData
			// indexing below shows.
			int c1x = cube1.GetCOX ();
			int c1y = cube1.GetCOY ();
			
			int c2x = cube2.GetCOX ();
			int c2y = cube2.GetCOY ();
			
			if (debugOn)
				OutputLog ("CaculateAllMovesScores  start caculate a new MOVE KKKKKKK");
			
			
			// Two type-5 cubes get the fixed MOVE_SCORE_SUPER_POWER_SUPER_POWER. The continue
			// skips the flag pass and the reset at the bottom, and this branch writes nothing to
			// the scratch arrays.
			if ((cube1.GetPowerType () == 5) && (cube2.GetPowerType () == 5)) {
				if (debugOn)
					OutputLog ("CaculateAllMovesScores  super super power");
				
				ov.Score = MOVE_SCORE_SUPER_POWER_SUPER_POWER;
				continue;
			} else if ((cube1.GetPowerType () == 5) || (cube2.GetPowerType () == 5)) {
				
				if (debugOn)
					OutputLog ("CaculateAllMovesScores  one super power");
				
				// Reorders the local references so that cube1 is the type-5 cube and cube2 its
				// partner; the MoveOV keeps its own order.
				if (cube2.GetPowerType () == 5) {
					cube2 = ov.Cube1Script;
					cube1 = ov.Cube2Script;
				}
				
				// A type-5 cube swapped with another power cube takes a fixed score that replaces
				// the base 100. Types 1, 2 and 3 give 3000, type 8 gives
				// MOVE_SCORE_SUPER_POWER_AND_BUTTERFLY, and any other type keeps 100. The continue
				// skips the flag pass.
				if (cube2.IsPowerCube ()) {
					// * 1 * 3 * 8 * 2
					switch (cube2.GetPowerType ()) {
					case 1:
						ov.Score = 3000;
						break;
					case 3:
						ov.Score = 3000;
						break;
					case 8:
						ov.Score = MOVE_SCORE_SUPER_POWER_AND_BUTTERFLY;
						break;
					case 2:
						ov.Score = 3000;
						break;
					}
					
					continue;
				} else if (cube2.IsBallCube ()) {
					// A ball partner adds a bonus and still falls through to the board sweep
					// below.
					ov.Score = ov.Score + MOVE_SCORE_SUPER_POWER_AND_BALL;
				}
				
				
				// Every cell whose scratch type equals the partner's type is marked destroyed.
				// Growth around that cell is simulated only when the partner cube itself is
				// neither chained nor musked, a test that is the same for every cell visited.
				for (int r1 = 0; r1 < totalRow; r1++) {
					for (int c1 = 0; c1 < totalColum; c1++) {
						if (tmpData [r1, c1] == cube2.GetCubeType ()) {
							
							if (!cube2.IsChained()
								&& !cube2.IsMusked())
								GrowAroundCube (r1,
							                c1,
							                ref growFlags,
							                ref growCubeTypes,
							                totalRow,
							                totalColum);
							destroyFlags [r1, c1] = true;
						}
					}
				}
				
			} else if (cube1.IsPowerCube () && cube2.IsPowerCube ()) {
				// tow normal power
				
				if (debugOn)
					OutputLog ("CaculateAllMovesScores  tow normal power");
				
				// Two type-8 cubes clear around both swap cells and add three random amounts. The
				// integer Random.Range excludes its upper bound, so each amount is 10 to 89 and
				// the total bonus is 30 to 267.
				if ((cube1.GetPowerType () == 8) && (cube2.GetPowerType () == 8)) {
					// * 8 + * 8
					
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);


					ov.Score = ov.Score + Random.Range(10, 90);
					ov.Score = ov.Score + Random.Range(10, 90);
					ov.Score = ov.Score + Random.Range(10, 90);
				} else if (((cube1.GetPowerType () == 2) || (cube1.GetPowerType () == 3)) &&
				    ((cube2.GetPowerType () == 2) || (cube2.GetPowerType () == 3)) 
				){
					// - 2 - 3 
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					// Any mix of types 2 and 3 clears both full columns and both full rows through
					// the two swap cells, on top of the areas around them.
					for(int r = 0; r < totalRow; r++)
					{
						destroyFlags[r, c1y] = true;
						destroyFlags[r, c2y] = true;
					}
					
					for(int c = 0; c < totalColum; c++)
					{
						destroyFlags[c1x, c] = true;
						destroyFlags[c2x, c] = true;
					}
				} else if ((cube1.GetPowerType () == 1) && (cube2.GetPowerType () == 1))
				{
					// *1 + *1 
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					int minXPos;
					int maxXPos;
					
					int minYPos;
					int maxYPos;
					
					// 方形
					if(c1x > c2x)
					{
						minXPos = c2x;
						maxXPos = c1x;
					}
					else
					{
						minXPos = c1x;
						maxXPos = c2x;
					}
					
					if(c1y > c2y)
					{
						minYPos = c2y;
						maxYPos = c1y;
					}
					else
					{
						minYPos = c1y;
						maxYPos = c2y;
					}
					
					// Marks a rectangle clipped to the board. Because the upper bound is
					// exclusive, it spans min-1 through max on each axis: cells (3,4) and (3,5)
					// mark rows 2..3 and columns 3..5.
					for(int r = (minXPos - 1); r < (maxXPos + 1); r++)
					{
						for(int c = (minYPos - 1); c < (maxYPos + 1); c++)
						{
							if(r >= 0 && r < totalRow && c >= 0 && c < totalColum)
							{
								destroyFlags[r, c] = true;
							}
						}
					}
				} else if ((cube1.GetPowerType () == 1) && ((cube2.GetPowerType () == 3) || (cube2.GetPowerType () == 2)) ||
				     (cube2.GetPowerType () == 1) && ((cube1.GetPowerType () == 3) || (cube1.GetPowerType () == 2))
				    ) {
					// *1 + 2 or 3
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					// 3横
					if(c1x == 0)
					{
						// This block and the two after it clear three full rows centred on cube1's
						// row, shifted inward at the edges: row 0 clears rows 0..2, and the last
						// row clears the last three. Only cube1's position is used, whichever cube
						// of the pair is type 1.
						for(int c = 0; c < totalColum; c++) 
						{
							destroyFlags[c1x, c] = true;
							destroyFlags[c1x + 1, c] = true;
							destroyFlags[c1x + 2, c] = true;
						}
					}
					else if(c1x == (row - 1))
					{
						for(int c = 0; c < totalColum; c++)
						{
							destroyFlags[c1x, c] = true;
							destroyFlags[c1x - 1, c] = true;
							destroyFlags[c1x - 2, c] = true;
						}
					}
					else
					{
						for(int c = 0; c < totalColum; c++)
						{
							destroyFlags[c1x, c] = true;
							destroyFlags[c1x - 1, c] = true;
							destroyFlags[c1x + 1, c] = true;
						}
					}
					
					
					// 3列
					if(c1y == 0)
					{
						// Applies the same three-wide pattern to the columns around cube1's
						// column, clamped at the left and right edges.
						for(int r = 0; r < totalRow; r++) 
						{
							destroyFlags[r, c1y] = true;
							destroyFlags[r, c1y + 1] = true;
							destroyFlags[r, c1y + 2] = true;
						}
					}
					else if(c1y == (totalColum - 1))
					{
						for(int r = 0; r < totalRow; r++)
						{
							destroyFlags[r, c1y] = true;
							destroyFlags[r, c1y - 1] = true;
							destroyFlags[r, c1y - 2] = true;
						}
					}
					else
					{
						for(int r = 0; r < totalRow; r++)
						{
							destroyFlags[r, c1y] = true;
							destroyFlags[r, c1y + 1] = true;
							destroyFlags[r, c1y - 1] = true;
						}
					}
					
				} else if ((cube1.GetPowerType () == 8) && ((cube2.GetPowerType () == 3) || (cube2.GetPowerType () == 2)) ||
				           (cube2.GetPowerType () == 8) && ((cube1.GetPowerType () == 3) || (cube1.GetPowerType () == 2))
				) {
					// *8 + 2 or 3
					
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					// A type-8 cube paired with type 2 or 3 adds a random 100 to 319. A type-2
					// cube then clears its whole row and a type-3 cube its whole column.
					ov.Score = ov.Score + Random.Range(100, 320);
					
					if(cube1.GetPowerType () == 2)
					{
						for(int c = 0; c < totalColum; c++) 
						{
							destroyFlags[c1x, c] = true;
						}
					}
					
					if(cube2.GetPowerType () == 2)
					{
						for(int c = 0; c < totalColum; c++) 
						{
							destroyFlags[c2x, c] = true;
						}
					}
					
					
					if(cube1.GetPowerType () == 3)
					{
						for(int r = 0; r < totalRow; r++) 
						{
							destroyFlags[r, c1y] = true;
						}	
					}
					
					if(cube2.GetPowerType () == 3)
					{
						for(int r = 0; r < totalRow; r++)
						{
							destroyFlags[r, c2y] = true;
						}
					}
					
				} else if ((cube1.GetPowerType () == 8) && (cube2.GetPowerType () == 1) ||
					(cube2.GetPowerType () == 8) && (cube1.GetPowerType () == 1)
				           ) {
					// *8 + *1 
					
					DestroyAndGrowAroundCube (c1x,
					                          c1y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					DestroyAndGrowAroundCube (c2x,
					                          c2y, 
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow, 
					                          totalColum,
					                          ref tmpCubeData);
					
					// Adds the same random 100 to 319 as the type-8 with 2 or 3 case.
					ov.Score = ov.Score + Random.Range(100, 320);
					
					if(cube1.GetPowerType () == 1)
					{
						// The loops run from one below up to the cube's own index, marking a 2x2
						// block. A type-1 cube at (4,4) marks (3,3), (3,4), (4,3) and (4,4).
						for(int r = (c1x - 1); r < (c1x + 1); r++)
						{
							for(int c = (c1y - 1); c < (c1y + 1); c++)
							{
								if(r >= 0 && r < totalRow && c >= 0 && c < totalColum) {
									destroyFlags[r, c] = true;
								}
							}
						}
					}
					
					if(cube2.GetPowerType () == 1)
					{
						for(int r = (c2x - 1); r < (c2x + 1); r++)
						{
							for(int c = (c2y - 1); c < (c2y + 1); c++)
							{
								if(r >= 0 && r < totalRow && c >= 0 && c < totalColum) {
									destroyFlags[r, c] = true;	
								}
							}
						}
					}
					
				}
			} else {
				// normal match
				
				if (debugOn)
					OutputLog ("CaculateAllMovesScores  normal match");
				
				// Plain swap: exchanges the two types on the scratch board, reading from _data so
				// the second assignment still sees the original value.
				tmpData [c1x, c1y] = _data [c2x, c2y];
				tmpData [c2x, c2y] = _data [c1x, c1y];

				// tmpCubeData at cube1 is overwritten first, so the second assignment takes
				// cube1's object from _cubeData instead of the scratch copy.
				tmpCubeData [c1x, c1y] = tmpCubeData [c2x, c2y];
				tmpCubeData [c2x, c2y] = this._cubeData [c1x, c1y];

				// Run lengths after the swap, each counting the moved cube itself. The H counters
				// walk the rows within the same column, and the V counters walk the columns within
				// the same row. Each walk stops at the first cell IsSameCubeType rejects.
				int hitNumH1 = 1;
				int hitNumH2 = 1;
				int hitNumV1 = 1;
				int hitNumV2 = 1;

				for (int r = (c1x + 1); r < totalRow; r++) {

					if (IsSameCubeType (tmpData [c1x, c1y], r, c1y, ref tmpData, ref tmpCubeData)) {
						hitNumH1++;
					} else {
						break;
					}
				}

				for (int r = (c1x - 1); r >= 0; r--) {
					if (IsSameCubeType (tmpData [c1x, c1y], r, c1y, ref tmpData, ref tmpCubeData)) {
						hitNumH1++;
					} else {
						break;
					}
				}

				for (int r = (c2x + 1); r < totalRow; r++) {
					if (IsSameCubeType (tmpData [c2x, c2y], r, c2y, ref tmpData, ref tmpCubeData)) {
						hitNumH2++;
					} else {
						break;
					}
				}

				for (int r = (c2x - 1); r >= 0; r--) {
					if (IsSameCubeType (tmpData [c2x, c2y], r, c2y, ref tmpData, ref tmpCubeData)) {
						hitNumH2++;
					} else {
						break;
					}
				}

				for (int c = (c1y + 1); c < totalColum; c++) {
					if (IsSameCubeType (tmpData [c1x, c1y], c1x, c, ref tmpData, ref tmpCubeData)) {
						hitNumV1++;
					} else {
						break;
					}
				}

				for (int c = (c1y - 1); c >= 0; c--) {
					if (IsSameCubeType (tmpData [c1x, c1y], c1x, c, ref tmpData, ref tmpCubeData)) {
						hitNumV1++;
					} else {
						break;
					}
				}

				for (int c = (c2y + 1); c < totalColum; c++) {
					if (IsSameCubeType (tmpData [c2x, c2y], c2x, c, ref tmpData, ref tmpCubeData)) {
						hitNumV2++;
					} else {
						break;
					}
				}

				for (int c = (c2y - 1); c >= 0; c--) {
					if (IsSameCubeType (tmpData [c2x, c2y], c2x, c, ref tmpData, ref tmpCubeData)) {
						hitNumV2++;
					} else {
						break;
					}
				}

				// Bonuses stack. A run of 5 or more adds MOVE_SCORE_FORM_SUPER, a cube with runs
				// over 3 in both directions adds 30, and each run of exactly 4 adds 15. For
				// example, cube1 with H1=4 and V1=4 gets 30+15+15=60.
				if (hitNumV1 >= 5) {
					ov.Score = ov.Score + MOVE_SCORE_FORM_SUPER;
				}

				if (hitNumH1 >= 5) {
					ov.Score = ov.Score + MOVE_SCORE_FORM_SUPER;
				}

				if (hitNumV2 >= 5) {
					ov.Score = ov.Score + MOVE_SCORE_FORM_SUPER;
				}

				if (hitNumH2 >= 5) {
					ov.Score = ov.Score + MOVE_SCORE_FORM_SUPER;
				}

				if (hitNumV1 > 3 && hitNumH1 > 3) {
					ov.Score += 30;
				}

				if (hitNumV2 > 3 && hitNumH2 > 3) {
					ov.Score += 30;
				}

				if (hitNumV1 == 4) {
					ov.Score += 15;
				}

				if (hitNumV2 == 4) {
					ov.Score += 15;
				}

				if (hitNumH1 == 4) {
					ov.Score += 15;
				}

				if (hitNumH2 == 4) {
					ov.Score += 15;
				}

				// Each run of three or more clears the moved cube and every matching cell along
				// that run. The walk repeats the counting loops, so the marked cells are exactly
				// the counted ones.
				if (hitNumH1 >= 3) {
					DestroyAndGrowAroundCube (c1x,
					                          c1y,
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow,
					                          totalColum,
					                          ref tmpCubeData);

					for (int r = (c1x + 1); r < totalRow; r++) {
						if (IsSameCubeType (tmpData [c1x, c1y], r, c1y, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (r,
							                          c1y,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

					for (int r = (c1x - 1); r >= 0; r--) {
						if (IsSameCubeType (tmpData [c1x, c1y], r, c1y, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (r,
							                          c1y,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

				}

				if (hitNumH2 >= 3) {
					DestroyAndGrowAroundCube (c2x,
					                          c2y,
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow,
					                          totalColum,
					                          ref tmpCubeData);

					for (int r = (c2x + 1); r < totalRow; r++) {
						if (IsSameCubeType (tmpData [c2x, c2y], r, c2y, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (r,
							                          c2y,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

					for (int r = (c2x - 1); r >= 0; r--) {
						if (IsSameCubeType (tmpData [c2x, c2y], r, c2y, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (r,
							                          c2y,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

				}

				if (hitNumV1 >= 3) {
					DestroyAndGrowAroundCube (c1x,
					                          c1y,
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow,
					                          totalColum,
					                          ref tmpCubeData);

					for (int c = (c1y + 1); c < totalColum; c++) {
						if (IsSameCubeType (tmpData [c1x, c1y], c1x, c, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (c1x,
							                          c,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

					for (int c = (c1y - 1); c >= 0; c--) {
						if (IsSameCubeType (tmpData [c1x, c1y], c1x, c, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (c1x,
							                          c,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}
				}

				if (hitNumV2 >= 3) {
					DestroyAndGrowAroundCube (c2x,
					                          c2y,
					                          ref destroyFlags,
					                          ref growFlags,
					                          ref growCubeTypes,														
					                          totalRow,
					                          totalColum,
					                          ref tmpCubeData);

					for (int c = (c2y + 1); c < totalColum; c++) {
						if (IsSameCubeType (tmpData [c2x, c2y], c2x, c, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (c2x,
							                          c,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}

					for (int c = (c2y - 1); c >= 0; c--) {
						if (IsSameCubeType (tmpData [c2x, c2y], c2x, c, ref tmpData, ref tmpCubeData)) {
							DestroyAndGrowAroundCube (c2x,
							                          c,
							                          ref destroyFlags,
							                          ref growFlags,
							                          ref growCubeTypes,														
							                          totalRow,
							                          totalColum,
							                          ref tmpCubeData);
						} else {
							break;
						}
					}
				}
			}
			
			
			
			if (debugOn)
				OutputLog ("CaculateAllMovesScores  calculate normal scores");
			
			
			// Only the nine rows starting at CurrentWindowStartRow are scored, so flags outside
			// that window add nothing.
			for (int r = CurrentWindowStartRow; r < ((CurrentWindowStartRow + 9)); r++) {
				for (int c = 0; c < totalColum; c++) {
					if (destroyFlags [r, c]) {
						int destroyScore = DestroyCubeScore (r, c);
						
						if (debugOn)
							OutputLog ("DestroyCubeScore [" + r + "," + c + "] destroy cube score=" + destroyScore);
						
						ov.Score = ov.Score + destroyScore;
					} else if (growFlags [r, c]) {
						int growScore = GrowCubeScore (r, c, growCubeTypes [r, c]);
						if (debugOn)
							OutputLog ("GrowCubeScore [" + r + "," + c + "] grow cube score=" + growScore);
						
						ov.Score = ov.Score + growScore;
					}
				}
			}
			
			
			
			// Restores the scratch copies and clears all flags, so the next move is simulated
			// against the live board rather than this move's swap and marks.
			for (int r = CurrentWindowStartRow; r < totalRow; r++) {
				for (int c = 0; c < this.colum; c++) {
					tmpData [r, c] = this._data [r, c];
					tmpCubeData [r, c] = this._cubeData [r, c];
					
					growFlags [r, c] = false;
					growCubeTypes [r, c] = 0;
					destroyFlags [r, c] = false;
				}
			}
		}
		
		
		// Writes every candidate with its final score straight to the log file.
		if (debugOn)
			OutputAllPossibleMovesScore ();
	}

	/// <summary>
	/// Debug helper that prints an r-by-c flag grid as rows of 0 and 1 through OutputLog. It is
	/// recorded only when AutoTest is set.
	/// </summary>
	private void OutputTestArray(ref bool[,] flags, int r, int c) {
		OutputLog("OutputTestArray enter ===================");
		string line = string.Empty;
		for (int i = 0; i < r; i++) {
			for(int j = 0; j < c; j++) {
				line = line + "  " + (flags[i, j] ? "1" : "0");
			}
			OutputLog(line);
			line = string.Empty;
		}
		OutputLog("OutputTestArray enter ===================");
	}

	/// <summary>
	/// One automated turn: refreshes and scores the candidate list, picks the highest score and
	/// replays that move as a press followed by a drag on cube1.
	/// </summary>
	private void DoNextStep()
	{
		bool debugOn = false;

		debugOn = true;
		if (debugOn)
			OutputLog ("DoNextStep enter");
		// get all possible moves from path
		GetAllPossibleMoves ();
		
		if (debugOn)
			OutputLog ("DoNextStep get total [" + allPossibleMovesList.Count + "] moves");
		
		// Caculate scores
		CaculateAllMovesScores ();
		
		// When the list is empty no move is triggered; the engine's switch check runs again once
		// the board has settled and restarts WaitForNextStep, or reshuffles a board with no move.
		if (allPossibleMovesList.Count <= 0) {
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			return;
		}
		
		// find the best score
		MoveOV selectedMove = allPossibleMovesList [0] as MoveOV;
		
		// The strict comparison keeps the earliest of several equally scored moves.
		foreach (MoveOV ov in allPossibleMovesList) {
			if (selectedMove.Score < ov.Score)
				selectedMove = ov;
		}
		
		// selectedR1/R2 hold cube1's row and column, and selectedC1/C2 hold cube2's. If cube2 is
		// in a larger row the direction is 1, in a smaller row 2; in the same row, a larger column
		// gives 4 and a smaller one 3. Identical cells leave 0, and a move from (2,3) to (3,3)
		// gives 1.
		int direction = 0;
		
		int selectedR1 = selectedMove.Cube1Script.GetCOX ();
		int selectedR2 = selectedMove.Cube1Script.GetCOY ();
		
		int selectedC1 = selectedMove.Cube2Script.GetCOX ();
		int selectedC2 = selectedMove.Cube2Script.GetCOY ();
		
		
		if (selectedR1 < selectedC1) {
			direction = 1;
		} else if (selectedR1 > selectedC1) {
			direction = 2;
		} else if (selectedR2 < selectedC2) {
			direction = 4;
		} else if (selectedR2 > selectedC2) {
			direction = 3;
		}
		
		OutputSelectedMove (selectedMove);
		
		if (debugOn)
			OutputLog ("DoNextStep Trigger a move");

		// The press is sent before the drag, and both use cube1's row and column.
		NotifyCubePress (selectedR1,selectedR2,selectedMove.Cube1Script, Vector3.zero); // 模拟拖动
		NotifyCubeDragged (selectedR1, selectedR2, direction, selectedMove.Cube1Script.gameObject);
	}
	
	/// <summary>
	/// Waits until the board is idle, records its state and triggers the next DoNextStep.
	/// _waitingForNextStepFlag keeps a single instance in the active branch. Any call made while
	/// the flag is set only logs.
	/// </summary>
	private IEnumerator WaitForNextStep ()
	{
		OutputLog ("WaitForNextStep  =======");
		
		// 在两轮尝试之间等在，以免过度耗费cpu
		if (!_waitingForNextStepFlag && _gamePlaying) {
			_waitingForNextStepFlag = true;
			// Polls every half second while mask, cube, fruit-check or switch-check activity is
			// pending. It stops waiting as soon as _gamePlaying goes false.
			while (HaveMuskMoving() || HaveMovingCubes () || _pendingCheckFruitsMoveFlag || _pendingCheckIfCanSwitch) {
				// 0.5 秒之内会有些动画/运算发生
				yield return new WaitForSeconds(0.5f);
				
				OutputLog ("WaitForNextStep  waiting 0.5 seconds");
				
				if (!_gamePlaying)
					break;
			}
			
			if (_gamePlaying) {
				// 0.5秒之后又没有动画发生，说明棋盘没有动了
				// 输出目前盘面信息
				// 如果需要的话
				OutputCurrentState ();
				// Screenshots go to Snaps/, named by stage, loop and moves left. With
				// autoTestCaptureSnapshotFlag every idle board is captured; otherwise only when
				// one move or none remains. The 0.2 s wait lets the capture, which Unity takes at
				// the end of the frame, happen before DoNextStep changes the board.
				if(this.autoTestCaptureSnapshotFlag) {
					ScreenCapture.CaptureScreenshot("Snaps/Level_" + UserManager.GetInstance ().Stage + "_Loop_" + this.loopTime + "_Moves_" + StageManager.GetInstance ().StageMoves + ".png");
					yield return new WaitForSeconds(0.2f);
				} else {
					if (StageManager.GetInstance ().StageMoves <= 1) {
						ScreenCapture.CaptureScreenshot("Snaps/Level_" + UserManager.GetInstance ().Stage + "_Loop_" + this.loopTime + "_Moves_" + StageManager.GetInstance ().StageMoves + ".png");
						yield return new WaitForSeconds(0.2f);
					}
				}
				// 自动触发一次拖动
				DoNextStep ();
			}
			// Cleared last, after DoNextStep has returned.
			_waitingForNextStepFlag = false;
		} else {
			OutputLog ("WaitForNextStep  dummy");
		}
	}

	/// <summary>
	/// Buffers trace lines in memory while AutoTest is set. Once the buffer passes
	/// OUTPUT_LOG_BUFFER_LEN, the next call appends the whole buffer to the log file in one write
	/// and empties it.
	/// </summary>
	private void OutputLog(string s) {
		if (!AutoTest)
			return;

		if (outputLogBufferString.Length > OUTPUT_LOG_BUFFER_LEN) {
			outputLogBufferString += s + "\n";
			logResultWriter = this.logResultFileInfo.AppendText ();
			logResultWriter.WriteLine (outputLogBufferString);
			logResultWriter.Close ();
			logResultWriter.Dispose ();
			outputLogBufferString = string.Empty;
		} else {
			outputLogBufferString += s;
			outputLogBufferString += "\n";
		}
	}

	/// <summary>
	/// Writes straight to the log file, bypassing both the AutoTest check and the buffer. These
	/// lines can therefore appear before buffered trace lines that were logged earlier.
	/// </summary>
	private void OutputSelectedMove(MoveOV selectMove) {
		logResultWriter = this.logResultFileInfo.AppendText ();
		logResultWriter.WriteLine ("            --Trigger Move[" + selectMove.Cube1Script.GetCOX() + "," + selectMove.Cube1Script.GetCOY()
				+ "] to [" + selectMove.Cube2Script.GetCOX() + "," + selectMove.Cube2Script.GetCOY() + "].Score=" + selectMove.Score);
		
		logResultWriter.Close ();
		logResultWriter.Dispose ();
	}

	private void OutputAllPossibleMovesScore()
	{
		logResultWriter = this.logResultFileInfo.AppendText ();
		foreach (MoveOV ov in this.allPossibleMovesList) {
			logResultWriter.WriteLine ("            Move[" + ov.Cube1Script.GetCOX() + "," + ov.Cube1Script.GetCOY()
				+ "] to [" + ov.Cube2Script.GetCOX() + "," + ov.Cube2Script.GetCOY() + "].Score=" + ov.Score);
		}

		logResultWriter.Close ();
		logResultWriter.Dispose ();
	}

	/// <summary>
	/// Writes one state line per idle board. The fixed-width formats pad the numbers, so 7 moves
	/// prints 07 and 5 of 30 gathered prints 005/030; targets 1 to 4 are always written.
	/// </summary>
	private void OutputCurrentState()
	{
		testResultWriter = this.testResultFileInfo.AppendText ();
		testResultWriter.WriteLine ("        Moves[" + StageManager.GetInstance().StageMoves.ToString("00") 
		                            + "] Target-1[" + StageManager.GetInstance ().GetGatherNum (1).ToString ("000") + "/" + StageManager.GetInstance().GetGatherTarget(1).ToString("000")
		                            + "] Target-2[" + StageManager.GetInstance ().GetGatherNum (2).ToString ("000") + "/" + StageManager.GetInstance().GetGatherTarget(2).ToString("000")
		                            + "] Target-3[" + StageManager.GetInstance ().GetGatherNum (3).ToString ("000") + "/" + StageManager.GetInstance().GetGatherTarget(3).ToString("000")
		                            + "] Target-4[" + StageManager.GetInstance ().GetGatherNum (4).ToString ("000") + "/" + StageManager.GetInstance().GetGatherTarget(4).ToString("000")
		                            + "] start row=" + CurrentWindowStartRow.ToString("00"));
		testResultWriter.Close ();
		testResultWriter.Dispose ();
	}

	/// <summary>
	/// Opens, writes and closes the result file on every call, like the other Output methods.
	/// </summary>
	private void OutputLoopLine() {
		testResultWriter = this.testResultFileInfo.AppendText ();
		testResultWriter.WriteLine ("    Start Test Loop [" + this.loopTime + "] ");
		
		testResultWriter.Close ();
		testResultWriter.Dispose ();
	}

	private void OutputLevelLine() {
		testResultWriter = this.testResultFileInfo.AppendText ();
		testResultWriter.WriteLine ("Start Test Level [" + this.currentTestStage + "] ====");
		
		testResultWriter.Close ();
		testResultWriter.Dispose ();
	}

	private void CloseTestResultFile() {
		testResultWriter.Close ();
		testResultWriter.Dispose ();
	}

	/// <summary>
	/// Each session starts with empty files. Existing result and log files under
	/// Application.dataPath are deleted, and AppendText creates them again on the first write.
	/// </summary>
	private void OpenTestResultFile() {
		string testResultFileName = Application.dataPath + "//AutoTestResult.txt";
		if (File.Exists (testResultFileName))
			File.Delete (testResultFileName);
		this.testResultFileInfo = new FileInfo (testResultFileName);

		string logResultFileName = Application.dataPath + "//AutoTestLog.txt";
		if (File.Exists (logResultFileName))
			File.Delete (logResultFileName);
		this.logResultFileInfo = new FileInfo (logResultFileName);
	}

	/// <summary>
	/// Starts a test session when AutoTest is set: a fresh candidate list, loop 1 of
	/// AutoTestStartLevel, new files, a level header and the first loop.
	/// </summary>
	public void NotifySplashViewShowed()
	{
		if (AutoTest) {
			this.allPossibleMovesList = new ArrayList ();

			this.loopTime = 1;
			this.currentTestStage = this.AutoTestStartLevel;

			OpenTestResultFile ();
			OutputLevelLine ();
			StartNextTestLoop ();
		}


	}

	public void NotifyGameViewShowed()
	{
	}

	public void NotifyMapViewShowed()
	{
	}

	public void NotifyOutmoveWindowShowed()
	{
		if (AutoTest) {
			
			
			if (this.currentTestStage >= this.AutoTestEndLevel && this.loopTime > 10) {
			}

			// Every out-of-moves end advances the run counter. Past 10 it wraps to 0 and the stage
			// advances, so the first level runs loops 1 to 10 and later levels run loops 0 to 10.
			this.loopTime++;

			if (this.loopTime > 10) {
				this.loopTime = 0;
				this.currentTestStage++;
			}

			// The stage is stored in UserManager before teardown, and a level header line is
			// written for every run, not only when the level changes.
			UserManager.GetInstance ().Stage = this.currentTestStage;
			
			GameDestroy ();
			MessageWindow.GetInstance ().CloseOutMovesWindow ();
			
			OutputLevelLine ();
			StartNextTestLoop ();
		}
	}

	/// <summary>
	/// Same run and stage bookkeeping as the out-of-moves case; it tears down with GameDestroy but
	/// closes no message window.
	/// </summary>
	public void NotifyVictoryWindowShowed()
	{
		if (AutoTest) {
			
			
			if (this.currentTestStage >= this.AutoTestEndLevel && this.loopTime > 10) {
			}
			
			this.loopTime++;
			
			if (this.loopTime > 10) {
				this.loopTime = 0;
				this.currentTestStage++;
			}
			
			UserManager.GetInstance ().Stage = this.currentTestStage;
			
			GameDestroy ();
			
			OutputLevelLine ();
			StartNextTestLoop ();
		}
	}

	/// <summary>
	/// Same bookkeeping again, but the failed window is closed through StageFailedClose and
	/// GameDestroy is not called.
	/// </summary>
	public void NotifyStageFailedWindowShowed()
	{
		if (AutoTest) {
			
			
			if (this.currentTestStage >= this.AutoTestEndLevel && this.loopTime > 10) {
			}
			
			this.loopTime++;
			
			if (this.loopTime > 10) {
				this.loopTime = 0;
				this.currentTestStage++;
			}
			
			UserManager.GetInstance ().Stage = this.currentTestStage;
			
			MessageWindow.GetInstance ().StageFailedClose ();
			
			OutputLevelLine ();
			StartNextTestLoop ();
		}
	}

	public void DisplayBorders ()
	{
	}
}
