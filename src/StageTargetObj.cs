using UnityEngine;

/// <summary>
/// Shows the goal panel for the current stage mode; only one mode panel sits on screen, the rest
/// are parked far off-screen.
/// </summary>
public class StageTargetObj : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so GetInstance returns null until this object has started.
    /// </summary>
    static StageTargetObj _instance;

    public GameObject targetScoreObj;
    public UILabel targetScoreLabel;
    public GameObject targetMudObj;
    public UILabel targetMudLabel;
    public GameObject targetGatherObj;
    public UIGrid targetGatherGrid;
    public GameObject targetDiamondObj;
    public UILabel targetDiamondLabel;
    public GameObject targetMushroomObj;
    public UILabel targetMushroomLabel;
    public GameObject targetRescueObj;
    public UILabel targetRescueLabel;
    public GameObject targetEnemyObj;
    public UILabel targetEnemyLabel;
    public GameObject targetFromMudRescueObj;
    public UILabel targetFromMudRescueLabel;
    public GameObject targetColorSeqObj;
    public UILabel targetColorSeqLabel;
    public GameObject targetEggObj;
    public UILabel targetEggLabel;
    public GameObject targetFlowerObj;
    public UILabel targetFlowerLabel;
    public GameObject targetPigObj;
    public UILabel targetPigLabel;
    public GameObject targetBossObj;
    public UILabel targetBossLabel;

    public static StageTargetObj GetInstance()
    {
        return _instance;
    }

    void Start()
    {
        _instance = this;
    }

    void Update()
    {
    }

    /// <summary>
    /// Reads the mode and counts from StageManager each call, so call it after the stage is loaded.
    /// </summary>
    public void UpdateTarget()
    {
        // Every panel is moved away first; without this a panel from the previous stage would stay
        // visible beside the new one.
        HideObjs();
        int mode = StageManager.GetInstance().StageMode;
        // A mode with no case here leaves every panel hidden.
        switch (mode)
        {
            case StageManager.MODE_SCORE:
                targetScoreObj.transform.localPosition = new Vector3(0, 0, 0);
                targetScoreLabel.text = "Get score : " + StageManager.GetInstance().TargetScore;
                // A move count of zero or less adds no moves line, so the label shows only the
                // goal.
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetScoreLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_MUD:
                targetMudObj.transform.localPosition = new Vector3(0, 0, 0);
                targetMudLabel.text = "Clear all this mud";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetMudLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_GATHER:
                targetGatherObj.transform.localPosition = new Vector3(0, 0, 0);
                UISprite sprite1;
                UILabel label1;
                GameObject obj;
                int count = 0;
                // Slots are named gatherItem1 to gatherItem4, and Find throws on a missing child,
                // so the grid must hold all four.
                for (int i = 1; i <= 4; i++)
                {
                    obj = targetGatherGrid.transform.Find("gatherItem" + i).gameObject;
                    sprite1 = (UISprite)obj.transform.Find("gather1").GetComponent(typeof(UISprite));
                    label1 = (UILabel)obj.transform.Find("gatherLabel1").GetComponent(typeof(UILabel));
                    if (StageManager.GetInstance().GatherTargetEnable(i))
                    {
                        obj.SetActive(true);
                        sprite1.spriteName = GameTopBannerView.GetInstance()
                            .GetGatherSprite(StageManager.GetInstance().GetGatherType(i));
                        label1.text = StageManager.GetInstance().GetGatherTarget(i) + "";
                        count ++;
                    }
                    else
                    {
                        obj.SetActive(false);
                    }
                }

                // Each extra visible item shifts the grid 50 units left, from -15 for one item to
                // -165 for four, so the row stays centred. With zero items the grid keeps its last
                // position.
                switch (count)
                {
                    case 1:
                        targetGatherGrid.transform.localPosition = new Vector3(-15,
                            targetGatherGrid.transform.localPosition.y,
                            targetGatherGrid.transform.localPosition.z);
                        break;
                    case 2:
                        targetGatherGrid.transform.localPosition = new Vector3(-65,
                            targetGatherGrid.transform.localPosition.y,
                            targetGatherGrid.transform.localPosition.z);
                        break;
                    case 3:
                        targetGatherGrid.transform.localPosition = new Vector3(-115,
                            targetGatherGrid.transform.localPosition.y,
                            targetGatherGrid.transform.localPosition.z);
                        break;
                    case 4:
                        targetGatherGrid.transform.localPosition = new Vector3(-165,
                            targetGatherGrid.transform.localPosition.y,
                            targetGatherGrid.transform.localPosition.z);
                        break;
                }


                break;
            case StageManager.MODE_DIAMOND:
                targetDiamondObj.transform.localPosition = new Vector3(0, 0, 0);
                targetDiamondLabel.text = "Bring " + StageManager.GetInstance().TargetDiamondNum + " keys to the bottom.";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetDiamondLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_MUSHRROM:
                targetMushroomObj.transform.localPosition = new Vector3(0, 0, 0);
                targetMushroomLabel.text = "Clear all mushrooms";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetMushroomLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_ENEMY:
                targetEnemyObj.transform.localPosition = new Vector3(0, 0, 0);
                targetEnemyLabel.text = "Clear all enemies";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetEnemyLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_EGG:
                targetEggObj.transform.localPosition = new Vector3(0, 0, 0);
                targetEggLabel.text = "Birth your birds";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetEggLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_FLOWER:
                targetFlowerObj.transform.localPosition = new Vector3(0, 0, 0);
                targetFlowerLabel.text = "Grow your flowers";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetFlowerLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_PIG:
                targetPigObj.transform.localPosition = new Vector3(0, 0, 0);
                targetPigLabel.text = "Catch pigs";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetPigLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            // The boss panel has no label text set here; only its position changes.
            case StageManager.MODE_BOSS:
                targetBossObj.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case StageManager.MODE_RESCUE:
                targetRescueObj.transform.localPosition = new Vector3(0, 0, 0);
                targetRescueLabel.text = "Rescue trapped fruits";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetRescueLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            case StageManager.MODE_FROM_MUD_RESCUE:
                targetFromMudRescueObj.transform.localPosition = new Vector3(0, 0, 0);
                targetFromMudRescueLabel.text = "Rescue mud fruits";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetFromMudRescueLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            
            case StageManager.MODE_COLOR_SEQ:
                targetColorSeqObj.transform.localPosition = new Vector3(0, 0, 0);
                targetColorSeqLabel.text = "Fullfill colored fruits.";
                if (StageManager.GetInstance().StageMoves > 0)
                {
                    targetColorSeqLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
                }

                break;
            
        }
    }

    /// <summary>
    /// Panels are hidden by moving them to 10000,10000 rather than deactivating them, so they stay
    /// active while off-screen.
    /// </summary>
    void HideObjs()
    {
        targetScoreObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetMudObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetGatherObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetDiamondObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetMushroomObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetEnemyObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetRescueObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetFromMudRescueObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetColorSeqObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetEggObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetFlowerObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetPigObj.transform.localPosition = new Vector3(10000, 10000, 0);
        targetBossObj.transform.localPosition = new Vector3(10000, 10000, 0);
    }
}
