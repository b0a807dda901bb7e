/// <summary>
/// Power codes returned by GameCube.GetPowerType (the type argument of GameEngine.InvokePowerGemEx),
/// and the gather ids of the two trapped-fruit rescues.
/// </summary>
public static class CubeItemType
{
    public const int BOMB = 1;
    public const int STRAIGHT = 2;          // row
    public const int STRAIGHT_DOWN = 3;     // column
    public const int SAME_COLOR = 5;
    public const int BOMB_5 = 6;

    // StageData.BACKGROUND_BLANK_TRAPPED_FRUIT and BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT
    public const int PIGGYBANK = 22;
    public const int MUD = 23;
}
