// Jobs on the map side: splash to map or first stage, the map's stage nodes, the stage description
// and its pre-game boosters, the stage pass panel, road blocks and progress kept between runs.
using System;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MapTests
    {
        /// <summary>
        /// Commands take a verb and a full scene path. Play.Shown matches a screen line by the path
        /// that follows its first word.
        /// </summary>
        const string SplashPlay = "click UI2DRoot/Camera/SplashView/Play";
        /// <summary>
        /// Stage nodes are children named StageN under this node, each with stageBg and stageLabel
        /// parts.
        /// </summary>
        const string Map = "UI2DRoot/Camera/MainView/MapObjs/MapPanel/AAATempO/";
        const string View = "UI2DRoot/Camera/MainView/StageView/";
        /// <summary>
        /// A panel that is put away is moved sideways, to an x of 1136 or -1136, so the tests read
        /// the x of Level-Label to tell open from closed.
        /// </summary>
        const string Pass = "UI2DRoot/Camera/MainView/StagePass/";

        // a later launch, on the map, with stages 1..highest passed (stars[i]: the stars of stage i + 1)
        static Play OnMap(int highest, params int[] stars)
        {
            Play play = new Play();
            // Without this the splash's Play goes straight into stage 1, as the first test shows,
            // instead of onto the map.
            StageManager.GetInstance().DisableFirstLaunch();
            StageManager.HighestStage = highest;
            // Stage 1 needs no unlocking; every stage from 2 up to highest is opened so that
            // HighestStage and the lock records agree.
            for (int s = 2; s <= highest; s++) StageManager.SetStageLocked(s, false);
            // For example, OnMap(2, 3, 2) gives stage 1 three stars and stage 2 two stars.
            for (int s = 1; s <= stars.Length; s++) StageManager.SetStageStars(s, stars[s - 1]);
            return play.Do("frames 40", SplashPlay, "frames 70");
        }

        // quitting and starting again: the saved file is read back into a new scene
        static void Restart()
        {
            // The records must be written to the prefs file before the scene is rebuilt and reads
            // them back.
            PlayerPrefs.Save();
            Application.persistentDataPath = Application.persistentDataPath;
            SceneBuilder.Build();
        }

        [Fact]
        public void SplashPlayStartsStageOneFirstThenOpensTheMapAndItsMenuGoesBack()
        {
            Play play = new Play().Do("frames 40", SplashPlay, "frames 40");
            // View 2 is the game view: a first launch goes into stage 1 rather than onto the map.
            Assert.Equal(2, UIManager.GetInstance().CurrentView());
            Assert.True(GameView.GetInstance().gameObject.activeInHierarchy);
            Assert.Equal(1, UserManager.GetInstance().Stage);
            // The default of 1 makes a missing record fail, so the flag must really have been
            // written as 0.
            Assert.Equal(0, PlayerPrefs.GetInt(StageManager.FIRST_LAUNCH_RECORD_PREFIX, 1));
            // EngineLoop counts exceptions thrown during frames; every test here ends by requiring
            // none.
            Assert.Equal(0, EngineLoop.ExceptionCount);

            Restart();
            play.Do("frames 40", SplashPlay, "frames 70");
            // After the restart the cleared flag is read back, so the same tap now opens the map,
            // view 1, with stage 1's number on its node.
            Assert.Equal(1, UIManager.GetInstance().CurrentView());
            Assert.Equal("label " + Map + "Stage1/stageLabel (-100,-270) 1", play.Shown(Map + "Stage1/stageLabel"));
            play.Do("click UI2DRoot/Camera/MainView/Top/BackSplash", "frames 70");
            // BackSplash leads to view 13, the splash, where the Play button is shown again.
            Assert.Equal(13, UIManager.GetInstance().CurrentView());
            Assert.Equal("sprite UI2DRoot/Camera/SplashView/Play (0,-200) Play", play.Shown("UI2DRoot/Camera/SplashView/Play"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void MapNodesShowTheRecordsAndAnUnlockedOneOpensItsDescription()
        {
            Play play = OnMap(2, 3, 2);
            Assert.EndsWith("StageStar3", play.Shown(Map + "Stage1/stageBg"));
            Assert.EndsWith("StageStar2", play.Shown(Map + "Stage2/stageBg"));
            // Stage 4 is beyond the highest stage of 2, so it stays locked: it shows the StageOff
            // background and no number label.
            Assert.EndsWith("StageOff", play.Shown(Map + "Stage4/stageBg"));
            Assert.Null(play.Shown(Map + "Stage4/stageLabel"));

            // Tapping an unlocked node opens its description at y 330. Stage 2 has two stars, so
            // Star2 is shown and Star3 is not.
            play.Do("click " + Map + "Stage2", "frames 20");
            Assert.Equal("label " + View + "Level-Label (0,330) Level 2", play.Shown(View + "Level-Label"));
            Assert.NotNull(play.Shown(View + "Star2"));
            Assert.Null(play.Shown(View + "Star3"));
            string target = play.Shown(View + "Targets/TargetGather/gathergrid/gatherItem1/gatherLabel1");
            // The first gather label must end with the count that StageManager holds for target 1,
            // and must sit at y 70.
            Assert.EndsWith(") " + StageManager.GetInstance().GetGatherTarget(1), target);
            Assert.Contains(",70) ", target);

            play.Do("click " + View + "Close", "frames 20");
            // Close moves the description away to x 1136.
            Assert.StartsWith("label " + View + "Level-Label (1136,", play.Shown(View + "Level-Label"));
            play.Do("click " + Map + "Stage4", "frames 20");
            // A locked node opens nothing: the panel stays away and the current stage stays 2.
            Assert.StartsWith("label " + View + "Level-Label (1136,", play.Shown(View + "Level-Label"));
            Assert.Equal(2, UserManager.GetInstance().Stage);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void PreGameBoostersUnlockByStageAndAreBoughtInTheBuyWindow()
        {
            const string Buy = "UI2DRoot/Camera/MessageWindow/BuyBoosterWindow(Clone)";
            // On stage 1, Booster1 is not yet unlocked, so tapping it opens no buy window.
            Play play = OnMap(3).Do("click " + Map + "Stage1", "frames 20", "click " + View + "Boosters/Booster1", "frames 20");
            Assert.Null(Commands.Find(Buy));

            // By stage 3 the booster is unlocked and the tap opens the buy window; the duihao mark
            // stays hidden until the booster is paid for.
            play.Do("click " + View + "Close", "frames 20", "click " + Map + "Stage3", "frames 20", "click " + View + "Boosters/Booster1", "frames 20");
            Assert.Null(play.Shown(View + "Boosters/Booster1/duihao"));
            play.Do("click " + Buy + "/Buy", "frames 20");
            // Diamonds go from 30 to 22, so the booster costs 8.
            Assert.Equal(22, UserManager.GetInstance().Diamonds);
            Assert.NotNull(play.Shown(View + "Boosters/Booster1/duihao"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // stage 1 won with a score of 1234 and one or two stars, as the board reports them
        static Play WinStageOne(int stars = 2)
        {
            Play play = new Play().Do("frames 40", SplashPlay, "frames 90");
            GameView.GetInstance().Score = 1234;
            // The win reads the banner's star fills. Star 1 is full, and star 2 gets stars - 1: 0
            // for one star, 1 for two.
            GameTopBannerView.GetInstance()._star1.fillAmount = 1f;
            GameTopBannerView.GetInstance()._star2.fillAmount = stars - 1;
            // The win is forced directly rather than played out; the 200 frames give the pass
            // panel time to open.
            GameView.GetInstance().StageVictory();
            return play.Do("frames 200");
        }

        [Fact]
        public void AWinShowsThePassPanelSavesTheRecordsAndNextOpensTheNextStage()
        {
            Play play = WinStageOne();
            Assert.Equal("sprite " + Pass + "Stars/Star2 (0,220) BigStar", play.Shown(Pass + "Stars/Star2"));
            Assert.EndsWith("BigStarOff", play.Shown(Pass + "Stars/Star3"));
            // Two stars on a stage that already counts as one give one new star: a reward of 100,
            // taking Corns from 200 to 300.
            Assert.Equal("label " + Pass + "Reward-Label (30,-20) 100", play.Shown(Pass + "Reward-Label"));
            // The star count, the score and the highest stage are each saved under their own
            // record key.
            Assert.Equal(2, PlayerPrefs.GetInt("StarLockRecord1"));
            Assert.Equal(1234, PlayerPrefs.GetInt("StarScoreRecord1"));
            Assert.Equal(1, PlayerPrefs.GetInt("HighestStageRecord"));
            Assert.Equal(300, UserManager.GetInstance().Corns);

            // Next unlocks stage 2, opens its description and moves the pass panel away to x
            // -1136.
            play.Do("click " + Pass + "Next", "frames 100");
            Assert.False(StageManager.StageLocked(2));
            Assert.Equal("label " + View + "Level-Label (0,330) Level 2", play.Shown(View + "Level-Label"));
            Assert.StartsWith("label " + Pass + "Level-Label (-1136,", play.Shown(Pass + "Level-Label"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void ThePassPanelsReplayOpensTheSameStagesDescription()
        {
            Play play = WinStageOne();
            // the moves the won game used
            StageManager.GetInstance().StageMoves -= 10;
            // Replay must put StageMoves back to TargetMoves and reopen stage 1's description over
            // the map, view 1.
            play.Do("click " + Pass + "Replay", "frames 70");
            Assert.Equal(1, UIManager.GetInstance().CurrentView());
            Assert.Equal(1, UserManager.GetInstance().Stage);
            Assert.Equal(StageManager.GetInstance().TargetMoves, StageManager.GetInstance().StageMoves);
            Assert.Equal("label " + View + "Level-Label (0,330) Level 1", play.Shown(View + "Level-Label"));
            Assert.StartsWith("label " + Pass + "Level-Label (-1136,", play.Shown(Pass + "Level-Label"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void ThePassPanelsHomeClosesThePanelAndOpensTheNextStageForGood()
        {
            Play play = WinStageOne();
            play.Do("click " + Pass + "Home", "frames 100");
            Assert.StartsWith("label " + Pass + "Level-Label (-1136,", play.Shown(Pass + "Level-Label"));
            Assert.False(StageManager.StageLocked(2));
            // DoesNotMatch with StageOff$ accepts any star background except the locked one.
            Assert.DoesNotMatch("StageOff$", play.Shown(Map + "Stage2/stageBg"));
            Assert.Equal(0, EngineLoop.ExceptionCount);

            Restart();
            // After the restart stage 2 is still open, and its node opens the description.
            play.Do("frames 40", SplashPlay, "frames 70", "click " + Map + "Stage2", "frames 20");
            Assert.Equal("label " + View + "Level-Label (0,330) Level 2", play.Shown(View + "Level-Label"));
        }

        [Fact]
        public void OnlyNewStarsPayCoinsAndNextStopsAtTheLastStage()
        {
            // an unplayed stage counts as one star already
            Play play = WinStageOne(1);
            // One star, where the stage already counts as one, adds no new star: the reward is 0
            // and Corns stays at 200.
            Assert.Equal("label " + Pass + "Reward-Label (30,-20) 0", play.Shown(Pass + "Reward-Label"));
            Assert.Equal(200, UserManager.GetInstance().Corns);
            Assert.NotNull(play.Shown(Pass + "Next"));

            // The won stage is taken as the last one. Next must leave the stage at STAGE_NUM, show
            // the all-passed message on screen and still put the panel away.
            UserManager.GetInstance().Stage = MapPanel.STAGE_NUM;
            play.Do("click " + Pass + "Next", "frames 5");
            Assert.Equal(MapPanel.STAGE_NUM, UserManager.GetInstance().Stage);
            Assert.Contains("已经通过所有关卡", play.Screen());
            Assert.StartsWith("label " + Pass + "Level-Label (-1136,", play.Shown(Pass + "Level-Label"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void ARoadBlockCountsDownAfterItsStageAndIsBoughtOffWithCoins()
        {
            Play play = OnMap(39);
            // Stage 40 is reached by setting the current stage and showing the game view directly.
            // Winning it leads to the first road block, which holds stage 41.
            UserManager.GetInstance().Stage = 40;
            UIManager.GetInstance().ShowView(2);
            play.Do("frames 90");
            GameView.GetInstance().StageVictory();
            play.Do("frames 200", "click " + Pass + "Next", "frames 100");
            string block = Map + "RoadBlocks/RoadBlock1/UnlockOption/";
            // The block waits 32 hours, so just after the win its label reads 1 day 07:59 left.
            Assert.Contains(") 1 days 07:59:", play.Shown(block + "UnlockTimeLabel"));
            Assert.True(StageManager.StageLocked(41));
            // Moving the block's start 8.5 hours back and rereading the records leaves 32 - 8.5 =
            // 23.5 hours. Once a frame has redrawn the label it reads 0 days 23:29.
            PlayerPrefs.SetString("BlockCDTimeRecordPrefix1", DateTime.Now.AddHours(-8.5).ToString());
            RoadBlockManager.GetInstance().ReadRecords();
            play.Do("frames 2");
            Assert.Contains(") 0 days 23:29:", play.Shown(block + "UnlockTimeLabel"));

            // Unlock pays with coins: Corns ends at 180, stage 41 opens and the countdown label
            // goes.
            play.Do("click " + block + "Unlock", "frames 10");
            Assert.False(StageManager.StageLocked(41));
            Assert.Equal(180, UserManager.GetInstance().Corns);
            Assert.Null(play.Shown(block + "UnlockTimeLabel"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        // a block's 32 hours open the stage behind it, whether they end while the game is closed or
        // while the map is shown
        [Fact]
        public void ARoadBlocksWaitOpensTheStageBehindIt()
        {
            Play play = OnMap(40);
            // 33 hours ago is already past the 32-hour wait, so the next start finds stage 41
            // open.
            PlayerPrefs.SetString("BlockCDTimeRecordPrefix1", DateTime.Now.AddHours(-33).ToString());
            Restart();
            play.Do("frames 40", SplashPlay, "frames 70");
            Assert.False(StageManager.StageLocked(41));
            Assert.DoesNotMatch("StageOff$", play.Shown(Map + "Stage41/stageBg"));

            StageManager.HighestStage = 60;
            // The second block holds stage 61. Its wait began 32 hours minus one second ago, so it
            // has one second left: stage 61 stays off until the sleep has passed that second, and
            // the following frames open it on the shown map.
            PlayerPrefs.SetString("BlockCDTimeRecordPrefix2", DateTime.Now.AddHours(-32).AddSeconds(1).ToString());
            RoadBlockManager.GetInstance().ReadRecords();
            Assert.EndsWith("StageOff", play.Shown(Map + "Stage61/stageBg"));
            System.Threading.Thread.Sleep(1100);
            play.Do("frames 20");
            Assert.False(StageManager.StageLocked(61));
            Assert.DoesNotMatch("StageOff$", play.Shown(Map + "Stage61/stageBg"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void ProgressLastsAfterQuittingAndStartingAgain()
        {
            Play play = OnMap(3, 3, 2);
            UserManager.GetInstance().AddCorns(50);
            UserManager.GetInstance().UseDiamonds(8);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, 3);
            SettingManager.GetInstance().SetBGMEnable(false);
            // Each change here is kept in prefs and must survive the restart.
            UserManager.GetInstance().SetUserName("一二三");
            // Writing PlayerNameRecord straight to prefs sets the name that the map's player
            // object shows after the restart.
            PlayerPrefs.SetString("PlayerNameRecord", "Ann");

            Restart();
            play.Do("frames 40", SplashPlay, "frames 70");
            Assert.Equal(3, StageManager.HighestStage);
            Assert.EndsWith("StageStar2", play.Shown(Map + "Stage2/stageBg"));
            // 200 + 50 coins.
            Assert.Equal(250, UserManager.GetInstance().Corns);
            // 30 - 8 diamonds.
            Assert.Equal(22, UserManager.GetInstance().Diamonds);
            // Seven expects the three added boosts on top of the starting count.
            Assert.Equal(7, GameBottomBannerView.GetInstance().Boost1Num);
            Assert.False(SettingManager.GetInstance().IsBGMEnable());
            // The name read back may carry trailing '\0' characters, which the check trims.
            Assert.Equal("一二三", UserManager.GetInstance().GetUserName().TrimEnd('\0'));
            Assert.EndsWith(") Ann", play.Shown(Map + "Player-Obj/Name"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }
    }
}
