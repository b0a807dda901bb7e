using UnityEngine;

/// <summary>
/// Opens the App Store page of another app; which page depends on the id given to SetAppID.
/// </summary>
public class AdsAppClick : MonoBehaviour
{
    public const int APP_ID_POP_STONE = 1;
    public const int APP_ID_POP_STAR = 2;
    public const int APP_ID_GALACTIC_GEM = 3;
    public const int APP_ID_SUPER_JEWEL_QUEST = 4;
    public const int APP_ID_JEWELSQUEST = 5;
    public const int APP_ID_HEX_MAZE = 6;

    int appid;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetAppID(int id)
    {
        appid = id;
    }

    /// <summary>
    /// An id outside 1 to 6, including the default of 0, opens nothing.
    /// </summary>
    void OnClick()
    {
        switch (appid)
        {
            case APP_ID_POP_STONE:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=POP_STONE_APP_ID");
                break;
            case APP_ID_POP_STAR:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=POP_STAR_APP_ID");
                break;
            case APP_ID_GALACTIC_GEM:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=GALACTIC_GEM_APP_ID");
                break;
            case APP_ID_SUPER_JEWEL_QUEST:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=SUPER_JEWEL_QUEST_APP_ID");
                break;
            case APP_ID_JEWELSQUEST:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=JEWELS_QUEST_APP_ID");
                break;
            case APP_ID_HEX_MAZE:
                Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=HEX_MAZE_APP_ID");
                break;
        }
    }
}
