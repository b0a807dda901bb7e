// Stand-in for NGUI 2.x's widgets: UIWidget, UISprite, UISlicedSprite, UIFilledSprite, UILabel and
// UITexture. Nothing is drawn; each widget keeps its values, and NGUIScreen prints the visible ones.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { Center, Bottom }

    public Color color = Color.white;
    public int depth;
    public Pivot pivot = Pivot.Center;

    public float alpha { get { return color.a; } set { color.a = value; } }

    // tells the panel to rebuild the geometry; there is none here
    public void MarkAsChanged() { }
    // sizes the widget to its art; there is no art here
    public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Filled }

    public string spriteName = "";
    public Type type = Type.Simple;

    [SerializeField] float mFillAmount = 1f;

    // the shown part of a filled sprite, 0 to 1
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite { }

public class UILabel : UIWidget
{
    public enum Effect { None }

    [SerializeField] string mText = "";
    public Effect effectStyle = Effect.None;

    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UITexture : UIWidget
{
    public Material material;

    // NGUI's widget refresh, which the scripts call by hand after a depth change
    public void Update() { }
}
