using UnityEngine;

/// <summary>
/// Rewrites the label from the live score every frame.
/// </summary>
public class GameScore : MonoBehaviour
{
    private UILabel _label;
	// Use this for initialization
	void Start ()
	{
	    _label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
        _label.text = "" + GameView.GetInstance().Score;
	}



    
}
