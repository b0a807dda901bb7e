using UnityEngine;

/// <summary>
/// Empty behaviour; it adds no logic to its object.
/// </summary>
public class GameBackgroundColor : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }
}
