using UnityEngine;

public class CharacterChooseButton : MonoBehaviour
{

    /// <summary>
    /// Clicking this button does nothing.
    /// </summary>
    void OnClick()
    {
    }
}
