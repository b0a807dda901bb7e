// Job: the start shows the splash screen.
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Forty frames after a fresh start the splash must be current, which UIManager reports as view
    /// 13, with its Play sprite listed.
    /// </summary>
    public class SplashTests
    {
        [Fact]
        public void StartShowsTheSplashScreen()
        {
            Play play = new Play().Do("frames 40");
            Assert.Equal(13, UIManager.GetInstance().CurrentView());
            Assert.Contains("sprite UI2DRoot/Camera/SplashView/Play", play.Screen());
        }
    }
}
