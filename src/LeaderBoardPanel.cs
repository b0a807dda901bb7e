using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class LeaderBoardPanel : MonoBehaviour
{
    public GameObject ScoreItemPrefab;

    static LeaderBoardPanel _instance;
    UIGrid _grid;
    UIPanel _loadingPanel;
    UIDraggablePanel _dragPanel;
    public LeaderBoardPanel()
    {
    }

    void Start()
    {
        _instance = this;
        _grid = (UIGrid) transform.Find("grid").GetComponent(typeof(UIGrid));
        _loadingPanel = (UIPanel) transform.parent.Find("Loading-Panel").GetComponent(typeof(UIPanel));
        _dragPanel = (UIDraggablePanel) transform.GetComponent(typeof(UIDraggablePanel));
    }

    void Update()
    {
    }

    public static LeaderBoardPanel GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Adds one row per score under the grid. Existing rows are not removed, so call ClearScores
    /// first.
    /// </summary>
    public void ShowScores(IScore[] scores)
    {
        Debug.Log("ShowScores  enter   scores count=");
        GameObject obj;
        UILabel label1, label2;
        Score s;
        foreach (IScore score in scores)
        {
            // The cast throws if an IScore is not the Score implementation from
            // UnityEngine.SocialPlatforms.Impl.
            s = (Score) score;
            obj = Instantiate(ScoreItemPrefab);
            obj.transform.parent = _grid.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            label1 = (UILabel) obj.transform.Find("ID-Label").GetComponent(typeof(UILabel));
            label2 = (UILabel) obj.transform.Find("Score-Label").GetComponent(typeof(UILabel));
            label1.text = s.userID;
            label2.text = s.formattedValue;
        }

        _grid.Reposition();
        // Hides the loading panel by scaling it to zero after the rows are laid out.
        _loadingPanel.transform.localScale = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the loop over a fixed child count stays
    /// valid.
    /// </summary>
    public void ClearScores()
    {
        GameObject obj;
        int childCount = _grid.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            obj = (GameObject) _grid.transform.GetChild(i).gameObject;
            Destroy(obj);
        }
        // Shows the loading panel again until the next ShowScores call.
        _loadingPanel.transform.localScale = new Vector3(1, 1, 1);
    }
}
