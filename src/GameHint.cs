using UnityEngine;

public class GameHint : MonoBehaviour {

    private static GameHint _instance = null;

    private UISprite _sprite;

    private Quaternion _origRotation;

    private bool display = false;

    private int[] points;

    private float tweenTime = 0.88f;

    private int displayIndex = 1;

    void Start() {
        _instance = this;
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _origRotation = transform.localRotation;

        _sprite.alpha = 0;
        _sprite.depth = 180;
        display = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public static GameHint GetInstance() {
        return _instance;
    }

    public void Show(int[] pointsArray) {
        display = true;
        displayIndex = 1;
        _sprite.alpha = 1;
        points = new int[pointsArray.Length];
        for (int i = 0; i < points.Length; ++i) {
            points[i] = pointsArray[i];
        }

        if (pointsArray.GetLength(0) <= 0) {
            return;
        }

        // The first pair is the start cell; movement begins toward the second pair, which is why
        // displayIndex starts at 1.
        transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0], points[1]);
        TweenToNext();
    }

    public void Hide() {
        display = false;
        _sprite.alpha = 0;
    }

    void TweenToNext() {
        // Hide only clears this flag, so an in-flight tween finishes and then stops here.
        if (!display) {
            return;
        }
        // iTween calls tweenCompleteHandle by name when the move ends, so renaming that method
        // stops the loop.
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", GameEngine.GetInstance().GetCubePosition(points[displayIndex * 2], points[displayIndex * 2 + 1]),
            "time", tweenTime,
            "easetype", iTween.EaseType.linear,
            "islocal", true,
            "onComplete", "tweenCompleteHandle",
            "onCompleteTarget", gameObject));
    }

    void tweenCompleteHandle() {
        if (!display) {
            return;
        }
        ++displayIndex;
        // Each cell is stored as two ints, so a move to cell n reads entries 2n and 2n+1. With 8
        // entries (4 cells), index 3 is the last cell; the fourth completion makes 10 > 8,
        // snapping back to cell 0 and tweening to cell 1.
        if ((displayIndex * 2) + 2 > points.Length) {
            displayIndex = 1;
            transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0], points[1]);
        }
        TweenToNext();
    }

}
