using UnityEngine;

public partial class GameCube : MonoBehaviour
{
    public bool IsBallCube()
    {
        if ( _type == CubeType.CUBE_TEMPT_BALL )
        {
            return true;
        }
        return false;
    }

    public bool IsBallSpotCube()
    {
        if ( _type == CubeType.CUBE_TEMPT_BALLSPOT )
        {
            return true;
        }
        return false;
    }

    public bool IsWindmillCube()
    {
        // Both windmill variants count as windmill tiles.
        if ( _type == CubeType.CUBE_WINDMILL_SEC || _type == CubeType.CUBE_ICEL_WINDMILL_SEC)
        {
            return true;
        }
        return false;
    }

    public bool IsEnemyCube()
    {
        // Bear heads, flowers and moving musk frames all count as enemies.
        if( _type == CubeType.CUBE_BEARHEAD || _type == CubeType.CUBE_FLOWER || _type == CubeType.CUBE_MUSK_MOVE_FRAME_NORMAL )
        {
            return true;
        }
        return false;
    }

    public bool IsPiggyCube()
    {
        // This covers all three piggy bank stages.
        if( _type == CubeType.CUBE_PIGGYBANK_1 || _type == CubeType.CUBE_PIGGYBANK_2 || _type == CubeType.CUBE_PIGGYBANK_3 )
        {
            return true;
        }
        return false;
    }

	public bool IsUFOCube()
	{
		// This is true for either UFO variant; IsUFOCube1 and IsUFOCube2 test each one separately.
		if( _type == CubeType.CUBE_UFO_1 || _type == CubeType.CUBE_UFO_2 )
		{
			return true;
		}
		return false;
	}

	public bool IsUFOCube1()
	{
		if( _type == CubeType.CUBE_UFO_1 )
		{
			return true;
		}
		return false;
	}

	public bool IsUFOCube2()
	{
		if( _type == CubeType.CUBE_UFO_2 )
		{
			return true;
		}
		return false;
	}

	//ID:764
	public bool IsEggyPotCube()
	{
		if( _type == CubeType.CUBE_EGGYPOT )
		{
			return true;
		}
		return false;
	}

	//ID:760 761 762
	public bool IsEggyCube()
	{
		// This covers all three egg stages; IsEggyCube1, IsEggyCube2 and IsEggyCube3 test a single
		// stage.
		if( _type == CubeType.CUBE_EGGY_1 || _type == CubeType.CUBE_EGGY_2 || _type == CubeType.CUBE_EGGY_3 )
		{
			return true;
		}
		return false;
	}

	//ID:760
	public bool IsEggyCube1()
	{
		if( _type == CubeType.CUBE_EGGY_1 )
		{
			return true;
		}
		return false;
	}
	
	//ID:761
	public bool IsEggyCube2()
	{
		if( _type == CubeType.CUBE_EGGY_2 )
		{
			return true;
		}
		return false;
	}

	//ID:762
	public bool IsEggyCube3()
	{
		if( _type == CubeType.CUBE_EGGY_3 )
		{
			return true;
		}
		return false;
	}

    //ID:747
    public bool IsPiggyCube1()
    {
        if (_type == CubeType.CUBE_PIGGYBANK_1)
        {
            return true;
        }
        return false;
    }

	//ID:748
    public bool IsPiggyCube2()
    {
        if (_type == CubeType.CUBE_PIGGYBANK_2)
        {
            return true;
        }
        return false;
    }

	//ID:749
    public bool IsPiggyCube3()
    {
        if (_type == CubeType.CUBE_PIGGYBANK_3)
        {
            return true;
        }
        return false;
    }
	
    public string GetPowerDebugMessage()
    {
        return "ColumPower:" + _powerDestroyColum + ",RowPower:" + _powerDestroyRow + ",BombPower:" + _powerBomb + ",TypePower:" + _powerDestroyThisType;
    }

