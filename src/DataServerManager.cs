/*
 * Lazily created singleton that sends the player's data to the game's server: the user record
 * whenever coins, diamonds or the highest stage change, and each payment.
 */
using UnityEngine;

public class DataServerManager {
    static DataServerManager _instance;

    public static DataServerManager GetInstance() {
        if (_instance == null) {
            _instance = new DataServerManager();
        }
        return _instance;
    }

    public void UploadUserData() {
        UserManager user = UserManager.GetInstance();
        DataServer.Upload("user", "name=" + user.GetUserName() + ";stage=" + user.Stage
            + ";highestStage=" + StageManager.HighestStage + ";coins=" + user.Corns + ";diamonds=" + user.Diamonds);
    }

    public void UploadPaymentData(int dollars) {
        DataServer.Upload("payment", "name=" + UserManager.GetInstance().GetUserName() + ";dollars=" + dollars);
    }
}
