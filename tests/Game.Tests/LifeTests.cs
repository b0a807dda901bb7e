// Issue 7: LifeManager's rules that the shop's tests don't reach: lives come back only up to the
// maximum, and a full bar banks no waiting time.
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LifeTests
    {
        [Fact]
        public void LivesComeBackUpToTheMaximumAndAFullBarBanksNoTime()
        {
            Play play = new Play();
            // one life, the wait for the next started 200 minutes ago: six would have come back
            PlayerPrefs.SetInt("LivesRecord", 1);
            PlayerPrefs.SetString("LifeWaitTimeRecord", DateTime.Now.AddMinutes(-200).ToString());
            play.Do("frames 40");
            LifeManager lives = LifeManager.GetInstance();
            Assert.Equal(5, lives.CurrentLives);
            lives.UseLife();
            Assert.Equal(4, lives.CurrentLives);
            Assert.Matches("^(29:[0-5][0-9]|30:00)$", lives.GetTimeSinceLastGame());
        }
    }
}
