/*
 * Lazily created singleton that is the game's bridge to the in-app store. A buy or a restore marks
 * a purchase as running and hands the product to the store. The store answers later by sending
 * the result to the object "GameEngine"'s PurchaseCorns: the product id ("cashPack1".."cashPack6",
 * "limitPack") when paid, "FAIL" or "RESTORE-F" otherwise. PurchaseCorns grants the goods or shows
 * the failure, and clears Purchasing.
 */
using UnityEngine;

public class IAPConnection {
    static IAPConnection _instance;

    public bool Purchasing { get; set; }

    public static IAPConnection GetInstance() {
        if (_instance == null) {
            _instance = new IAPConnection();
        }
        return _instance;
    }

    /// <summary>
    /// Asks the store again for orders paid but not yet delivered, e.g. when the game was closed
    /// before the answer came.
    /// </summary>
    public void CheckUnfinishedOrders() {
        NativeStore.CheckUnfinishedOrders();
    }

    public void BuyDiamondPackage1() {
        Buy("cashPack1");
    }

    public void BuyDiamondPackage2() {
        Buy("cashPack2");
    }

    public void BuyDiamondPackage3() {
        Buy("cashPack3");
    }

    public void BuyDiamondPackage4() {
        Buy("cashPack4");
    }

    public void BuyDiamondPackage5() {
        Buy("cashPack5");
    }

    public void BuyDiamondPackage6() {
        Buy("cashPack6");
    }

    public void BuyLimitPackage() {
        Buy("limitPack");
    }

    public void RestorePurchases() {
        Purchasing = true;
        NativeStore.Restore();
    }

    void Buy(string productId) {
        Purchasing = true;
        NativeStore.Buy(productId);
    }
}
