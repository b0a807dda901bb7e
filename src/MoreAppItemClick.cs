using UnityEngine;

public class MoreAppItemClick : MonoBehaviour
{
	public string appId;

	void Start()
	{
	}

	void Update()
	{	
	}
	
	void OnClick()
	{
		// An empty appId opens nothing.
		if (appId.Equals(string.Empty)) {
			return;
		}
		// Opens the iOS App Store page for appId.
		Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=" + appId);
	}
}
