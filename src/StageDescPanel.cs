using UnityEngine;

public class StageDescPanel : MonoBehaviour
{	
	public	UILabel _stageTargetDescLabel;
	
	static StageDescPanel _instance;
	
	public	UISprite _star1;
	
	public	UISprite _star2;
	
	public	UISprite _star3;
	
	// Use this for initialization
	void Start ()
	{
		_instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public static	StageDescPanel GetInstance ()
	{
		return _instance;
	}
	
	public void	PanelPreload ()
	{
		// Star sprites show cumulatively: 2 stars shows star 1 and star 2.
		int stars = StageManager.StageStars (UserManager.GetInstance ().Stage);
					
		if(stars >= 1)
			_star1.alpha = 1;
		else
			_star1.alpha = 0;
					
		if(stars >= 2)
			_star2.alpha = 1;
		else
			_star2.alpha = 0;
					
		if(stars >= 3)
			_star3.alpha = 1;
		else
			_star3.alpha = 0;
			
		if(StageManager.GetInstance().StageMode == 13)
		{
		}
	}
}
