using UnityEngine;

public partial class GameCube : MonoBehaviour {

	public void DisableChain()
	{
		// Destroy is deferred to the end of the frame, so Find still sees these children until
		// then.
		if(transform.Find("Chain") != null)
		{
			GameObject chain  = transform.Find("Chain").gameObject;
			GameObject.Destroy(chain);
		}

		if(transform.Find("Chain2") != null)
		{
			GameObject chain  = transform.Find("Chain2").gameObject;
			GameObject.Destroy(chain);
		}

		// Reset the chain type before the banner refreshes, so the banner's goal count already
		// leaves this tile out.
		chainType = 0;
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}
	
	public bool IsChain1()
	{
		if(chainType == 1)
		{
			return true;
		}
		return false;
	}
	
	public bool IsChain2()
	{
		if(chainType == 2)
		{
			return true;
		}
		return false; 
	}
	
	public bool IsChain3()
	{
		if(chainType == 3)
		{
			return true;	
		}
		return false;
	}
	
	public bool IsChain4()
	{
		if(chainType == 4)
		{
			return true;	
		}
		return false;	
	}
	
	public bool IsChain5()
	{
		if(chainType == 5)
		{
			return true;
		}	
		return false;
	}
	
	public bool IsChainHoney()
	{
		if(chainType == 6)
		{
			return true;
		}	
		return false;
	}
	
	public bool IsCloudChained()
	{
		if(chainType == 7 || chainType == 8 || chainType == 9)
		{
			return true;
		}	
		return false;
	}
	
	public bool IsChainCloud1()
	{
		if(chainType == 7)
		{
			return true;
		}
		return false;
	}
	
