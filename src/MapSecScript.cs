using UnityEngine;

public class MapSecScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Refreshes which stages are visible when the touch is released, not when it is pressed.
    /// </summary>
    void OnPress(bool press)
    {
        if(!press)
        {
            MapPanel.GetInstance().UpdateStageVisibility();
        }
        
    }
}
