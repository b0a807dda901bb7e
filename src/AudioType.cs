/// <summary>
/// Sound channels for MusicManager.PlaySE's third argument.
/// </summary>
public static class AudioType
{
    public const int STAGE_COMPLETE_SOUND = 1;  // the channel GameEngine.ShowVictoryDialogCo plays it on
}
