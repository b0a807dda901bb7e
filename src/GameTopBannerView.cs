using UnityEngine;

/// <summary>
/// Top banner of the match screen. It shows either the four collect targets or the boss panel,
/// depending on StageManager.StageMode, plus the three-star score bar and the moves counter. A
/// single instance is reachable through GetInstance.
/// </summary>
public class GameTopBannerView : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	private static GameTopBannerView _instance;
	
	private float origShowPosY;
	private float origFillSpriteScaleX;
	private float origMovesObjScaleX;
	
	public GameObject gatherStarPrefab;
	public GameObject targetMovesObj;
	public GameObject starsObj;
	
	public UISprite _girlSprite;
	
	public GameObject targetGatherObj;
	
	public GameObject _gatherItem1;
	public GameObject _gatherItem2;
	public GameObject _gatherItem3;
	public GameObject _gatherItem4;

	public UISprite _gatherFruit1;
	public UISprite _gatherFruit2;
	public UISprite _gatherFruit3;
	public UISprite _gatherFruit4;
	public UILabel _gatherNumLabel1;
	public UILabel _gatherNumLabel2;
	public UILabel _gatherNumLabel3;
	public UILabel _gatherNumLabel4;
	public UISprite _gatherOK1;
	public UISprite _gatherOK2;
	public UISprite _gatherOK3;
	public UISprite _gatherOK4;
	public GameObject targetBossObj;
	public UILabel _bossLifePercentLabel;
	public UILabel _bossLifeAmtLabel;
	public UIFilledSprite _bossLifeSlider;
	public UISprite _bossCubeType1;
	public UISprite _bossCubeType2;
	public UISprite _bossCubeType3;
	public UISprite _bossCubeTypeBg1;
	public UISprite _bossCubeTypeBg2;
	public UISprite _bossCubeTypeBg3;
	public GameObject bossCubeTargetAnchor;
	public GameObject bossHittedEffectPrefab;
	
	public UIFilledSprite _star1;
	public UIFilledSprite _star2;
	public UIFilledSprite _star3;
	public UIFilledSprite _starFillBar;
	
	public GameObject _movesObj;
	public UILabel _movesLabel;
	
	public GameObject _starsobj;
	
	GameObject gatherGridObj;
	Vector3 gatherGridOrigPos;
	
	/// <summary>
	/// Where each star sits along the fill bar, as a fraction of its length. They must rise to 1
	/// because UpdateStars weights each star's fill by the gap to the previous one.
	/// </summary>
	public const float STAR1_POS_PERCENT = 0.559f;
	public const float STAR2_POS_PERCENT = 0.818f;
	public const float STAR3_POS_PERCENT = 1f;
	
	
	/// <summary>
	/// SHOW_POS_Y is overwritten on every ShowWindow, so the value set here only seeds
	/// origShowPosY.
	/// </summary>
	private float HIDE_POS_Y = 150f;
	private float SHOW_POS_Y = -110f;
	
	public float tweenTime = 0.6f;
		
	
	/// <summary>
	/// Per-frame shrink factor that Update applies to a collect icon after ShowGatherEffect has
	/// enlarged it to GATHER_SCALE_MAX times the 60 base size.
	/// </summary>
	private float GATHER_SCALE=0.98f;
	private float GATHER_SCALE_MAX=1.2f;
	
	private void Start()
	{
		_instance = this;
		
		gatherGridObj = targetGatherObj.transform.Find("gathergrid").gameObject;
		// Only x is forced to 0. The y stays where it is and is then tweened between HIDE_POS_Y
		// and SHOW_POS_Y.
		transform.localPosition = new Vector3 (0, transform.localPosition.y, transform.localPosition.z);

		gatherGridOrigPos = gatherGridObj.transform.localPosition;
		
		_gatherItem1 = gatherGridObj.transform.Find("gatherItem1").gameObject;
		_gatherFruit1 = _gatherItem1.transform.Find("gather1").GetComponent(typeof(UISprite)) as UISprite;
		_gatherNumLabel1 = _gatherItem1.transform.Find("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel;
		_gatherOK1 = _gatherItem1.transform.Find("gatherOK1").GetComponent(typeof(UISprite)) as UISprite;
		
		_gatherItem2 = gatherGridObj.transform.Find("gatherItem2").gameObject;
		_gatherFruit2 = _gatherItem2.transform.Find("gather2").GetComponent(typeof(UISprite)) as UISprite;
		_gatherNumLabel2 = _gatherItem2.transform.Find("gatherLabel2").GetComponent(typeof(UILabel)) as UILabel;
		_gatherOK2 = _gatherItem2.transform.Find("gatherOK2").GetComponent(typeof(UISprite)) as UISprite;
		
		_gatherItem3 = gatherGridObj.transform.Find("gatherItem3").gameObject;
		_gatherFruit3 = _gatherItem3.transform.Find("gather3").GetComponent(typeof(UISprite)) as UISprite;
		_gatherNumLabel3 = _gatherItem3.transform.Find("gatherLabel3").GetComponent(typeof(UILabel)) as UILabel;
		_gatherOK3 = _gatherItem3.transform.Find("gatherOK3").GetComponent(typeof(UISprite)) as UISprite;
		
		_gatherItem4 = gatherGridObj.transform.Find("gatherItem4").gameObject;
		_gatherFruit4 = _gatherItem4.transform.Find("gather4").GetComponent(typeof(UISprite)) as UISprite;
		_gatherNumLabel4 = _gatherItem4.transform.Find("gatherLabel4").GetComponent(typeof(UILabel)) as UILabel;
		_gatherOK4 = _gatherItem4.transform.Find("gatherOK4").GetComponent(typeof(UISprite)) as UISprite;
		
		// This must be captured before any ShowWindow runs, because ShowWindow rewrites SHOW_POS_Y
		// each time and needs the untouched base.
		origShowPosY = SHOW_POS_Y;
		origFillSpriteScaleX = _starFillBar.transform.localScale.x;
		origMovesObjScaleX = _movesObj.transform.localScale.x;
	}
	
	/// <summary>
	/// Eases each enabled collect icon back to its resting scale of 60. The shrink is per frame
	/// rather than per second, so the pulse takes longer at lower frame rates. From 72 it takes
	/// about nine frames (72 × 0.98^9 ≈ 60.04), then one more frame multiplies it below 60 and it
	/// is clamped to exactly 60.
	/// </summary>
	private void Update()
	{
		if (StageManager.GetInstance().GatherTargetEnable(1))
		{
			if (_gatherFruit1.transform.localScale.x > 60f)
			{
				_gatherFruit1.transform.localScale = new Vector3(_gatherFruit1.transform.localScale.x * GATHER_SCALE, _gatherFruit1.transform.localScale.y * GATHER_SCALE, _gatherFruit1.transform.localScale.z);
				if (_gatherFruit1.transform.localScale.x < 60f)
				{
					// Without this clamp, the multiply would leave the icon slightly smaller than
					// 60, and it would never grow back.
					_gatherFruit1.transform.localScale = new Vector3(60f,60f, _gatherFruit1.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(2))
		{
			if (_gatherFruit2.transform.localScale.x > 60f)
			{
				_gatherFruit2.transform.localScale = new Vector3(_gatherFruit2.transform.localScale.x * GATHER_SCALE, _gatherFruit2.transform.localScale.y * GATHER_SCALE, _gatherFruit2.transform.localScale.z);
				if (_gatherFruit2.transform.localScale.x < 60f)
				{
					_gatherFruit2.transform.localScale = new Vector3(60f,60f, _gatherFruit2.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(3))
		{
			if (_gatherFruit3.transform.localScale.x > 60f)
			{
				_gatherFruit3.transform.localScale = new Vector3(_gatherFruit3.transform.localScale.x * GATHER_SCALE, _gatherFruit3.transform.localScale.y * GATHER_SCALE, _gatherFruit3.transform.localScale.z);
				if (_gatherFruit3.transform.localScale.x < 60f)
				{
					_gatherFruit3.transform.localScale = new Vector3(60f,60f, _gatherFruit3.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(4))
		{
			if (_gatherFruit4.transform.localScale.x > 60f)
			{
				_gatherFruit4.transform.localScale = new Vector3(_gatherFruit4.transform.localScale.x * GATHER_SCALE, _gatherFruit4.transform.localScale.y * GATHER_SCALE, _gatherFruit4.transform.localScale.z);
				if (_gatherFruit4.transform.localScale.x < 60f)
				{
					_gatherFruit4.transform.localScale = new Vector3(60f,60f, _gatherFruit4.transform.localScale.z);
				}
			}
		}
	}
	
	public void ShowBossHitEffect()
	{
		GameObject gatherStar = (GameObject)Instantiate(bossHittedEffectPrefab);
		gatherStar.transform.parent = bossCubeTargetAnchor.transform.parent;
		gatherStar.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// Unity's integer Random.Range excludes the upper bound, so the jitter is -5 to 4 units.
		// The z offset of -30 places the effect in front of the anchor.
		gatherStar.transform.localPosition = new Vector3(bossCubeTargetAnchor.transform.localPosition.x + UnityEngine.Random.Range(-5, 5), bossCubeTargetAnchor.transform.localPosition.y + UnityEngine.Random.Range(-5, 5), bossCubeTargetAnchor.transform.localPosition.z - 30f);
	}
	
	public static GameTopBannerView GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Counts each star that is full on its own. It does not require the stars to have filled in
	/// order.
	/// </summary>
	public int GetStageStars()
	{
		int stars = 0;
		if (_star1.fillAmount >= 1f)
		{
			stars++;
		}
		if (_star2.fillAmount >=1f)
		{
			stars++;
		}
		if (_star3.fillAmount >=1f)
		{
			stars++;
		}
		return stars;
	}
	
	/// <summary>
	/// The bottom banner is hidden in the same call, so the two banners always leave together.
	/// </summary>
	public void HideWindow()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3 (transform.localPosition.x, HIDE_POS_Y, transform.localPosition.z), "time", tweenTime, "islocal", true,"onComplete", "OnWindowHideComplete", "onCompleteTarget", gameObject));
		
		GameBottomBannerView.GetInstance().HideWindow();
	}
	
	private void OnWindowHideComplete()
	{
	}
	
	/// <summary>
	/// Only ever raises alpha to 1. The stars are hidden again only by the reset in ShowWindow.
	/// </summary>
	public void UpdateStarVisibility()
	{
		if (_star1.fillAmount >= 1f)
		{
			_star1.alpha = 1f;
		}
		if (_star2.fillAmount >= 1f)
		{
			_star2.alpha = 1f;
		}
		if (_star3.fillAmount >= 1f)
		{
			_star3.alpha = 1f;
		}
	}
	
	public void ShowWindow()
	{
		GameBottomBannerView.GetInstance().ShowWindow();
		
		// A negative move count hides the counter by scaling it to zero rather than deactivating
		// it.
		if (StageManager.GetInstance().StageMoves < 0)
		{
			targetMovesObj.transform.localScale = new Vector3(0f, 0f, 0f);
		}
		else
		{
			targetMovesObj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		// Every show starts the stars and bar empty. This is also needed for the unlock effect in
		// UpdateStars, which fires only when a star goes from below 1 to 1.
		_star1.fillAmount = 0f;
		_star2.fillAmount = 0f;
		_star3.fillAmount = 0f;
		_star1.alpha  = 0f;
		_star2.alpha  = 0f;
		_star3.alpha  = 0f;
		_starFillBar.fillAmount = 0f;
		
		float ratio = 1f;
		// Recomputed from origShowPosY every time, so the ad offset below is not applied twice.
		// Example: with a UI height of 1136, the position is -110 + (1136 - 960) / 2 = -22, or -64
		// when an ad is shown.
		SHOW_POS_Y = origShowPosY + (Screen.height * MyUIRoot.GetInstance().UICameraSize() - 960f)/2f;
		// Horizontal stretch relative to a 640-wide layout. For example, a UI width of 750 gives a
		// ratio of about 1.17, applied to the fill bar and the moves box.
		ratio = ((float)Screen.width) * MyUIRoot.GetInstance().UICameraSize()/ 640f;
		
		_starFillBar.transform.localScale = new Vector3(origFillSpriteScaleX * ratio, _starFillBar.transform.localScale.y, _starFillBar.transform.localScale.z);
		_movesObj.transform.localScale = new Vector3(origMovesObjScaleX * ratio, _movesObj.transform.localScale.y, _movesObj.transform.localScale.z);
		
		if (AdBannerManager.WillDisplayAD())
		{
			SHOW_POS_Y = SHOW_POS_Y - 42f;
		}
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3 (transform.localPosition.x, SHOW_POS_Y, transform.localPosition.z), "time", tweenTime, "islocal", true,"onComplete", "OnWindowShowComplete", "onCompleteTarget", gameObject));
	
		// A score of 0 or less is taken to mean the stage has not started yet, so the target
		// banner appears only then.
		if (GameView.GetInstance().Score <= 0)
			MessageWindow.GetInstance().ShowStageTargetBanner();
		int stageMode = StageManager.GetInstance().StageMode;
		switch(stageMode)
		{
		case 3://Regular gather type levels
			_girlSprite.alpha = 1f;
			targetGatherObj.SetActive(true);
			targetBossObj.SetActive(false);
			// The four item slots are switched on or off, not re-laid out, so a disabled target
			// leaves its slot empty.
			int gatherNum = 0;
			if (StageManager.GetInstance().GatherTargetEnable(1))
			{
				gatherNum++;
			}
			if (StageManager.GetInstance().GatherTargetEnable(2))
			{
				gatherNum++;
			}
			if (StageManager.GetInstance().GatherTargetEnable(3))
			{
				gatherNum++;
			}
			if (StageManager.GetInstance().GatherTargetEnable(4))
			{
				gatherNum++;
			}
			_gatherItem1.active = StageManager.GetInstance().GatherTargetEnable(1);
			_gatherItem2.active = StageManager.GetInstance().GatherTargetEnable(2);
			_gatherItem3.active = StageManager.GetInstance().GatherTargetEnable(3);
			_gatherItem4.active = StageManager.GetInstance().GatherTargetEnable(4);
			break;
		case 13://Boss level type
			targetGatherObj.SetActive(false);
			targetBossObj.SetActive(true);
			_girlSprite.alpha = 0f;
			if (StageManager.GetInstance().BossCubeEnable(1))
			{
				_bossCubeType1.alpha = 1f;
				// Each boss cube sprite name is "Cube" followed by the type number. A matching
				// sprite must exist in the atlas.
				_bossCubeType1.spriteName = "Cube" + StageManager.GetInstance().GetBossCubeType(1);
				_bossCubeTypeBg1.alpha = 1f;
			}
			else
			{
				_bossCubeType1.alpha = 0f;
				_bossCubeTypeBg1.alpha = 0f;
			}
			if (StageManager.GetInstance().BossCubeEnable(2))
			{
				_bossCubeType2.alpha = 1f;
				_bossCubeType2.spriteName = "Cube" + StageManager.GetInstance().GetBossCubeType(2);
				_bossCubeTypeBg2.alpha = 1f;
			}
			else
			{
				_bossCubeType2.alpha = 0f;
				_bossCubeTypeBg2.alpha = 0f;
			}
			if (StageManager.GetInstance().BossCubeEnable(3))
			{
				_bossCubeType3.alpha = 1f;
				_bossCubeType3.spriteName = "Cube" + StageManager.GetInstance().GetBossCubeType(3);
				_bossCubeTypeBg3.alpha = 1f;
			}
			else
			{
				_bossCubeType3.alpha = 0f;
				_bossCubeTypeBg3.alpha = 0f;
			}
			break;
		}
		// Called here and again in OnWindowShowComplete, so the labels are correct both during the
		// slide and after it.
		UpdateTargetObj();
	}
	
	private void OnWindowShowComplete()
	{
		UpdateTargetObj();
		// Collect stages stop here. Any other mode goes on to show the boss.
		if (StageManager.GetInstance().StageMode == 3)
			return;
		BossManager.GetInstance().ShowBossNormal();
	}	

	/// <summary>
	/// Maps a collect type to its sprite name. Checks run top to bottom and the first match wins,
	/// so a type that also falls in a later range takes the earlier result. Any value up to 7,
	/// including zero and negatives, builds the name from the number.
	/// </summary>
	public string GetGatherSprite(int gatherType)
	{
		if (gatherType <= 7)
		{
			return "Cube" + gatherType + "Gather";	
		}
		else if (gatherType == 18)
		{
			return "CubeMudGather";
		}
		else if (gatherType == 64)
		{
			return "CubeDiamond";
		}
		else if (gatherType == 8)
		{
			return "CubeMushroom1";
		}
		else if (gatherType == 666)
		{
			// Foam uses the all-colours sprite only when the stage defines foam colours.
			if (StageData.GetInstance().GetStageFoamColorNum() > 0)
			{
				return "CubeFoam_All";	
			}
			else
			{
				return "CubeFoam_normal_1";	
			}
		}
		else if (gatherType == 702)
		{
			return "CubeFoam_Fix";	
		}
		else if (gatherType == 789)
		{
			return "CubePaoGather";	
		}
		else if (gatherType >= 32 && gatherType <= 35)
		{
			return "cubeEgg4";	
		}
		else if (gatherType >= 36 && gatherType <= 38)
		{
			return "cubeFlower3";	
		}
		else if (gatherType >= 602 && gatherType <= 605)
		{
			return "CubeMusk1";	
		}
		else if (gatherType >= 60 && gatherType <= 63)
		{
			return "Fruit7";	
		}
		else if (gatherType == 86)
		{
			return "CubeHoney";	
		}
		else if (gatherType == 787)
		{
			return "CubeSpreadIce";	
		}
		else if (gatherType == 752)
		{
			return "CubeHatAll";
		}
		else if (gatherType == 763)
		{
			return "CubeEggy-4";
		}
		else if (gatherType == 769)
		{
			return "CubePanGather";
		}
		else if (gatherType == 773)
		{
			return "CubeBearGather";
		}
		else if (gatherType == 765)
		{
			return "CubeBowling-Gather";
		}
		else if (gatherType == 759)
		{
			return "CubeWindmill-full";
		}
		else if (gatherType == 751)
		{
			return "CubeUFOGather";
		}
		else if (gatherType == 745)
		{
			return "CubeBallGather";
		}
		else if (gatherType == 747)
		{
			return "CubePiggy1";
		}
		else if (gatherType == 716)
		{
			return "CubeCandy";
		}
		else if (gatherType >= 24 && gatherType <= 26)
		{
			return "CubeEnemy3";
		}
		else if (gatherType == 8)
		{
			return "CubeIce5-3";
		}
		else if (gatherType == 606)
		{
			return "Chain1";
		}
		else if (gatherType == 664)
		{
			return "CubeSand1";
		}
		else if (gatherType == 663)
		{
			return "CubeSuperPower";
		}
		else if (gatherType == 786)
		{
			return "CubePowerBomb5";
		}
		else if (gatherType == 96)
		{
			return "CloudWall1";
		}	
		else if (gatherType >= 24 && gatherType <= 26)
		{
			return "CubeEnemy1";	
		}
		else if (gatherType == 22)
		{
			return "TrappedAll";	
		}
		else if (gatherType == 23)
		{
			return "TrappedAllInMude";	
		}
		// An unlisted type returns an empty name, so the sprite shows nothing.
		return string.Empty;
	}
	
	
	public void ShowGatherEffect(int gIndex)
	{
		GameObject gatherStar;
		switch (gIndex)
		{
		case 1:
			// Sets the icon to 72 (1.2 × 60). Update then shrinks it back to 60, which makes the
			// pulse.
			_gatherFruit1.transform.localScale = new Vector3(GATHER_SCALE_MAX * 60f, GATHER_SCALE_MAX * 60f, 1f);
			gatherStar = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar.transform.parent = transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			// World position, offset 0.1 toward the camera, so the star draws over the icon.
			gatherStar.transform.position = new Vector3(_gatherFruit1.transform.position.x, _gatherFruit1.transform.position.y, _gatherFruit1.transform.position.z - 0.1f);
			break;
		case 2:
			_gatherFruit2.transform.localScale = new Vector3(GATHER_SCALE_MAX * 60f, GATHER_SCALE_MAX * 60f, 1f);
			gatherStar = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar.transform.parent = transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(_gatherFruit2.transform.position.x, _gatherFruit2.transform.position.y, _gatherFruit2.transform.position.z - 0.1f);
			break;
		case 3:
			_gatherFruit3.transform.localScale = new Vector3(GATHER_SCALE_MAX * 60f, GATHER_SCALE_MAX * 60f, 1f);
			gatherStar = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar.transform.parent = transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(_gatherFruit3.transform.position.x, _gatherFruit3.transform.position.y, _gatherFruit3.transform.position.z - 0.1f);
			break;
		case 4:
			_gatherFruit4.transform.localScale = new Vector3(GATHER_SCALE_MAX * 60f, GATHER_SCALE_MAX * 60f, 1f);
			gatherStar = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar.transform.parent = transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(_gatherFruit4.transform.position.x, _gatherFruit4.transform.position.y, _gatherFruit4.transform.position.z - 0.1f);
			break;
		}
	}
	
	public void UpdateTargetObj()
	{		
		int stageMode = StageManager.GetInstance().StageMode;
		switch(stageMode)
		{
		case 3://Regular gather type levels
			_gatherFruit1.spriteName = GetGatherSprite(GameEngine.GetInstance().GetGatherType(1));
			_gatherFruit2.spriteName = GetGatherSprite(GameEngine.GetInstance().GetGatherType(2));
			_gatherFruit3.spriteName = GetGatherSprite(GameEngine.GetInstance().GetGatherType(3));
			_gatherFruit4.spriteName = GetGatherSprite(GameEngine.GetInstance().GetGatherType(4));
			// The count shown is target minus collected. Once collected reaches the target, the
			// label is hidden and the tick is shown instead.
			if (StageManager.GetInstance().NeedUpdateTargetObjs(1))
				_gatherNumLabel1.text = (StageManager.GetInstance().GetGatherTarget(1) - StageManager.GetInstance().GetGatherNum(1)).ToString();
			if (StageManager.GetInstance().NeedUpdateTargetObjs(2))
				_gatherNumLabel2.text = (StageManager.GetInstance().GetGatherTarget(2) - StageManager.GetInstance().GetGatherNum(2)).ToString();
			if (StageManager.GetInstance().NeedUpdateTargetObjs(3))
				_gatherNumLabel3.text = (StageManager.GetInstance().GetGatherTarget(3) - StageManager.GetInstance().GetGatherNum(3)).ToString();
			if (StageManager.GetInstance().NeedUpdateTargetObjs(4))
				_gatherNumLabel4.text = (StageManager.GetInstance().GetGatherTarget(4) - StageManager.GetInstance().GetGatherNum(4)).ToString();
			
			if (StageManager.GetInstance().GetGatherNum(1) >= StageManager.GetInstance().GetGatherTarget(1))
			{
				// The sound plays only on the change from no tick to tick, not on every refresh of
				// a finished target.
				if (_gatherOK1.alpha == 0)
					MusicManager.GetInstance().PlaySE(6, 100, 2);
				_gatherOK1.alpha = 1;
				_gatherNumLabel1.alpha = 0;
			}
			else
			{
				_gatherOK1.alpha = 0;
				_gatherNumLabel1.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(2) >= StageManager.GetInstance().GetGatherTarget(2))
			{
				if (_gatherOK2.alpha == 0)
					MusicManager.GetInstance().PlaySE(6, 100, 2);
				_gatherOK2.alpha = 1;
				_gatherNumLabel2.alpha = 0;
			}
			else
			{
				_gatherOK2.alpha = 0;
				_gatherNumLabel2.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(3) >= StageManager.GetInstance().GetGatherTarget(3))
			{
				if (_gatherOK3.alpha == 0)
					MusicManager.GetInstance().PlaySE(6, 100, 2);
				_gatherOK3.alpha = 1;
				_gatherNumLabel3.alpha = 0;
			}
			else
			{
				_gatherOK3.alpha = 0;
				_gatherNumLabel3.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(4) >= StageManager.GetInstance().GetGatherTarget(4))
			{
				if (_gatherOK4.alpha == 0)
					MusicManager.GetInstance().PlaySE(6, 100, 2);
				_gatherOK4.alpha = 1;
				_gatherNumLabel4.alpha = 0;
			}
			else
			{
				_gatherOK4.alpha = 0;
				_gatherNumLabel4.alpha = 1;
			}
			break;
		case 13://Boss level type
			// The boss life percent runs from 0 to 100 and is turned into a 0 to 1 fill. For
			// example, 45 gives 0.45.
			_bossLifeSlider.fillAmount = (float)StageManager.GetInstance().GetBossLifePercent() * 1f/100f;
			_bossLifePercentLabel.text = StageManager.GetInstance().GetBossLifePercent() + "%";
			_bossLifeAmtLabel.text = StageManager.GetInstance().GetBossLifeString();
			break;
		}
		// Star fill is refreshed after every target update, whatever the stage mode.
		GetInstance().UpdateStars(0);
	}
	
	/// <summary>
	/// A star counts as newly unlocked only if it was below 1 before this call and is at 1 after.
	/// Its burst effect and sound therefore play once per fill, until ShowWindow resets the stars.
	/// </summary>
	public void UpdateStars(int currentScore) 
	{
		bool s1Unlock = true;
		bool s2Unlock = true;
		bool s3Unlock = true;
		if (_star1.fillAmount >=1f)
		{
			s1Unlock = false;
		}
		if (_star2.fillAmount >=1f)
		{
			s2Unlock = false;
		}
		if (_star3.fillAmount >=1f)
		{
			s3Unlock = false;
		}
		float star1 = 0;
		float star2 = 0;
		float star3 = 0;
		StageManager.GetInstance().GetStarsFillAmount(out star1, out star2, out star3);
		
		_star1.fillAmount = star1;
		_star2.fillAmount = star2;
		_star3.fillAmount = star3;
		
		if (_star1.fillAmount < 1f)
		{
			s1Unlock = false;
		}
		if (_star2.fillAmount < 1f)
		{
			s2Unlock = false;
		}
		if (_star3.fillAmount < 1f)
		{
			s3Unlock = false;
		}
		
		if (s1Unlock)
		{
			GameObject starCollectUI = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			starCollectUI.transform.parent = _star1.transform.parent;
			starCollectUI.transform.localScale = new Vector3(_star1.transform.localScale.x, _star1.transform.localScale.y, _star1.transform.localScale.z);
			starCollectUI.transform.localPosition = new Vector3(_star1.transform.localPosition.x, _star1.transform.localPosition.y, _star1.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
		}
		if (s2Unlock)
		{
			GameObject starCollectUI = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			starCollectUI.transform.parent = _star2.transform.parent;
			starCollectUI.transform.localScale = new Vector3(_star2.transform.localScale.x, _star2.transform.localScale.y, _star2.transform.localScale.z);
			starCollectUI.transform.localPosition = new Vector3(_star2.transform.localPosition.x, _star2.transform.localPosition.y, _star2.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
		}
		if (s3Unlock)
		{
			GameObject starCollectUI = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			starCollectUI.transform.parent = _star3.transform.parent;
			starCollectUI.transform.localScale = new Vector3(_star3.transform.localScale.x, _star3.transform.localScale.y, _star3.transform.localScale.z);
			starCollectUI.transform.localPosition = new Vector3(_star3.transform.localPosition.x, _star3.transform.localPosition.y, _star3.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
		}
		
		// Each star's fill is weighted by its segment of the bar. For example, star1 = 1, star2 =
		// 0.5, star3 = 0 gives 0.559 + 0.5 × 0.259 ≈ 0.689.
		_starFillBar.fillAmount = (_star1.fillAmount * STAR1_POS_PERCENT) + (_star2.fillAmount * (STAR2_POS_PERCENT - STAR1_POS_PERCENT)) + (_star3.fillAmount * (STAR3_POS_PERCENT - STAR2_POS_PERCENT));
	}
	
		
	
	public void UpdateMoves()
	{	
		_movesLabel.text = StageManager.GetInstance().StageMoves.ToString();
		
		// A flash effect is spawned on every call, so each moves update produces one flash.
		GameObject starCollectUI = (GameObject)Instantiate(GameEngine.GetInstance().whiteSquareScaleOutPrefab);
		starCollectUI.transform.parent = _movesLabel.transform.parent;
		starCollectUI.transform.localScale = new Vector3(100f, 120f, 1f);
		starCollectUI.transform.localPosition = new Vector3(_movesLabel.transform.localPosition.x, _movesLabel.transform.localPosition.y, _movesLabel.transform.localPosition.z - 0.1f);
	}
}
