using UnityEngine;

public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// Runs each time an egg is hit. Only when EggBulletNum drops to zero does the egg advance one
	/// stage: 32 becomes 33, 33 becomes 34, and 34 is sent to the gather target and removed. For
	/// example, with EggBulletNum at 2 the first call only lowers it to 1, and the second call does
	/// the work.
	/// </summary>
	public void DestroyMeEgg()
	{
		EggBulletNum = EggBulletNum - 1;
		if(EggBulletNum > 0)
		{
			return;
		}
        // HaveDestroyed stops a second call on the same clear from advancing the egg twice. The
        // grow branches set it back to false so that the next clear can advance the egg again.
        if (HaveDestroyed)
        {
            return;
        }
        HaveDestroyed = true;

		// HaveDestroyed is already set at this point. A non-egg cube that reaches here stays
		// marked as destroyed.
		if(!IsEggCube())
		{
			return;
		}
        
        // A cube covered by ice, chain, honey or cloud loses that layer on this clear and the egg
        // itself does not change. Only an uncovered egg grows.
        if (CheckChainDestroy())
        {
            return;
        }

		if(_type == 32)
		{
			// The flag is set and tested straight away, so this block always runs when the type is
			// 32.
			_eggGrowFlag = true;
			if(_eggGrowFlag)
			{
				_eggGrowFlag = false;
				// The match flags are cleared so the grown egg is not counted again in the current
				// match pass.
				MatchRowFlag = false;
				MatchColumFlag = false;
				HaveDestroyed = false;
				// The engine is told about type 33 before SetCubeType changes the cube itself.
				GameEngine.GetInstance().NotifyCubeTypeChanged (_xCo, _yCo, 33, this);
				SetSelectedType(0);
				_selected = false;
				SetCubeType(33 , false);
				GameEngine.GetInstance().PlayEggyDowngradeEffect(transform.position);
				GameEngine.GetInstance().NotifyEggGrowedAt(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			}
		}
		else if(_type == 33)
		{
			_eggGrowFlag = true;
			if(_eggGrowFlag)
			{
				_eggGrowFlag = false;
				MatchRowFlag = false;
				MatchColumFlag = false;
				HaveDestroyed = false;
				GameEngine.GetInstance().NotifyCubeTypeChanged (_xCo, _yCo, 34, this);
				SetSelectedType(0);
				_selected = false;
				SetCubeType(34 , false);
				GameEngine.GetInstance().PlayEggyDowngradeEffect(transform.position);
				GameEngine.GetInstance().NotifyEggGrowedAt(_xCo, _yCo, gameObject, _lastCOX, _lastCOY);
			}
		}
		else if(_type == 34)
		{
            // Type 35 is assigned before the bullet is set up, so gather.cubeType below receives
            // 35 and not 34.
            SetCubeType(35 , false);
			GameObject bullet = (GameObject)GameObject.Instantiate(GatherBulletPrefab);
			// The bullet is parented two levels up, so it does not go with this cube when the cube
			// is destroyed at the end of this branch.
			bullet.transform.parent = transform.parent.parent;
			// The bullet is pulled 0.01 closer to the camera so it draws in front of the board.
			bullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f);
			bullet.transform.localScale = new Vector3(1, 1, 1);
			// This counts bullets still in flight. The count is raised here, and GatherBullet
			// presumably lowers it when a bullet lands.
			GameEngine.GetInstance().FlyingGatherBulletNum ++;
            
            UISprite bulletTex = bullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
			
            bulletTex.spriteName = "cubeEgg4";
            bulletTex.depth = 50;
			
            // Both branches run the same slot search. The first slot whose gather type is 35
            // becomes the target. If no slot matches, the bullet has no target assigned.
            if (StageManager.GetInstance().IsGatherBird())
            {
                if (StageManager.GetInstance().GetGatherType(1) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(2) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(3) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(4) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                    gather.cubeType = _type;
                }
            }
            else
            {
                if (StageManager.GetInstance().GetGatherType(1) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(2) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(3) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                    gather.cubeType = _type;
                }
                else if (StageManager.GetInstance().GetGatherType(4) == 35)
                {
                    GatherBullet gather = bullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                    gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                    gather.cubeType = _type;
                }
            }

			// The engine is notified while gameObject is still valid. Unity's Destroy takes effect
			// at the end of the frame.
			GameEngine.GetInstance().NotifyCubeDestroyed (_xCo, _yCo, gameObject, _lastCOX, _lastCOY, false);
			Destroy(gameObject);
		}
	}

    //检查该块是否是被炸或匹配的出发点 ，如果是链状态的，则将链状态解除
    private bool CheckChainDestroy()
    {
        if (IsMuskSpreadIce())
        {
            
            MusicManager.GetInstance().PlaySE(52, 100, 4);
            
            GameEngine.GetInstance().PlaySpreadIceBreakEffect(transform.position);

            DisableMuskSpreadIce();
            // NotifyCubeNMusked is called after DisableMuskSpreadIce, so the engine sees the ice
            // already removed.
            GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
            
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChain5())
        {
            EnableChain4();
            MusicManager.GetInstance().PlaySE(52, 100, 4);
            // The effect is first parented to the cube so that localPosition (z -30, in front) is
            // measured from the cube. It is then reparented to the board so it outlives the cube.
            GameObject d = (GameObject)GameObject.Instantiate(chainDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            d.transform.parent = transform.parent;
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChain4())
        {
            EnableChain3();
            MusicManager.GetInstance().PlaySE(52, 100, 4);

            GameObject d = (GameObject)GameObject.Instantiate(chainDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            d.transform.parent = transform.parent;
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChain3())
        {
            EnableChain2();
            MusicManager.GetInstance().PlaySE(52, 100, 4);

            GameObject d = (GameObject)GameObject.Instantiate(chainDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            d.transform.parent = transform.parent;
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChain2())
        {
            EnableChain1();
            MusicManager.GetInstance().PlaySE(52, 100, 4);
           
            GameObject d = (GameObject)GameObject.Instantiate(chainDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            d.transform.parent = transform.parent;
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChain1())
        {
            // Only the last chain layer sets HaveDestroyed. Higher layers just step down one
            // level.
            HaveDestroyed = true;
            DisableChain();
            MusicManager.GetInstance().PlaySE(52, 100, 4);
        
            GameObject d = (GameObject)GameObject.Instantiate(chainDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            d.transform.parent = transform.parent;
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if( IsChainHoney() ) 
        {
            // Clearing honey releases the cube and sends a honey piece to the collection target of
            // type 86.
            HaveDestroyed = true;
            DisableChain();
            
            SetSelectedType(0);
            Selected = false;
            
            // NotifyCubeNChained is called after DisableChain so the engine sees the cube
            // uncovered.
            GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);

            MusicManager.GetInstance().PlaySE(45, 100, 4);
			GameObject honeyBullet = (GameObject)GameObject.Instantiate(GatherBulletPrefab);
			honeyBullet.transform.parent = transform.parent.parent;
			honeyBullet.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
            honeyBullet.name = "HoneyBullet";
			honeyBullet.transform.localScale = new Vector3(1, 1, 1);
			GameEngine.GetInstance().FlyingGatherBulletNum ++;

            UISprite bulletTex = honeyBullet.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
            bulletTex.spriteName = "CubeHoneyGather";
            bulletTex.depth = 50;

            // The honey bullet goes to the first gather slot of type 86. If no slot is 86, it is
            // still counted in flight but gets no target.
            if (StageManager.GetInstance().GetGatherType(1) == 86)
            {
                GatherBullet gather = honeyBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
                gather.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(2) == 86)
            {
                GatherBullet gather = honeyBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
                gather.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(3) == 86)
            {
                GatherBullet gather = honeyBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
                gather.cubeType = 86;
            }
            else if (StageManager.GetInstance().GetGatherType(4) == 86)
            {
                GatherBullet gather = honeyBullet.GetComponent(typeof(GatherBullet)) as GatherBullet;
                gather.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
                gather.cubeType = 86;
            }
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChainCloud1())
        {
            HaveDestroyed = true;
            DisableChain();

            SetSelectedType(0);
            Selected = false;
            
            GameEngine.GetInstance().NotifyCubeNChained(_xCo, _yCo, _type, gameObject);

            MusicManager.GetInstance().PlaySE(45, 100, 4);
            // Unlike the chain effect, the cloud effect stays parented to the cube and is removed
            // along with it.
            GameObject d = (GameObject)GameObject.Instantiate(cloudDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChainCloud2())
        {
            // A cloud with several layers loses one layer per clear and keeps the cube selected
            // state reset. It is not reported to the engine until the last layer goes.
            EnableChainCloud1();

            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject d = (GameObject)GameObject.Instantiate(cloudDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else if (IsChainCloud3())
        {
            EnableChainCloud2();

            SetSelectedType(0);
            Selected = false;

            MusicManager.GetInstance().PlaySE(45, 100, 4);
            GameObject d = (GameObject)GameObject.Instantiate(cloudDestroyPrefab);
            d.transform.parent = transform;
            d.transform.localPosition = new Vector3(0, 0, -30);
            d.transform.localScale = new Vector3(1, 1, 1);
            MatchRowFlag = false;
            MatchColumFlag = false;
            return true;
        }
        else
        {
            return false;
        }
    }

	/// <summary>
	/// An enemy takes three hits. Each hit lowers its type by one from MUSK_MOVE_FRAME_NORMAL, and
	/// the cube is removed at MUSK_MOVE_FRAME_NORMAL - 2.
	/// </summary>
	public void DestroyMeEnemy()
	{
		if(!IsEnemyCube())
		{
			return;
		}
        
        if (CheckChainDestroy())
        {
            return;
        }

		if(_type == MUSK_MOVE_FRAME_NORMAL)
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL - 1);
			// NotifyCubeTypeChanged is called after ChangeCubeType so that _type already holds the
			// new value.
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			GameEngine.GetInstance().PlayEnemyDowngradeEffect(transform.position);
		}
		else if(_type == MUSK_MOVE_FRAME_NORMAL - 1)
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL - 2);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			GameEngine.GetInstance().PlayEnemyDowngradeEffect(transform.position);
		}
		else if(_type == MUSK_MOVE_FRAME_NORMAL - 2)
		{
			GameEngine.GetInstance().PlayEnemyDowngradeEffect(transform.position);
			DestroyMeNoDelay();
            // The banner target count is refreshed after removal so it shows the enemy gone.
            GameTopBannerView.GetInstance().UpdateTargetObj();
		}
	}

	/// <summary>
	/// A piggy counts down +723, +722, +721. At +721 it is removed and fires a random piggy bullet
	/// from its cell.
	/// </summary>
	public void DestroyMePiggy()
	{
		if(!IsPiggyCube())
		{
			return;
		}
        if (CheckChainDestroy())
        {
            return;
        }

		if(_type == MUSK_MOVE_FRAME_NORMAL + 723)
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL + 722);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			GameEngine.GetInstance().PlayPiggyDowngradeEffect(transform.position, 1);
			SniffSelectJump();
		}
		else if(_type == MUSK_MOVE_FRAME_NORMAL + 722)
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL + 721);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);	
			GameEngine.GetInstance().PlayPiggyDowngradeEffect(transform.position, 2);
			SniffSelectJump();
		}			
		else if(_type == MUSK_MOVE_FRAME_NORMAL + 721)
		{
			DestroyMeNoDelay();
			GameEngine.GetInstance().BirthAPiggyBulletRandom(_xCo, _yCo, transform.position);
		}
	}

	/// <summary>
	/// An eggy counts up +734, +735, +736 and bursts at +736 into a random eggy bullet.
	/// </summary>
	public void DestroyMeEggy()
	{
		if(!IsEggyCube())
		{
			return;
		}
        
        if (CheckChainDestroy())
        {
            return;
        }


		if(_type == (MUSK_MOVE_FRAME_NORMAL + 734))
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL + 735);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			GameEngine.GetInstance().PlayEggyDowngradeEffect(transform.position);
			SniffSelectJump();
		}
		else if(_type == (MUSK_MOVE_FRAME_NORMAL + 735))
		{		
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL + 736);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			GameEngine.GetInstance().PlayEggyDowngradeEffect(transform.position);
			SniffSelectJump();
		}			
		else if(_type == (MUSK_MOVE_FRAME_NORMAL + 736))
		{
			DestroyMeNoDelay();
			GameEngine.GetInstance().BirthAEggyBulletRandom(_xCo, _yCo, transform.position);
		}
	}

	public int LiveLives {get{return _liveLives;}set{_liveLives=value;}}

	public void DestroyMeUFO()
	{
		if(!IsUFOCube())
		{
			return;
		}
        
        if (CheckChainDestroy())
        {
            return;
        }

		// _destroying is checked only after the covering layer has had its chance, so a UFO that
		// is already being removed can still lose a chain layer.
		if(_destroying)
		{
			return;
		}

		if(_type == MUSK_MOVE_FRAME_NORMAL + 724)
		{
			ChangeCubeType(MUSK_MOVE_FRAME_NORMAL + 725);
			GameEngine.GetInstance().NotifyCubeTypeChanged(_xCo, _yCo, _type, this);
			SniffSelectJump();
            // A UFO at +725 has no lives left and is marked as hit by a power. The next hit
            // destroys it and launches a UFO bullet.
            LiveLives = 0;
            HaveDestroyedByPower = true;
		}
		else if(_type == MUSK_MOVE_FRAME_NORMAL + 725)
		{
			DestroyMeNoDelay();
			GameEngine.GetInstance().BirthAUFOBulletRandom(_xCo, _yCo, transform.position);
		}
	}	
    
    public void DestroyMeBall()
    {
        if (!IsBallCube())
        {
            return;
        }

        if (CheckChainDestroy())
        {
            return;
        }

        // Only a ball of type +719 reacts. Other ball types ignore the hit once any covering layer
        // is gone.
        if (_type == MUSK_MOVE_FRAME_NORMAL + 719)
        {
            DestroyMeNoDelay();
			GameEngine.GetInstance().BirthBallBulletRandom(_xCo, _yCo, transform.position, 1, _type);
        }
    }

    public void DestroyMeBug()
    {
        if (!IsBugCube())
        {
            return;
        }

        if (CheckChainDestroy())
        {
            return;
        }

        // A bug has no stages. It plays the cloud effect and the sound, then is destroyed in a
        // single hit.
        GameObject d = (GameObject)GameObject.Instantiate(cloudDestroyPrefab);
        d.transform.parent = transform;
        d.transform.localPosition = new Vector3(0, 0, -30);
        d.transform.localScale = new Vector3(1, 1, 1);
        d.transform.parent = transform.parent;
        MusicManager.GetInstance().PlaySE(45, 100, 4);

        InvokeDestroyEffect(true);

        NotifyDestroyed(false);
    }
}
