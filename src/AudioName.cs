/// <summary>
/// Sound ids for MusicManager.PlayBGM / PlaySE.
/// </summary>
public static class AudioName
{
    public const int MENU_BGM = 3;              // the map music GameDestroy starts
    public const int STAGE_COMPLETE_SOUND = 9;  // the victory sound of GameEngine.ShowVictoryDialogCo
}
