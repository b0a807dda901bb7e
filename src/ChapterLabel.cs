using UnityEngine;

public class ChapterLabel : MonoBehaviour
{
	UILabel _label;
	
	void Start()
	{
		_label = base.GetComponent(typeof(UILabel)) as UILabel;
	}

	void Update()
	{	
		// Same chapter formula as ChapterIcon, so both must change together.
		int levelOfCurrentChapter = ((UserManager.GetInstance().Stage + 2) / 8);
		_label.text = "Chapter " + levelOfCurrentChapter.ToString() + "\nComplete!";
	}
}