	public bool IsChainCloud2()
	{
		if(chainType == 8)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsChainCloud3()
	{
		if(chainType == 9)
		{
			return true;
		}
		return false;
	}
	
	public bool IsChainedSingle()
	{
		if(chainType == 1 || chainType == 2 || chainType == 3 || chainType == 4 || chainType == 5)
		{
			return true;
		}
		return false;
	}
	
	public bool IsChained()
	{
		// Covers every chain kind: single chains 1 to 5, honey 6 and clouds 7 to 9.
		if(chainType == 1 || chainType == 2 || chainType == 3 || chainType == 4 || chainType == 5 || chainType == 6 || chainType == 7 || chainType == 8 || chainType == 9)
		{
			return true;
		}
		return false;
	}

	public int GetBombCounter()
	{
		return _bombCounter;
	}
	
	public void SetBombCounter(int c)
	{
		// An existing label is reused, and its colour is set only when the label is first created.
		if(transform.Find("bombCounter") != null)
		{
			_bombCounterLabel = transform.Find("bombCounter").GetComponent(typeof(UILabel)) as UILabel;
		}else{
			GameObject bombLabel =  Instantiate(bombCounterLabelPrefab) as GameObject;
			bombLabel.transform.parent = transform;
			// Scale and offset place the number just below the tile's centre. Depth 150 draws it
			// above the tile sprites.
			bombLabel.transform.localPosition = new Vector3(0.0f,-6.0f, 0.0f);
			bombLabel.transform.localScale = new Vector3(32.0f,32.0f,1.0f);
			bombLabel.name = "bombCounter";
			
			_bombCounterLabel = bombLabel.GetComponent(typeof(UILabel)) as UILabel;
			_bombCounterLabel.depth = 150;
			switch(_type)
			{
				case 111:
					_bombCounterLabel.color = new Color(1f / 255f * 255, 0f / 255f * 255, 1f / 255f * 255, 1f / 255f * 255);
					break;
				case 136:
					_bombCounterLabel.color = new Color(0f / 255f * 255, 1f / 255f * 255, 0f / 255f * 255, 1f / 255f * 255);
					break;
				case 161:
					_bombCounterLabel.color = new Color(1f / 255f * 255, 1f / 255f * 255, 0f / 255f * 255, 1f / 255f * 255);
					break;
				case 186:
					_bombCounterLabel.color = new Color(0f / 255f * 255, 1f / 255f * 255, 1f / 255f * 255, 1f / 255f * 255);
					break;
			}
		}
		// The stored count and the label text always change together here.
		_bombCounter = c;
		_bombCounterLabel.text = c.ToString();
	}
	
	public void DisableBomb()
	{
		if(transform.Find("bombCounter") != null)
		{
			GameObject seed = transform.Find("bombCounter").gameObject;
			GameObject.Destroy(seed);
		}
		_bombCounterLabel = null;
	}
	
	public void UpdateBombCounter()
	{
		// Tiles with no counter label aren't counting down, so there is nothing to decrement.
		if(_bombCounterLabel==null){
			return;
		}
		// Only the stored count and the animation flags change here. The label text is not updated
		// in this method.
		_bombCounter--;
		_bombLabelDownFlag = true;
		_bombLabelUpFlag = false;
	}

	public void DestroyMeIm()
	{
		if(gameObject!=null){
		GameObject.Destroy(gameObject);
		}
	}

	public void TrappedRefill()
	{
		_trappedFill = false;
	}

	public bool HaveDestroyed
	{
		get
		{
			return this.haveDestroyed;
		}
		set
		{
			this.haveDestroyed = value;
		}
	}
	
	public int DestroyedTimesThisRound
	{
		get
		{
			return this.destroyedTimesThisRound;
		}
		set
		{
			this.destroyedTimesThisRound = value;
		}
	}
	
	public bool HaveDestroyedByPower
	{
		get
		{
			return this.haveDestroyedByPower;
		}
		set
		{
			// Clearing this flag also resets DestroyedTimesThisRound to 0, so the two always reset
			// together when a new round starts.
			this.haveDestroyedByPower = value;
			if(!this.haveDestroyedByPower)
			{
				DestroyedTimesThisRound = 0;
			}
		}
    }

    public bool PowerFruitsLiveOneStepFlag
    {
        get
        {
            return this.powerFruitsLiveOneStepFlag;
        }
        set
        {
            this.powerFruitsLiveOneStepFlag = value;
        }
    }

    public void ShowDestroyStarParticle()
	{
		GameObject eff = Instantiate(cubeDestroyStarBurstPrefab) as GameObject;
		eff.transform.position = new Vector3(transform.position.x,transform.position.y ,transform.position.z - 0.1f);
		eff.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}

	public void DestroyMeByPower(bool normalMatchFlag = false)
	{
		// Bail out if a destroy is already running, or if power already hit this tile this round,
		// so overlapping blasts don't clear it twice.
		if(IsDestroying())
		{
			return;
		}
		if(HaveDestroyedByPower)
		{
			return;
		}
		// Set before dispatching, so any call that loops back here during the branch below returns
		// at the check above.
		HaveDestroyedByPower = true;
		if(IsEnemyCube())
		{
			DestroyMeEnemy();
		}else if(IsPiggyCube()){
			DestroyMePiggy();
		}else if(IsEggyCube()){
			DestroyMeEggy();
		}else if(IsWindmillCube()){
		}else if(IsUFOCube()){
			DestroyMeUFO();
		}else if(IsBallCube()){
			DestroyMeBall();
		}else if(IsBugCube()){
			DestroyMeBug();
		}else if(IsMushroomCube()){
			DestroyMeMushroom();
		}else if(IsFoamCube()){
			DestroyMeFoam();
		}else if(IsFoamCubeFix()){
			DestroyMeFoamFix();
		}else if(IsCloudWallCube()){
			DestroyMeCloudWall();
		}else if(IsPumpkinCube()){
			DestroyMePumpkin();
		}else if(IsHoneyPotCube()){
			DestroyMeHoneyPot();
		}else if(IsCandyBoxCube()){
			DestroyMeCandyBox();
		}else if(IsMusked()){
			DestroyMeMusk();
		}else if(IsCandyPotCube()){
			DestroyMeCandyPot();
		}else if(IsHatCube()){
			DestroyMeHat();
		}else if(IsFlowerCube()){
			DestroyMeFlower();
		}else if(IsWasherCube()){
			DestroyMeWasher();
		}else if(IsEggyPotCube()){
			DestroyMeEggyPot();
		}else if(IsBowlingCubeAll()){
			DestroyMeBowling(normalMatchFlag);
		}else if(IsPanCubeAll()){
			DestroyMePan(normalMatchFlag);
		}else if(IsBearCubeAll()){
			DestroyMeBear(normalMatchFlag);
		}else if(IsBallSpotCube()){
			DestroyMeBallSpot();
		}else if(IsSoapCube()){
			DestroyMeSoap();
		}else if(IsEggCube()){
			DestroyMeEgg();
		}
		else
		{
			// Power hits add 5 trap credit; the super-power path adds 6.
			if(Trapped)
			{
				TrappedCredit = TrappedCredit + 5;
			}
			
			// Only tile types below 10, and type 64, are cleared outright here. Any other type
			// left over does nothing.
			if(_type < 10 || _type == 64)
			{
				DestroyMe(0, true);
			}
		}
	}



	public void ReinitTypes()
	{
		// The first half of the flip turns the background to 180 degrees. The type changes in the
		// callback, while the tile is turned away.
		iTween.RotateTo(_cubeBackgroundSprite.gameObject,iTween.Hash("rotation",new Vector3(0.0f,180.0f,0.0f) ,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear,"onComplete", "ReinitRotateTweenComplete1","onCompleteTarget" , gameObject));
	}
	
	void ReinitRotateTweenComplete1()
	{
		// Only plain fruit tiles get a new random type. Special, chained, trapped and out-of-range
		// types keep theirs.
		if(!(IsPowerCube() || IsChained() || IsFlowerCube() || IsWasherCube() || IsEggyPotCube() || IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll() || IsBallSpotCube() || IsSoapCube() || IsEggCube() || IsBugCube() || IsMushroomCube() || IsFoamCube() || IsFoamCubeFix() || IsCloudWallCube() || IsPigCube() || IsEnemyCube() || IsPiggyCube() || IsEggyCube() || IsUFOCube() || IsBallCube() || IsDiamondCube() || Trapped || _type > GameEngine.GetInstance()._cubeTypeCount))
		{
			// The int upper bound of Random.Range is exclusive, so with 5 fruit types this picks 1
			// to 5.
			int newType = Random.Range(1, GameEngine.GetInstance()._cubeTypeCount + 1);
			SetCubeType(newType, false);
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(GetCOX(), GetCOY(), newType, this);
		}

		// The second half of the flip turns the tile back to 0 degrees.
		iTween.RotateTo(_cubeBackgroundSprite.gameObject,iTween.Hash("rotation",new Vector3(0.0f,0.0f,0.0f) ,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear,"onComplete", "ReinitRotateTweenComplete2","onCompleteTarget" , gameObject));
	}
	
	void ReinitRotateTweenComplete2()
	{
	}


	public void DestroyMeNoDelay()
	{
		_destroying = true;
		InvokeDestroyEffect(true);
		
		NotifyDestroyed(false);
	}



	public void DestroyMeExt(int score,int flyIndex)
	{
		StopSniff ();
		// A second call while a destroy is pending is ignored, so the effect plays only once.
		if(_pendingDestroy)
		{
			return ;
		}
		
		_pendingDestroy = true;
		_pendingDestroyFrameCount = 0;
		
		InvokeDestroyEffect(true);
		
		Focus = false;
	}

	public void FruitPowerFlyToRandomFruit()
	{
		if(!IsPowerCube())
		{
			return;
		}
		GameObject  powerObj = Instantiate(cubePowerPrefab)as GameObject;
		powerObj.transform.parent = transform;
		powerObj.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		powerObj.transform.localPosition = new Vector3(0,0,0);
		// Setting the parent keeps the world position, so the pickup starts over this tile but
		// moves into the power panel's space. Its z is then flattened to 0.
		powerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
		powerObj.transform.localPosition = new Vector3(powerObj.transform.localPosition.x,powerObj.transform.localPosition.y,0);
		
		CubePowerScript cpScript = powerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
		// The flags are checked in order, so if more than one is set the last one wins. Example: a
		// row flag and a this-type flag together give PowerType 5.
		if(_powerBomb)
		{
			cpScript.PowerType = 1; 
			_powerBomb = false;
		}
		if(_powerBomb5)
		{
			cpScript.PowerType = 6; 
			_powerBomb5 = false;
		}
		if(PowerDestroyRow)
		{
			cpScript.PowerType = 2; 
			PowerDestroyRow = false;
		}
		if(_powerDestroyColum)
		{
			cpScript.PowerType = 3; 
			_powerDestroyColum = false;
		}
		if(_powerDestroyThisType)
		{
			cpScript.PowerType = 5; 
			_powerDestroyThisType = false;
		}
		cpScript.FlyToRandomFruit();
	}

	/// <summary>
	/// Always dispatches without a once-per-round guard. A plain tile inside a chain, cloud or trap
	/// only loses one layer per hit.
	/// </summary>
	public void DestroyMeBySuperPower(bool normalMatchFlag = false)
	{
		StopSniff ();
		if(IsEnemyCube())
		{
			DestroyMeEnemy();
		}else if(IsPiggyCube()){
			DestroyMePiggy();
		}else if(IsEggyCube()){
			DestroyMeEggy();
		}else if(IsWindmillCube()){
		}else if(IsUFOCube()){
			DestroyMeUFO();
		}
		else if(IsBallCube())
		{
			DestroyMeBall();
		}
		else if(IsBugCube())
		{
			DestroyMeBug();
		}
		else if(IsMushroomCube())
		{
			DestroyMeMushroom();
		}
		else if(IsFoamCube())
		{
			DestroyMeFoam();
		}
		else if(IsFoamCubeFix())
		{
			DestroyMeFoamFix();
		}
		else if(IsCloudWallCube())
		{
			DestroyMeCloudWall();
		}else if(IsPumpkinCube()){
			DestroyMePumpkin();
		}else if(IsHoneyPotCube()){
			DestroyMeHoneyPot();
		}else if(IsCandyBoxCube()){
			DestroyMeCandyBox();
		}else if(IsMusked()){
			DestroyMeMusk();
		}else if(IsCandyPotCube()){
			DestroyMeCandyPot();
		}else if(IsHatCube()){
			DestroyMeHat();
		}else if(IsFlowerCube()){
			DestroyMeFlower();
		}else if(IsWasherCube()){
			DestroyMeWasher();
		}else if(IsEggyPotCube()){
			DestroyMeEggyPot();
		}else if(IsBowlingCubeAll()){
			DestroyMeBowling(normalMatchFlag);
		}else if(IsPanCubeAll()){
			DestroyMePan(normalMatchFlag);
		}else if(IsBearCubeAll()){
			DestroyMeBear(normalMatchFlag);
		}else if(IsBallSpotCube()){
			DestroyMeBallSpot();
		}else if(IsSoapCube()){
			DestroyMeSoap();
		}else if(IsEggCube()){
			DestroyMeEgg();
		}
		else
		{
			// Honey is removed in one hit, and a gather bullet flies to the goal slot that
			// collects type 86.
			if(IsChainHoney()){
				HaveDestroyed = true;
				DisableChain();
				
				SetSelectedType(0);
				Selected = false;
				
				GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);
				MusicManager.GetInstance().PlaySE(45, 100, 4);
				GameObject gatherBullet  = Instantiate(GatherBulletPrefab) as GameObject;
				gatherBullet.transform.parent = transform.parent.parent;
				gatherBullet.transform.position = new Vector3(transform.position.x,transform.position.y, transform.position.z - 0.1f);
				gatherBullet.name = "HoneyBullet";
				gatherBullet.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				
				// Count the bullet as in flight until it reaches its target.
				GameEngine.GetInstance().FlyingGatherBulletNum += 1;
				
				{
					UISprite s = gatherBullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
					s.spriteName = "CubeHoneyGather";
					s.depth = 50;
					// Slots 1 to 4 are checked in order, and the first one that gathers type 86
					// becomes the target. If no slot matches, the bullet gets no target here.
					if(StageManager.GetInstance().GetGatherType(1) == 86)
					{
						GatherBullet bullet = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
						bullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
						bullet.cubeType = 86;
					}else if(StageManager.GetInstance().GetGatherType(2) == 86)
					{
						GatherBullet bullet = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
						bullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
						bullet.cubeType = 86;
					}else if(StageManager.GetInstance().GetGatherType(3) == 86)
					{
						GatherBullet bullet = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
						bullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
						bullet.cubeType = 86;
					}else if(StageManager.GetInstance().GetGatherType(4) == 86)
					{
						GatherBullet bullet = gatherBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
						bullet.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
						bullet.cubeType = 86;
					}
				}
				MatchRowFlag = false;
				MatchColumFlag = false;
			}else if(IsChainCloud1()){
				HaveDestroyed = true;
				DisableChain();
				
				SetSelectedType(0);
				Selected = false;
				
				GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);
				MusicManager.GetInstance().PlaySE(45, 100, 4);
				GameObject destroyEffectObj = Instantiate(cloudDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);

				MatchRowFlag = false;
				MatchColumFlag = false;
			}else if(IsChainCloud2()){
				// Clouds step down one layer per hit: 3 to 2 to 1. Only the last layer is removed
				// and reported.
				EnableChainCloud1();
				
				SetSelectedType(0);
				Selected = false;
				MusicManager.GetInstance().PlaySE(45, 100, 4);

				GameObject destroyEffectObj = Instantiate(cloudDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
			}else if(IsChainCloud3()){
				EnableChainCloud2();
				
				SetSelectedType(0);
				Selected = false;
				MusicManager.GetInstance().PlaySE(45, 100, 4);

				GameObject destroyEffectObj = Instantiate(cloudDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
			}else if(IsChain1()){
				HaveDestroyed = true;
				DisableChain();
				
				SetSelectedType(0);
				Selected = false;
				
				GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);
				MusicManager.GetInstance().PlaySE(52, 100, 4);
				
				// play chain destroy effect
				GameObject destroyEffectObj = Instantiate(chainDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
			   // Moving the effect up to the board's parent keeps it playing if this tile is
			   // destroyed.
			   destroyEffectObj.transform.parent = transform.parent;

				// power start
				if(_cubePowerObj != null)
				{
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
					CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					cpScript.FlyToRandomFruit();
					_cubePowerObj = null;
				}
				// power end

				MatchRowFlag = false;
				MatchColumFlag = false;
			}else if(IsChain2())
			{
				EnableChain1();
				
				SetSelectedType(0);
				Selected = false;
				
				MusicManager.GetInstance().PlaySE(52, 100, 4);
				
				// play chain destroy effect
				GameObject destroyEffectObj = Instantiate(chainDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
				destroyEffectObj.transform.parent = transform.parent;

				// power
				if(_cubePowerObj != null)
				{
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
					CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					cpScript.FlyToRandomFruit();
					_cubePowerObj = null;
				}

			}else if(IsChain3())
			{
				EnableChain2();
				
				SetSelectedType(0);
				Selected = false;
				
				MusicManager.GetInstance().PlaySE(52, 100, 4);
				
				// play chain destroy effect
				GameObject destroyEffectObj = Instantiate(chainDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
				destroyEffectObj.transform.parent = transform.parent;

				// power
				if(_cubePowerObj != null)
				{
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
					CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					cpScript.FlyToRandomFruit();
					_cubePowerObj = null;
				}


			}else if(IsChain4())
			{
				EnableChain3();
				
				SetSelectedType(0);
				Selected = false;
				
				MusicManager.GetInstance().PlaySE(52, 100, 4);
				
				// play chain destroy effect
				GameObject destroyEffectObj = Instantiate(chainDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
				destroyEffectObj.transform.parent = transform.parent;

				// power start
				if(_cubePowerObj != null)
				{
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
					CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					cpScript.FlyToRandomFruit();
					_cubePowerObj = null;
				}
				// power end


			}else if(IsChain5())
			{
				EnableChain4();
				
				SetSelectedType(0);
				Selected = false;
				
				MusicManager.GetInstance().PlaySE(52, 100, 4);
				
				// play chain destroy effect
				GameObject destroyEffectObj = Instantiate(chainDestroyPrefab) as GameObject;
				destroyEffectObj.transform.parent = transform;
				destroyEffectObj.transform.localPosition = new Vector3(0f,0f,-30f);
				destroyEffectObj.transform.localScale = new Vector3(1f,1f,1f);
				destroyEffectObj.transform.parent = transform.parent;

				// power start
				if(_cubePowerObj != null)
				{
					_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
					_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
					CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
					cpScript.FlyToRandomFruit();
					_cubePowerObj = null;
				}
				// power end


			}else if(Trapped)
			{
				// A trapped tile releases its power only if it was selected. Trap credit goes up
				// either way.
				if(Selected)
				{
					SetSelectedType(0);
					_selected = false;

					SetCubeType(_type, false);
					GameEngine.GetInstance().NotifyTrappedCubeDestroyed(_xCo, _yCo, this, _lastCOX, _lastCOY);
					
					// power start
					if(_cubePowerObj != null)
					{
						_cubePowerObj.transform.parent = GameEngine.GetInstance()._powerPanel.transform;
						_cubePowerObj.transform.localPosition = new Vector3(_cubePowerObj.transform.localPosition.x,_cubePowerObj.transform.localPosition.y,0);
						CubePowerScript cpScript = _cubePowerObj.GetComponent(typeof(CubePowerScript)) as CubePowerScript;
						cpScript.FlyToRandomFruit();
						_cubePowerObj = null;
					}
					// power end

				}
				TrappedCredit = TrappedCredit + 6;
			}else{
				// For a plain tile, this branch marks it selected and starts the pending destroy,
				// the jump and the power effect.
				if(_pendingDestroy)
				{
					return;
				}
				_delayFrames = 0;
				_selected = true;
				SetCubeTypeSelected(_type);
				_pendingDestroy = true;
				lastPosition = transform.localPosition;
				_pendingDestroyFrameCount = 0;
				SniffDestroyJump();
				InvokePower();
			}
		}
	}

	public void DestroyMeNormal(int delayFrames = 0)
	{
		// Clear the power flag first so this normal match doesn't count as a power hit, and a
		// later power hit isn't blocked.
		if(HaveDestroyedByPower)
		{
			HaveDestroyedByPower = false;
		}

        DestroyMe(delayFrames, true);
	}

	private void PlayBombEffect()
	{
		GameObject eff = Instantiate(bombEffectPrefab) as GameObject;
		eff.transform.parent = transform.parent;
		eff.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 30);
		eff.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}

	private void PlayMuskDestroyEffect()
	{
		GameObject muskPrefab = Instantiate(muskDestroyPrefab) as GameObject;
		muskPrefab.transform.parent = transform;
		muskPrefab.transform.localPosition = new Vector3(0f,0f,-10f);
		muskPrefab.transform.localScale = new Vector3(1f,1f,1f);
	}

	public void DestroyMeBomb(bool checkChain = true)
	{
		if(!IsBombCube())
		{
			return;
		}
		// If a chain takes the hit, the bomb stays as it is.
		if(checkChain)
		{
			if(CheckChainDestroy())
			{
				return;
			}
		}
		
		switch(_type)
		{
		case 111:
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
			DisableBomb();
			// The notify below passes _type after SetCubeType, so it reports the new type 27, not
			// the bomb type.
			SetCubeType(27, false);
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
			// Types 111, 136 and 161 become type 27 after exploding; 136 adds a chain and 161 adds
			// a cloud chain.
			break;
		case 136:
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
			DisableBomb();
			SetCubeType(27, false);
			int chainLevel = Random.Range(1, 2);
			switch(chainLevel)
			{
			case 1:
				EnableChain1();
				break;
			case 2:
				EnableChain2();
				break;
			case 3:
				EnableChain3();
				break;
			case 4:
				EnableChain4();
				break;
			case 5:
				EnableChain5();
				break;
			}
			
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
			break;
		case 161:
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
			DisableBomb();
			SetCubeType(27, false);
			int chainType161 = Random.Range(1, 2);
			switch(chainType161)
			{
			case 1:
				EnableChainCloud1();
				break;
			case 2:
				EnableChainCloud2();
				break;
			case 3:
				EnableChainCloud3();
				break;
			}
			GameEngine.GetInstance().NotifyCubeTypeChangedNoCheck(_xCo, _yCo, _type, this);
			break;
		// Type 186 becomes a mushroom tile with an output of 1 instead of type 27.
		case 186:
			PlayBombEffect();
			GameEngine.GetInstance().NotifyBombAt(_xCo, _yCo, _type, this);
			DisableBomb();
			int mushRoom = Random.Range(1, 2);
			switch(mushRoom)
			{
			case 1:
				SetCubeType(8, false);
				OutputNum = 1;
				break;
			case 2:
				SetCubeType(9, false);
				OutputNum = 1;
				break;
			case 3:
				SetCubeType(10, false);
				OutputNum = 1;
				break;
			case 4:
				SetCubeType(11, false);
				OutputNum = 1;
				break;
			case 5:
				SetCubeType(12, false);
				OutputNum = 1;
				break;
			}
			
			GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, gameObject);
			break;
		}
	}
	public  void DestroyMeMushroom()
	{
		if(!IsMushroomCube())
		{
			return;
		}
		// A chain over the mushroom takes the hit first, so the mushroom isn't downgraded.
		if(CheckChainDestroy())
		{
			return;
		}
		GameEngine.GetInstance().PlayMushroomDowngradeEffect1(transform.position);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
		// Each hit steps the mushroom down one level. Only level 1 removes the tile.
		if(IsMushroom5())
		{
			SetCubeType(11, false);
		}else if(IsMushroom4())
		{
			SetCubeType(10, false);
		}else if(IsMushroom3())
		{
			SetCubeType(9, false);
		}else if(IsMushroom2())
		{
			SetCubeType(8, false);
		}else if(IsMushroom1())
		{
			// Notify the engine while the object is still valid; the Destroy call only takes
			// effect at the end of the frame.
			GameEngine.GetInstance().NotifyMushroomDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			GameObject.Destroy(gameObject);
			GameTopBannerView.GetInstance().UpdateTargetObj();
		}
		
	}
}
