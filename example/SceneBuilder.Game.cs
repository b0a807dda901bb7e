// The game view: the top and bottom banners, the booster items and the labels around the board,
// the boss, the tutorial hand and the board's cube prefab.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static GameObject BuildGame(GameObject camera)
        {
            GameObject game = Obj(camera, "GameView");
            game.AddComponent<GameView>();
            Sprite(game, "GameBackgroundSprite", 0, 0, "bg1").gameObject.AddComponent<GameBackgroundSprite>();
            Sprite(game, "BackgroundSplashSprite", 0, 0, "white").gameObject.AddComponent<BackgroundSplashSprite>();
            BuildTopBanner(Obj(game, "TopBanner", 0, 150).AddComponent<GameTopBannerView>());
            BuildBottomBanner(Obj(game, "BottomBanner", 0, -1250).AddComponent<GameBottomBannerView>());
            Button<PauseButton>(game, "Pause", 270, 330);
            Label(game, "GameViewStageLabel", -230, 330).gameObject.AddComponent<GameViewStageLabel>();
            Label(game, "ScoreFactorLabel", 230, 280).gameObject.AddComponent<ScoreFactorLabel>();
            Label(game, "CurrentLivesLabel", -270, 280).gameObject.AddComponent<CurrentLivesLabel>();
            Obj(game, "ComboSlider", 0, 280).AddComponent<UISlider>().gameObject.AddComponent<ComboSlider>();
            Obj(game, "FloatingTextManager").AddComponent<FloatingTextManager>();
            // the boss stands at its base scale; its arm and hand are tweened when it attacks
            BossManager boss = Sprite(game, "Boss", 0, 250, "Boss").gameObject.AddComponent<BossManager>();
            boss.transform.localScale = new Vector3(boss.baseScale, boss.baseScale, 1);
            boss.leftArmObj = Sprite(boss.gameObject, "LeftArm", -60, 0, "BossArm").gameObject;
            boss.leftHandObj = Sprite(boss.leftArmObj, "LeftHand", -40, 0, "BossHand").gameObject;
            Label(boss.gameObject, "BossAttackCounterLabel", 60, 60).gameObject.AddComponent<BossAttackCounterLabel>();

            GameEngine engine = null;
            foreach (GameObject root in Roots()) if (root.name == "GameEngine") engine = root.GetComponent<GameEngine>();
            // the hand walks over cells in the board's coordinates, in front of the cubes
            Sprite(engine._powerPanel.gameObject, "GameHint", 0, 0, "hand").gameObject.AddComponent<GameHint>();
            engine.cubePrefab = BuildCubePrefab();
            // a star that shrinks onto a filled banner star, then shows it
            engine.starScaleOutPrefab = Sprite(Prefab("StarScaleOut"), "star").gameObject;
            engine.starScaleOutPrefab.AddComponent<StarScaleOutEffect>();
            // the row and column boosters: a piece that runs along the tapped cube's row or column
            engine.booster2Prefab = Sprite(Prefab("RowBooster"), "PropItem2").gameObject;
            engine.booster2Prefab.AddComponent<Props3Script>();
            engine.booster4Prefab = Sprite(Prefab("ColumnBooster"), "PropItem4").gameObject;
            engine.booster4Prefab.AddComponent<Props4Script>();
            return game;
        }

        // the moves, the stars and the targets: four gather slots or the boss panel
        static void BuildTopBanner(GameTopBannerView top)
        {
            GameObject banner = top.gameObject;
            top._girlSprite = Sprite(banner, "Girl", -250, 330);
            top.targetMovesObj = top._movesObj = Sprite(banner, "Moves", -250, 420, "movesBg").gameObject;
            top._movesLabel = Label(top._movesObj, "MovesLabel");
            top._movesLabel.gameObject.AddComponent<StageMovesLabel>();
            Label(banner, "GameViewScoreLabel", 0, 330).gameObject.AddComponent<GameViewScoreLabel>();
            Label(top.gameObject, "GameScore", 250, 420).gameObject.AddComponent<GameScore>();
            top.starsObj = top._starsobj = Obj(banner, "Stars", 0, 380);
            top._starFillBar = Filled(top.starsObj, "StarFillBar", 0, 0, "starBar");
            top._star1 = Filled(top.starsObj, "Star1", -20, 0, "star");
            top._star2 = Filled(top.starsObj, "Star2", 60, 0, "star");
            top._star3 = Filled(top.starsObj, "Star3", 120, 0, "star");
            top.targetGatherObj = Obj(banner, "TargetGather", 120, 420);
            GameObject grid = Obj(top.targetGatherObj, "gathergrid");
            for (int i = 1; i <= 4; i++)
            {
                GameObject item = Obj(grid, "gatherItem" + i, (i - 1) * 80, 0);
                Sprite(item, "gather" + i, 0, 0, "").transform.localScale = new Vector3(60, 60, 1);
                Label(item, "gatherLabel" + i, 0, -40);
                Sprite(item, "gatherOK" + i, 20, -40, "gatherOK");
            }
            top.targetBossObj = Obj(banner, "TargetBoss", 120, 420);
            top._bossLifeSlider = Filled(top.targetBossObj, "BossLifeSlider", 0, 0, "bossLife");
            top._bossLifePercentLabel = Label(top.targetBossObj, "BossLifePercentLabel", 0, 0);
            top._bossLifeAmtLabel = Label(top.targetBossObj, "BossLifeAmtLabel", 0, -30);
            UISprite[] types = new UISprite[6];
            for (int i = 0; i < 3; i++)
            {
                types[i + 3] = Sprite(top.targetBossObj, "BossCubeTypeBg" + (i + 1), -80 + i * 80, -70, "bossCubeBg");
                types[i] = Sprite(top.targetBossObj, "BossCubeType" + (i + 1), -80 + i * 80, -70, "");
            }
            top._bossCubeType1 = types[0]; top._bossCubeType2 = types[1]; top._bossCubeType3 = types[2];
            top._bossCubeTypeBg1 = types[3]; top._bossCubeTypeBg2 = types[4]; top._bossCubeTypeBg3 = types[5];
            top.bossCubeTargetAnchor = Obj(top.targetBossObj, "BossCubeTargetAnchor", 0, -150);
        }

        static UIFilledSprite Filled(GameObject parent, string name, float x, float y, string spriteName)
        {
            UIFilledSprite s = Obj(parent, name, x, y).AddComponent<UIFilledSprite>();
            s.spriteName = spriteName;
            return s;
        }

        // five booster items; each item's script finds its "countLabel" and "numBg" beside it
        static void BuildBottomBanner(GameBottomBannerView bottom)
        {
            bottom.boosterScripts = new KingBoosterItemScript[5];
            for (int i = 1; i <= 5; i++)
            {
                GameObject item = Obj(bottom.gameObject, "Item" + i, -230 + (i - 1) * 115, 540);
                KingBoosterItemScript b = Button<KingBoosterItemScript>(item, "Booster" + i);
                b.boosterIndex = i;
                Sprite(item, "numBg", 30, -30);
                Label(item, "countLabel", 30, -30);
                bottom.boosterScripts[i - 1] = b;
            }
        }

        // a board cube: its sprite and output badge (GameCube finds "Background" and "numOutput"), a
        // collider for the finger, and the two effects of a cleared cube, which go away by themselves;
        // its other effects stay blank placeholders
        static GameObject BuildCubePrefab()
        {
            GameObject cube = Prefab("Cube");
            cube.AddComponent<BoxCollider>();
            GameCube script = cube.AddComponent<GameCube>();
            Sprite(cube, "Background", 0, 0, "");
            Sprite(cube, "numOutput", 20, -20, "");
            script.CubeDisappearAnimPrefab = Sprite(Prefab("CubeDisappearAnim"), "CubeDisappear1").gameObject;
            script.CubeDisappearAnimPrefab.AddComponent<GameCubeDisappearAnimScript>();
            script.cubeDestroyStarBurstPrefab = Prefab("CubeDestroyStarBurst");
            script.cubeDestroyStarBurstPrefab.AddComponent<DestroyMe2S>();
            return cube;
        }
    }
}
