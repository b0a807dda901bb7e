// MessageWindow's window prefabs in their plainest form: the buttons (with their scripts) and the
// labels that the code finds by name or the player clicks. Also the views that no code opens.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        /// <summary>
        /// Fills every prefab field of the given MessageWindow. Each window is made with Prefab, so
        /// it sits under the inactive Prefabs root and is not in the scene. The variable p is
        /// reused for each window in turn, and the MessageWindow is handed on to BuildShopWindows
        /// at the end.
        /// </summary>
        static void BuildMessageWindow(MessageWindow window)
        {
            // With withNo true the box gets OK at x -120 and NO at x 120; the warning box gets a
            // single OK centred at x 0.
            window.messageWindowPrefab = MessageBox("MessageWindow", true);
            window.warningWindowPrefab = MessageBox("WarningWindow", false);

            // Window gives the root a sprite named after the window, a BoxCollider and
            // MessageWindowBlankClick, so taps on the window's blank area reach that script.
            GameObject p = Window<MessageWindowBlankClick>("PauseWindow");
            // The three pause buttons are stacked 120 apart, at y 120, 0 and -120.
            Button<PauseResumeButton>(p, "Resume", 0, 120);
            Button<PauseRestartButton>(p, "Restart", 0, 0);
            Button<PauseBackButton>(p, "GiveUp", 0, -120);
            window.pauseWindowPrefab = p;

            p = Window<MessageWindowBlankClick>("OutMovesWindow");
            OutMoveWindow outMoves = p.AddComponent<OutMoveWindow>();
            outMoves._bossSprite = Sprite(p, "boss", 0, 100);
            outMoves._bossLifeLabel = Label(p, "bossLife-Label", 0, 40);
            // failStatus true adds a check mark to each goal and StageFailGatherStatus to the row.
            outMoves.gatherObj = Gather(p, true);
            Button<StageFailPlayOnButton>(p, "PlayOn", 0, -120);
            // Close buttons sit at the same (240, 300) offset in most windows here.
            Button<OutMoveWindowCloseButton>(p, "Close", 240, 300);
            window.OutMovesWindowPrefab = p;

            p = Window<MessageWindowBlankClick>("StageFailedWindow");
            StageFailedWindow failed = p.AddComponent<StageFailedWindow>();
            failed.lvLabel = Label(p, "level-Label", 0, 260);
            // bossObj takes the sprite's GameObject, not the UISprite that Sprite returns.
            failed.bossObj = Sprite(p, "boss", 0, 100).gameObject;
            failed.bossLifeLabel = Label(p, "bossLife-Label", 0, 40);
            failed.gatherObj = Gather(p, true);
            Button<StageFailReplayButton>(p, "Replay", -120, -160);
            Button<StageFailHomeButton>(p, "Home", 120, -160);
            Button<StageFailCloseButton>(p, "Close", 240, 300);
            window.stageFailedWindowPrefab = p;

            p = Window<StageTargetBannerClickScript>("StageTargetBanner");
            StageTargetGatherObj target = p.AddComponent<StageTargetGatherObj>();
            // This label is not kept in a field; it is reached only through its name "Label".
            Label(p, "Label", 0, 60);
            // failStatus false gives no check marks and puts StageTargetGatherStatus on the row.
            target.gatherObj = Gather(p, false);
            target.bossObj = Sprite(p, "boss", 0, -40).gameObject;
            window.stageTargetBannerPrefab = p;

            // Only the image variant (withIcon true) gets an "icon" sprite at x -160. All three
            // use JMTrainingWindowBlankClick.
            window.trainingWindowPrefab = Training("TrainingWindow", false);
            window.trainingWindowExPrefab = Training("TrainingWindowEx", false);
            window.trainingImageWindowExPrefab = Training("TrainingImageWindowEx", true);

            p = Window<MessageWindowBlankClick>("BossSelectorWindow");
            // life[i - 1] is the text for button i, so Play1 shows "100%" and Play3 shows "70%".
            string[] life = { "100%", "85%", "70%" };
            for (int i = 1; i <= 3; i++)
            {
                // y = 240 - 160 * i, which places Play1, Play2 and Play3 at y 80, -80 and -240.
                JMBossSelectorPlayButton play = Button<JMBossSelectorPlayButton>(p, "Play" + i, 0, 240 - 160 * i);
                // buttonIndex is 1-based, matching the name suffix.
                play.buttonIndex = i;
                // The life label is a child of the button, so its x of -100 is relative to the
                // button.
                Label(play.gameObject, "life-Label", -100, 0, life[i - 1]);
                // Play1 gets no price label, so its _priceLabel is left unassigned.
                if (i > 1) play._priceLabel = Label(play.gameObject, "price-Label", 100, 0);
            }
            Button<JMBossSelectorCloseButton>(p, "Close", 240, 300);
            window.bossStageSelectorWindowPrefab = p;

            p = Window<MessageWindowBlankClick>("BuyBoosterWindow");
            JMBuyBoosterWindow buy = p.AddComponent<JMBuyBoosterWindow>();
            buy._descLabel = Label(p, "desc-Label", 0, 160);
            buy._boosterIconSprite = Sprite(p, "boosterIcon", 0, 60);
            buy._amountLabel = Label(p, "amount-Label", 60, 30);
            buy._priceIcon = Sprite(p, "priceIcon", -40, -60);
            buy._priceLabel = Label(p, "price-Label", 40, -60);
            // The Buy button is linked to the JMBuyBoosterWindow on the same prefab.
            Button<JMBuyBoosterBuyButton>(p, "Buy", 0, -160).bWindow = buy;
            Button<JMBuyBoosterCloseButton>(p, "Close", 240, 300);
            window.buyBoosterWindowPrefab = p;

            p = Window<MessageWindowBlankClick>("BoostPurchaseWindow");
            Sprite(p, "boostIcon", 0, 80);
            Label(p, "price-Label", 0, -20);
            Button<BoostPurchaseWindowOKButton>(p, "OK", 0, -140);
            Button<BoostPurchaseWindowCloseButton>(p, "Close", 240, 300);
            window.boostPurchasePrefab = p;

            p = Window<MessageWindowBlankClick>("BoostUnlockWindow");
            Sprite(p, "propIcon", 0, 80);
            Label(p, "Message-Label", 0, -20);
            Button<JMBoosterUnlockCloseButton>(p, "Close", 0, -140);
            window.boostUnlockMessagePrefab = p;

            // Built with Prefab rather than Window, so it has no background sprite, collider or
            // blank-click script. Its "message" label sits under the child "cObjs".
            p = Prefab("BoostTrainingWindow");
            Label(Obj(p, "cObjs"), "message");
            window.boostTrainingPrefab = p;

            // Banner adds only a sprite and no collider, so these prefabs carry no click script.
            window.touchToUseWindowPrefab = Banner("TouchToUseWindow");
            window.splashTimeBannerPrefab = Banner("SplashTimeBanner");
            window.trainingBoosterPrefab = Banner("TrainingBoosterWindow");

            p = Window<MessageWindowBlankClick>("FacebookMessageWindow");
            Button<JMMessageCloseButton>(p, "Close", 240, 300);
            window.fMessageWindowPrefab = p;

            BuildShopWindows(window);
        }

        // a prefab whose background sprite takes the taps on its blank area with the script T
        static GameObject Window<T>(string name) where T : Component
        {
            GameObject p = Prefab(name);
            // The background sprite goes on the root object itself and uses the window's name as
            // its sprite name.
            Sprite(p, name);
            p.AddComponent<BoxCollider>();
            p.AddComponent<T>();
            return p;
        }

        static GameObject Banner(string name)
        {
            GameObject p = Prefab(name);
            Sprite(p, name);
            return p;
        }

        static GameObject MessageBox(string name, bool withNo)
        {
            GameObject p = Window<MessageWindowBlankClick>(name);
            Label(p, "Message-Label", 0, 60);
            Button<MessageOKButton>(p, "OK", withNo ? -120 : 0, -100);
            if (withNo) Button<MessageNOButton>(p, "NO", 120, -100);
            return p;
        }

        static GameObject Training(string name, bool withIcon)
        {
            GameObject p = Window<JMTrainingWindowBlankClick>(name);
            if (withIcon) Sprite(p, "icon", -160, 0);
            Label(p, "message");
            return p;
        }

        // the row of four gather goals: icon, count and (in the fail windows) a check mark
        static GameObject Gather(GameObject parent, bool failStatus)
        {
            // The row sits at (0, -20) relative to the parent window.
            GameObject g = Obj(parent, "gather", 0, -20);
            for (int i = 1; i <= 4; i++)
            {
                // Items are placed at x 0, 100, 200 and 300, starting from the row's origin rather
                // than centred on it.
                GameObject item = Obj(g, "gatherItem" + i, 100 * (i - 1), 0);
                // Every item's sprite and label have the same names, "gather1" and "gatherLabel1".
                // Only the parent names gatherItem1 to gatherItem4 tell them apart.
                Sprite(item, "gather1", 0, 0);
                Label(item, "gatherLabel1", 0, -40);
                if (failStatus) Sprite(item, "gatherOk", 30, -30);
            }
            if (failStatus) g.AddComponent<StageFailGatherStatus>();
            else g.AddComponent<StageTargetGatherStatus>();
            return g;
        }

        // the views that no code of the game opens: about (with the options panel), boost, chapter,
        // the old pass view, scores, game over, the old stage view and the stage picker (the more
        // apps view is built with the map's menu)
        static void BuildOtherViews(UIManager ui, GameObject camera)
        {
            GameObject v = Obj(camera, "AboutView");
            ui._aboutView = v.AddComponent<UIPanel>();
            GameObject credits = Obj(v, "Credits");
            // The credits get their own panel with a clip range of 600 by 600 at the panel's
            // origin.
            credits.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 600, 600);
            Label(credits, "Label").gameObject.AddComponent<AutoScrollLabel>();
            GameObject options = Obj(v, "Options", 0, -340);
            options.AddComponent<OptionsPanel>();
            // checks and calls are parallel arrays: checkbox i is wired to the handler calls[i],
            // so both must keep the same order.
            string[] checks = { "MagicEffectCheckbox", "BGMCheckbox", "SECheckbox" };
            string[] calls = { "OnActivateMagic", "OnActivateBGM", "OnActivateSE" };
            for (int i = 0; i < 3; i++)
            {
                // The checkboxes are placed at x -200, 0 and 200. Button gives each one a sprite
                // named after it and a collider.
                UICheckbox box = Button<UICheckbox>(options, checks[i], -200 + 200 * i, 0);
                // The receiver is the Options object, which carries the OptionsPanel.
                box.eventReceiver = options;
                box.functionName = calls[i];
            }
            GameObject language = Obj(options, "Language", 0, -80);
            language.AddComponent<UIPopupList>();
            language.AddComponent<LanguageSelection>();
            Button<AboutBackButton>(v, "Back", -240, 420);

            v = Obj(camera, "BoostView");
            ui._boostView = v.AddComponent<UIPanel>();
            BoostPanel boosts = v.AddComponent<BoostPanel>();
            // switches is 0-based while SwitchClick.index is 1-based, so Switch i lands in
            // switches[i - 1].
            UISprite[] switches = new UISprite[4];
            for (int i = 1; i <= 4; i++)
            {
                // y = 300 - 120 * i places Switch1 to Switch4 at y 180, 60, -60 and -180.
                SwitchClick s = Button<SwitchClick>(v, "Switch" + i, 160, 300 - 120 * i);
                s.index = i;
                // This is the UISprite that Button added to the switch itself.
                switches[i - 1] = s.GetComponent<UISprite>();
            }
            boosts.switch1 = switches[0];
            boosts.switch2 = switches[1];
            boosts.switch3 = switches[2];
            boosts.switch4 = switches[3];
            boosts.totalPriceLabel = Label(v, "TotalPrice-Label", 0, -340);
            Button<StoreBackButton>(v, "Back", -240, 420);

            v = Obj(camera, "ChapterView");
            ui._chapterView = v.AddComponent<UIPanel>();
            Sprite(v, "ChapterIcon", 0, 100).gameObject.AddComponent<ChapterIcon>();
            Label(v, "ChapterLabel", 0, -60).gameObject.AddComponent<ChapterLabel>();
            Button<ChapterOKButton>(v, "OK", 0, -240);

            v = Obj(camera, "StagePassView");
            // Unlike the other views, this one is stored as a bare GameObject with no UIPanel.
            ui._stagePassView = v;
            Label(v, "LevelComplete-Label", 0, 100, "Level Complete!");
            Label(v, "NextLevel-Label", 0, 0).gameObject.AddComponent<GameViewNextStageLabel>();

            v = Obj(camera, "GlobalScoresView");
            ui._globalScoresView = v.AddComponent<UIPanel>();
            Obj(v, "Loading-Panel").AddComponent<UIPanel>();
            GameObject scores = Obj(v, "Scores");
            scores.AddComponent<UIDraggablePanel>();
            Obj(scores, "grid").AddComponent<UIGrid>();
            // ScoreItem is a prefab under the Prefabs root, not part of the view. LeaderBoardPanel
            // receives it as the template for its score rows.
            GameObject item = Prefab("ScoreItem");
            Label(item, "ID-Label", -150, 0);
            Label(item, "Score-Label", 150, 0);
            scores.AddComponent<LeaderBoardPanel>().ScoreItemPrefab = item;
            Button<StoreBackButton>(v, "Back", -240, 420);

            v = Obj(camera, "GameOverView");
            ui._gameOverView = v.AddComponent<UIPanel>();
            Button<ContinueGameButton>(v, "Continue", 0, 60);
            Button<ContinueBackButton>(v, "Back", 0, -60);

            // The stage select view is an empty object.
            ui._stageView = Obj(camera, "StageSelectView");

            // the stage picker: five pages 640 apart of 4 x 5 stages, named "stage" + number
            v = Obj(camera, "StageVector");
            // The drag script and collider sit on Grid, while TopGrid holds StageTopGridScript.
            ui._stageVector = v;
            GameObject pages = Obj(v, "TopGrid");
            pages.AddComponent<StageTopGridScript>();
            GameObject grid = Obj(pages, "Grid");
            grid.AddComponent<UIGrid>();
            grid.AddComponent<BoxCollider>();
            grid.AddComponent<StageVectorDragScript>();
            for (int n = 1; n <= 100; n++)
            {
                int i = n - 1;
                // With i = n - 1, the page is i / 20, the column is i % 4 and the row is i % 20 /
                // 4. For stage27, i = 26 gives page 1, column 2 and row 1, so x = 640 - 240 + 320
                // = 720 and y = 300 - 150 = 150.
                GameObject node = Obj(grid, "stage" + n, 640 * (i / 20) - 240 + 160 * (i % 4), 300 - 150 * (i % 20 / 4));
                // Each stage node has its own collider and StageVectorClickScript to take taps.
                node.AddComponent<BoxCollider>();
                node.AddComponent<StageVectorClickScript>();
                Sprite(node, "stageBg", 0, 0);
                Label(node, "stageLabel");
                // The three stars sit at x -40, 0 and 40, all at y -50.
                for (int s = 1; s <= 3; s++) Sprite(node, "star" + s, 40 * s - 80, -50);
            }
            Button<StoreBackButton>(v, "Back", -240, 420);
        }
    }
}
