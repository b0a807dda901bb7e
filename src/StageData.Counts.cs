using UnityEngine;

/// <summary>
/// 关卡数据类
/// 提供给外界关卡信息使用，主要流程里面得到的关卡信息这个类来管理
/// </summary>
public partial class StageData
{
    /// <summary>
    /// 算出石块目标数量
    /// </summary>
    public int GetStageTargetMud(){
		// Counts a cell once if either layer qualifies: the main grid holds a mud variant, or the
		// separate _dataMud layer holds 18 to 21; a cell that matches in both layers still adds
		// only 1.
		int num=0;
		for(int k=0;k<GetStageRow();k++){
			// Every scan here takes its width from GameEngine.GetInstance().colum rather than
			// GetStageColum(), so a colum wider than the grid would index past its end.
			for(int j=0;j<GameEngine.GetInstance().colum;j++){
				if(_data[k,j]==18 ||
					_data[k,j]==19 ||
					_data[k,j]==20 ||
					_data[k,j]==21 ||
					_data[k,j]==14 ||
					_data[k,j]==15 ||
					_data[k,j]==16 ||
                   _data[k, j] == BACKGROUND_BLANK_NO_CUBE_MUD_4 ||
                    //虫子
                    _data[k, j] == BACKGROUND_BUG_MUD_1 || _data[k, j] == BACKGROUND_BUG_MUD_2 || _data[k, j] == BACKGROUND_BUG_MUD_3 || _data[k, j] == BACKGROUND_BUG_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_1_MUD_1 || _data[k, j] == BACKGROUND_MUSHROOM_1_MUD_2 || _data[k, j] == BACKGROUND_MUSHROOM_1_MUD_3 || _data[k, j] == BACKGROUND_MUSHROOM_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_2_MUD_1 || _data[k, j] == BACKGROUND_MUSHROOM_2_MUD_2 || _data[k, j] == BACKGROUND_MUSHROOM_2_MUD_3 || _data[k, j] == BACKGROUND_MUSHROOM_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_3_MUD_1 || _data[k, j] == BACKGROUND_MUSHROOM_3_MUD_2 || _data[k, j] == BACKGROUND_MUSHROOM_3_MUD_3 || _data[k, j] == BACKGROUND_MUSHROOM_3_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_4_MUD_1 || _data[k, j] == BACKGROUND_MUSHROOM_4_MUD_2 || _data[k, j] == BACKGROUND_MUSHROOM_4_MUD_3 || _data[k, j] == BACKGROUND_MUSHROOM_4_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_5_MUD_1 || _data[k, j] == BACKGROUND_MUSHROOM_5_MUD_2 || _data[k, j] == BACKGROUND_MUSHROOM_5_MUD_3 || _data[k, j] == BACKGROUND_MUSHROOM_5_MUD_4 ||
                    _data[k, j] == BACKGROUND_CHAIN_1_MUD_1 || _data[k, j] == BACKGROUND_CHAIN_1_MUD_2 || _data[k, j] == BACKGROUND_CHAIN_1_MUD_3 || _data[k, j] == BACKGROUND_CHAIN_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_CHAIN_2_MUD_1 || _data[k, j] == BACKGROUND_CHAIN_2_MUD_2 || _data[k, j] == BACKGROUND_CHAIN_2_MUD_3 || _data[k, j] == BACKGROUND_CHAIN_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_CHAIN_3_MUD_1 || _data[k, j] == BACKGROUND_CHAIN_3_MUD_2 || _data[k, j] == BACKGROUND_CHAIN_3_MUD_3 || _data[k, j] == BACKGROUND_CHAIN_3_MUD_4 ||
                    _data[k, j] == BACKGROUND_CHAIN_4_MUD_1 || _data[k, j] == BACKGROUND_CHAIN_4_MUD_2 || _data[k, j] == BACKGROUND_CHAIN_4_MUD_3 || _data[k, j] == BACKGROUND_CHAIN_4_MUD_4 ||
                    _data[k, j] == BACKGROUND_CHAIN_5_MUD_1 || _data[k, j] == BACKGROUND_CHAIN_5_MUD_2 || _data[k, j] == BACKGROUND_CHAIN_5_MUD_3 || _data[k, j] == BACKGROUND_CHAIN_5_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSK_1_MUD_1 || _data[k, j] == BACKGROUND_MUSK_1_MUD_2 || _data[k, j] == BACKGROUND_MUSK_1_MUD_3 || _data[k, j] == BACKGROUND_MUSK_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSK_2_MUD_1 || _data[k, j] == BACKGROUND_MUSK_2_MUD_2 || _data[k, j] == BACKGROUND_MUSK_2_MUD_3 || _data[k, j] == BACKGROUND_MUSK_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_MUSK_3_MUD_1 || _data[k, j] == BACKGROUND_MUSK_3_MUD_2 || _data[k, j] == BACKGROUND_MUSK_3_MUD_3 || _data[k, j] == BACKGROUND_MUSK_3_MUD_4 ||
                    _data[k, j] == BACKGROUND_D_MUSK_MUD_1 || _data[k, j] == BACKGROUND_D_MUSK_MUD_2 || _data[k, j] == BACKGROUND_D_MUSK_MUD_3 || _data[k, j] == BACKGROUND_D_MUSK_MUD_4 ||
                    _data[k, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_1 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_2 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_3 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_1 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_2 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_3 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_1 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_2 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_3 || _data[k, j] == BACKGROUND_FRUIT_ENEMY_3_MUD_4 ||
                    _data[k, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_1 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_2 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_3 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_1 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_2 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_3 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_1 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_2 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_3 || _data[k, j] == BACKGROUND_CLOUD_CHAIN_3_MUD_4 ||
                    _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4||

                    _dataMud [k,j]==18 ||
					_dataMud [k,j]==19 ||
					_dataMud [k,j]==20 ||
					_dataMud [k,j]==21
                   
                    ){
					num++;
				}
			}
		}


		return num;
	}
    /// <summary>
    /// 是否有Washer
    /// </summary>
    public bool HaveWasher()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // The Have* checks stop at the first match, so their cost depends on where the
                // first piece sits; an empty grid returns false.
                if (_data[k, j] == BACKGROUND_WASHER)
                {
                    
                    return true;
                }
            }
        }
        return false;
    }
    public bool HaveSoap()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                if (_data[k, j] == BACKGROUND_SOAP)
                {
                    
                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveUFO()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                if (_data[k, j] == BACKGROUND_UFO_1 || _data[k, j] == BACKGROUND_UFO_2)
                {
                    
                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveCandyBox()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                if (_data[k, j] == BACKGROUND_CANDY_BOX_1 || _data[k, j] == BACKGROUND_CANDY_BOX_2 || _data[k, j] == BACKGROUND_CANDY_BOX_3 || _data[k, j] == BACKGROUND_CANDY_BOX_4)
                {

                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveMushroom45()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Only mushroom types 4 and 5 are checked here; type 3 shows up only in the wall
                // count.
                if (_data[k, j] == BACKGROUND_MUSHROOM_4 || _data[k, j] == BACKGROUND_MUSHROOM_5)
                {

                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveBombChain()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // This check and the ones below use inclusive ranges, so they rely on all
                // bomb-chain codes lying between BACKGROUND_BOMB_1_CHAIN_1 and
                // BACKGROUND_BOMB_MAX_CHAIN_5; any code added outside those bounds is missed.
                if (_data[k, j] >= StageData.BACKGROUND_BOMB_1_CHAIN_1 && _data[k, j] <= StageData.BACKGROUND_BOMB_MAX_CHAIN_5)
                {

                    return true;
                }
            }
        }
        return false;
    }

    public int GetCandyPotNum()
    {
        int num=0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Counts every cell whose code falls from BACKGROUND_CANDY_POT_1_1 to
                // BACKGROUND_CANDY_POT_6_4 inclusive, so each pot variant in that range adds one.
                if (_data[k, j] >= StageData.BACKGROUND_CANDY_POT_1_1 && _data[k, j] <= BACKGROUND_CANDY_POT_6_4)
                {
                    num++;
                }
            }
        }
        return num;
    }

    public bool HaveEggyPot()
    {
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                if (_data[k, j] == BACKGROUND_EGGY_POT)
                {

                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 算出泡泡的数量
    /// </summary>
    public int GetStageTargetPao()
    {
        int num=0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // The bubble layer is read from _dataPao rather than _data, using the same 18 to
                // 21 codes that the mud count reads from _dataMud.
                if (_dataPao[k, j] == 18 || _dataPao[k,j]==19||_dataPao[k,j]==20||_dataPao[k,j]==21 )
                {
                    num++;
                }
            }
        }
        return num;
    }

    public int GetStageTargetUfo()
    {
        int num = 0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Counts both UFO codes, the same pair that HaveUFO tests for.
                if (_data[k, j] == BACKGROUND_UFO_1 || _data[k, j] == BACKGROUND_UFO_2)
                {
                    num++;
                }
            }
        }
        return num;
    }

    //全部泡沫块
    public int GetStageTargetFoam()
    {
        int num = 0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Lists every foam color 1 to 6 and the Normal set, each with stages 1 to 6; the
                // fixed foam codes are counted separately in GetStageTargetFoamFix.
                if (_data[k, j] == BACKGROUND_FOAMBLOCK_1_1 
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_1_2 
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_1_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_1_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_1_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_1_6

                    || _data[k, j] == BACKGROUND_FOAMBLOCK_2_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_2_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_2_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_2_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_2_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_2_6


                    || _data[k, j] == BACKGROUND_FOAMBLOCK_3_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_3_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_3_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_3_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_3_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_3_6


                    || _data[k, j] == BACKGROUND_FOAMBLOCK_4_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_4_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_4_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_4_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_4_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_4_6


                    || _data[k, j] == BACKGROUND_FOAMBLOCK_5_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_5_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_5_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_5_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_5_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_5_6


                    || _data[k, j] == BACKGROUND_FOAMBLOCK_6_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_6_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_6_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_6_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_6_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_6_6


                    || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_3
                  || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_Normal_6
                )
                {
                    num++;
                }
            }
        }
        return num;
    }

    public int GetStageTargetEggy()
    {
        int num = 0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Counts only egg states 1 to 4; BACKGROUND_EGGY_POT is tested on its own in
                // HaveEggyPot.
                if (_data[k, j] == BACKGROUND_EGGY_1
                    || _data[k, j] == BACKGROUND_EGGY_2
                    || _data[k, j] == BACKGROUND_EGGY_3
                    || _data[k, j] == BACKGROUND_EGGY_4
                 
                )
                {
                    num++;
                }
            }
        }
        return num;
    }


    //fix泡沫块
    public int GetStageTargetFoamFix()
    {
        int num = 0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                if (_data[k, j] == BACKGROUND_FOAMBLOCK_FIX_1
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_FIX_2
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_FIX_3
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_FIX_4
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_FIX_5
                    || _data[k, j] == BACKGROUND_FOAMBLOCK_FIX_6
                )
                {
                    num++;
                }
            }
        }
        return num;
    }

    public int GetStageFoamColorNum()
    {
        int num = 0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // A range test, unlike the explicit list in GetStageTargetFoam, so it counts only
                // colors 1 to 6 and relies on their codes sitting between BACKGROUND_FOAMBLOCK_1_1
                // and BACKGROUND_FOAMBLOCK_6_6.
                if (_data[k, j] >= BACKGROUND_FOAMBLOCK_1_1 && _data[k, j] <= BACKGROUND_FOAMBLOCK_6_6)
                {
                    
                    num++;
                }
            }
        }
        return num;
    }


    public int GetStageKeyNum()
    {
        int num=0;
        for (int k = 0; k < GetStageRow(); k++)
        {
            for (int j = 0; j < GameEngine.GetInstance().colum; j++)
            {
                // Keys are counted both plain and inside cloud chains, including the
                // cloud-chain-with-mud variants, so one of these cells can also add to
                // GetStageTargetMud.
                if (_data[k, j] == StageData.BACKGROUND_KEY
                    || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1
                    || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2
                    || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3
                    || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4 ||
                    _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4 ||
                    _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3 || _data[k, j] == BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4
                    )
                {
                    num++;
                }
            }
        }
        return num;
    }
    /// <summary>
    /// 算出障碍数
    /// </summary>
    public int GetStageWallNum()
    {
        int num=0;
        // Unlike the other counters, this one checks for a null grid itself, although
        // GetStageRow() would return 0 for it and skip the loop anyway.
        if(_data==null){
            return 0;
        }
		// The bounds come from GetStageRow() and GetStageColum(), so the scan follows the grid's
		// own size.
		for(int k=0;k<GetStageRow();k++){
			for(int j=0;j<GetStageColum();j++){
                if (_data[k, j] == 1 ||
                    _data[k, j] == 8 ||
                    _data[k, j] == 9 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_3 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_4 ||
                    _data[k, j] == BACKGROUND_MUSHROOM_5 ||
                    _data[k, j] == BACKGROUND_SUN)
                {
					num++;
				}
			}
		}
		return num;
	}
    /// <summary>
    /// 得到最顶端的障碍物
    /// </summary>
	public int GetToppestRow(){
        // Scans from the highest usable row downward and returns the first row holding any cell
        // that is neither 1 nor BACKGROUND_SUN, which makes it the topmost row in use.
        for (int k = GetStageRow() - 1; k >= 0; k--)
        {
            for (int j = 0; j < GetStageColum(); j++)
            {
				if(_data[k,j]!=1 && _data[k,j]!=BACKGROUND_SUN){
					return k;
				}
			}
		}
		// When every usable cell is 1 or BACKGROUND_SUN, the top usable row is returned, so the
		// caller gets a valid index and never -1; with a null grid this gives -1.
		return GetStageRow()-1;
	}
	
	public int GetBottomRow(){
		// Mirrors GetToppestRow from the bottom; the same two values count as unused, and a grid
		// with no used cell returns 0.
		for(int k=0;k<GetStageRow();k++){
			for(int j=0;j<GetStageColum();j++){
				if(_data[k,j]!=1 && _data[k,j] !=BACKGROUND_SUN){
					return k;
				}					
				
			}					
		}					
		return 0;
	}
    /// <summary>
    /// 关卡数据中的行数数量，和制作工具保持一致，不过实际使用时候去掉冰顶上3行
    /// </summary>
	public int GetStageRow(){
        if (_data == null)
        {
            return 0;
        }
        // The first dimension holds three extra rows above the playfield, so the usable row count
        // is the stored length minus 3; for example, a stored length of 12 gives 9 rows, numbered
        // 0 to 8.
        return _data.GetLength(0)- 3;
	}
    /// <summary>
    /// 关卡数据中的列数数量
    /// </summary>
	public int GetStageColum(){
        if (_data == null)
        {
            return 0;
        }
		return _data.GetLength (1);		
	}
    /// <summary>
    /// 在某一列上能否产生菱形道具，如果最顶端不是空的那么不能产生
    /// </summary>
    public bool DiamondForbiddenBirthInColum(int c)
    {
        // A column outside the grid is treated as forbidden, so callers get true, not an
        // exception, for any out-of-range c.
        if (c < 0 || c >= GetStageColum()) {
            return true;
        }
        // Row GetStageRow()+1 lies inside the three extra rows, so it is in bounds whenever the
        // grid has at least one stored row; a value of 0 there is the only case that lets a
        // diamond appear in this column.
        if (_data[GetStageRow()+1, c] == 0)
        {
            return false;
        }
            
        return true;
    }
}
