/// <summary>
/// The bug's cube type (StageData.BACKGROUND_BUG), given to bug cells of the layout.
/// </summary>
public static class BabyBug
{
    public const int BABY_BUG_TYPE_NORMAL = 27;
}
