/*
 * Opens the store listing of a related game when the button is clicked, chosen by the index set in
 * the inspector.
 */
using UnityEngine;

public class CrossPromotionDownloadButtonScript : MonoBehaviour {

	public int _cIndex = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();

		// Indexes 1 to 7 each open one listing; any other value only plays the click sound and
		// opens nothing.
		switch (_cIndex){
		case 1:
			Application.OpenURL("market://details?id=com.example.GemQuestHero");	
			break;
		case 2:
			Application.OpenURL("market://details?id=com.example.ToyMania");
			break;
		case 3:
			Application.OpenURL("market://details?id=com.example.FishMania");
			break;
		case 4:
			Application.OpenURL("market://details?id=com.example.CharmHeroes");
			break;
		case 5:
			Application.OpenURL("market://details?id=com.example.YummyCrushMania");
			break;
		case 6:
			Application.OpenURL("market://details?id=com.example.FairyQuest");
			break;
		case 7:
			Application.OpenURL("market://details?id=com.example.ToyCrush");
			break;
		}	
	}
}
