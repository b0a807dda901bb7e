/*
 * Handles store purchase callbacks by granting the matching pack's rewards, updating the UI and
 * reporting the payment to analytics. It also holds the Chui mode state and bounds-checked
 * predicates that answer what kind of cube sits at a grid cell, plus counters over all cubes. The
 * rest manages a view window nine rows tall on boards with more rows: it picks the window's start
 * row from the lowest target of the stage's gather goals and records moves to it. It also sets the
 * panel positions and clip ranges for a given y offset. Every cell predicate returns false for
 * coordinates outside the grid, so callers can probe neighbours freely.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Receives the purchase result string and compares it against a fixed chain of cases, each
    /// accepting either a pack name or its numeric index ("cashPack1" or "0", up to "limitPack" or
    /// "6"). A successful pack grants rewards first, then closes or updates windows, clears
    /// IAPConnection's Purchasing flag, resets the engine position, calls PurchaseComplete with the
    /// pack price and, outside test mode, logs the payment. A result that matches no case does
    /// nothing at all, so Purchasing keeps its current value. A null result throws on the first
    /// Equals call.
    /// </summary>
    public void PurchaseCorns(string result)
    {
        UnityEngine.Debug.Log("PurchaseCorns   callback result=" + result);

        // Each case tests the store's pack name and the matching index string, so both forms of
        // callback grant the same rewards.
        if (result.Equals("cashPack1") || result.Equals("0"))
        {
            // Smallest pack: 16 diamonds for a price of 2, the same numbers passed to
            // PurchaseComplete and to the analytics call below.
            UserManager.GetInstance().AddDiamonds(16);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            // Clearing Purchasing on every outcome the method handles lets a new purchase start.
            // Only unmatched results leave it set.
            IAPConnection.GetInstance().Purchasing = false;
            MyUIRoot.GetInstance().ResetGameEnginePos();

            // 结汇成功
            PurchaseComplete(2);



            // Analytics is skipped while _purchaseTestFlag is set. The arguments are price, pay
            // source and the number of diamonds granted, here 2.00 and 16.
            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(2.00, Umeng.GA.PaySource.AppStore, 16.0);
            }
        }
        else if (result.Equals("cashPack2") || result.Equals("1"))
        {
            // 35 diamonds for a price of 4. Like the first pack, this one leaves ads enabled.
            UserManager.GetInstance().AddDiamonds(35);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            IAPConnection.GetInstance().Purchasing = false;
            MyUIRoot.GetInstance().ResetGameEnginePos();

            // 结汇成功
            PurchaseComplete(4);

            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(4.00, Umeng.GA.PaySource.AppStore, 35.0);
            }
        }
        else if (result.Equals("cashPack3") || result.Equals("2"))
        {
            // The diamonds come in two grants, 90 + 80 = 170, which matches the 170 reported to
            // analytics for a price of 8.
            UserManager.GetInstance().AddDiamonds(90);
            UserManager.GetInstance().AddDiamonds(80);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            IAPConnection.GetInstance().Purchasing = false;
            // From this pack upward a purchase also sets AdDisabled and turns off the ad banner.
            // The two smaller packs do neither.
            UserManager.GetInstance().AdDisabled = true;
            AdBannerManager.GetInstance().DisableAd();
            MyUIRoot.GetInstance().ResetGameEnginePos();


            // 结汇成功
            PurchaseComplete(8);


            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(8.00, Umeng.GA.PaySource.AppStore, 170.0);
            }
        }
        else if (result.Equals("cashPack4") || result.Equals("3"))
        {
            // Two grants, 148 + 200 = 348, the amount reported below for a price of 12.
            UserManager.GetInstance().AddDiamonds(148);
            UserManager.GetInstance().AddDiamonds(200);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            IAPConnection.GetInstance().Purchasing = false;
            UserManager.GetInstance().AdDisabled = true;
            AdBannerManager.GetInstance().DisableAd();
            MyUIRoot.GetInstance().ResetGameEnginePos();


            // 结汇成功
            PurchaseComplete(12);


            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(12.00, Umeng.GA.PaySource.AppStore, 348.0);
            }
        }
        else if (result.Equals("cashPack5") || result.Equals("4"))
        {
            // Two grants, 302 + 400 = 702, matching the analytics amount for a price of 20.
            UserManager.GetInstance().AddDiamonds(302);
            UserManager.GetInstance().AddDiamonds(400);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            // Only the two largest packs open this splash window. Here it receives 500, which
            // differs from the 702 diamonds granted.
            MessageWindow.GetInstance().ShowChristmasPurchaseSplashWindow(500);
            IAPConnection.GetInstance().Purchasing = false;
            UserManager.GetInstance().AdDisabled = true;
            AdBannerManager.GetInstance().DisableAd();
            MyUIRoot.GetInstance().ResetGameEnginePos();


            // 结汇成功
            PurchaseComplete(20);


            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(20.00, Umeng.GA.PaySource.AppStore, 702.0);
            }
        }
        else if (result.Equals("cashPack6") || result.Equals("5"))
        {
            // Two grants, 512 + 600 = 1112, matching the analytics amount for a price of 30. The
            // splash below receives 1200.
            UserManager.GetInstance().AddDiamonds(512);
            UserManager.GetInstance().AddDiamonds(600);
            MessageWindow.GetInstance().PurchaseDiamondsClose();
            MessageWindow.GetInstance().ShowWarning("购买成功，祝游戏愉快！");
            MessageWindow.GetInstance().ShowChristmasPurchaseSplashWindow(1200);
            IAPConnection.GetInstance().Purchasing = false;
            UserManager.GetInstance().AdDisabled = true;
            AdBannerManager.GetInstance().DisableAd();
            MyUIRoot.GetInstance().ResetGameEnginePos();



            // 结汇成功
            PurchaseComplete(30);


            if (!_purchaseTestFlag)
            {
                Umeng.GA.Pay(30.00, Umeng.GA.PaySource.AppStore, 1112.0);
            }
        }
        else if (result.Equals("limitPack") || result.Equals("6"))
        {
            // The limited-time pack has no fixed contents. Every count is filled through out
            // parameters from the offer LimitTimeProductManager currently holds.
            int diamondCount, cornCount, lifeCount, boost1Count, boost2Count, boost3Count, boost4Count;
            LimitTimeProductManager.GetInstance().GetOfferNums(out diamondCount, out cornCount, out lifeCount, out boost1Count, out boost2Count, out boost3Count, out boost4Count);



            UserManager.GetInstance().AddDiamonds(diamondCount);
            UserManager.GetInstance().AddCorns(cornCount);
            LifeManager.GetInstance().AddLife(lifeCount);
            // The first argument picks the boost slot, 1 to 4, in the same order as the out
            // parameters above.
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(1, boost1Count);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(2, boost2Count);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(3, boost3Count);
            GameBottomBannerView.GetInstance().AddBoostByNumberEx(4, boost4Count);
            MessageWindow.GetInstance().ShowWarning("购买成功，所有道具已添加到游戏中，感谢购买！");
            // Unlike the cash packs, this case does not close the diamond purchase window or touch
            // the ad settings.
            IAPConnection.GetInstance().Purchasing = false;
            MyUIRoot.GetInstance().ResetGameEnginePos();



            // 结汇成功
            PurchaseComplete(1);


            if (!_purchaseTestFlag)
            {
                // Reports a price of 1.00 with a fixed amount of 100.0, not a sum of the granted
                // counts.
                Umeng.GA.Pay(1.00, Umeng.GA.PaySource.AppStore, 100.0);
            }


            // Disabling the offer and closing its window come last, after GetOfferNums has already
            // been read above. Reversing that order would read the offer only after it was
            // disabled.
            LimitTimeProductManager.GetInstance().DisalbeCurrentOffer();
            MessageWindow.GetInstance().CloseLimitOfferWindow();

        }
        else if (result.Equals("FAIL"))
        {
            // Failure shows a warning and clears Purchasing. It grants nothing and calls neither
            // PurchaseComplete nor analytics.
            MessageWindow.GetInstance().ShowWarning("购买失败，请重试！");
            IAPConnection.GetInstance().Purchasing = false;
        }
        else if (result.Equals("RESTORE-F"))
        {
            // A failed restore is handled the same way as a failed purchase, with its own warning
            // text.
            MessageWindow.GetInstance().ShowWarning("恢复失败，请重试！");
            IAPConnection.GetInstance().Purchasing = false;
        }
    }


    /// <summary>
    /// Getter and setter for chuiMode. Turning the mode off also clears its UI and the selected
    /// cell.
    /// </summary>
    public bool ChuiMode
    {
        get { return chuiMode; }
        set
        {
            chuiMode = value;
            // Only a false value has side effects. Setting true just stores the flag and leaves
            // the ChuiScript object and coordinates unchanged.
            if (!chuiMode)
            {
                // leave the ui
                ChuiScript.GetInstance().transform.localPosition = new Vector3(0, 2000, -2);
                // Both coordinates become -1, a value that every bounds check in this class
                // rejects, so no cell stays selected.
                chuiX = chuiY = -1;
            }
        }

    }

    /// <summary>
    /// Plain accessor with no validation. Callers may store any value, including the -1 reset
    /// value.
    /// </summary>
    public int ChuiX
    {
        get { return chuiX; }
        set { chuiX = value; }
    }

    public int ChuiY
    {
        get { return chuiY; }
        set { chuiY = value; }
    }




    /// <summary>
    /// True only for an occupied in-grid cell whose cube is trapped with TrappedType 2. Other trap
    /// types and untrapped cubes give false.
    /// </summary>
    public bool IsFixedTrappedFruit(int xCo, int yCo)
    {
        // The first index is checked against row and the second against colum, so xCo is a row
        // index and yCo a column index throughout this class.
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        // A type value of zero or below counts as an empty cell, so cubesScriptReflection is never
        // read there.
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        if (cubesScriptReflection[xCo, yCo].Trapped == true &&
            cubesScriptReflection[xCo, yCo].TrappedType == 2) return true;
        return false;
    }



    /// <summary>
    /// This and the predicates that follow use the same guard: in-grid row and column and a
    /// positive cubesTypeReflection entry. Then they delegate to the GameCube stored in
    /// cubesScriptReflection.
    /// </summary>
    public bool IsCubeChained(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsChained();
    }

    /// <summary>
    /// Separate from IsCubeChained because it asks the cube's IsChainedSingle. The gather check for
    /// chain goals uses this variant.
    /// </summary>
    public bool IsCubeChainedSingle(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsChainedSingle();
    }

    public bool IsCubeMusked(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMusked();
    }

    public bool IsCubeSpreadIce(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMuskSpreadIce();
    }


    /// <summary>
    /// The three fixed-cube predicates share the guard and differ only in which GameCube test they
    /// call: any fixed cube, a fixed cube that cannot be destroyed, or one that can.
    /// </summary>
    public bool IsCubeFixed(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCube();
    }

    public bool IsCubeFixedAndCanNotDestroy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCubeAndCanNotDestroy();
    }


    public bool IsCubeFixedAndCanDestroy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFixedCubeAndCanDestroy();
    }

    public bool IsCubeEnemy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsEnemyCube();
    }

    public bool IsCubePiggy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsPiggyCube();
    }

    /// <summary>
    /// Used by the ball gather check below, which runs only when HaveBallSpot returns false.
    /// </summary>
    public bool IsCubeBall(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsBallCube();
    }

    public bool IsCubeEggy(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsEggyCube();
    }


    public bool IsCubeUFO(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsUFOCube();
    }

    public bool IsCubeHat(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsHatCube();
    }



    public bool IsCubeFoam(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFoamCube();
    }

    /// <summary>
    /// Separate from IsCubeFoam. Each one feeds its own gather goal in CheckViewWindowMoving.
    /// </summary>
    public bool IsCubeFoamFix(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsFoamCubeFix();
    }

    public bool IsCubeMushroom(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsMushroomCube();
    }

    public bool IsCubeCloudWall(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (cubesTypeReflection[xCo, yCo] <= 0) return false;
        return cubesScriptReflection[xCo, yCo].IsCloudWallCube();
    }

    /// <summary>
    /// From here on the predicates guard on a null entry in _cubeData instead of
    /// cubesTypeReflection, and fetch GameCube from that object with GetComponent.
    /// </summary>
    public bool IsCubeFlower(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        // The cast assumes the object carries a GameCube component. If the component is missing,
        // the next line dereferences null.
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsFlowerCube();
    }

    public bool IsCubeCandyPot(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsCandyPotCube();
    }

    public bool IsCubeWasher(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsWasherCube();
    }

    public bool IsCubeSoap(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsSoapCube();
    }


    /// <summary>
    /// Returns the raw Trapped flag, so every trap type counts, unlike IsFixedTrappedFruit, which
    /// also needs TrappedType 2.
    /// </summary>
    public bool IsCubeTrapped(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.Trapped;
    }

    /// <summary>
    /// Compares the cube's type number directly with 6 rather than calling a named GameCube test.
    /// </summary>
    public bool IsCube6(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.GetCubeType() == 6;
    }

    public bool IsCubePumpkin(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsPumpkinCube();
    }



    public bool IsCubeHoneyPot(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) return false;
        if (yCo < 0 || yCo >= colum) return false;
        if (_cubeData[xCo, yCo] == null) return false;
        GameCube cubeScript = (GameCube)_cubeData[xCo, yCo].GetComponent(typeof(GameCube));
        return cubeScript.IsHoneyPotCube();
    }



    /// <summary>
    /// Counts enemy cubes by checking every object in allCubes. The result is recomputed on each
    /// call, so its cost grows with the number of cubes.
    /// </summary>
    public int CubeEnemyNum()
    {
        int n = 0;
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.IsEnemyCube()) n++;
        }
        return n;
    }

    /// <summary>
    /// Returns 0 when allCubes is null. Otherwise it counts cubes whose IsMuskSpreadIce is true,
    /// the same test IsCubeSpreadIce uses.
    /// </summary>
    public int CubeSpreadIceNum()
    {
        int n = 0;
        if (allCubes == null) return n;
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.IsMuskSpreadIce()) n++;
        }
        return n;
    }

    /// <summary>
    /// Counts piggy cubes over allCubes with the same loop as CubeEnemyNum.
    /// </summary>
    public int CubePiggyNum()
    {
        int n = 0;
        foreach (GameObject obj in allCubes)
        {
            GameCube cubeScript = (GameCube)obj.GetComponent(typeof(GameCube));
            if (cubeScript.IsPiggyCube()) n++;
        }
        return n;
    }

    /// <summary>
    /// Read-only; scoreFactorMagic is never changed here.
    /// </summary>
    public int ScoreFactorMagic
    {
        get
        {
            return scoreFactorMagic;
        }
    }

    /// <summary>
    /// Index of the lowest board row in the view window. MoveViewWindowTo updates it as soon as a
    /// move is requested, before the panels have moved.
    /// </summary>
    public int CurrentWindowStartRow
    {
        get { return _currentWindowStartRow; }
    }

    public int CurrentTopRow
    {
        get
        {
            // Start row plus the window height of 9. For example, a start row of 3 gives 12, one
            // above the highest visible row 11.
            return _currentWindowStartRow + 9;
        }
    }


    /// <summary>
    /// 检查初始可消除容易误判成窗口滑动，造成采集关卡失败
    /// </summary>
    public void CheckViewWindowMoving()
    {
        // Returns at once while IsViewWindowMoving reports movement, so a move in progress is
        // never retargeted from here.
        if (IsViewWindowMoving()) return;
        int minRow = 0;
        int tempRow = 0;
        int topRow = 0;
        bool bFind = false;
        bool bBreak = false;
        // Only stage mode 3 does anything. Mode 13 breaks at once, and any other mode matches no
        // case.
        switch (StageManager.GetInstance().StageMode)
        {
            case 3:
                // Each enabled gather goal scans from the highest row index down and across the
                // columns. It stops at the first hit, which is the highest row holding that
                // target, keeps that row minus 5 clamped at 0, and raises topRow to the largest
                // such value over all goals.
                if (StageManager.GetInstance().IsGatherMud())
                {
                    //get top mud
                    for (int i = row - 1; i >= 0; i--)
                    {
                        // Mud, pao and sand goals test background cells through StageManager. The
                        // other goals test cubes with the predicates above.
                        for (int j = 0; j < colum; j++)
                        {
                            if (StageManager.GetInstance().BackgroundMudAll(i, j))
                            {
                                // Example: a target found first at row 14 gives 14 - 5 = 9, so
                                // rows 9 and above stay in the window. A hit at row 3 gives -2,
                                // which is clamped to 0.
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                // topRow starts at 0 and only grows, so the goal whose target sits
                                // highest on the board sets the final value.
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                // Setting i to -1 and j to 100 ends both loops after the first
                                // hit, provided colum is no larger than 100.
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                // Same scan for pao background cells; its result competes with mud's through
                // topRow.
                if (StageManager.GetInstance().IsGatherPao())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (StageManager.GetInstance().BackgroundFramePaoAll(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                // Chain goals count only cells where IsCubeChainedSingle is true, not every
                // chained cube.
                if (StageManager.GetInstance().IsGatherChain())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeChainedSingle(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherMushroom())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeMushroom(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherFoam())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeFoam(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherFoamFix())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeFoamFix(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherEnemy())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeEnemy(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                // The ball scan is skipped entirely when HaveBallSpot is true, so such a goal
                // leaves topRow unchanged.
                if (StageManager.GetInstance().IsGatherBall())
                {
                    if (!HaveBallSpot())
                    {
                        for (int i = row - 1; i >= 0; i--)
                        {
                            for (int j = 0; j < colum; j++)
                            {
                                if (IsCubeBall(i, j))
                                {
                                    minRow = i;
                                    minRow -= 5;//最小留下5行
                                    if (minRow < 0) minRow = 0;
                                    if (minRow > topRow)
                                    {
                                        topRow = minRow;
                                    }
                                    i = -1;
                                    j = 100;
                                }
                            }
                        }
                    }
                }
                // Likewise, the eggy scan is skipped when StageData reports an eggy pot.
                if (StageManager.GetInstance().IsGatherEggy())
                {
                    if (!StageData.GetInstance().HaveEggyPot())
                    {
                        for (int i = row - 1; i >= 0; i--)
                        {
                            for (int j = 0; j < colum; j++)
                            {
                                if (IsCubeEggy(i, j))
                                {
                                    minRow = i;
                                    minRow -= 5;//最小留下5行
                                    if (minRow < 0) minRow = 0;
                                    if (minRow > topRow)
                                    {
                                        topRow = minRow;
                                    }
                                    i = -1;
                                    j = 100;
                                }
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherPiggy())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubePiggy(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherUFO())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeUFO(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherMusk())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeMusked(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherSpreadIce())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeSpreadIce(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherCandy())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeCandyPot(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherFlower())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeFlower(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherCube6())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCube6(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                if (StageManager.GetInstance().IsGatherTrapped())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (IsCubeTrapped(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }
                // Sand is the last goal checked. Like mud and pao, it reads background data, not
                // cubes.
                if (StageManager.GetInstance().IsGatherSand())
                {
                    for (int i = row - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < colum; j++)
                        {
                            if (StageManager.GetInstance().BackgroundFrameSandAll(i, j))
                            {
                                minRow = i;
                                minRow -= 5;//最小留下5行
                                if (minRow < 0) minRow = 0;
                                if (minRow > topRow)
                                {
                                    topRow = minRow;
                                }
                                i = -1;
                                j = 100;
                            }
                        }
                    }
                }

                // The window only moves toward lower start rows. If no goal found anything, topRow
                // is still 0, so any window above row 0 is sent to 0. Example: start row 12 and
                // topRow 9 lead to MoveViewWindowTo(9).
                if (topRow < _currentWindowStartRow)
                {
                    MoveViewWindowTo(topRow);
                }
                break;
            // Mode 13 is listed but has no effect.
            case 13:
                break;
        }
    }

    /// <summary>
    /// Starts the opening window move only while gameInitFinished is not true, so calls after
    /// initialization do nothing.
    /// </summary>
    public void CheckStartupViewWindowMove()
    {
        if (true != gameInitFinished)
        {
            StartupViewWindowMove();
        }
    }

    //初始消除 window的移动暂时由确定走挪到这里，此时此刻，游戏初始已完成
    public void StartupViewWindowMove()
    {
        // A board of nine rows or fewer fits the window without moving. Initialization is finished
        // here: the pig-duplicate and empty-cube checks run, and a switch check is queued from
        // frame 0.
        if (row <= 9)
        {
            gameInitFinished = true;

            CheckPigDuplicate();
            CheckEmptyCubeAll();
            // The pending flag and zeroed frame index are set together, so the queued check starts
            // counting from the first frame.
            _pendingCheckIfCanSwitch = true;
            _pendingCheckFrameIndex = 0;
            return;
        }

        // Taller boards move the window to the top nine rows. Example: 15 rows give a start row of
        // 6. This branch leaves gameInitFinished unchanged.
        MoveViewWindowTo(row - 9);
    }

    /// <summary>
    /// Resets the window to start row 0. On tall boards the panels are also placed at y 0 first,
    /// then the game panel's position is cached as _orignalPosition.
    /// </summary>
    public void InitViewWindow()
    {
        if (row <= 9)
        {
            _currentWindowStartRow = 0;
        }
        else
        {
            SetViewWindowByY(0.0f);
            _currentWindowStartRow = 0;
        }
        // Read after SetViewWindowByY so the cached value reflects any repositioning just applied.
        _orignalPosition = _gamePanel.transform.localPosition;
    }

    /// <summary>
    /// Records a target start row for the window. The default -1 means the top nine rows, row - 9.
    /// A request equal to the current start row returns without side effects.
    /// </summary>
    public void MoveViewWindowTo(int startIndex = -1)
    {
        if (startIndex == _currentWindowStartRow)
        {
            return;
        }

        // Boards of nine rows or fewer snap to y 0 and start row 0 at once, run CheckDisappearAll
        // and clear the slipping flag, because there is nothing to scroll.
        if (row <= 9)
        {
            SetViewWindowByY(0.0f);
            // Logs the start row as it was before the reset on the next line.
            UnityEngine.Debug.Log("MoveViewWindowTo 1 " + "_currentWindowStartRow=" + _currentWindowStartRow);
            _currentWindowStartRow = 0;
            CheckDisappearAll();
            _viewWindowSlipping = false;
            return;
        }

        // Any negative value is treated like the default and sends the window to row - 9. Example:
        // 20 rows give start row 11.
        if (startIndex < 0)
        {
            _currentWindowStartRow = row - 9;
        }
        else
        {
            // Non-negative values are stored as given, with no upper bound applied here.
            _currentWindowStartRow = startIndex;
        }
        // The panels are not moved here. The target row, the slipping flag and a speed of 100 are
        // recorded for movement to happen later.
        _viewWindowSlipping = true;
        viewWindowSpeed = 100f;

    }

    /// <summary>
    /// Applies a vertical offset to the board panels and keeps their clip regions fixed on screen.
    /// Both branches finish by caching the game panel's position in _orignalPosition.
    /// </summary>
    private void SetViewWindowByY(float yPos)
    {
        // Short boards ignore yPos and leave the panel positions alone. Only the clip centre y of
        // the three panels is set to half of nine tile heights, e.g. 360 for a tileHeight of 80.
        if (row <= 9)
        {
            _gamePanel.clipRange = new Vector4(_gamePanel.clipRange.x, 9 * tileHeight / 2.0f, _gamePanel.clipRange.z, _gamePanel.clipRange.w);
            _backgroundPanel.clipRange = new Vector4(_backgroundPanel.clipRange.x, 9 * tileHeight / 2.0f, _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w);
            _backgroundTilePanel.clipRange = new Vector4(_backgroundTilePanel.clipRange.x, 9 * tileHeight / 2.0f, _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w);
            _orignalPosition = _gamePanel.transform.localPosition;
        }
        else
        {
            // Game and power panels move together so that effects stay aligned with the cubes.
            // Only the game panel's clip range is adjusted for them.
            _gamePanel.transform.localPosition = new Vector3(_gamePanel.transform.localPosition.x, yPos, _gamePanel.transform.localPosition.z);
            _powerPanel.transform.localPosition = new Vector3(_powerPanel.transform.localPosition.x, yPos, _powerPanel.transform.localPosition.z);
            // The clip centre y shifts by -yPos while the panel shifts by yPos, so the visible
            // area stays put on screen. Example: yPos -240 and tileHeight 80 give 240 + 360 = 600.
            _gamePanel.clipRange = new Vector4(_gamePanel.clipRange.x, (-yPos + 9 * tileHeight / 2.0f), _gamePanel.clipRange.z, _gamePanel.clipRange.w);

            // The background and background tile panels receive the same position and clip
            // adjustment, so they scroll in step with the cubes.
            _backgroundPanel.transform.localPosition = new Vector3(_backgroundPanel.transform.localPosition.x, yPos, _backgroundPanel.transform.localPosition.z);
            _backgroundPanel.clipRange = new Vector4(_backgroundPanel.clipRange.x, (-yPos + 9 * tileHeight / 2.0f), _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w);

            _backgroundTilePanel.transform.localPosition = new Vector3(_backgroundTilePanel.transform.localPosition.x, yPos, _backgroundTilePanel.transform.localPosition.z);
            _backgroundTilePanel.clipRange = new Vector4(_backgroundTilePanel.clipRange.x, (-yPos + 9 * tileHeight / 2.0f), _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w);
            // Stores the new game panel position as _orignalPosition.
            _orignalPosition = _gamePanel.transform.localPosition;
        }
    }
}
