// Jobs: the map's menu and the shop side of MessageWindow: diamond shop and coin exchange, lives,
// offers, daily bonus, settings and mail, review prompt, sharing, Game Center, other apps.
using System;
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// Windows opened under MessageWindow are clones, so their paths end in "(Clone)".
        /// </summary>
        const string W = "UI2DRoot/Camera/MessageWindow/";
        const string TOP = "UI2DRoot/Camera/MainView/Top/";
        const string BOTTOM = "UI2DRoot/Camera/MainView/Bottom/";
        const string WARNING = W + "WarningWindow(Clone)/Message-Label";
        /// <summary>
        /// FAILED is the warning text shown whenever a purchase fails.
        /// </summary>
        const string FAILED = "购买失败，请重试！";

        // the map after the splash; setup writes the records before the scene starts; the daily
        // bonus window that opens on a new day is closed unless kept
        static Play Map(Action setup = null, bool keepBonus = false)
        {
            Play play = new Play();
            // Writing 0 marks the first launch as done, so the splash leads to the map instead of
            // into stage 1.
            PlayerPrefs.SetInt(StageManager.FIRST_LAUNCH_RECORD_PREFIX, 0);
            // setup runs once Play's fresh prefs folder is in place and before the splash, so any
            // records it writes are read as the map opens.
            if (setup != null) setup();
            play.Do("frames 40", "click UI2DRoot/Camera/SplashView/Play", "frames 90");
            // The daily bonus window opens on a new day; closing it keeps later taps from landing
            // on it.
            if (!keepBonus) play.Do("click " + W + "DailyBonusWindow(Clone)/Close", "frames 2");
            return play;
        }

        // what the screen shows at a path: a label's text or a sprite's name; null when not shown
        static string Shown(Play play, string path)
        {
            string line = play.Shown(path);
            // Screen lines read "kind path (x,y) text", and the part after ") " is the label's
            // text or the sprite's name.
            return line == null ? null : line.Substring(line.IndexOf(") ") + 2);
        }

        /// <summary>
        /// A window counts as open while its clone can be found in the scene.
        /// </summary>
        static bool Open(string window) { return Commands.Find(W + window + "(Clone)") != null; }

        static void Claimed(int day, int daysAgo)
        {
            PlayerPrefs.SetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + day, 1);
            // A negative daysAgo puts the claim time in the past; for example, -2 means two days
            // ago.
            PlayerPrefs.SetString(DailyBonusManager.BONUS_ITEM_CHECK_TIME_PREFIX + day, DateTime.Now.AddDays(daysAgo).ToString());
        }

        [Fact]
        public void DiamondShopIsAnsweredUnpaidAndDiamondsBuyCoins()
        {
            // the store answers a second later: a second tap meanwhile is asked to wait
            string buy = "click " + W + "PurchaseDiamondWindow(Clone)/PurchaseItem7/Buy";
            // The second buy tap comes ten frames after the first, before the store answers, so
            // IAPConnection is still Purchasing and the wait warning shows.
            Play play = Map().Do("click " + TOP + "Diamonds", "frames 15", buy, "frames 10", buy);
            Assert.True(IAPConnection.GetInstance().Purchasing);
            Assert.Equal("正在处理上一次购买请求，请稍候！", Shown(play, WARNING));
            // When the answer comes, unpaid by default, the purchase fails, Purchasing clears and
            // the diamonds stay at 30.
            play.Do("frames 30");
            Assert.Equal(FAILED, Shown(play, WARNING));
            Assert.False(IAPConnection.GetInstance().Purchasing);
            Assert.Equal(30, UserManager.GetInstance().Diamonds);
            // Restoring gets the same unpaid answer and shows its own failure text.
            play.Do("click " + W + "PurchaseDiamondWindow(Clone)/Restore", "frames 40");
            Assert.Equal("恢复失败，请重试！", Shown(play, WARNING));

            play.Do("click " + W + "PurchaseDiamondWindow(Clone)/Close", "click " + TOP + "Coins", "frames 15",
                "click " + W + "PurchaseCoinsWindow(Clone)/PurchaseItem6/Buy");
            // Coin item 6 trades 10 diamonds for 500 coins: diamonds go from 30 to 20 and Corns
            // from 200 to 700.
            Assert.Equal("金币兑换成功，祝游戏愉快！", Shown(play, WARNING));
            Assert.Equal(700, UserManager.GetInstance().Corns);
            Assert.Equal(20, UserManager.GetInstance().Diamonds);
            // Item 4 can't be paid from the 20 diamonds left, so no coins are added, the coin
            // window closes and the diamond shop opens instead.
            play.Do("click " + TOP + "Coins", "frames 15", "click " + W + "PurchaseCoinsWindow(Clone)/PurchaseItem4/Buy");
            Assert.False(Open("PurchaseCoinsWindow"));
            Assert.True(Open("PurchaseDiamondWindow"));
            Assert.Equal(700, UserManager.GetInstance().Corns);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void PaidPackGivesItsDiamondsAndTheFirstPurchaseBonus()
        {
            Play play = Map().Do("click " + TOP + "Diamonds", "frames 15");
            // PaidAnswer echoes the product id back as paid. The finally block restores null, so
            // later tests get the unpaid answer again.
            NativeStore.PaidAnswer = id => id;
            try { play.Do("click " + W + "PurchaseDiamondWindow(Clone)/PurchaseItem7/Buy", "frames 40"); }
            finally { NativeStore.PaidAnswer = null; }
            // pack 1: 16 diamonds; a first purchase adds 30 diamonds, 500 coins and 2 lives to the maximum
            Assert.Equal(30 + 16 + 30, UserManager.GetInstance().Diamonds);
            // 200 coins plus the 500 from the first purchase bonus.
            Assert.Equal(700, UserManager.GetInstance().Corns);
            // The maximum of 5 lives plus the bonus's 2.
            Assert.Equal(7, LifeManager.GetInstance().MaxLives);
            Assert.False(IAPConnection.GetInstance().Purchasing);
            // After a paid purchase the diamond shop closes and the first-purchase flash window
            // opens over the map.
            Assert.False(Open("PurchaseDiamondWindow"));
            play.Do("click " + W + "FirstPurchaseFlashWindow(Clone)/Close", "frames 1");
            Assert.False(Open("FirstPurchaseFlashWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void LivesComeBackOverTimeAndAreBoughtWithCoinsOrDiamonds()
        {
            Play play = Map(() =>
            {
                // These records are written before the splash, so LifeManager reads 2 lives and a
                // wait that started 65 minutes ago.
                PlayerPrefs.SetInt("LivesRecord", 2);
                PlayerPrefs.SetString("LifeWaitTimeRecord", DateTime.Now.AddMinutes(-65).ToString());
                UserManager.GetInstance().Corns = 600;
                UserManager.GetInstance().Diamonds = 130;
            });
            // 65 minutes give two lives; the next comes 30 minutes after the second
            Assert.Equal("4", Shown(play, TOP + "Lives/CurrentLives"));
            // 65 minutes at 30 per life give two lives with 5 minutes over, so the next life is
            // about 25 minutes away. The pattern allows 24 or 25 minutes as seconds pass.
            Assert.Matches("^2[45]:[0-5][0-9]$", Shown(play, TOP + "Lives/LifeTime"));
            string life = W + "PurchaseLifeWindow(Clone)/";
            // The coin refill spends all 600 coins and fills the bar to 5, after which LifeTime
            // shows the full text.
            play.Do("click " + TOP + "Lives/AddLife", "frames 15", "click " + life + "RefillCoins");
            Assert.Equal("5", Shown(play, TOP + "Lives/CurrentLives"));
            Assert.Equal("充满", Shown(play, TOP + "Lives/LifeTime"));
            Assert.Equal(0, UserManager.GetInstance().Corns);
            // With the bar full, the diamond refill is refused with a warning.
            play.Do("click " + TOP + "Lives/AddLife", "frames 15", "click " + life + "RefillDiamonds");
            Assert.Equal("你的生命值是满的，不需要再充值。", Shown(play, WARNING));
            // Raising the maximum to 10 costs 100 of the 130 diamonds and fills the bar to 10.
            play.Do("click " + life + "IncreaseMaxLives");
            Assert.Equal("x10", Shown(play, life + "MaxLives"));
            Assert.Equal("10", Shown(play, TOP + "Lives/CurrentLives"));
            Assert.Equal(30, UserManager.GetInstance().Diamonds);
            // A second raise with only 30 diamonds left closes the life window and opens the
            // diamond shop.
            play.Do("click " + life + "IncreaseMaxLives", "frames 2");
            Assert.False(Open("PurchaseLifeWindow"));
            Assert.True(Open("PurchaseDiamondWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void LifeRulesUseWaitRefillAndTheFreeFirstHour()
        {
            new Play();
            LifeManager lives = LifeManager.GetInstance();
            // On a new profile inside the first hour, the life used for a failed stage is handed
            // back, so the count stays at 5.
            lives.UseLife();
            lives.NotifyStageFailed();
            Assert.Equal(5, lives.CurrentLives);
            // Lives used without a failure stay spent: 5 - 2 = 3.
            lives.UseLife();
            lives.UseLife();
            Assert.Equal(3, lives.CurrentLives);
            // The Ex form is expected to show about an hour, with hours in the format; the pattern
            // allows for the clock ticking past the minute.
            Assert.Matches("^(00:59:[0-5][0-9]|01:00:00)$", lives.GetTimeSinceLastGameEx());
            // RefillLives fills the bar, and the plain form then shows the full text.
            lives.RefillLives();
            Assert.Equal(5, lives.CurrentLives);
            Assert.Equal("充满", lives.GetTimeSinceLastGame());

            new Play();
            // This second fresh game started 61 minutes ago, outside the free first hour, so the
            // failure costs the life and the count ends at 4.
            PlayerPrefs.SetString("FirstStartTimeRecord", DateTime.Now.AddMinutes(-61).ToString());
            LifeManager.GetInstance().UseLife();
            LifeManager.GetInstance().NotifyStageFailed();
            Assert.Equal(4, LifeManager.GetInstance().CurrentLives);
        }

        // lives come back only up to the maximum, and a full bar banks no waiting time
        [Fact]
        public void LivesComeBackUpToTheMaximumAndAFullBarBanksNoTime()
        {
            Play play = new Play();
            // one life, the wait for the next started 200 minutes ago: six would have come back
            PlayerPrefs.SetInt("LivesRecord", 1);
            // 200 minutes at 30 per life would add six lives to the one held, but the count stops
            // at the maximum of 5.
            PlayerPrefs.SetString("LifeWaitTimeRecord", DateTime.Now.AddMinutes(-200).ToString());
            play.Do("frames 40");
            LifeManager lives = LifeManager.GetInstance();
            Assert.Equal(5, lives.CurrentLives);
            // Using a life from a full bar starts a fresh 30-minute wait; none of the 200 minutes
            // carries over.
            lives.UseLife();
            Assert.Equal(4, lives.CurrentLives);
            Assert.Matches("^(29:[0-5][0-9]|30:00)$", lives.GetTimeSinceLastGame());
        }

        [Fact]
        public void LimitedOfferArmsOnItsStageAndFirstPurchaseAndChristmasOffersOpen()
        {
            // The offer banner is hidden at first. With the highest stage at 9, tapping the pass
            // panel's Next arms it.
            Play play = Map(() => StageManager.HighestStage = 9);
            Assert.Null(Shown(play, TOP + "LimitOffer"));
            play.Do("click UI2DRoot/Camera/MainView/StagePass/Next", "frames 120");
            // A freshly armed offer shows just under eight hours left.
            Assert.Matches("^07:59:[0-5][0-9]$", Shown(play, TOP + "LimitOffer/Time"));
            play.Do("click " + TOP + "LimitOffer", "frames 15");
            string offer = W + "LimitOfferWindow(Clone)/";
            Assert.Equal("+16", Shown(play, offer + "item1/Count"));
            Assert.Equal("+250", Shown(play, offer + "item2/Count"));
            // The offer's Buy gets the unpaid answer: the failure warning shows and the diamonds
            // stay at 30.
            play.Do("click " + offer + "Buy", "frames 40");
            Assert.Equal(FAILED, Shown(play, WARNING));
            Assert.Equal(30, UserManager.GetInstance().Diamonds);
            // The first-purchase and Christmas banners each open their own window, and Close
            // removes it again.
            play.Do("click " + offer + "Close", "click " + TOP + "FirstPurchase", "frames 15");
            Assert.False(Open("LimitOfferWindow"));
            play.Do("click " + W + "FirstPurchaseWindow(Clone)/Close", "click " + TOP + "ChristmasPurchase", "frames 15");
            Assert.False(Open("FirstPurchaseWindow"));
            // The Christmas window's Buy closes that window and opens the diamond shop.
            play.Do("click " + W + "ChristmasPurchaseWindow(Clone)/Buy", "frames 15");
            Assert.False(Open("ChristmasPurchaseWindow"));
            Assert.True(Open("PurchaseDiamondWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void LimitedOfferLastsEightHours()
        {
            // Each call builds a new game whose offer began h hours ago.
            Func<double, Play> startedHoursAgo = h => Map(() =>
                PlayerPrefs.SetString(LimitTimeProductManager.LIMIT_OFFER_RECORD_TIME, DateTime.Now.AddHours(-h).ToString()));
            // 8 - 7.5 leaves half an hour, shown as 00:29 with the seconds running.
            Assert.Matches("^00:29:[0-5][0-9]$", Shown(startedHoursAgo(7.5), TOP + "LimitOffer/Time"));
            // At exactly 8 hours the offer is over: no banner is shown and IsOfferEnable is false.
            Assert.Null(Shown(startedHoursAgo(8), TOP + "LimitOffer"));
            Assert.False(LimitTimeProductManager.GetInstance().IsOfferEnable());
        }

        [Fact]
        public void DailyBonusOpensOnTheNextDayAndPaysThatDay()
        {
            // Day 1 was claimed two days ago and day 2 yesterday, so the streak holds and day 3
            // can be claimed today. The true argument keeps the window open.
            Play play = Map(() => { Claimed(1, -2); Claimed(2, -1); }, true);
            string item = W + "DailyBonusWindow(Clone)/bonusPanel/Item3/";
            Assert.Equal("Claim", Shown(play, item + "buttonText"));
            Assert.Equal("claimed", Shown(play, W + "DailyBonusWindow(Clone)/bonusPanel/Item2/claimed"));
            play.Do("click " + W + "DailyBonusWindow(Clone)/bonusPanel/Item3", "frames 15");
            // Day 3 pays 150 coins, so Corns goes from 200 to 350, and the claim is saved as 1.
            Assert.Equal("+ 150", Shown(play, W + "BonusFlashWindow(Clone)/bonusAmount"));
            Assert.Equal("claimed", Shown(play, item + "claimed"));
            Assert.Equal(350, UserManager.GetInstance().Corns);
            Assert.Equal(1, PlayerPrefs.GetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + 3));
            play.Do("click " + W + "BonusFlashWindow(Clone)/Close", "click " + W + "DailyBonusWindow(Clone)/Close");
            Assert.False(Open("BonusFlashWindow") || Open("DailyBonusWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void BonusStreakWaitsForTheNextDayAndStartsOverWhenBrokenOrDone()
        {
            new Play().Do("frames 1");
            DailyBonusManager bonus = DailyBonusManager.GetInstance();
            // Rereading the records and updating every item's status stands in for a new launch.
            Action restart = () => { bonus.ReadRecords(); bonus.UpdateAllItemsStatusSinceLastTime(); };
            // A claim made today leaves nothing to claim until the next day.
            Claimed(1, 0);
            restart();
            Assert.False(bonus.HaveBonusItemCanCheck());
            // A claim two days ago breaks the streak: day 1 can be claimed again and its saved
            // status is reset to 0.
            Claimed(1, -2);
            restart();
            Assert.Equal(DailyBonusManager.BONUS_ITEM_STATUS_CAN_CHECK, bonus.GetBonusItemStatus(1));
            Assert.Equal(0, PlayerPrefs.GetInt(DailyBonusManager.BONUS_ITEM_STATUS_RECORD_PREFIX + 1));
            // All fifteen days claimed by yesterday complete the run, so it starts over at day 1
            // and day 15 goes back to unchecked.
            for (int day = 1; day <= 15; day++) Claimed(day, -1);
            restart();
            Assert.Equal(DailyBonusManager.BONUS_ITEM_STATUS_CAN_CHECK, bonus.GetBonusItemStatus(1));
            Assert.Equal(DailyBonusManager.BONUS_ITEM_STATUS_UNCHECK, bonus.GetBonusItemStatus(15));
        }

        [Fact]
        public void SettingsMuteMusicAndSoundAndMailGoesToSupport()
        {
            // Setting opens the bottom menu, and its Options button opens the settings window.
            Play play = Map().Do("click " + BOTTOM + "Setting", "frames 20", "click " + BOTTOM + "Setting/Options", "frames 15");
            string s = W + "SettingWindow(Clone)/";
            Assert.Equal("MapMuteBGMOn", Shown(play, s + "Music"));
            // One tap each turns music and sound off.
            play.Do("click " + s + "Music", "click " + s + "Sound");
            Assert.Equal("MapMuteBGMOff", Shown(play, s + "Music"));
            Assert.Equal("MapMuteSEOff", Shown(play, s + "Sound"));
            // After the two toggles, the setting record must hold exactly these three bytes,
            // Base64-encoded.
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 0, 0 }), PlayerPrefs.GetString("SettingRecord"));
            // a stage's music starts muted, and no sound plays
            MusicManager.GetInstance().PlayBGM(2, 100);
            // The looping source is the music; with music off it plays BGM2 at volume 0 even
            // though 100 was asked for.
            AudioSource music = UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(a => a.loop);
            Assert.Equal(("BGM2", 0f), (music.clip.name, music.volume));
            // Only log lines written after this point are searched for sound effects.
            int logged = play.Output.ToString().Length;
            // ReportBug opens a mail link whose subject carries the current stage and the kind of
            // report.
            play.Do("click " + s + "Email", "frames 15", "click " + W + "EmailWindow(Clone)/ReportBug");
            Assert.DoesNotContain(" plays SE", play.Output.ToString().Substring(logged));
            // the subject ends with the stage (0 on the map) and the report's kind
            Assert.Contains("%20-0%20报告Bug&body=", Application.OpenedURLs.Last());
            // Closing the mail window leaves neither it nor the settings window open.
            play.Do("click " + W + "EmailWindow(Clone)/Close");
            Assert.False(Open("SettingWindow") || Open("EmailWindow"));
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void ReviewPromptOnStage12PaysOnceForRating()
        {
            // Stage 12 is opened and played from its description; the 300 frames give the review
            // window time to open.
            Play play = Map(() => { StageManager.HighestStage = 11; StageManager.SetStageLocked(12, false); });
            play.Do("click UI2DRoot/Camera/MainView/MapObjs/MapPanel/AAATempO/Stage12", "frames 15",
                "click UI2DRoot/Camera/MainView/StageView/Play", "frames 300");
            Assert.True(Open("ReviewWindow"));
            // Later closes the window without paying the reward.
            play.Do("click " + W + "ReviewWindow(Clone)/Later", "frames 15");
            Assert.False(Open("ReviewWindow"));
            Assert.False(UserRewardManager.GetInstance().ReviewRewarded);
            MessageWindow.GetInstance().ShowReviewWindow();
            play.Do("frames 15", "click " + W + "ReviewWindow(Clone)/Rate", "frames 15");
            // Rate pays 30 diamonds, taking them from 30 to 60, and saves the record as 1.
            Assert.Equal(60, UserManager.GetInstance().Diamonds);
            Assert.Equal(1, PlayerPrefs.GetInt("ReviewRewardRecord"));
            // the rating call runs on the UI thread that it is handed to
            Assert.Matches("runOnUiThread\\n.*Android static call .*\\.UserRate\\n", play.Output.ToString());
            // Never closes the window and pays nothing more.
            MessageWindow.GetInstance().ShowReviewWindow();
            play.Do("frames 15", "click " + W + "ReviewWindow(Clone)/Never", "frames 15");
            Assert.False(Open("ReviewWindow"));
            Assert.Equal(60, UserManager.GetInstance().Diamonds);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void SharingRefillsLivesDailyAndPaysTwoDiamondsOncePerStage()
        {
            // a time saved in another format reads as no share yet
            Play play = Map(() => { PlayerPrefs.SetInt("LivesRecord", 2); StageManager.HighestStage = 3; PlayerPrefs.SetString(ShareManager.DAILY_SHARE_TIME_PREFIX, "31.12.2026 15:42:14"); });
            // The daily share fills the 2 lives to 5, shows the reward message and turns the
            // button's label into a countdown.
            play.Do("click " + BOTTOM + "Setting", "frames 20", "click " + BOTTOM + "Setting/Share", "frames 1");
            Assert.Equal("5", Shown(play, TOP + "Lives/CurrentLives"));
            Assert.Equal(MessageWindow.MESSAGE_SHARE_REWARD, Shown(play, WARNING));
            Assert.Matches("^[0-2][0-9]:[0-5][0-9]:[0-6][0-9]$", Shown(play, BOTTOM + "Setting/Share/Label"));

            play.Do("click " + BOTTOM + "ShareLevel", "frames 60");
            // ShareLevel saves one screenshot for level 3 in the prefs folder.
            Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*-Level-3.png"));
            // The first share of a stage pays 2 diamonds (30 to 32), records LvB3 as 1 and hides
            // the coins mark.
            Assert.Equal(32, UserManager.GetInstance().Diamonds);
            Assert.Equal(1, PlayerPrefs.GetInt("LvB3"));
            Assert.Null(Shown(play, BOTTOM + "ShareLevel/coins"));
            // A second share of the same stage pays nothing more.
            play.Do("click " + BOTTOM + "ShareLevel", "frames 60");
            Assert.Equal(32, UserManager.GetInstance().Diamonds);
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }

        [Fact]
        public void GameCenterIsNotSignedIn()
        {
            Play play = Map().Do("click " + BOTTOM + "Setting", "frames 20", "click " + BOTTOM + "Setting/GameCenter");
            // The Game Center button and ShowAchievements each try to sign in.
            GameCenterConnection.GetInstance().ShowAchievements();
            string log = play.Output.ToString();
            Assert.Contains("*** HandleAuthenticated: success = False", log);
            // Splitting on the message yields one more piece than its count, so exactly two failed
            // sign-ins appear, and Social.Show is never called.
            Assert.Equal(2, log.Split("Social.localUser.Authenticate: not signed in").Length - 1);
            Assert.DoesNotContain("Social.Show", log);
        }

        [Fact]
        public void CrossPromotionMoreAppsAndAdsOpenTheirStorePages()
        {
            Play play = Map();
            MessageWindow.GetInstance().ShowCrossPromotionWindow(1);
            play.Do("frames 15", "click " + W + "CrossPromotionWindow(Clone)/Download");
            Assert.Equal("CP_1", Shown(play, W + "CrossPromotionWindow(Clone)/snapshot"));
            Assert.StartsWith("market://details?id=", Application.OpenedURLs.Last());
            // View 10 is the more-apps view; App1 and Ad3 each open a store page for their own app
            // id.
            UIManager.GetInstance().ShowView(10);
            play.Do("frames 40", "click UI2DRoot/Camera/MoreAppView/App1");
            Assert.EndsWith("viewSoftware?id=MORE_APP_ID", Application.OpenedURLs.Last());
            play.Do("click UI2DRoot/Camera/MoreAppView/Ad3");
            Assert.EndsWith("viewSoftware?id=GALACTIC_GEM_APP_ID", Application.OpenedURLs.Last());
            Assert.Equal(0, EngineLoop.ExceptionCount);
        }
    }
}
