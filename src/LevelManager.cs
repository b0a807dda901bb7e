/// <summary>
/// String kinds for LangManager.GetLevelString.
/// </summary>
public static class LevelManager
{
    public const int TYPE_LEVEL_NAME = 0;
    public const int TYPE_LEVEL_AWARD = 1;
    public const int TYPE_LEVEL_DESC = 2;
}
