using UnityEngine;

public class HelpBackButton : MonoBehaviour {

    /// <summary>
    /// Clicking this button does nothing.
    /// </summary>
    void OnClick()
    {
    }
}
