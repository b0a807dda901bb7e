/// <summary>
/// Frame kinds for GameCubeBackgroundFrame.SetType: the sand layer's codes (StageData.FRAME_SAND_1/2).
/// </summary>
public static class BackgroundConstant
{
    public const int FRAME_SAND1 = 664;
    public const int FRAME_SAND2 = 665;
}
