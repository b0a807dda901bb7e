// Jobs: the game-flow windows (out of moves, stage failed, pause, boosters, boss selector, banners)
// and the views no code opens, driven through the windows' buttons.
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test starts its own Play, reaches windows by clicking the object paths that
    /// Play.Screen() lists, and ends by checking that EngineLoop counted no exceptions while the
    /// game ran.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Message window clones appear under this path; Shows and Opened append a window's name
        /// plus "(Clone)" to it, and the tests build their click paths the same way.
        /// </summary>
        const string W = "UI2DRoot/Camera/MessageWindow/";
        /// <summary>
        /// Map stage buttons sit under this path as "StageN", so appending "Stage20" or "Stage50"
        /// gives the button a test clicks.
        /// </summary>
        const string Map = "UI2DRoot/Camera/MainView/MapObjs/MapPanel/AAATempO/";

        // stage n started as the stage description's Play does it, its target banner gone and the
        // board done scrolling into view
        static Play Stage(int n)
        {
            // Forty frames let the game come up first; the user's stage is set before GotoStage
            // loads its data and before ShowView(2) starts play on it.
            Play play = new Play().Do("frames 40");
            UserManager.GetInstance().Stage = n;
            StageManager.GetInstance().GotoStage(n);
            UIManager.GetInstance().ShowView(2);
            return play.Do("frames 400");
        }

        // a later launch with stages 1..highest + 1 open; its first frames still to run
        static Play OnMap(int highest)
        {
            Play play = new Play();
            // This runs before any frame, so the game's first frames already see a later launch
            // with these stages open.
            StageManager.GetInstance().DisableFirstLaunch();
            StageManager.HighestStage = highest;
            // Stage 1 is left as it is; for highest 20 this unlocks stages 2 through 21.
            for (int s = 2; s <= highest + 1; s++) StageManager.SetStageLocked(s, false);
            return play;
        }

        /// <summary>
        /// The match is on a substring of the whole dump, so any line of the clone or of one of its
        /// children counts as shown.
        /// </summary>
        static bool Shows(Play play, string window) { return play.Screen().Contains(W + window + "(Clone)"); }

        // a shop window of helper "shop", by its prefab's name
        static bool Opened(GameObject prefab) { return Commands.Find(W + prefab.name + "(Clone)") != null; }

        // the player's last move lines up three cubes: the engine finds no moves left
        static void LastMove(Play play)
        {
            // With one move left, the swipe below spends the last move.
            StageManager.GetInstance().StageMoves = 1;
            // The three numbers FindSwap(3) returns go to Swipe unchanged.
            int[] s = Board.FindSwap(3);
            Board.Swipe(play, s[0], s[1], s[2]);
            // Three hundred frames let the match clear and the engine reach its out-of-moves
            // check.
            play.Do("frames 300");
        }

        [Fact]
        public void OutOfMovesPlayOnThenGiveUpAndReplay()
        {
            Play play = Stage(24);
            LastMove(play);
            Assert.True(Shows(play, "OutMovesWindow"));
            // The first Play On closes the window and leaves the player with 6 moves and 14
            // diamonds.
            play.Do("click " + W + "OutMovesWindow(Clone)/PlayOn", "frames 30");
            Assert.False(Shows(play, "OutMovesWindow"));
            Assert.Equal(6, StageManager.GetInstance().StageMoves);
            Assert.Equal(14, UserManager.GetInstance().Diamonds);

            LastMove(play);
            // The second Play On spends nothing: diamonds stay at 14 and the diamond shop opens
            // over the out-of-moves window instead.
            play.Do("click " + W + "OutMovesWindow(Clone)/PlayOn", "frames 30");
            Assert.True(Opened(MessageWindow.GetInstance().purchaseDiamondsWindowPrefab));
            Assert.Equal(14, UserManager.GetInstance().Diamonds);

            // Closing the out-of-moves window gives the stage up; the failed window then shows
            // stage 24 in its level label.
            play.Do("click " + W + "OutMovesWindow(Clone)/Close", "frames 300");
            Assert.False(Shows(play, "OutMovesWindow"));
            Assert.Contains(W + "StageFailedWindow(Clone)/level-Label (0,260) 24", play.Screen());
            // Replay leaves the game for view 1 with the stage view showing.
            play.Do("click " + W + "StageFailedWindow(Clone)/Replay", "frames 120");
            Assert.False(Shows(play, "StageFailedWindow"));
            Assert.Equal(1, UIManager.GetInstance().CurrentView());
            Assert.True(MainView.GetInstance().IsStageViewShow());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }
    

        [Fact]
        public void PauseRestartAndGiveUp()
        {
            Play play = Stage(5);
            // Lives are read before Restart so the check below can see that Restart took exactly
            // one.
            int lives = LifeManager.GetInstance().CurrentLives;
            play.Do("click UI2DRoot/Camera/GameView/Pause", "frames 30");
            Assert.True(GameEngine.GetInstance().IsGamePause());
            play.Do("click " + W + "PauseWindow(Clone)/Restart", "frames 400");
            Assert.Equal(lives - 1, LifeManager.GetInstance().CurrentLives);
            Assert.False(Shows(play, "PauseWindow"));
            Assert.Equal(2, UIManager.GetInstance().CurrentView());

            // GiveUp doesn't end the stage at once: it first shows the quit-level message, and
            // only its OK closes the pause window and brings up the failed window.
            play.Do("click UI2DRoot/Camera/GameView/Pause", "frames 30", "click " + W + "PauseWindow(Clone)/GiveUp", "frames 2");
            Assert.Contains(W + "MessageWindow(Clone)/Message-Label (0,60) " + MessageWindow.MESSAGE_QUIT_LEVEL, play.Screen());
            play.Do("click " + W + "MessageWindow(Clone)/OK", "frames 300");
            Assert.False(Shows(play, "PauseWindow"));
            Assert.True(Shows(play, "StageFailedWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }
    

        // the stage description's booster slots open the buy-booster window; the wands (slot 2) are
        // sold only when none are left
        [Fact]
        public void BuyBoosterWindowSellsForDiamondsOrCoinsElseOpensTheShop()
        {
            Play play = OnMap(20);
            // The record under suffix 1 is set to 0 before launch; after the coin purchase below
            // the same key reads 3.
            PlayerPrefs.SetInt(GameBottomBannerView.BOOST_RECORD_NAME_PREFIX + 1, 0);
            // Forty frames for the splash, then Play opens the map and Stage20 opens its stage
            // view with the booster slots.
            play.Do("frames 40", "click UI2DRoot/Camera/SplashView/Play", "frames 70", "click " + Map + "Stage20", "frames 30");
            const string Boosters = "click UI2DRoot/Camera/MainView/StageView/Boosters/";
            play.Do(Boosters + "Booster1", "frames 30");
            Assert.Contains(W + "BuyBoosterWindow(Clone)/desc-Label (0,160) " + MessageWindow.MESSAGE_BUY_BOOSTER_1, play.Screen());
            play.Do("click " + W + "BuyBoosterWindow(Clone)/Buy", "frames 30");
            Assert.False(Shows(play, "BuyBoosterWindow"));
            // Buying booster 1 leaves 22 diamonds, closes the window and puts the duihao tick on
            // its slot.
            Assert.Equal(22, UserManager.GetInstance().Diamonds);
            Assert.Contains("sprite UI2DRoot/Camera/MainView/StageView/Boosters/Booster1/duihao", play.Screen());

            GameObject coinShop = MessageWindow.GetInstance().purchaseCoinsWindowPrefab;
            // Short of coins, Buy on booster 2 opens the coin shop and keeps the buy window open
            // behind it.
            play.Do(Boosters + "Booster2", "frames 30", "click " + W + "BuyBoosterWindow(Clone)/Buy", "frames 30");
            Assert.True(Opened(coinShop));
            Assert.True(Shows(play, "BuyBoosterWindow"));
            UserManager.GetInstance().AddCorns(1000);
            // After 1000 coins are added, the shop is closed and the same Buy pressed again; this
            // time it goes through, leaving 600 coins and the record at 3.
            play.Do("click " + W + coinShop.name + "(Clone)/Close", "frames 30", "click " + W + "BuyBoosterWindow(Clone)/Buy", "frames 30");
            Assert.False(Shows(play, "BuyBoosterWindow"));
            Assert.Equal(600, UserManager.GetInstance().Corns);
            Assert.Equal(3, PlayerPrefs.GetInt(GameBottomBannerView.BOOST_RECORD_NAME_PREFIX + 1));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // a boss stage's Play opens the selector: a weaker boss costs coins, short of coins the
        // coin exchange opens
        [Fact]
        public void BossSelectorClosesAndSellsAWeakerBossForCoins()
        {
            Play play = OnMap(49).Do("frames 40", "click UI2DRoot/Camera/SplashView/Play", "frames 70", "click " + Map + "Stage50", "frames 30");
            // Holds the click command for the stage view's Play button, used once to open and once
            // to reopen the selector.
            const string Play = "click UI2DRoot/Camera/MainView/StageView/Play";
            play.Do(Play, "frames 30");
            // The selector's second boss is priced at 550 coins.
            Assert.Contains(W + "BossSelectorWindow(Clone)/Play2/price-Label (100,-80) 550", play.Screen());
            play.Do("click " + W + "BossSelectorWindow(Clone)/Close", "frames 5");
            Assert.False(Shows(play, "BossSelectorWindow"));

            int lives = LifeManager.GetInstance().CurrentLives;
            // The selector is reopened the same way, through Stage50 and Play; choosing Play3 with
            // the coins at hand opens the coin shop and keeps the selector up.
            play.Do("click " + Map + "Stage50", "frames 30", Play, "frames 30", "click " + W + "BossSelectorWindow(Clone)/Play3", "frames 30");
            Assert.True(Opened(MessageWindow.GetInstance().purchaseCoinsWindowPrefab));
            Assert.True(Shows(play, "BossSelectorWindow"));
            UserManager.GetInstance().AddCorns(1000);
            // With 1000 coins added, Play2 goes through: 650 coins remain, the boss life is set to
            // 0.85, one life is taken and view 2 becomes current.
            play.Do("click " + W + "BossSelectorWindow(Clone)/Play2", "frames 90");
            Assert.False(Shows(play, "BossSelectorWindow"));
            Assert.Equal(650, UserManager.GetInstance().Corns);
            Assert.Equal(0.85f, StageManager.GetInstance().BossLifePercent);
            Assert.Equal(lives - 1, LifeManager.GetInstance().CurrentLives);
            Assert.Equal(2, UIManager.GetInstance().CurrentView());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // stage 1 first shows its hint, closed by a tap; stage 5 (started over as Restart does) shows
        // the target banner
        [Fact]
        public void TrainingAndTargetBannersShowAndCloseOnATap()
        {
            Play play = new Play().Do("frames 40");
            // The stage is set on the user and view 2 shown with no GotoStage call.
            UserManager.GetInstance().Stage = 1;
            UIManager.GetInstance().ShowView(2);
            play.Do("frames 80");
            Assert.Matches("label " + W + "TrainingWindow\\(Clone\\)/message .* 交换元素来匹配三消！", play.Screen());
            // the hint covers all but its cells; one cube is uncovered and a hint cell covered by position
            GameEngine ge = GameEngine.GetInstance();
            // At start cell (0,0) is covered and cell (2,3) is not; CoverCube and UnCoverCube then
            // flip each by its row and column.
            Assert.Equal((true, false), (ge.GetCubeScriptWithTarget(0, 0).Covered, ge.GetCubeScriptWithTarget(2, 3).Covered));
            ge.UnCoverCube(0, 0);
            ge.CoverCube(2, 3);
            Assert.Equal((false, true), (ge.GetCubeScriptWithTarget(0, 0).Covered, ge.GetCubeScriptWithTarget(2, 3).Covered));
            play.Do("click " + W + "TrainingWindow(Clone)", "frames 5");
            Assert.False(Shows(play, "TrainingWindow"));

            UserManager.GetInstance().Stage = 5;
            // GameDestroy ends the stage 1 game so that showing view 2 again starts stage 5 fresh.
            GameEngine.GetInstance().GameDestroy();
            UIManager.GetInstance().ShowView(2);
            play.Do("frames 80");
            // The banner's text gives the stage's 60 moves.
            Assert.Contains(W + "StageTargetBanner(Clone)/Label (0,60) 收集以下数量的元素来完成当前关卡\\n你有 60 步", play.Screen());
            play.Do("click " + W + "StageTargetBanner(Clone)", "frames 20");
            Assert.False(Shows(play, "StageTargetBanner"));

            // stage 100's picture hint shows on its first start only
            UserManager.GetInstance().Stage = 100;
            // Each pass ends the running game and starts stage 100 again, then checks the banner
            // only on the pass the assert names (i == 1).
            for (int i = 0; i < 2; i++)
            {
                GameEngine.GetInstance().GameDestroy();
                UIManager.GetInstance().ShowView(2);
                play.Do("frames 80");
                Assert.Equal(i == 1, Shows(play, "StageTargetBanner"));
            }
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // views no code opens: the about view goes back to the map, the boost view's switches
        // change the total price
        [Fact]
        public void AboutAndBoostViewsOpenAndTheirButtonsWork()
        {
            Play play = new Play().Do("frames 40");
            // View 4 shows the about view; its Back button returns to view 1 and drops AboutView
            // from the dump.
            UIManager.GetInstance().ShowView(4);
            play.Do("frames 70");
            Assert.Contains("sprite UI2DRoot/Camera/AboutView/Back", play.Screen());
            play.Do("click UI2DRoot/Camera/AboutView/Back", "frames 70");
            Assert.Equal(1, UIManager.GetInstance().CurrentView());
            Assert.DoesNotContain("AboutView", play.Screen());

            UIManager.GetInstance().ShowView(6);
            // View 6 shows the boost view; clicking Switch2 turns it to its switchOff sprite and
            // sets the total price label to 500.
            play.Do("frames 70", "click UI2DRoot/Camera/BoostView/Switch2", "frames 2");
            Assert.Matches("sprite UI2DRoot/Camera/BoostView/Switch2 \\(160,60\\) switchOff", play.Screen());
            Assert.Matches("label UI2DRoot/Camera/BoostView/TotalPrice-Label .* 500", play.Screen());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }
    }
}
