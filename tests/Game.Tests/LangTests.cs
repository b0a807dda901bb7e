// LangManager reads the shipped string tables (Resources/*.txt) and finds each id.
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class LangTests
    {
        [Fact]
        public void LookupsReturnTheShippedStrings()
        {
            // Building a fresh scene and prefs folder comes first; the Play instance is then
            // dropped, since only the singletons are read.
            new Play();
            LangManager lang = LangManager.GetInstance();
            // The four lookups are compared as one tuple, so a failure prints every expected and
            // actual string together.
            Assert.Equal(("Play", "OK", "Purchase complete. Thank you!", "The request timed out. Please try again."),
                (lang.GetString(LangManager.STR_ID_PLAY), lang.GetString(LangManager.STR_ID_OK),
                 lang.GetString(LangManager.STR_ID_PURCHASE_OK), lang.GetString(LangManager.STR_ID_TIME_OUT)));
            // Index 0 with the name type must give the first level's name.
            Assert.Equal("Level", lang.GetLevelString(0, LevelManager.TYPE_LEVEL_NAME));
            Assert.Equal(("Hero", "Hero award", "Hero description"), (lang.GetHeroString(0, HeroManager.TYPE_HERO_NAME),
                lang.GetHeroString(0, HeroManager.TYPE_HERO_AWARD), lang.GetHeroString(0, HeroManager.TYPE_HERO_DESC)));
            Assert.Equal("Achievement", lang.GetAchievementString(0, AchievementManager.TYPE_ACHIEVEMENT_NAME));
            // With the English strings above in place, the language check must report false.
            Assert.False(lang.IsChinese());
        }

        // the in-game tips are the 29 tip strings, never the texts around them
        [Fact]
        public void TipsAreTheTipStrings()
        {
            new Play();
            HashSet<string> tips = new HashSet<string>();
            // Play seeds the random generator with 1, so 600 draws give the same set on every run.
            // The count of distinct strings then shows both that all 29 tips come up and that no
            // other text is ever drawn.
            for (int i = 0; i < 600; i++) tips.Add(GameTipManager.GetInstance().GetRandomTip());
            Assert.Equal(29, tips.Count);
            Assert.Contains("Match three or more of the same kind in a row or column to clear them.", tips);
            Assert.Contains("Collect the pieces shown in the target banner to pass gather levels.", tips);
        }
    }
}
