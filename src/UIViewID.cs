/// <summary>
/// View ids for UIManager.ShowView / CurrentView (UIManager.VIEW_*).
/// </summary>
public static class UIViewID
{
    public const int MainView = 1;
    public const int GameView = 2;
    public const int ScoreView = 9;     // VIEW_GLOBAL_SCORES
}
