/*
 * Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) backed by
 * Game Center. Sign-in is not rebuilt: the local user is never signed in, every call is written
 * to the log and every callback answers false.
 */
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        static ILocalUser _localUser = new LocalUser();

        public static ILocalUser localUser
        {
            get { return _localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social.ReportProgress " + achievementID + " " + progress + ": not signed in");
            callback(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social.ReportScore " + board + " " + score + ": not signed in");
            callback(false);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social.ShowAchievementsUI: not signed in");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social.ShowLeaderboardUI: not signed in");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface IScore
    {
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser : ILocalUser
    {
        /// <summary>
        /// Unlike Unity, which signs the user in through Game Center, this stub never signs in:
        /// Authenticate only logs and calls back false, and authenticated is always false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Social.localUser.Authenticate: not signed in");
            callback(false);
        }

        public bool authenticated
        {
            get { return false; }
        }
    }

    public class Score : IScore
    {
        public string userID { get; }
        public string formattedValue { get; }
    }
}
