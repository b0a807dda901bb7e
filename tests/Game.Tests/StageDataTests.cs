// Stages load through StageManager as their layouts say; playing a stage leaves the
// next load of it, and the targets counted on its original layout, unchanged.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StageDataTests
    {
        // a generated stage (only the boss and tutorial stages are hand-made) against the header it was loaded from
        [Fact]
        public void GeneratedStageLoadsAsItsLayout()
        {
            new Play().Do("frames 2");
            StageManager sm = StageManager.GetInstance();
            sm.GotoStage(23);
            int[,] layout = StageData.GetInstance()._data;
            int row = layout.GetLength(0) - 3, colum = layout.GetLength(1);
            Assert.True(row >= 9 && colum <= 12);
            Assert.Equal((row, colum), (GameEngine.GetInstance().row, GameEngine.GetInstance().colum));
            Assert.Equal((StageManager.STAGE_MODE_GATHER, layout[row, 1], layout[row + 2, 0]), (sm.StageMode, sm.StageMoves, sm.CubeTypeCount));
            for (int i = 1; i <= 4; i++)
            {
                Assert.Equal((layout[row + 2, i], layout[row, 3 + i]), (sm.GetGatherType(i), sm.GetGatherTarget(i)));
                Assert.Equal(layout[row, 3 + i] > 0, sm.GatherTargetEnable(i));
            }
            int[,] board = Board(sm);
            for (int x = 0; x < row; x++)
                for (int y = 0; y < colum; y++) Assert.Equal(layout[x, y], board[x, y]);
            Assert.Equal(23, UserManager.GetInstance().Stage);
        }

        [Fact]
        public void BossStageLoadsItsBossData()
        {
            new Play().Do("frames 2");
            StageManager sm = StageManager.GetInstance();
            sm.ReInitStageData(100);
            Assert.Equal((9, 9), (GameEngine.GetInstance().row, GameEngine.GetInstance().colum));
            Assert.Equal((StageManager.STAGE_MODE_BOSS, 30, 5), (sm.StageMode, sm.StageMoves, sm.CubeTypeCount));
            Assert.Equal((70, 2, 3, 4), (sm.BossTarget, sm.GetBossCubeType(1), sm.GetBossCubeType(2), sm.GetBossCubeType(3)));
            BossManager.GetInstance().InitBossdata();
            Assert.Equal(5, BossManager.GetInstance().AttackCounter);
            Assert.True(StageData.GetInstance().IsBosstage(100));
            Assert.False(StageData.GetInstance().IsBosstage(99));
        }

        // stage 3 has no arrows and stage 4 has some: what one stage had doesn't stay in the next
        [Fact]
        public void StageLoadsTheSameAgain()
        {
            new Play().Do("frames 2");
            StageManager sm = StageManager.GetInstance();
            sm.GotoStage(3);
            int[,] first = Board(sm);
            bool[,] arrows = Arrows(sm);
            sm.GotoStage(4);
            Assert.Contains(true, Arrows(sm).Cast<bool>());
            sm.GotoStage(3);
            Assert.Equal(first, Board(sm));
            Assert.Equal(arrows, Arrows(sm));
            Assert.DoesNotContain(true, arrows.Cast<bool>());
        }

        // the engine's arrow step moves each tile along its path and none onto another: stage
        // 17's path ends in a dead end, stage 190's closes back onto its start
        [Fact]
        public void GeneratedArrowsMoveTilesAlongTheirPath()
        {
            Play play = new Play().Do("frames 2");
            GameEngine ge = GameEngine.GetInstance();
            foreach (int stage in new[] { 17, 190 })
            {
                ge.GameDestroy();
                GameView.GetInstance().GameStartFromStage(stage);
                play.Do("frames 60");
                ge.CheckArrowMove();
                GameCube[] cubes = new GameCube[ge.row * ge.colum];
                for (int x = 0; x < ge.row; x++)
                    for (int y = 0; y < ge.colum; y++)
                    {
                        GameCube cube = ge.GetCubeScriptWithTarget(x, y);
                        Assert.True(cube == null || (cube.GetCOX(), cube.GetCOY()) == (x, y), "stage " + stage + " cell " + x + "," + y);
                        cubes[x * ge.colum + y] = cube;
                    }
                Assert.Equal(cubes.Count(c => c != null), cubes.Where(c => c != null).Distinct().Count());
            }
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // play changes StageManager's copy only: the targets keep counting the original layout,
        // and the next load of a stage, generated or hand-made, is as before
        [Fact]
        public void PlayChangesOnlyTheLoadedCopy()
        {
            Play play = new Play().Do("frames 2");
            StageManager sm = StageManager.GetInstance();
            sm.GotoStage(4);
            Assert.Equal(8, sm.GetGatherType(2));
            int target = sm.GetGatherTarget(2);
            Assert.Equal(target, sm.MushroomNum);
            Random.InitState(1);
            GameView.GetInstance().GameStartFromStage(4);
            play.Do("frames 30");
            // the fill made the layout's mushrooms cubes and blanked their cells
            Assert.Equal((0, target, target), (sm.MushroomNum, sm.GetGatherTarget(2), GameEngine.GetInstance().GetMushroomNum()));
            Assert.Equal(0, sm.GetGatherNum(2));
            sm.GotoStage(4);
            Assert.Equal(target, sm.MushroomNum);
            sm.GotoStage(100);
            sm.SetBackgroundGold(0, 0);
            sm.SetBackgroundFrameBorderBottom1(0, 1);
            sm.GotoStage(100);
            Assert.Equal(0, sm.GetBackgroundBlockType(0, 0));
            Assert.False(sm.BackgroundFrameBorderBottom1(0, 1));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // the board as StageManager's readers give it
        static int[,] Board(StageManager sm)
        {
            GameEngine ge = GameEngine.GetInstance();
            int[,] b = new int[ge.row, ge.colum];
            for (int x = 0; x < ge.row; x++)
                for (int y = 0; y < ge.colum; y++) b[x, y] = sm.GetBackgroundBlockType(x, y);
            return b;
        }

        static bool[,] Arrows(StageManager sm)
        {
            GameEngine ge = GameEngine.GetInstance();
            bool[,] b = new bool[ge.row, ge.colum];
            for (int x = 0; x < ge.row; x++)
                for (int y = 0; y < ge.colum; y++) b[x, y] = sm.BackgroundFrameAll(x, y);
            return b;
        }
    }
}
