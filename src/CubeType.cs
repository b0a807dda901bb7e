/// <summary>
/// Cube type codes that GameCube and the boss bullet compare _type with (StageData's BACKGROUND_*).
/// Inside GameEngine the name CubeType means GameEngine's own nested holder.
/// </summary>
public static class CubeType
{
    // the three enemies
    public const int CUBE_BEARHEAD = 24;
    public const int CUBE_FLOWER = 25;
    public const int CUBE_MUSK_MOVE_FRAME_NORMAL = 26;
    public const int Bug = 27;
    public const int CUBE_TEMPT_BALL = 745;
    public const int CUBE_TEMPT_BALLSPOT = 746;
    public const int CUBE_PIGGYBANK_1 = 747;
    public const int CUBE_PIGGYBANK_2 = 748;
    public const int CUBE_PIGGYBANK_3 = 749;
    public const int CUBE_UFO_1 = 750;
    public const int CUBE_UFO_2 = 751;
    public const int CUBE_WINDMILL_SEC = 759;
    public const int CUBE_EGGY_1 = 760;
    public const int CUBE_EGGY_2 = 761;
    public const int CUBE_EGGY_3 = 762;
    public const int CUBE_EGGYPOT = 764;
    public const int CUBE_ICEL_WINDMILL_SEC = 790;
}
