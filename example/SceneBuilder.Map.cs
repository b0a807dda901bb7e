// The map view: the main view with its bars, the stage description and pass panels, and the map
// panel with its stage nodes, the player's avatar and the road blocks.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        // the stage modes' goal panels of StageTargetObj (fields target<Mode>Obj / target<Mode>Label)
        static readonly string[] TargetModes = { "Score", "Mud", "Gather", "Diamond", "Mushroom", "Rescue", "Enemy",
            "FromMudRescue", "ColorSeq", "Egg", "Flower", "Pig", "Boss" };

        /// <summary>
        /// Builds MainView under the camera and registers its panel as the UIManager's main view.
        /// It then adds the map panel, the black backing, the top and bottom bars with their menu
        /// buttons, and the two stage panels.
        /// </summary>
        static void BuildMap(UIManager ui, GameObject camera)
        {
            GameObject main = Obj(camera, "MainView");
            ui._mainView = main.AddComponent<UIPanel>();
            MainView view = main.AddComponent<MainView>();
            // MapObjs is created first, so it is MainView's first child, ahead of the backing and
            // the bars.
            ui._mapObjs = BuildMapPanel(main);
            view.blackBg = Sprite(main, "BlackBg", 0, 0, "black");
            view.blackBg.color = Color.black;
            // The names matter: BuildServices looks up "Camera/MainView/Top/LimitOffer".
            // BuildMoreApps reaches the camera through Top's parent's parent, so Top must stay a
            // direct child of MainView.
            view.topObjs = Obj(main, "Top", 0, 400);
            view.bottomObjs = Obj(main, "Bottom", 0, -400);
            BuildMapMenu(view.topObjs, view.bottomObjs);
            // both panels start where their hide code parks them
            view.stageViewObj = BuildStageView(Obj(main, "StageView", 1136, -1136));
            view.stagePassObj = BuildStagePass(Obj(main, "StagePass", -1136, -1136));
        }

        // the stage nodes zigzag up the map, 46 units apart (the map scrolls over 23040 units)
        static GameObject BuildMapPanel(GameObject main)
        {
            // MapObjs wraps the panel and is what ui._mapObjs holds.
            GameObject objs = Obj(main, "MapObjs");
            GameObject panel = Obj(objs, "MapPanel");
            panel.AddComponent<UIPanel>();
            MapPanel map = panel.AddComponent<MapPanel>();
            // One node is built per stage, from 1 to MapPanel.STAGE_NUM.
            map.stageNum = MapPanel.STAGE_NUM;
            // The nodes, the avatar and the road blocks share this parent, so all their y values
            // use the same coordinates.
            GameObject nodes = map.contentWrapperObj = Obj(panel, "AAATempO");
            for (int i = 1; i <= map.stageNum; i++)
            {
                // Odd stages sit at x = -100 and even ones at x = 100, with y = 46i - 346. Stage 1
                // is at (-100, -300), stage 2 at (100, -254) and stage 3 at (-100, -208).
                GameObject node = Obj(nodes, "Stage" + i, i % 2 == 0 ? 100 : -100, 46 * (i - 1) - 300);
                // The collider lets the node take taps.
                node.AddComponent<BoxCollider>();
                node.AddComponent<StageClickScript>();
                // Every node starts with the "StageOff" sprite and an empty label.
                Sprite(node, "stageBg", 0, 0, "StageOff");
                Label(node, "stageLabel");
            }
            BuildPlayer(Obj(nodes, "Player-Obj"));
            BuildRoadBlocks(Obj(nodes, "RoadBlocks"));
            return objs;
        }

        // the avatar: its ring marks the stage, FacebookPlayer tweens the whole object
        static void BuildPlayer(GameObject obj)
        {
            FacebookPlayer player = obj.AddComponent<FacebookPlayer>();
            player._playerObj = obj;
            player._ringSprite = Sprite(obj, "Ring", 0, 0, "PlayerRing");
            player._defaultIcon = Sprite(obj, "DefaultIcon", 0, 0, "PlayerDefaultIcon");
            // The icon is a texture, not an atlas sprite; the default icon sprite sits under it.
            player._playerIcon = Obj(obj, "Icon").AddComponent<UITexture>();
            player._playerName = Label(obj, "Name", 0, 50);
        }

        // block n stands between stage 20 + 20n and the next one; its unlock option shows while it counts down
        static void BuildRoadBlocks(GameObject blocks)
        {
            RoadBlockManager manager = blocks.AddComponent<RoadBlockManager>();
            // Eight blocks; blocksObjs[n - 1] holds block n.
            manager.blocksObjs = new GameObject[8];
            for (int n = 1; n <= 8; n++)
            {
                // The y value is 46 * (20 + 20n) - 323. This is 23 units above stage 20 + 20n,
                // which sits at 46(20 + 20n) - 346, so the block lies halfway to the next stage.
                // For n = 1 that gives 1517, between stage 40 at 1494 and stage 41 at 1540.
                GameObject block = Obj(blocks, "RoadBlock" + n, 0, 46 * (20 + 20 * n) - 323);
                Sprite(block, "keyBg", 0, 0, "RoadBlockKey");
                GameObject option = Obj(block, "UnlockOption");
                Label(option, "UnlockTimeLabel", 0, -40);
                // The index given to the unlock button is 1-based, as n is.
                Button<RoadBlockItemClick>(option, "Unlock", 0, -80)._blockIndex = n;
                manager.blocksObjs[n - 1] = block;
            }
        }

        static GameObject BuildStageView(GameObject view)
        {
            StageDescPanel desc = view.AddComponent<StageDescPanel>();
            Label(view, "Level-Label", 0, 330).gameObject.AddComponent<GameViewStageLabel>();
            desc._star1 = Sprite(view, "Star1", -100, 250, "BigStar");
            desc._star2 = Sprite(view, "Star2", 0, 270, "BigStar");
            desc._star3 = Sprite(view, "Star3", 100, 250, "BigStar");

            // Every goal panel starts at (10000, 10000), far from the rest of the view.
            StageTargetObj target = view.AddComponent<StageTargetObj>();
            GameObject targets = Obj(view, "Targets", 0, 120);
            foreach (string mode in TargetModes)
            {
                GameObject panel = Obj(targets, "Target" + mode, 10000, 10000);
                // The field is found by name through reflection. GetField without binding flags
                // sees only public fields and returns null otherwise, so each entry of TargetModes
                // needs a public field target<Mode>Obj, and all entries except Gather also need
                // target<Mode>Label.
                typeof(StageTargetObj).GetField("target" + mode + "Obj").SetValue(target, panel);
                // Gather has no label; its four slots are built in a grid below.
                if (mode == "Gather") continue;
                typeof(StageTargetObj).GetField("target" + mode + "Label").SetValue(target, Label(panel, "Label"));
            }
            target.targetGatherGrid = Obj(target.targetGatherObj, "gathergrid").AddComponent<UIGrid>();
            for (int i = 1; i <= 4; i++)
            {
                // All four slots name their children "gather1" and "gatherLabel1"; the items are
                // 100 units apart.
                GameObject item = Obj(target.targetGatherGrid.gameObject, "gatherItem" + i, (i - 1) * 100, 0);
                Sprite(item, "gather1", 0, 0, "");
                Label(item, "gatherLabel1", 0, -50);
            }

            JMBoosterPanel boosters = Obj(view, "Boosters", 0, -80).AddComponent<JMBoosterPanel>();
            JMBoosterItemScript[] items = new JMBoosterItemScript[4];
            for (int i = 1; i <= 4; i++)
            {
                // The four boosters sit at x = -210, -70, 70 and 210, each with a collider for
                // taps.
                GameObject item = Obj(boosters.gameObject, "Booster" + i, -210 + 140 * (i - 1), 0);
                item.AddComponent<BoxCollider>();
                items[i - 1] = item.AddComponent<JMBoosterItemScript>();
                items[i - 1].bIndex = i;
                Sprite(item, "background", 0, 0, "BoosterLock");
                // The badge and the tick start fully transparent.
                Sprite(item, "numIcon", 40, -40, "BoosterItem+").alpha = 0;
                Sprite(item, "duihao", 40, -40, "duihao").alpha = 0;
            }
            boosters.booster1Script = items[0];
            boosters.booster2Script = items[1];
            boosters.booster3Script = items[2];
            boosters.booster4Script = items[3];

            // the heart flies from the Play button to the lives counter of the map's top bar
            PlayGameButton play = Button<PlayGameButton>(view, "Play", 0, -280);
            play._lifeHeartStartObj = Obj(play.gameObject, "HeartStart");
            play._lifeHeartBulletSprite = Sprite(play.gameObject, "HeartBullet", 0, 0, "heart");
            // The heart's target is a child of the view, not of the button, so it keeps its place
            // while the button's children move.
            play._lifeHeartShadowObj = Obj(view, "HeartShadow", -250, 480);
            Button<StageDescribeCloseButton>(view, "Close", 250, 360);
            return view;
        }

        static GameObject BuildStagePass(GameObject view)
        {
            // Stars start as "BigStarOff". The middle star sits 20 units higher than the other
            // two, as on the description panel.
            StagePassPanel pass = view.AddComponent<StagePassPanel>();
            Label(view, "Level-Label", 0, 330).gameObject.AddComponent<GameViewStageLabel>();
            GameObject stars = Obj(view, "Stars", 0, 200);
            pass._star1 = Sprite(stars, "Star1", -120, 0, "BigStarOff");
            pass._star2 = Sprite(stars, "Star2", 0, 20, "BigStarOff");
            pass._star3 = Sprite(stars, "Star3", 120, 0, "BigStarOff");
            Label(view, "Score-Label", 0, 80).gameObject.AddComponent<GameViewScoreLabel>();
            // the reward coins fly to the coin icon, a direct child of the panel like the coins
            pass._rewardCoinSprite = Sprite(view, "RewardCoin", -40, -20, "coin");
            pass._rewardLabel = Label(view, "Reward-Label", 30, -20);
            // The reward coin prefab is a single "coin" sprite driven by JMRewardCoinsBullet,
            // stored as the panel's bullet.
            GameObject coin = Prefab("CoinsRewardBullet");
            Sprite(coin, "coin");
            coin.AddComponent<JMRewardCoinsBullet>();
            pass._coinsRewardPrefab = coin;
            // The panel keeps the Next button's GameObject rather than its script.
            pass._nextStageButton = Button<StageNextButton>(view, "Next", 0, -200).gameObject;
            Button<StageReplayButton>(view, "Replay", -180, -200);
            Button<StagePassHomeButtonScript>(view, "Home", 180, -200);
            return view;
        }
    }
}
