/// <summary>
/// Directions of a swap for GameEngine.CheckFrameBorder and GameCube.ShowHintSniff, named like
/// TouchState: UP is the neighbour at column-1, DOWN column+1, RIGHT row+1, LEFT row-1.
/// </summary>
public static class MoveSwitch
{
    public const int MS_UP = 1;
    public const int MS_DOWN = 2;
    public const int MS_RIGHT = 3;
    public const int MS_LEFT = 4;
}
