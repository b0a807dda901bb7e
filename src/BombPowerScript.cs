using UnityEngine;

/// <summary>
/// Plays a short bomb flash animation and then destroys itself.
/// </summary>
public class BombPowerScript : MonoBehaviour {
	
	private UISprite _sprite1;
	private UISprite _sprite2;
	private UISprite _ringSPrite;
	
	private int frameIndex;
	private int targetMatrix = 3;
	
	public const int RATE_CONTROL_GAP = 3;
	private int rateControl;

	public int TargetMatrix{
		get{return targetMatrix;}
		set{targetMatrix = value;}
	}

	// Use this for initialization
	void Start () {
	
		_sprite1 = transform.Find("Sprite (powerLight1)").GetComponent(typeof(UISprite)) as UISprite;
		_sprite2 = transform.Find("Sprite (powerLight3)").GetComponent(typeof(UISprite)) as UISprite;
		_sprite1.MakePixelPerfect();
		_sprite2.MakePixelPerfect();
		_sprite1.transform.localScale *= 2;
		_sprite2.transform.localScale *= 2;
		
		_ringSPrite = transform.Find("ring").GetComponent(typeof(UISprite)) as UISprite;
		_ringSPrite.transform.localScale =  new Vector3(20, 20, 1);
		iTween.ScaleTo(_ringSPrite.gameObject, iTween.Hash("scale", new Vector3(240, 240, 1), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
		
		_sprite1.depth = 200;
		_sprite2.depth = 200;
		_ringSPrite.depth = 200;
	}
	
	// Update is called once per frame
	void Update () {
		rateControl++;
		// Advances only every third Update, so six frames take about 18 Updates.
		if(rateControl%RATE_CONTROL_GAP!=1)
		{
			return;
		}
			
		// Destroys itself after frame 5 has been shown.
		if(frameIndex >=6)
		{
			Destroy(gameObject);
			return;
		}
		
		switch(frameIndex)
		{
		case 0:
			_sprite1.spriteName = "dark_clean1_00005";
			_sprite2.spriteName = "dark_clean2_00000";
			break;
		case 1:
			_sprite1.spriteName = "dark_clean1_00006";
			_sprite2.spriteName = "dark_clean2_00000";
			break;
		case 2:
			_sprite1.spriteName = "dark_clean1_00007";
			_sprite2.spriteName = "dark_clean2_00001";
			break;
		case 3:
			_sprite1.spriteName = "dark_clean1_00008";
			_sprite2.spriteName = "dark_clean2_00001";
			break;
		case 4:
			_sprite1.spriteName = "dark_clean1_00009";
			_sprite2.spriteName = "dark_clean2_00002";
			break;
		case 5:
			_sprite1.spriteName = "dark_clean1_00010";
			_sprite2.spriteName = "dark_clean2_00003";
			break;
		}
		
		_sprite1.MakePixelPerfect();
		_sprite2.MakePixelPerfect();
		// Doubled after MakePixelPerfect, which resets the scale to the sprite's own size on each
		// frame change.
		_sprite1.transform.localScale *= 2;
		_sprite2.transform.localScale *= 2;
		
		frameIndex ++;
	}
}
