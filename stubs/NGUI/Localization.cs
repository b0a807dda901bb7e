// Stand-in for NGUI 2.x's Localization: the scene's language holder, its language assets and the
// current language, which is kept in PlayerPrefs "Language" as NGUI does.
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization mInst;

    public TextAsset[] languages;

    string mLanguage;

    public static Localization instance
    {
        get
        {
            if (mInst == null) mInst = FindObjectOfType<Localization>();
            return mInst;
        }
    }

    // the saved language, else the first asset's
    public string currentLanguage
    {
        get
        {
            if (string.IsNullOrEmpty(mLanguage)) mLanguage = PlayerPrefs.GetString("Language");
            if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 0 && languages[0] != null)
                mLanguage = languages[0].name;
            return mLanguage;
        }
        set
        {
            mLanguage = value;
            PlayerPrefs.SetString("Language", value);
        }
    }
}
