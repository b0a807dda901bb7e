/// <summary>
/// Stage modes as the board generator names them; the value is StageManager.STAGE_MODE_DIAMOND.
/// </summary>
public static class BackgroundGenerator
{
    public const int MODE_STAGE_GATHER_DIAMOND = 4;
}