    /// <summary>
    /// This is true if any power flag is set, including cross and 5-bomb.
    /// </summary>
    public bool IsPowerCube()
    {
        if (this._powerDestroyColum || this._powerDestroyCross || this._powerDestroyRow || this._powerBomb || this._powerBomb5 || this._powerDestroyThisType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks run in priority order, so a tile with several flags reports only the first match:
    /// BOMB_5, then BOMB, column, row and same colour. It returns -1 when none of these five flags
    /// is set, which includes a tile that only has _powerDestroyCross.
    /// </summary>
    public int GetPowerType()
    {
        if( _powerBomb5 )
        {
            return CubeItemType.BOMB_5;
        }
        else if( _powerBomb )
        {
            return CubeItemType.BOMB;
        }
        else if( _powerDestroyColum )
        {
            return CubeItemType.STRAIGHT_DOWN;
        }
        else if( _powerDestroyRow )
        {
            return CubeItemType.STRAIGHT;
        }
        else if( _powerDestroyThisType )
        {
            return CubeItemType.SAME_COLOR;
        }

        return -1;
    }

    public int GetPowerDirect()
    {
        return _cubePowerDirection;
    }

    public int TargetTrappedCredit
    {
        get { return _targetTrappedCredit; }
        set { _targetTrappedCredit = value; }
    }

    public int TrappedType
    {
        get { return _trappedType; }
        set { _trappedType = value; }
    }

    public void InitTestLabel()
    {
		// The label is created at most once per tile; later calls keep the existing one.
		if(testLabel != null)return;
		
		GameObject trappedObj = (GameObject)Instantiate(TrappedLabelPrefab);
        trappedObj.transform.parent = this.transform;
        trappedObj.transform.localPosition = new Vector3(0, -30, -10);
        trappedObj.name = "TestLabel";
        
		testLabel = trappedObj.GetComponent(typeof(UILabel)) as UILabel;
        testLabel.alpha = 1.0f;
        testLabel.depth = 300;
        testLabel.transform.localScale = new Vector3(6, 6, 1);
    }

    /// <summary>
    /// The overlay children are looked up by name, so the names given here must match the ones the
    /// TrappedCredit setter searches for. If they differ, duplicate overlays are created.
    /// </summary>
    public bool Trapped
    {
        get { return _trapped; }
        set
        {
            _trapped = value;
            if (_trapped)
            {
                GameObject trappedObj = null;
                if (this.transform.Find("CubeTrappedBg") != null)
                {
                    trappedObj = this.transform.Find("CubeTrappedBg").gameObject;
                }
                else
                {
                    trappedObj = (GameObject)Instantiate(TrappedPrefab);
                    trappedObj.transform.parent = this.transform;
                    trappedObj.transform.localPosition = new Vector3(0, 0, 0);
                    trappedObj.transform.localScale = new Vector3(80, 80, 1);
                    trappedObj.name = "CubeTrappedBg";
                }
                _trappedFillSprite = trappedObj.GetComponent(typeof(UIFilledSprite)) as UIFilledSprite;

                // The piggy bank trap and every other trap type use different fill sprites, and
                // the same choice is made in the TrappedCredit setter.
                if (_trappedType == CubeTrappedType.PIGGYBANK_TYPE)
                {
                    _trappedFillSprite.spriteName = "CubeTrappedFg";
                }
                else
                {
                    _trappedFillSprite.spriteName = "trappedMud";
                }
                _trappedFillSprite.fillAmount = 1;
                _trappedFillSprite.color = new Color(0.8f, 0.8f, 0.8f, 0.88f);
                _trappedFillSprite.alpha = 0.88f;
                _trappedFillSprite.depth = 19;


                //Label
                if (this.transform.Find("CubeTrappedFg") != null)
                {
                    trappedObj = this.transform.Find("CubeTrappedFg").gameObject;
                }
                else
                {
                    trappedObj = (GameObject)Instantiate(TrappedLabelPrefab);
                    trappedObj.transform.parent = this.transform;
                    trappedObj.transform.localPosition = new Vector3(22, -30, -1);
                    trappedObj.transform.localScale = new Vector3(35, 35, 1);
                    trappedObj.name = "CubeTrappedFg";
                }
                _trappedLabel = trappedObj.GetComponent(typeof(UILabel)) as UILabel;
                // The countdown uses the credit already set, so TargetTrappedCredit and
                // TrappedCredit should be assigned before Trapped is set to true.
                _trappedLabel.text = (_targetTrappedCredit - _trappedCredit).ToString();
                _trappedLabel.alpha = 1;
                _trappedLabel.depth = 300;
                _trappedLabel.transform.localScale = new Vector3(24, 24, 1);
            }
            else
            {
                // Clearing the trap only hides the overlay through alpha 0; the child objects stay
                // for reuse. If no overlay exists yet, clearing does nothing.
                GameObject trappedObj = null;
                if (this.transform.Find("CubeTrappedBg") != null)
                {
                    trappedObj = this.transform.Find("CubeTrappedBg").gameObject;
                    _trappedFillSprite = trappedObj.GetComponent(typeof(UIFilledSprite)) as UIFilledSprite;
                    // The fill is reset to full so that a later trap starts from a complete
                    // overlay.
                    _trappedFillSprite.fillAmount = 1;
                    _trappedFillSprite.alpha = 0;
                }
                if (this.transform.Find("CubeTrappedFg") != null)
                {
                    trappedObj = this.transform.Find("CubeTrappedFg").gameObject;
                    _trappedLabel = trappedObj.GetComponent(typeof(UILabel)) as UILabel;
                    _trappedLabel.alpha = 0;
                }
            }
        }
    }
	/// <summary>
	/// This consumes the current credit from the target instead of comparing the two. For example,
	/// a target of 5 and a credit of 3 leaves a target of 2. The target is clamped at 0, so any
	/// overshoot counts as cleared. Unlike the TrappedCredit setter, this path does not destroy the
	/// tile or run a victory check.
	/// </summary>
	public void UpdateTrappedCredit()
	{
		_targetTrappedCredit-=_trappedCredit;
		if(_targetTrappedCredit<0)_targetTrappedCredit=0;
		
		if ( TargetTrappedCredit<=0)
		{
			if (_trappedType == CubeTrappedType.PIGGYBANK_TYPE )
			{
				GameEngine.GetInstance().GatherWithType(this.transform.position, CubeItemType.PIGGYBANK);
			}
			else
			{
				GameEngine.GetInstance().GatherWithType(this.transform.position, CubeItemType.MUD);
			}
			// The trap is hidden before the rescue is counted, so the overlay is gone by the time
			// RescueNum changes.
			this.Trapped = false;
			
            StageManager.GetInstance().RescueNum += 1;	
		}
	}
    /// <summary>
    /// Setting the credit refreshes the overlay and checks for release. It reuses the
    /// "CubeTrappedBg" and "CubeTrappedFg" children if they exist and creates them otherwise. The
    /// badge shows target minus credit; for example, a target of 5 and a credit of 3 shows "2".
    /// When the credit reaches or passes the target, the tile is released.
    /// </summary>
    public int TrappedCredit
    {
        get { return _trappedCredit; }
        set { 
			_trappedCredit = value;

            GameObject trappedObj = null;
            if (this.transform.Find("CubeTrappedBg") != null)
            {
                trappedObj = this.transform.Find("CubeTrappedBg").gameObject;
            }
            else
            {
                trappedObj = (GameObject)Instantiate(TrappedPrefab);
                trappedObj.transform.parent = this.transform;
                trappedObj.transform.localPosition = new Vector3(0, 0, 0);
                trappedObj.transform.localScale = new Vector3(80, 80, 1);
                trappedObj.name = "CubeTrappedBg";
            }
            _trappedFillSprite = trappedObj.GetComponent(typeof(UIFilledSprite)) as UIFilledSprite;

			if (_trappedType == CubeTrappedType.PIGGYBANK_TYPE)
			{
				_trappedFillSprite.spriteName = "CubeTrappedFg";
			}
			else
			{
				_trappedFillSprite.spriteName = "trappedMud";
			}
			
            _trappedFillSprite.fillAmount = 1;
            _trappedFillSprite.color = new Color(0.8f, 0.8f, 0.8f, 0.88f);
            _trappedFillSprite.alpha = 0.88f;
            _trappedFillSprite.depth = 19;


            //Label
            if (this.transform.Find("CubeTrappedFg") != null)
            {
                trappedObj = this.transform.Find("CubeTrappedFg").gameObject;
            }
            else
            {
                trappedObj = (GameObject)Instantiate(TrappedLabelPrefab);
                trappedObj.transform.parent = this.transform;
                trappedObj.transform.localPosition = new Vector3(25, -25, -1);
                trappedObj.transform.localScale = new Vector3(35, 35, 1);
                trappedObj.name = "CubeTrappedFg";
            }
            _trappedLabel = trappedObj.GetComponent(typeof(UILabel)) as UILabel;
            _trappedLabel.alpha = 1;
            _trappedLabel.depth = 300;

            if (_targetTrappedCredit > _trappedCredit)
            {
                _trappedLabel.text = (_targetTrappedCredit - _trappedCredit).ToString();
            }
            else
            {
                // On release the badge is cleared, the trap is hidden and the tile is destroyed.
                // Then the rescue is counted, the gather effect plays at this tile's position and
                // the victory check runs. Victory is checked last so that it sees this rescue in
                // RescueNum.
                _trappedLabel.text = string.Empty;
                Trapped = false;
                DestroyMe(0, true);
                StageManager.GetInstance().RescueNum += 1;
                if (_trappedType == CubeTrappedType.PIGGYBANK_TYPE)
                {
                    GameEngine.GetInstance().GatherWithType(this.transform.position, CubeItemType.PIGGYBANK);
                }
                else
                {
                    GameEngine.GetInstance().GatherWithType(this.transform.position, CubeItemType.MUD);
                }

                if (StageManager.GetInstance().CheckVictory())
                {
                    GameEngine.GetInstance().GameVictoryPending();
                }
            }
        }
    }

    public int FruitScore
    {
        get { return _fruitScore; }
        set { _fruitScore = value; }
    }

    public int WindmillSecNum
    {
        get { return _windmillSecNum; }
        set { _windmillSecNum = value; }
    }



    public GameCube PanBaseCube
    {
        get { return _panBaseCube; }
        set { _panBaseCube = value; }
    }
    public GameCube BearBaseCube
    {
        get { return _bearBaseCube; }
        set { _bearBaseCube = value; }
    }

    public int BearMaxLevel
    {
        get { return _bearMaxLevel; }
        // Setting the maximum also resets the current bear level to that maximum.
        set { _bearMaxLevel = value; _bearLevel = value; }
    }

}
