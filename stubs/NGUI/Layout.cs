// Stand-in for NGUI 2.x's layout components: UIRoot (scales the UI so manualHeight pixels span two
// world units), UIPanel (clipRange), UIGrid (Reposition) and UIDraggablePanel.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    void Start() { Update(); }

    void Update()
    {
        float size = 2f / manualHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}

public class UIPanel : MonoBehaviour
{
    // center x, y and size x, y of the clipped area
    public Vector4 clipRange;
}

public class UIGrid : MonoBehaviour
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    // lays the active children out in cells, left to right and top to bottom
    public void Reposition()
    {
        int x = 0, y = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

public class UIDraggablePanel : MonoBehaviour { }
