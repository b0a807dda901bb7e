using UnityEngine;

public class ChapterIcon : MonoBehaviour
{
	UISprite _sprite;

	void Start()
	{
		_sprite = base.GetComponent(typeof(UISprite)) as UISprite;
	}

	void Update()
	{	
		// Integer division, e.g. stage 14 gives (14 + 2) / 8 = 2 and stage 6 gives 1.
		int levelOfCurrentChapter = ((UserManager.GetInstance().Stage + 2) / 8);
		// Needs a sprite named "city<N>" for every reachable chapter number.
		_sprite.spriteName = "city" + levelOfCurrentChapter.ToString();
	}
}
