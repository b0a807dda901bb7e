/// <summary>
/// Drag directions passed to GameEngine.NotifyCubeDragged: the codes of GameCube.CheckDirection and of
/// the auto-player. NotifyCubeDragged moves UP to column-1, DOWN to column+1, LEFT to row-1 and
/// RIGHT to row+1. Row 0 is the bottom of the board, so a finger moving up (1) goes to row+1, down (2)
/// to row-1, left (3) to column-1 and right (4) to column+1; the names are the board's, not the screen's.
/// </summary>
public static class TouchState
{
    public const int TOUCH_DIRECTION_NONE = 0;
    public const int TOUCH_DIRECTION_RIGHT = 1;
    public const int TOUCH_DIRECTION_LEFT = 2;
    public const int TOUCH_DIRECTION_UP = 3;
    public const int TOUCH_DIRECTION_DOWN = 4;
}
