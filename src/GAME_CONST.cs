/// <summary>
/// Constants of the auto-player's move search (GameEngine.AutoTestScores.cs).
/// </summary>
public static class GAME_CONST
{
    // colour cube types are CUBE_TYPE_NULL+1 .. CUBE_TYPE_MAX
    public const int CUBE_TYPE_NULL = 0;
    public const int CUBE_TYPE_MAX = 7;

    // directions for GameEngine.CheckFrameBorder: the neighbour at column-1, column+1, row+1, row-1
    public const int MOVE_LEFT = 1;
    public const int MOVE_RIGHT = 2;
    public const int MOVE_UP = 3;
    public const int MOVE_DOWN = 4;

    // GameCube.GetPowerType codes: 3x3 bomb, row, column, same colour
    public const int CUBE_POWER_TYPE_BOMB = 1;
    public const int CUBE_POWER_TYPE_H_BAR = 2;
    public const int CUBE_POWER_TYPE_V_BAR = 3;
    public const int CUBE_POWER_TYPE_BALL = 5;

    // grow types are packed one colour per decimal digit
    public const int MAX_GROW_NUM_AT_ONCE = 10;
}
