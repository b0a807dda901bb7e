using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Applies the start-of-stage boosters once the target banner hides. Each one is disabled as
    /// soon as it is used, so it only affects this stage.
    /// </summary>
    public void NotifyStageTargetBannerHidden() {
        if (JMBoosterPanel.GetInstance().IsBoostEnable(1)) {
            ShowGameText("+5 Moves");
            StageManager.GetInstance().StageMoves += 5;
            JMBoosterPanel.GetInstance().SetBoostDisable(1);
        }
        if (JMBoosterPanel.GetInstance().IsBoostEnable(3)) {
            ShowGameText("Output x2");
            _output2Flag = true;
            JMBoosterPanel.GetInstance().SetBoostDisable(3);
        } else {
            // Reset explicitly so that a double-output flag from an earlier stage never carries
            // into a stage without the booster.
            _output2Flag = false;
        }

        if (AutoTest) {
            StartCoroutine(WaitForNextStep());
        }
    }

    public void ShowLoseDialog() {
        // Cleared before the animation starts so that no pending fruit-move check runs while the
        // fail sequence plays.
        _pendingCheckFruitsMoveFlag = false;
        
        // Started by name so that StopCoroutine("ShowLoseDialogCo") can stop it. Renaming the
        // method breaks both this call and any such stop. The coroutine runs up to its first yield
        // right here, so _loseAnimingFlag is already true when this returns.
        StartCoroutine ("ShowLoseDialogCo");

        MessageWindow.GetInstance().CloseOutMovesWindow();

        _gamePlaying = false;
    }
    
    private IEnumerator ShowLoseDialogCo() {
        _loseAnimingFlag = true;

        // Sprites are parented to _powerPanel, so the panel's own local position is subtracted
        // from each point. The coordinates below then act as fixed screen-layout positions
        // wherever the panel sits. For example, with the panel at (100, 50), the point 320 - 100 =
        // 220 lands at 320 in the parent's space.
        Vector3 tempvec3 = _powerPanel.transform.localPosition;
        float magicX = tempvec3.x;
        float magicY = _powerPanel.transform.localPosition.y;
        MusicManager.GetInstance().PlaySE(8, 100, 3);

        GameObject sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        // Spawned at zero scale so the sprite is not visible at the moment it is placed.
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(320f - magicX, 360 - magicY, -10f);

        SpriteUpInDownOut1 scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailBg";
        // Depth sets the layering order: background 30, headline 33, text 34, fish 35, bubbles 36.
        // A higher depth draws on top, so changing one value can hide another sprite.
        scriptSprDown.Depth = 30;
        scriptSprDown.InYOffsetPos = 400;
        scriptSprDown.LastTime = 2f;

        // The yields stagger the pieces so they appear in sequence rather than all at once.
        // Sprites created between two yields appear together in the same frame.
        yield return new WaitForSeconds(0.3f);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(340f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_4";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.7f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(240f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_3";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.6f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(440f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_5";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.6f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(147f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_2";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.6f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(540f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_6";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.6f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(140f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText_1";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(353f - magicX, 368f - magicY, -10f);

		scriptSprDown = sprItem.GetComponent (typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(162f - magicX, 401f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(351f - magicX, 487f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(532f - magicX, 498f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(113f - magicX, 289f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(557f - magicX, 340f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(292f - magicX, 607f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.5f;

        yield return new WaitForSeconds(0.2f);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(320f - magicX, 280f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailText2";
        scriptSprDown.Depth = 33;
        scriptSprDown.InYOffsetPos = -80;
        scriptSprDown.LastTime = 1.3f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(269f - magicX, 505f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailFish1";
        scriptSprDown.Depth = 35;
        scriptSprDown.InYOffsetPos = -60;
        scriptSprDown.LastTime = 1.2f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(400f - magicX, 566f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailFish2";
        scriptSprDown.Depth = 35;
        scriptSprDown.InYOffsetPos = -60;
        scriptSprDown.LastTime = 1.1f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(501f - magicX, 502f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "FailFish3";
        scriptSprDown.Depth = 35;
        scriptSprDown.InYOffsetPos = -60;
        scriptSprDown.LastTime = 1.0f;

        // _loseAnimingFlag is cleared only after the last wait, so code polling it sees the
        // animation as running until the fail dialog, ad and analytics event fire.
        yield return new WaitForSeconds(SPEED_MAX);
        _loseAnimingFlag = false;
        MessageWindow.GetInstance().StageFailed(true);
        AdBannerManager.GetInstance().ShowInterstitialAD();
        // The level is reported as "Level " plus the stage number, for example "Level 12".
        Umeng.GA.FailLevel("Level " + UserManager.GetInstance().Stage);
    }

    /// <summary>
    /// Same layout as the lose sequence but shorter. It ends with a fixed 2.3 s hold before the
    /// result is shown.
    /// </summary>
    private IEnumerator ShowVictoryDialogCo() {
        _victoryDialogAniming = true;
        Vector3 tempvec3 = _powerPanel.transform.localPosition;
        float magicX = tempvec3.x;
        float magicY = _powerPanel.transform.localPosition.y;
        MusicManager.GetInstance().PlaySE(9, 100, 1);

        GameObject sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(320f - magicX, 360f - magicY, -10f);

        SpriteUpInDownOut1 scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "VictoryBg";
        scriptSprDown.Depth = 30;
        scriptSprDown.InYOffsetPos = 400;
        scriptSprDown.LastTime = 1.7f;

        yield return new WaitForSeconds(0.4f);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(320f - magicX, 420f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "VictoryText";
        scriptSprDown.Depth = 34;
        scriptSprDown.InYOffsetPos = 200;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(353f - magicX, 368f - magicY, -10f);

		scriptSprDown = sprItem.GetComponent (typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(162f - magicX, 401f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(351f - magicX, 487f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(532f - magicX, 498f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(113f - magicX, 289f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(557f - magicX, 340f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);

        sprItem.transform.localPosition = new Vector3(292f - magicX, 607f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "Fish_1_pao";
        scriptSprDown.Depth = 36;
        scriptSprDown.InYOffsetPos = -50;
        scriptSprDown.LastTime = 1.3f;

        yield return new WaitForSeconds(0.2f);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(320f - magicX, 280f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "VictoryCongratulations";
        scriptSprDown.Depth = 33;
        scriptSprDown.InYOffsetPos = -80;
        scriptSprDown.LastTime = 1.1f;

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        sprItem = (GameObject)Instantiate(victorySpritePrefab);
        sprItem.transform.parent = _powerPanel.transform;
        sprItem.transform.localScale = new Vector3(0f, 0f, 0f);
        sprItem.transform.localPosition = new Vector3(216f - magicX, 520f - magicY, -10f);

        scriptSprDown = sprItem.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
        scriptSprDown.SpriteName = "VictoryFish";
        scriptSprDown.Depth = 33;
        scriptSprDown.InYOffsetPos = -60;
        scriptSprDown.LastTime = 1f;

        yield return new WaitForSeconds(2.3f);
        // Cleared before the result is shown. In AutoTest the victory window is skipped and the
        // test is notified directly.
        _victoryDialogAniming = false;
        if (AutoTest) {
            GetInstance().NotifyVictoryWindowShowed();
        } else {
            GameView.GetInstance().StageVictory();
        }
    }

    private IEnumerator FireSplashBullets() {
        int i = 0;
        ResetBackgroundBlockFlags();
        // Converts at most 10 leftover moves per call, and any moves beyond that stay in
        // StageMoves. Each move is taken off before its bullet spawns, so the counter never goes
        // below zero. Bullets fire 0.02 s apart, so 10 bullets take about 0.2 s.
        while (StageManager.GetInstance().StageMoves > 0 && i < 10) {
            StageManager.GetInstance().StageMoves--;

            int xx, yy;
            GameObject tempTarget = GetARandomFruit(out xx, out yy);
            GameCube cubeScript = tempTarget.GetComponent(typeof(GameCube)) as GameCube;
            GameObject tempSplashBullet = (GameObject)Instantiate(splashBulletPrefab);

            tempSplashBullet.transform.parent = _gamePanel.transform;
            tempSplashBullet.name = "SplashBullet";
            // The bullet starts at the moves counter in world space. It is then pushed 10 units
            // back in local z so it draws in front of the pieces on the board.
            tempSplashBullet.transform.position = GameTopBannerView.GetInstance().targetMovesObj.transform.position;
            tempSplashBullet.transform.localPosition = new Vector3(
                tempSplashBullet.transform.localPosition.x,
                tempSplashBullet.transform.localPosition.y,
                tempSplashBullet.transform.localPosition.z - 10);
            tempSplashBullet.transform.localScale = new Vector3(1f, 1f, 1f);

            SplashBulletScript bulletScript = tempSplashBullet.GetComponent(typeof(SplashBulletScript)) as SplashBulletScript;

            bulletScript.TargetPos = cubeScript.transform.position;
            // The target is captured when the bullet is fired, so the bullet flies to where the
            // piece was at that moment.
            bulletScript.PowerFlag = -2;
            bulletScript.CubeScript = cubeScript;
            MusicManager.GetInstance().PlaySE(BLOCKS_POWER_COLUM, 100, 3);

            yield return new WaitForSeconds(0.02f);

            // The banner is refreshed after each shot so the displayed moves count down one at a
            // time rather than dropping all at once.
            GameTopBannerView.GetInstance().UpdateMoves();
            i++;
        }

    }

    public bool DestroyCubeCurrentFrameFlag {
        get {
            return destroyCubeCurrentFrameFlag;
        }
        set {
            destroyCubeCurrentFrameFlag = value;
        }
    }
    
    /// <summary>
    /// Checks every cell instead of stopping at the first match. Destroyed pieces leave null slots
    /// in allCubes, and those are skipped.
    /// </summary>
    private bool HavePowerFruits() {
        bool result = false;
        GameCube script;
        foreach (GameObject gb in allCubes) {
            if (gb == null)
                continue;
            script = gb.GetComponent(typeof(GameCube)) as GameCube;
            if (script.IsPowerCube()) {
                result = true;
            }
        }
        return result;
    }

    public int SplashBulletNum {
        get {
            return splashBulletNum;
        }
        set {
            splashBulletNum = value;
        }
    }

    private bool HaveSplashBulletFlying() {
        return SplashBulletNum > 0;
    }

    /// <summary>
    /// Fires every power piece found among the game panel's children and reports whether any were
    /// found. Children without a GameCube component are ignored.
    /// </summary>
    bool InvokeAllPowerCubes() {
        int sz = _gamePanel.transform.childCount;
        bool flag = false;

        // Reset before the loop so that power pieces fired here do not reuse a target type left
        // over from an earlier super bomb.
        _superBombTargetPowerType = -1;

        for (int i = 0; i < sz; i++) {
            GameCube tmpCubeScript = _gamePanel.transform.GetChild(i).GetComponent(typeof(GameCube)) as GameCube;
            if (tmpCubeScript == null)
                continue;
            if (tmpCubeScript.IsPowerCube()) {
                flag = true;
                tmpCubeScript.DestroyMeBySuperPower(false);
            }
        }
        return flag;
    }

    /// <summary>
    /// True only while splash time is active and a power splash is still running. Outside splash
    /// time this is always false.
    /// </summary>
    public bool SplashingCubes {
        get {
            if (!_splashTime) {
                return false;
            }
            if (HavePowerSplashing()) {
                return true;
            }
            return false;
        }
    }

    public bool TrapBulletFlying {
        get {
            // Detection depends on the instantiated clone name. Renaming the prefab makes this
            // always false.
            if (_gamePanel.transform.Find("cubeTrappedBullet(Clone)") != null) {
                return true;
            }
            return false;
        }
    }

    public bool Splashing {
        get {
            return _splashTime;
        }
    }

    public void CheckPowerFruitFlyAgain(int r) {
        // Row indices are mirrored here, so the caller's row r maps to 9 - r. For example, r = 2
        // checks row 7.
        r = 9 - r;

        GameCube tmpCubeScript;
        for (int j = 0; j < colum; j++) {
            if (_cubeData[r, j] == null)
                continue;
            tmpCubeScript = _cubeData[r, j].GetComponent(typeof(GameCube)) as GameCube;
            if (tmpCubeScript.IsPowerCube()) {
                tmpCubeScript.FruitPowerFlyToRandomFruit();
            }
        }
    }

    /// <summary>
    /// Triggers both the row power and the column power at the same cell, row first.
    /// </summary>
    public void NotifySplashAt(int xCo, int yCo) {
        InvokeRowPowerAt(xCo, yCo);
        InvokeColumPowerAt(xCo, yCo);
    }

    /// <summary>
    /// Picks a random piece inside the visible window: rows _currentWindowStartRow through
    /// _currentWindowStartRow + 8 (Random.Range with int arguments excludes the max), and columns 0
    /// through colum - 1. It makes at most MOVE_SCORE_SUPER_POWER_AND_BALL tries. Empty cells,
    /// non-normal targets and pumpkin targets are rejected.
    /// </summary>
    public GameObject GetARandomFruitForBeans(out int xCo, out int yCo) {
        GameCube cubeScript;
        bool result = false;
        int cnt = 0;
        xCo = yCo = 0;

        while (cnt < MOVE_SCORE_SUPER_POWER_AND_BALL) {
            cnt++;
            xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
            yCo = UnityEngine.Random.Range(0, 0 + colum);

            if (_cubeData[xCo, yCo] == null)
                continue;

            cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsNonNormalTargetCube())
                continue;
            if (cubeScript.PumpkinTarget)
                continue;
            result = true;
            break;
        }

        // When every random try fails, the first acceptable piece in allCubes is taken instead.
        // This scan is not limited to the visible window. If nothing qualifies, the result is null
        // and both coordinates are left at the last random try.
        if (!result) {
            foreach (GameObject gb in allCubes) {
                if (gb == null)
                    continue;
                cubeScript = gb.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.IsNonNormalTargetCube())
                    continue;
                if (cubeScript.PumpkinTarget)
                    continue;
                xCo = cubeScript.GetCOX();
                yCo = cubeScript.GetCOY();
                return gb;
            }
        } else {
            // On stage 3 with stage3PowerFlag set, both the coordinates and the returned piece are
            // forced to cell (1, 3), whatever the random pick was.
            if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag) {
                xCo = 1;
                yCo = 3;
            }
            return _cubeData[xCo, yCo];
        }
        return null;
    }

    /// <summary>
    /// Same selection as the beans version, except that pumpkin targets are allowed.
    /// </summary>
    public GameObject GetARandomFruitForBall(out int xCo, out int yCo) {
        GameCube cubeScript;
        bool result = false;
        int cnt = 0;
        xCo = yCo = 0;

        while (cnt < MOVE_SCORE_SUPER_POWER_AND_BALL) {
            cnt++;
            xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
            yCo = UnityEngine.Random.Range(0, 0 + colum);

            if (_cubeData[xCo, yCo] == null)
                continue;

            cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsNonNormalTargetCube())
                continue;
            result = true;
            break;
        }

        if (!result) {
            foreach (GameObject gb in allCubes) {
                if (gb == null)
                    continue;
                cubeScript = gb.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.IsNonNormalTargetCube())
                    continue;
                xCo = cubeScript.GetCOX();
                yCo = cubeScript.GetCOY();
                return gb;
            }
        } else {
            if (UserManager.GetInstance().Stage == 3 && stage3PowerFlag) {
                xCo = 1;
                yCo = 3;
            }
            return _cubeData[xCo, yCo];
        }
        return null;
    }
    
    /// <summary>
    /// Same selection as the ball version, but with no stage 3 override, so the random pick is
    /// always returned as chosen.
    /// </summary>
    public GameObject GetARandomFruitForEggy(out int xCo, out int yCo) {
        GameCube cubeScript;
        bool result = false;
        int cnt = 0;
        xCo = yCo = 0;

        while (cnt < MOVE_SCORE_SUPER_POWER_AND_BALL) {
            cnt++;
            xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + 9);
            yCo = UnityEngine.Random.Range(0, 0 + colum);

            if (_cubeData[xCo, yCo] == null)
                continue;

            cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
            if (cubeScript.IsNonNormalTargetCube())
                continue;
            result = true;
            break;
        }

        if (!result) {
            foreach (GameObject gb in allCubes) {
                if (gb == null)
                    continue;
                cubeScript = gb.GetComponent(typeof(GameCube)) as GameCube;
                if (cubeScript.IsNonNormalTargetCube())
                    continue;
                xCo = cubeScript.GetCOX();
                yCo = cubeScript.GetCOY();
                return gb;
            }
        } else {
            return _cubeData[xCo, yCo];
        }
        return null;
    }
}
