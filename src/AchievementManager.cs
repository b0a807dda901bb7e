/// <summary>
/// String kinds for LangManager.GetAchievementString.
/// </summary>
public static class AchievementManager
{
    public const int TYPE_ACHIEVEMENT_NAME = 0;
    public const int TYPE_ACHIEVEMENT_AWARD = 1;
    public const int TYPE_ACHIEVEMENT_DESC = 2;
}
