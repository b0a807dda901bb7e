// The board's jobs: a stage starts, cubes swap and match, targets fill, the stage is won, the board
// reshuffles and hints, pause, the in-game boosters, the boss and the auto-test bot. Cubes are
// pressed and released as a finger would.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameTests
    {
        // with no lives the description's Play offers lives; with lives it spends one and starts the
        // stage: the board fills and the target banner comes and goes
        [Fact]
        public void PlayStartsTheStage()
        {
            Play play = new Play().Do("frames 40");
            StageManager.SetStageLocked(4, false);
            StageManager.GetInstance().DisableFirstLaunch();
            for (int i = 0; i < 5; i++) LifeManager.GetInstance().UseLife();
            play.Do("click UI2DRoot/Camera/SplashView/Play", "frames 40", "click " + Board.Map + "Stage4", "frames 30",
                "click UI2DRoot/Camera/MainView/StageView/Play", "frames 30");
            Assert.Contains("MessageWindow/PurchaseLifeWindow(Clone)", play.Screen());
            LifeManager.GetInstance().AddLife(5);
            play.Do("click UI2DRoot/Camera/MessageWindow/PurchaseLifeWindow(Clone)/Close", "frames 30",
                "click UI2DRoot/Camera/MainView/StageView/Play", "frames 100");
            Assert.Equal((2, 4), (UIManager.GetInstance().CurrentView(), LifeManager.GetInstance().CurrentLives));
            Assert.True(Board.Full());
            Assert.Contains("StageTargetBanner(Clone)/Label (0,47) 收集以下数量的元素来完成当前关卡\\n你有 60 步", play.Screen());
            play.Do("frames 150");
            Assert.DoesNotContain("你有 60 步", play.Screen());
            Assert.Contains("label UI2DRoot/Camera/GameView/TopBanner/Moves/MovesLabel (-250,310) 60", play.Screen());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // the tutorial stages show their hint on the first start only, stage 1 with the line its
        // hinted swap completes; the hinted swap (MessageWindow's cells: x, y, direction) is a match
        [Fact]
        public void TutorialStagesShowTheirHintOnce()
        {
            int[] stages = { 1, 2, 6, 14, 21, 27, 34, 82 };
            int[,] swaps = { { 3, 3, 2 }, { 3, 3, 2 }, { 4, 3, 1 }, { 5, 2, 4 }, { 3, 3, 2 }, { 2, 5, 2 }, { 5, 3, 2 }, { 4, 3, 2 } };
            for (int i = 0; i < stages.Length; i++)
            {
                int stage = stages[i];
                Play play = Board.Start(stage, 1, 80);
                Assert.Contains("sprite GameEngine/Anchor/PowerPanel/GameHint", play.Screen());
                GameEngine e = GameEngine.GetInstance();
                if (stage == 1) Assert.Equal((2, 2, 2), (e.GetCubeTypeEx(2, 3), e.GetCubeTypeEx(3, 4), e.GetCubeTypeEx(3, 5)));
                Assert.Equal(1, PlayerPrefs.GetInt("StageTrainedRecordPrefix" + stage));
                int moves = StageManager.GetInstance().StageMoves;
                Board.Swipe(play, swaps[i, 0], swaps[i, 1], swaps[i, 2]);
                // stage 2's four in a line cascades for about 320 frames
                play.Do("frames 400");
                Assert.Equal(moves - 1, StageManager.GetInstance().StageMoves);
                e.GameDestroy();
                UIManager.GetInstance().ShowView(2);
                play.Do("frames 80");
                Assert.DoesNotContain("GameHint", play.Screen());
                Assert.Equal(0, EngineLoop.ExceptionCount);
            }
        }

        // a swipe that lines up three clears, refills and costs a move; one that does not goes back
        [Fact]
        public void SwipeSwapsTwoCubes()
        {
            Play play = Board.Start(4, 3);
            int[] s = Board.FindSwap(3);
            Board.Swipe(play, s[0], s[1], s[2]);
            play.Do("frames 150");
            Assert.Equal(59, StageManager.GetInstance().StageMoves);
            Assert.True(Board.Full());
            int[] n = Board.FindSwap(0);
            int[,] before = Board.Types();
            Board.Swipe(play, n[0], n[1], n[2]);
            play.Do("frames 60");
            Assert.Equal(59, StageManager.GetInstance().StageMoves);
            Assert.Equal(before, Board.Types());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // four in a line sends power pieces that raise the output of the cubes they pass; five in
        // a line turns its whole colour into power cubes that go off
        [Fact]
        public void FourAndFiveInALine()
        {
            Play play = Board.Start(24, 5);
            int[] four = Board.FindSwap(4);
            Board.Swipe(play, four[0], four[1], four[2]);
            play.Do("frames 100");
            Assert.Contains(Board.Cubes(), c => c.OutputNum > 1);
            // five of colour 1 in row 6 and of colour 2 in row 7 once the two middle cubes swap
            foreach (int y in new[] { 1, 2, 4, 5 }) { Board.Paint(6, y, 1); Board.Paint(7, y, 2); }
            Board.Paint(6, 3, 2);
            Board.Paint(7, 3, 1);
            GameObject[] bothColours = Board.Cubes().Where(c => c.GetCubeType() <= 2 && Board.Plain(c.GetCOX(), c.GetCOY())).Select(c => c.gameObject).ToArray();
            Board.Swipe(play, 7, 3, 2);
            play.Do("frames 60");
            Assert.Contains("GameEngine/Anchor/GamePanel/SuperPower", play.Screen());
            play.Do("frames 150");
            Assert.All(bothColours, o => Assert.True(o == null));
            Assert.Equal(58, StageManager.GetInstance().StageMoves);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // two power cubes swapped together fire at once: a row and a column power clear both lines
        [Fact]
        public void SwappedPowerCubesCombine()
        {
            Play play = Board.Start(28, 3);
            GameEngine e = GameEngine.GetInstance();
            e.GetCubeScriptWithTarget(3, 4).ChangeToPowerCube(2);
            e.GetCubeScriptWithTarget(3, 5).ChangeToPowerCube(3);
            GameObject[] column = Enumerable.Range(0, 9).Select(x => e.GetCubeScriptWithTarget(x, 4).gameObject).ToArray();
            Board.Swipe(play, 3, 4, 4);
            play.Do("frames 200");
            Assert.All(column, o => Assert.True(o == null));
            Assert.Equal(59, StageManager.GetInstance().StageMoves);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // matched target cubes fly to the banner and count their output; the score and the star
        // bar rise, and the boss (the creature of this stage) counts down to its attack
        [Fact]
        public void TargetCubesFlyToTheBanner()
        {
            Play play = Board.Start(50, 1);
            int[] s = Board.FindSwap(3);
            Assert.Equal(1, GameEngine.GetInstance().GetCubeTypeEx(s[0], s[1]));
            GameEngine.GetInstance().GetCubeScriptWithTarget(s[0], s[1]).OutputNum = 2;
            Board.Swipe(play, s[0], s[1], s[2]);
            play.Do("frames 20");
            Assert.Contains("sprite GameEngine/Anchor/GatherBulletPrefab(Clone)/s", play.Screen());
            Assert.Equal(0, StageManager.GetInstance().GetBossCubeNum());
            play.Do("frames 100");
            Assert.Equal(4, StageManager.GetInstance().GetBossCubeNum());
            string screen = play.Screen();
            Assert.Contains("TopBanner/TargetBoss/BossLifeAmtLabel (120,280) 56/60", screen);
            Assert.Contains("TopBanner/GameViewScoreLabel (0,220) 6", screen);
            Assert.Contains("GameView/Boss/BossAttackCounterLabel (30,280) 4", screen);
            Assert.True(GameTopBannerView.GetInstance()._starFillBar.fillAmount > 0);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // the last target landing plays the leftover moves as shots, then the stage is passed
        // and the life spent on it comes back
        [Fact]
        public void ReachingTheTargetsWinsTheStage()
        {
            Play play = Board.Start(24, 1);
            LifeManager.GetInstance().UseLife();
            StageManager sm = StageManager.GetInstance();
            sm.StageMoves = 3;
            // the bullets of the last cubes land
            for (int i = 1; i <= 3; i++) sm.AddGatherTypeN(sm.GetGatherType(i), sm.GetGatherTarget(i));
            // the won stage is not paused during its show
            play.Do("frames 5", "click UI2DRoot/Camera/GameView/Pause", "frames 30");
            Assert.DoesNotContain("PauseWindow(Clone)", play.Screen());
            play.Do("frames 85");
            Assert.Equal((2, 0), (UIManager.GetInstance().CurrentView(), sm.StageMoves));
            Assert.Contains("TopBanner/Moves/MovesLabel (-250,310) 0", play.Screen());
            // the filled stars show once their scale-out effect lands
            Assert.Contains("sprite UI2DRoot/Camera/GameView/TopBanner/Stars/Star1 ", play.Screen());
            play.Do("frames 320");
            Assert.Equal(1, UIManager.GetInstance().CurrentView());
            Assert.Equal((24, 5), (StageManager.HighestStage, LifeManager.GetInstance().CurrentLives));
            Assert.Contains("MainView/StagePass/Next", play.Screen());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // a board without a legal swap is reshuffled into one that has one; after four idle
        // seconds two cubes that make a line when swapped nudge toward each other
        [Fact]
        public void StuckBoardReshufflesAndIdleBoardHints()
        {
            Play play = Board.Start(4, 3, 100);
            // colours in diagonal stripes of three: no swap lines up three
            foreach (GameCube c in Board.Cubes())
                if (c.GetCubeType() <= 6) Board.Paint(c.GetCOX(), c.GetCOY(), (c.GetCOX() + c.GetCOY()) % 3 + 1);
            Assert.Null(Board.FindSwap(3));
            play.Do("frames 120");
            Assert.Contains("sprite GameEngine/Anchor/PowerPanel/victorySpritePrefab(Clone) (0,31) NoMatch1", play.Screen());
            play.Do("frames 300");
            Assert.NotNull(Board.FindSwap(3));
            System.Threading.Thread.Sleep(4100);
            play.Do("frames 2");
            GameCube[] hint = Board.Cubes().Where(c => c.transform.Find("Background").localPosition != Vector3.zero).ToArray();
            Assert.Equal(2, hint.Length);
            Assert.True(Board.SwapLines(hint[0].GetCOX(), hint[0].GetCOY(), hint[1].GetCOX(), hint[1].GetCOY()) >= 3);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // Esc closes the target banner, then pauses like the pause button; Resume goes on
        [Fact]
        public void EscPausesTheGameAndResumeGoesOn()
        {
            Play play = Board.Start(8, 1, 100);
            Assert.Contains("StageTargetBanner(Clone)", play.Screen());
            play.Do("key Escape", "frames 10");
            Assert.DoesNotContain("StageTargetBanner(Clone)", play.Screen());
            play.Do("key Escape", "frames 30");
            Assert.Contains("MessageWindow/PauseWindow(Clone)/Resume", play.Screen());
            Assert.True(GameEngine.GetInstance().IsGamePause());
            play.Do("click UI2DRoot/Camera/MessageWindow/PauseWindow(Clone)/Resume", "frames 30");
            Assert.DoesNotContain("PauseWindow(Clone)", play.Screen());
            Assert.False(GameEngine.GetInstance().IsGamePause());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // a selected booster acts on the tapped cube (the row booster clears its row),
        // +moves acts at once; with none left the buy window sells 3 for diamonds; counts are saved
        [Fact]
        public void BoostersOnTheBottomBar()
        {
            Play play = Board.Start(40, 1);
            const string bar = "click UI2DRoot/Camera/GameView/BottomBanner/Item";
            GameObject[] row = Board.Cubes().Where(c => c.GetCOX() == 4 && Board.Plain(4, c.GetCOY())).Select(c => c.gameObject).ToArray();
            play.Do(bar + "2/Booster2");
            Board.Swipe(play, 4, 3, 0);
            play.Do("frames 60");
            Assert.NotEmpty(row);
            Assert.All(row, o => Assert.True(o == null));
            Assert.Equal(3, PlayerPrefs.GetInt("BoostRecordNamePrefix2"));
            Assert.Contains("BottomBanner/Item2/countLabel (-85,-445) 3", play.Screen());
            play.Do("frames 100", bar + "5/Booster5", bar + "5/Booster5", bar + "5/Booster5", "frames 10");
            Assert.Equal((66, 0), (StageManager.GetInstance().StageMoves, PlayerPrefs.GetInt("BoostRecordNamePrefix5")));
            Assert.Contains("BottomBanner/Item5/countLabel (260,-445) +", play.Screen());
            play.Do(bar + "5/Booster5", "frames 30", "click UI2DRoot/Camera/MessageWindow/BoostPurchaseWindow(Clone)/OK", "frames 60");
            Assert.Equal((3, 15), (PlayerPrefs.GetInt("BoostRecordNamePrefix5"), UserManager.GetInstance().Diamonds));
            Assert.Contains("BottomBanner/Item5/countLabel (260,-445) 3", play.Screen());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // on a boss stage matched boss colours hit the boss, every fifth move the boss
        // swings its arm and turns two cubes into mushrooms, and the boss target wins the stage
        [Fact]
        public void BossFight()
        {
            Play play = Board.Start(50, 2);
            StageManager sm = StageManager.GetInstance();
            int mushrooms = 0;
            for (int move = 0; move < 20 && !sm.CheckVictory(); move++)
            {
                int[] s = new[] { 1, 2, 3 }.Select(c => Board.FindSwap(3, c)).FirstOrDefault(f => f != null) ?? Board.FindSwap(3);
                Board.Swipe(play, s[0], s[1], s[2]);
                play.Do("frames 150");
                if (move == 4) mushrooms = GameEngine.GetInstance().GetMushroomNum();
            }
            Assert.Equal(2, mushrooms);
            Assert.Equal(60, sm.GetBossCubeNum());
            play.Do("frames 600");
            Assert.Equal((1, 50), (UIManager.GetInstance().CurrentView(), StageManager.HighestStage));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // switched on as the start does it (--autotest N), the bot plays stage N by
        // itself and writes its result and log files
        [Fact]
        public void AutoTestBotPlaysAndWritesItsFiles()
        {
            Play play = new Play();
            GameEngine e = GameEngine.GetInstance();
            e.autoTest = true;
            e.autoTestStartLevel = e.autoTestEndLevel = 24;
            play.Do("frames 700");
            Assert.Equal((2, 24), (UIManager.GetInstance().CurrentView(), UserManager.GetInstance().Stage));
            Assert.True(StageManager.GetInstance().StageMoves < 58);
            string result = System.IO.File.ReadAllText(Application.dataPath + "/AutoTestResult.txt");
            Assert.StartsWith("Start Test Level [24] ====", result);
            Assert.Contains("Moves[57]", result);
            Assert.True(new System.IO.FileInfo(Application.dataPath + "/AutoTestLog.txt").Length > 0);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // a swipe reaches the cell the finger moved to: up is the next row, right the next column
        [Fact]
        public void SwipeReachesTheCellTheFingerMovedTo()
        {
            Play play = Board.Start(4, 3);
            GameEngine e = GameEngine.GetInstance();
            for (int d = 1; d <= 4; d++)
            {
                int[] s = Board.FindSwap(0, 0, d);
                Transform cube = e.GetCubeScriptWithTarget(s[0], s[1]).transform;
                Vector3 target = e.GetCubePosition(s[0] + Board.DX[d], s[1] + Board.DY[d]);
                float before = Vector3.Distance(cube.localPosition, target);
                Board.Swipe(play, s[0], s[1], d);
                play.Do("frames 2");
                Assert.True(Vector3.Distance(cube.localPosition, target) < before - 20);
                play.Do("frames 40");
            }
            Assert.Equal(60, StageManager.GetInstance().StageMoves);
        }

        // a layout code draws its cube: the layout's mushrooms and honey pots, and the colours
        [Fact]
        public void LayoutCodesDrawTheirCubes()
        {
            Board.Start(4, 3);
            int obstacles = 0;
            foreach (GameCube c in Board.Cubes())
            {
                int code = StageData.GetInstance()._data[c.GetCOX(), c.GetCOY()], type = c.GetCubeType();
                string sprite = c.transform.Find("Background").GetComponent<UISprite>().spriteName;
                if (type <= 6) Assert.Equal("Cube" + type, sprite);
                if (code >= 8 && code <= 12) Assert.Equal((code, "CubeMushroom" + (code - 7)), (type, sprite));
                if (code >= 87 && code <= 89) Assert.Equal((code, "CubeHoneyPot" + (code - 86)), (type, sprite));
                if ((code >= 8 && code <= 12) || (code >= 87 && code <= 89)) obstacles++;
            }
            Assert.True(obstacles > 5);
        }

        // the engine's own GameStart fills every cell the layout gives a cube, and no other
        [Fact]
        public void GameStartFillsTheLayout()
        {
            Play play = new Play().Do("frames 40");
            GameView.GetInstance().Stage = 9;
            GameEngine.GetInstance().GameStart();
            Assert.False(Board.Full());
            play.Do("frames 12");
            Assert.Equal((9, 8), (GameEngine.GetInstance().row, GameEngine.GetInstance().colum));
            Assert.True(Board.Full());
        }
    }

    // the board as a player sees it, and a finger on it
    static class Board
    {
        public const string Map = "UI2DRoot/Camera/MainView/MapObjs/MapPanel/AAATempO/";
        static GameEngine E { get { return GameEngine.GetInstance(); } }

        // a stage started the way the buttons start it, with a fixed random sequence
        public static Play Start(int stage, int seed, int frames = 300)
        {
            Play play = new Play().Do("frames 40");
            UnityEngine.Random.InitState(seed);
            UserManager.GetInstance().Stage = stage;
            UIManager.GetInstance().ShowView(2);
            return play.Do("frames " + frames);
        }

        public static GameCube[] Cubes() { return Object.FindObjectsOfType<GameCube>(); }

        // a cube changes colour, as the colour-changing cubes do it
        public static void Paint(int x, int y, int colour)
        {
            GameCube cube = E.GetCubeScriptWithTarget(x, y);
            cube.SetCubeType(colour);
            E.NotifyCubeTypeChangedNoCheck(x, y, colour, cube);
        }

        public static int[,] Types()
        {
            int[,] t = new int[E.row, E.colum];
            for (int x = 0; x < E.row; x++)
                for (int y = 0; y < E.colum; y++) t[x, y] = E.GetCubeTypeEx(x, y);
            return t;
        }

        // every cell the layout gives a cube has one, and no other cell has
        public static bool Full()
        {
            StageManager sm = StageManager.GetInstance();
            for (int x = 0; x < E.row; x++)
                for (int y = 0; y < E.colum; y++)
                {
                    bool empty = sm.BackgroundBlockWall(x, y) || sm.BackgroundBlockBlankNoCube(x, y) || sm.BackgroundBlankNoCubeMud1(x, y)
                        || sm.BackgroundBlankNoCubeMud2(x, y) || sm.BackgroundBlankNoCubeMud3(x, y) || sm.BackgroundBlankNoCubeMud4(x, y);
                    if (empty == E.HasCubeObject(x, y)) return false;
                }
            return true;
        }

        // the cube's path for press and release: "Cube(Clone)[i]" under the game panel
        public static string CubePath(int x, int y)
        {
            Transform c = E.GetCubeScriptWithTarget(x, y).transform;
            int i = 0;
            foreach (Transform t in c.parent) { if (t == c) break; if (t.name == c.name) i++; }
            return "GameEngine/Anchor/GamePanel/" + c.name + "[" + i + "]";
        }

        // a finger moves 75 screen pixels (a cell is 80 * 0.93) in direction d: 1 up, 2 down, 3 left,
        // 4 right; 0 is a tap
        public static void Swipe(Play play, int x, int y, int d)
        {
            int[] dx = { 0, 0, 0, -75, 75 }, dy = { 0, 75, -75, 0, 0 };
            string p = CubePath(x, y);
            play.Do("press " + p + " 300 400", "release " + p + " " + (300 + dx[d]) + " " + (400 + dy[d]));
        }

        public static readonly int[] DX = { 0, 1, -1, 0, 0 }, DY = { 0, 0, 0, -1, 1 };

        public static bool Plain(int x, int y)
        {
            int t = E.GetCubeTypeEx(x, y);
            return t >= 1 && t <= 6 && E.IsMovableCube(x, y) && !E.IsCubeChained(x, y);
        }

        // a swap of two plain cubes (x, y, direction) after which the longest line is n long (0: no line);
        // with a colour, the line of that colour that the cube at (x, y) makes
        public static int[] FindSwap(int n, int colour = 0, int dir = 0)
        {
            for (int x = 0; x < E.row; x++)
                for (int y = 0; y < E.colum; y++)
                    for (int d = System.Math.Max(dir, 1); d <= (dir == 0 ? 4 : dir); d++)
                    {
                        int tx = x + DX[d], ty = y + DY[d];
                        if (!Plain(x, y) || !Plain(tx, ty) || E.GetCubeTypeEx(x, y) == E.GetCubeTypeEx(tx, ty)) continue;
                        int line = colour == 0 ? SwapLines(x, y, tx, ty) : E.GetCubeTypeEx(x, y) == colour ? Line(tx, ty, x, y) : 0;
                        if (line == n || (n == 0 && line < 3)) return new[] { x, y, d };
                    }
            return null;
        }

        // the longest line that swapping (x, y) and (tx, ty) makes
        public static int SwapLines(int x, int y, int tx, int ty) { return System.Math.Max(Line(tx, ty, x, y), Line(x, y, tx, ty)); }

        // the longest line through (x, y) of the colour that moves there from (sx, sy)
        static int Line(int x, int y, int sx, int sy)
        {
            int c = E.GetCubeTypeEx(sx, sy), best = 0;
            for (int a = 0; a < 2; a++)
            {
                int n = 1;
                for (int s = -1; s <= 1; s += 2)
                    for (int i = 1; ; i++)
                    {
                        int px = x + s * i * (1 - a), py = y + s * i * a;
                        if ((px == sx && py == sy) || !Plain(px, py) || E.GetCubeTypeEx(px, py) != c) break;
                        n++;
                    }
                best = System.Math.Max(best, n);
            }
            return best;
        }
    }
}
