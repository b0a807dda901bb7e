// The map's menu buttons and the shop, lives, offer, bonus, settings and sharing windows.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        // the daily bonus tiles' rewards, as DailyBonusManager pays them: icon and amount of day 1..15
        static readonly string[] BONUS_ICONS = { "PopWindowCoins", "PopWindowCash", "PropItem1", "PropItem2", "PropItem3" };
        /// <summary>
        /// Each value indexes BONUS_ICONS. Day 4 is type 2, so it shows "PropItem1"; day 1 is type
        /// 0, so it shows "PopWindowCoins".
        /// </summary>
        static readonly int[] BONUS_TYPES = { 0, 0, 0, 2, 0, 0, 1, 2, 3, 0, 0, 2, 3, 4, 1 };
        /// <summary>
        /// This array is aligned by day with BONUS_TYPES, so day 1 gives 50 of type 0 and day 15
        /// gives 8 of type 1.
        /// </summary>
        static readonly int[] BONUS_AMOUNTS = { 50, 100, 150, 1, 200, 300, 4, 2, 1, 400, 500, 3, 2, 1, 8 };

        static void BuildMapMenu(GameObject top, GameObject bottom)
        {
            // lives: the count, the wait for the next life and the refill shop
            GameObject lives = Sprite(top, "Lives", -220, 0, "MapLifeHeart").gameObject;
            // The count and the next-life timer are children of the heart sprite, so they move
            // with it.
            Label(lives, "CurrentLives", 0, 0).gameObject.AddComponent<CurrentLivesLabel>();
            Label(lives, "LifeTime", 70, 0).gameObject.AddComponent<CurrentLifeAddTimeLabel>();
            // The class name is used as it stands.
            Button<PurchaseLifeButto>(lives, "AddLife", 130, 0);
            Button<JMPurchaseCoinsButton>(top, "Coins", 20, 0);
            Button<JMPurchaseDiamondButton>(top, "Diamonds", 200, 0);
            Button<BackSplashButton>(top, "BackSplash", -270, -90);
            // the offer icon: LimitTimeProductManager shows it with its countdown while an offer runs
            Label(Button<LimitTimeOfferButton>(top, "LimitOffer", 260, -90).gameObject, "Time", 0, -40);
            Button<JMDailyBonusButton>(top, "DailyBonus", 260, -180);
            Button<JMFirstPurchaseButton>(top, "FirstPurchase", -270, -180);
            Button<JMChristmasPurchaseButton>(top, "ChristmasPurchase", -270, -270);

            // the menu button and the buttons that slide out above it
            SettingButton setting = Button<SettingButton>(bottom, "Setting", 260, 0);
            // The sprite is made invisible, but the object keeps its button script.
            Button<SettingBlankButton>(bottom, "SettingBlank", 0, 400).GetComponent<UISprite>().alpha = 0f;
            // Share is a child of the Setting button, so it moves with that button, as the other
            // menu buttons do.
            ShareButtonClickScript share = Button<ShareButtonClickScript>(setting.gameObject, "Share", 0, 330);
            share.shareTimeLabel = Label(share.gameObject, "Label");
            // The order follows height above the Setting button: Options at 110, GameCenter at 220
            // and Share at 330.
            setting.buttons = new UISprite[] {
                Button<JMFacebookButton>(setting.gameObject, "Options", 0, 110).GetComponent<UISprite>(),
                Button<GameCenterButton>(setting.gameObject, "GameCenter", 0, 220).GetComponent<UISprite>(),
                share.GetComponent<UISprite>() };
            ShareLevelSnapshotEarnCoinsButton snapshot = Button<ShareLevelSnapshotEarnCoinsButton>(bottom, "ShareLevel", -260, 0);
            snapshot.coinsObj = Sprite(snapshot.gameObject, "coins", 30, 30).gameObject;
            // Top's parent is MainView, and MainView's parent is the camera.
            BuildMoreApps(top.transform.parent.parent.gameObject);
        }

        // view 10 (no code opens it), the maker's other apps: their store pages
        static void BuildMoreApps(GameObject camera)
        {
            GameObject view = Obj(camera, "MoreAppView");
            // The object holding the UIManager is the camera's parent.
            camera.transform.parent.GetComponent<UIManager>()._moreAppView = view.AddComponent<UIPanel>();
            Button<MoreAppItemClick>(view, "App1", 0, 200).appId = "MORE_APP_ID";
            // One ad button is built for each id from 1 up to the constant, at y = 100 - 60i: 40
            // for i = 1 and -20 for i = 2.
            for (int i = 1; i <= AdsAppClick.APP_ID_HEX_MAZE; i++)
                Button<AdsAppClick>(view, "Ad" + i, 0, 100 - 60 * i).SetAppID(i);
        }

        static void BuildShopWindows(MessageWindow window)
        {
            // diamond shop: items 2..7 buy the packs 6..1 (no prices: the store stand-in loads no products)
            GameObject p = Prefab("PurchaseDiamondWindow");
            p.AddComponent<JMPurchaseDiamondWindow>();
            JMPurchaseWindow shop = p.AddComponent<JMPurchaseWindow>();
            // Item i shows packs[7 - i], so item 2 shows 1112, item 7 shows 16, and the largest
            // pack is on top.
            int[] packs = { 16, 35, 170, 348, 702, 1112 };
            shop.itemScripts = new JMPurchaseCoinsItemScript[6];
            for (int i = 2; i <= 7; i++)
            {
                // Rows are 110 apart, from y = 330 for item 2 down to -220 for item 7.
                GameObject item = Obj(p, "PurchaseItem" + i, 0, 330 - 110 * (i - 2));
                shop.itemScripts[i - 2] = Button<JMPurchaseCoinsItemScript>(item, "Buy");
                Label(item, "Amount", -150, 0, packs[7 - i].ToString());
            }
            Button<RestoreButton>(p, "Restore", -150, -350);
            Button<JMPurchaseDiamondCloseButton>(p, "Close", 250, 420);
            window.purchaseDiamondsWindowPrefab = p;

            // coin exchange: items 1..6
            p = Prefab("PurchaseCoinsWindow");
            JMPurchaseCoinsWindow coins = p.AddComponent<JMPurchaseCoinsWindow>();
            // The two arrays are aligned by item: item 1 costs 500 and gives 31250, and item 6
            // costs 10 and gives 500.
            int[] cost = { 500, 300, 100, 50, 20, 10 }, gain = { 31250, 18000, 5750, 2750, 1050, 500 };
            coins.itemScripts = new JMPurchaseCItemScript[6];
            for (int i = 1; i <= 6; i++)
            {
                // Coins sit on the left and the diamond price on the right of each row.
                GameObject item = Obj(p, "PurchaseItem" + i, 0, 330 - 110 * (i - 1));
                coins.itemScripts[i - 1] = Button<JMPurchaseCItemScript>(item, "Buy");
                Label(item, "Coins", -150, 0, gain[i - 1].ToString());
                Label(item, "Diamonds", 150, 0, cost[i - 1].ToString());
            }
            Button<JMPurchaseCoinsCloseButton>(p, "Close", 250, 420);
            window.purchaseCoinsWindowPrefab = p;

            // lives: the count, the maximum, the time to full; refill for diamonds or coins, a bigger maximum
            p = Prefab("PurchaseLifeWindow");
            Label(p, "Lives", -100, 200).gameObject.AddComponent<CurrentLivesLabel>();
            Label(p, "MaxLives", 0, 200).gameObject.AddComponent<CurrentLivesLabel>().magicFlag = true;
            Label(p, "FullTime", 100, 200).gameObject.AddComponent<CurrentLifeAddTimeLabel>().magicFlag = true;
            // The prices are fixed label texts; the buttons' scripts are not changed here.
            Label(Button<JMPurchaseLifeRefillButton>(p, "RefillDiamonds", -150, 0).gameObject, "Price", 0, 0, "10");
            JMPurchaseLifeRefillButton refill = Button<JMPurchaseLifeRefillButton>(p, "RefillCoins", 150, 0);
            // Only the coin refill turns useCash off; the diamond refill keeps the script's
            // default.
            refill.useCash = false;
            Label(refill.gameObject, "Price", 0, 0, "600");
            Label(Button<JMIncreaseMaxLive>(p, "IncreaseMaxLives", 0, -150).gameObject, "Price", 0, 0, "100");
            Button<PurchaseLifeClose>(p, "Close", 250, 300);
            window.lifePurchaseWindowPrefab = p;

            // limited offer: seven goods with their "+N" labels and the countdown
            p = Prefab("LimitOfferWindow");
            LimitOfferWindow offer = p.AddComponent<LimitOfferWindow>();
            string[] goods = { "PopWindowCash", "PopWindowCoins", "PopWindowLifeHeart", "PropItem1", "PropItem2", "PropItem3", "PropItem4" };
            UILabel[] counts = new UILabel[7];
            GameObject[] items = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                // Four goods per row, 130 apart, rows 150 apart. i = 4 (the fifth good) starts the
                // second row at (-200, 50).
                items[i] = Sprite(p, "item" + (i + 1), -200 + 130 * (i % 4), 200 - 150 * (i / 4), goods[i]).gameObject;
                counts[i] = Label(items[i], "Count", 0, -50);
            }
            // The window has one field per good, so each is assigned separately.
            offer.item1Obj = items[0]; offer.item2Obj = items[1]; offer.item3Obj = items[2]; offer.item4Obj = items[3];
            offer.item5Obj = items[4]; offer.item6Obj = items[5]; offer.item7Obj = items[6];
            offer.itemCountLabel1 = counts[0]; offer.itemCountLabel2 = counts[1]; offer.itemCountLabel3 = counts[2];
            offer.itemCountLabel4 = counts[3]; offer.itemCountLabel5 = counts[4]; offer.itemCountLabel6 = counts[5];
            offer.itemCountLabel7 = counts[6];
            offer.timeLabel = Label(p, "Time", 0, 330);
            Button<JMPurchaseLimitOfferButton>(p, "Buy", 0, -200);
            Button<LimitTimeOfferCloseButton>(p, "Close", 250, 400);
            window.limitOfferWindowPrefab = p;

            // the first-purchase and Christmas offers lead to the diamond shop; their splashes
            p = Prefab("FirstPurchaseWindow");
            // Both offer windows use the same buy button script; they differ in their close
            // buttons.
            Button<JMFirstPurchaseBuyButton>(p, "Buy", 0, -200);
            Button<JMFirstPurchaseCloseButton>(p, "Close", 250, 300);
            window.firstPurchaseWindowPrefab = p;
            p = Prefab("ChristmasPurchaseWindow");
            Button<JMFirstPurchaseBuyButton>(p, "Buy", 0, -200);
            Button<JMChristmasPurchaseCloseButton>(p, "Close", 250, 300);
            window.christmasPurchaseWindowPrefab = p;
            p = Prefab("FirstPurchaseFlashWindow");
            Button<JMFirstPurchaseSplashCloseButton>(p, "Close", 0, -200);
            window.firstPurchaseFlashWindowPrefab = p;
            p = Prefab("ChristmasPurchaseFlashWindow");
            Label(p, "AmtLabel", 0, 0);
            Button<JMFirstPurchaseSplashCloseButton>(p, "Close", 0, -200);
            window.christmasPurchaseFlashWindowPrefab = p;

            // daily bonus: fifteen day tiles, three rows of them shown; from day 10 on the panel scrolls two rows
            p = Prefab("DailyBonusWindow");
            GameObject panel = Obj(p, "bonusPanel");
            // NGUI's clip range is centre x, centre y, width, height. The height 412.5 is three
            // rows of 137.5, centred at 82.5.
            panel.AddComponent<UIPanel>().clipRange = new Vector4(0, 82.5f, 540, 412.5f);
            for (int i = 1; i <= 15; i++)
            {
                // Three columns at x = -180, 0 and 180, and rows 137.5 apart from y = 220. Day 10
                // has (i - 1) = 9, so it is in column 0 and row 3, at (-180, -192.5).
                GameObject item = Obj(panel, "Item" + i, -180 + 180 * ((i - 1) % 3), 220 - 137.5f * ((i - 1) / 3));
                item.AddComponent<BoxCollider>();
                item.AddComponent<JMDailyBonusItemScript>();
                Sprite(item, "background", 0, 0, "PopWindowDailyItemBg2");
                Label(item, "day-Label", 0, 50, "Day " + i);
                // The icon is chosen through BONUS_TYPES, and the amount through BONUS_AMOUNTS.
                Sprite(item, "icon", 0, 10, BONUS_ICONS[BONUS_TYPES[i - 1]]);
                Label(item, "Amount-Label", 0, -20, BONUS_AMOUNTS[i - 1].ToString());
                Sprite(item, "buttonBg", 0, -45, "PopWindowDailyButton");
                Label(item, "buttonText", 0, -45, "Claim");
                Sprite(item, "hand", 30, -60, "hand");
                // The hand and the "claimed" mark are built on every tile; the item script decides
                // which ones show.
                Sprite(item, "claimed", 0, 0, "claimed");
            }
            Button<JMDailyBonusCloseButton>(p, "Close", 250, 400);
            window.dailyBonusWindowPrefab = p;
            p = Prefab("BonusFlashWindow");
            Sprite(p, "bonusIcon", 0, 50);
            Label(p, "bonusAmount", 0, -60);
            Button<JMBonusFlashCloseButton>(p, "Close", 0, -200);
            window.bonusFlashWindowPrefab = p;

            // settings: music and sound switches, mail, Facebook, close; the mail window
            p = Prefab("SettingWindow");
            // Only the music switch sets _forMusic; the sound switch keeps the default.
            Button<MuteButtonClick>(p, "Music", -100, 150)._forMusic = true;
            Button<MuteButtonClick>(p, "Sound", 100, 150);
            Button<JMEmailButton>(p, "Email", 0, 0);
            JMSettingFacebookConnectButton facebook = Button<JMSettingFacebookConnectButton>(p, "Facebook", 0, -120);
            // The button's text label is handed to its script so the script can change it.
            facebook._buttonLabel = Label(facebook.gameObject, "Label");
            Button<CloseSettingButton>(p, "Close", 250, 300);
            window.settingWindowPrefab = p;
            p = Prefab("EmailWindow");
            Button<JMEmailSuggestionButton>(p, "Suggestion", 0, 120);
            Button<JMEmailReportBugButton>(p, "ReportBug", 0, 0);
            Button<JMEmailPurchaseIssueButton>(p, "PurchaseIssue", 0, -120);
            Button<JMEmailCloseButton>(p, "Close", 250, 300);
            window.emailWindowPrefab = p;

            // review prompt
            p = Prefab("ReviewWindow");
            Button<ReviewWindowOKButton>(p, "Rate", 0, 0);
            Button<ReviewWindowNeverButton>(p, "Never", -150, -150);
            Button<ReviewWindowLaterButton>(p, "Later", 150, -150);
            window.reviewWindowPrefab = p;

            // cross promotion, house ad, miik, daily spin, friend request
            p = Prefab("CrossPromotionWindow");
            Sprite(p, "snapshot", 0, 100);
            Button<CrossPromotionDownloadButtonScript>(p, "Download", 0, -250);
            window.crossPromitionWindowPrefab = p;
            // These three windows are empty prefabs with no children.
            window.houseAdWindowPrefab = Prefab("HouseAdWindow");
            window.miikWindowPrefab = Prefab("MiikWindow");
            window.dailySpinWindowPrefab = Prefab("DailySpinWindow");
            p = Prefab("FriendAppRequestWindow");
            Label(p, "FriendName-Label", 0, 150);
            Label(p, "Message-Label", 0, 0);
            // The friend's picture is a texture, not an atlas sprite.
            Obj(p, "FriendProfile-Texture", -150, 150).AddComponent<UITexture>();
            window.friendAppRequestWindowPrefab = p;
        }
    }
}
