using UnityEngine;

/// <summary>
/// Rewrites the stage-goal banner every frame from the current StageManager state, so changes to
/// targets or move limits show up at once.
/// </summary>
public class StageTargetBannerText : MonoBehaviour {
	// Use this for initialization
    private UILabel _label;
	/// <summary>
	/// The UILabel must sit on the same GameObject; Update uses _label without a null check.
	/// </summary>
	void Start () {
        _label = this.GetComponent(typeof(UILabel)) as UILabel;
    }
	
	// Update is called once per frame
	void Update () {
        int type = StageManager.GetInstance().StageMode;
        // Each goal text gets a second line with the move limit only when StageMoves is above
        // zero; zero or less shows no limit.
        switch (type)
        {
            case 1:
                {
                    _label.text = "Reach " + StageManager.GetInstance().TargetScore + " score.";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 2:
                {
                    _label.text = "Clear all the mud";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 3:
                {
                    _label.text = "Gather required fruits";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 4:
                {
                    // Only this mode and mode 1 put a target number in the text; the other modes
                    // show a fixed sentence.
                    _label.text = "Collet " + StageManager.GetInstance().TargetDiamondNum + " MagicBeans";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 5:
                {
                    _label.text = "Clear all mushrooms";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 7:
                {
                    _label.text = "Clear all monsters";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 10:
                {
                    _label.text = "Collect birds";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 11:
                {
                    _label.text = "Collect flowers";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 6:
                {
                    _label.text = "Rescue trapped fruits";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 8:
                {
                    _label.text = "Rescue muddy fruits";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            case 9:
                {
                    _label.text = "Fullfill colored fruits!";
                    if (StageManager.GetInstance().StageMoves > 0)
                    {
                        _label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines";
                    }
                }
                break;
            // An unknown mode leaves whatever text the label already had.
            default:
                {
                }
                break;
        }
    }
}
