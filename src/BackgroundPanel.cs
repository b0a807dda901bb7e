/*
 * The backgrounds behind the views: one for the map, one for the game and one for the other
 * screens (splash, chapters, stage vector). UIManager asks for the one of the view it opens; the
 * other two are hidden. A scene may have no background panel, so callers check GetInstance for
 * null.
 */
using UnityEngine;

public class BackgroundPanel : MonoBehaviour {
    static BackgroundPanel _instance;

    public GameObject mapBg;
    public GameObject gameBg;
    public GameObject mainBg;

    void Awake () {
        _instance = this;
    }

    public static BackgroundPanel GetInstance () {
        return _instance;
    }

    public void ShowMapBg () {
        Show(mapBg);
    }

    public void ShowGameBg () {
        Show(gameBg);
    }

    public void ShowMainBg () {
        Show(mainBg);
    }

    void Show (GameObject bg) {
        mapBg.SetActive(bg == mapBg);
        gameBg.SetActive(bg == gameBg);
        mainBg.SetActive(bg == mainBg);
    }
}
