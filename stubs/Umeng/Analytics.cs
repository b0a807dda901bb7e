/*
 * Stands in for the Umeng analytics SDK (Umeng.Analytics and Umeng.GA): there is no analytics
 * server here, so each call writes its event to the log instead of sending it.
 */
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("Umeng start: app key " + appKey + ", channel " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Debug.Log("Umeng log enabled: " + value);
        }
    }

    public class GA : Analytics
    {
        public enum PaySource
        {
            AppStore = 1
        }

        public enum BonusSource
        {
            Source3 = 3
        }

        public static void StartLevel(string level)
        {
            Debug.Log("Umeng start level: " + level);
        }

        public static void FinishLevel(string level)
        {
            Debug.Log("Umeng finish level: " + level);
        }

        public static void FailLevel(string level)
        {
            Debug.Log("Umeng fail level: " + level);
        }

        public static void Pay(double cash, PaySource source, double coin)
        {
            Debug.Log("Umeng pay: " + cash + " from " + source + " for " + coin + " coins");
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Debug.Log("Umeng bonus: " + coin + " coins from " + source);
        }

        public static void Use(string item, int amount, double price)
        {
            Debug.Log("Umeng use: " + amount + " x " + item + " at " + price);
        }
    }
}
