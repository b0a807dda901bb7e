/// <summary>
/// Heroes of the string tables: LangManager.GetHeroString reads the hero strings in blocks of
/// GetHeroCount() entries (names, awards, descriptions).
/// </summary>
public class HeroManager
{
    private static HeroManager _instance;

    public const int TYPE_HERO_NAME = 0;
    public const int TYPE_HERO_AWARD = 1;
    public const int TYPE_HERO_DESC = 2;

    public static HeroManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new HeroManager();
        }
        return _instance;
    }

    // heroStr holds one hero per block
    public int GetHeroCount()
    {
        return 1;
    }
}
