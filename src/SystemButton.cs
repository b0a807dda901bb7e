using UnityEngine;

public class SystemButton : MonoBehaviour
{
    /// <summary>
    /// Pausing is refused once the game is pending its end.
    /// </summary>
    void OnClick()
    {
        if (GameEngine.GetInstance().GamePendingEnd())
        {
            return;
        }

        PauseWindow.GetInstance().Show();
        GameEngine.GetInstance().GamePause();
    }
}
