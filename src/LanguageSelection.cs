/*
 * Fills an NGUI popup list with the names of the loaded language assets, and makes picking an
 * entry switch Localization's current language.
 */
using UnityEngine;

/// <summary>
/// Script used to populate all available languages into the UIPopupList.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		UpdateList();
		mList.eventReceiver = gameObject;
		mList.functionName = "OnLanguageSelection";
	}

	/// <summary>
	/// Update the popup list, re-populating all available languages.
	/// </summary>

	void UpdateList ()
	{
		// With no Localization instance or no languages, the list keeps whatever items it already
		// had.
		if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				// Null entries are skipped, so the list can be shorter than the languages array.
				if (asset != null) mList.items.Add(asset.name);
			}

			mList.selection = Localization.instance.currentLanguage;
		}
	}

	/// <summary>
	/// A selection is dropped when there is no Localization instance.
	/// </summary>
	void OnLanguageSelection (string language) { if (Localization.instance != null) Localization.instance.currentLanguage = language; }
}
