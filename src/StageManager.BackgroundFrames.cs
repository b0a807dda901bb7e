using UnityEngine;

public partial class StageManager
{
    #region 背景
    /// <summary>
    /// 単
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundDMusk(int x, int y)
    {
        // x is checked against row and y against colum. Any cell outside the board reads as false,
        // so callers may probe neighbours without checking bounds themselves.
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_D_MUSK;
    }

    public bool BackgroundMusk1Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK1_MUD1;
    }

    public bool BackgroundMusk1Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK1_MUD2;
    }

    public bool BackgroundMusk1Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK1_MUD3;
    }

    public bool BackgroundMusk1Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK1_MUD4;
    }

    public bool BackgroundMusk2Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK2_MUD1;
    }

    public bool BackgroundMusk2Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK2_MUD2;
    }

    public bool BackgroundMusk2Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK2_MUD3;
    }

    public bool BackgroundMusk2Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK2_MUD4;
    }

    public bool BackgroundMusk3Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK3_MUD1;
    }

    public bool BackgroundMusk3Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK3_MUD2;
    }

    public bool BackgroundMusk3Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK3_MUD3;
    }

    public bool BackgroundMusk3Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_MUSK3_MUD4;
    }

    public bool BackgroundDMuskMud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_D_MUSK_MUD1;
    }

    public bool BackgroundDMuskMud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_D_MUSK_MUD2;
    }

    public bool BackgroundDMuskMud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_D_MUSK_MUD3;
    }

    public bool BackgroundDMuskMud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_D_MUSK_MUD4;
    }

    public bool BackgroundEnemy1Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY1_MUD1;
    }

    public bool BackgroundEnemy1Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY1_MUD2;
    }

    public bool BackgroundEnemy1Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY1_MUD3;
    }

    public bool BackgroundEnemy1Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY1_MUD4;
    }

    public bool BackgroundEnemy2Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY2_MUD1;
    }

    public bool BackgroundEnemy2Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY2_MUD2;
    }

    public bool BackgroundEnemy2Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY2_MUD3;
    }

    public bool BackgroundEnemy2Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY2_MUD4;
    }

    public bool BackgroundEnemy3Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY3_MUD1;
    }

    public bool BackgroundEnemy3Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY3_MUD2;
    }

    public bool BackgroundEnemy3Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY3_MUD3;
    }

    public bool BackgroundEnemy3Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_ENEMY3_MUD4;
    }

    public bool BackgroundCloudChain1Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN1_MUD1;
    }

    public bool BackgroundCloudChain1Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN1_MUD2;
    }

    public bool BackgroundCloudChain1Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN1_MUD3;
    }

    public bool BackgroundCloudChain1Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN1_MUD4;
    }

    public bool BackgroundCloudChain2Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN2_MUD1;
    }

    public bool BackgroundCloudChain2Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN2_MUD2;
    }

    public bool BackgroundCloudChain2Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN2_MUD3;
    }

    public bool BackgroundCloudChain2Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN2_MUD4;
    }

    public bool BackgroundCloudChain3Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN3_MUD1;
    }

    public bool BackgroundCloudChain3Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN3_MUD2;
    }

    public bool BackgroundCloudChain3Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN3_MUD3;
    }

    public bool BackgroundCloudChain3Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CLOUD_CHAIN3_MUD4;
    }

    public bool BackgroundKeyCloudChain1Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN1_MUD1;
    }

    public bool BackgroundKeyCloudChain1Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN1_MUD2;
    }

    public bool BackgroundKeyCloudChain1Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN1_MUD3;
    }

    public bool BackgroundKeyCloudChain1Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN1_MUD4;
    }

    public bool BackgroundKeyCloudChain2Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN2_MUD1;
    }

    public bool BackgroundKeyCloudChain2Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN2_MUD2;
    }

    public bool BackgroundKeyCloudChain2Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN2_MUD3;
    }

    public bool BackgroundKeyCloudChain2Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN2_MUD4;
    }

    public bool BackgroundKeyCloudChain3Mud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN3_MUD1;
    }

    public bool BackgroundKeyCloudChain3Mud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN3_MUD2;
    }

    public bool BackgroundKeyCloudChain3Mud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN3_MUD3;
    }

    public bool BackgroundKeyCloudChain3Mud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_KEYCLOUD_CHAIN3_MUD4;
    }


    /// <summary>
    /// 六角形
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundCube6ChainAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // This returns true when the cell holds any of the listed cube and cloud-chain values.
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN1 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN2 ||
                _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN3;
    }

    public bool BackgroundCube6Chain1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1;
    }

    public bool BackgroundCube6Chain2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1;
    }

    public bool BackgroundCube6Chain3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1;
    }

    public bool BackgroundCube6Chain4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1;
    }

    public bool BackgroundCube6Chain5(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CHAIN1;
    }

    public bool BackgroundCube6CloudChain1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN1;
    }

    public bool BackgroundCube6CloudChain2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN2;
    }

    public bool BackgroundCube6CloudChain3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == (int)SymbolMaker.SYMBOL_DATA.BACKGROUND_CUBE6CLOUD_CHAIN3;
    }

    #endregion

    #region 背景フレーム生成場所(2012/07/17 Add)

    /// <summary>
    /// ボールを生成する4マスの背景連結フレーム　開始地点以外の判定で使用
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // Any value other than NORMAL counts here. That includes the plain arrow codes and the
        // packed start and end values, positive or negative.
        return _stageDataArrow[x, y] != (int)SymbolMaker.SYMBOL_FRAME_ARROW.NORMAL;
    }

    /// <summary>
    /// 背景フレーム　左矢印
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowLeft(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // This is an exact match only. A packed start or end cell holding LEFT in its 10000s place
        // does not match here; those cells are reported by the Start and End methods.
        return _stageDataArrow[x, y] == (int)SymbolMaker.SYMBOL_FRAME_ARROW.LEFT;
    }

    /// <summary>
    /// 背景フレーム　左矢印連結開始地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowLeftStart(int x, int y, out int pX, out int pY)
    {
        // pX and pY are out parameters, so C# requires them to be set before the early returns. A
        // false result always leaves them at 0, 0.
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // A start cell stores a positive value packed as direction code × 10000 + pX × 100 + pY.
        // The quotient of 10000 picks the arrow kind and the rest gives the linked cell. For
        // example, direction code d with 10000·d + 305 gives pX = 3 and pY = 5. Both pX and pY
        // must stay below 100 or they run into the next field.
        if (_stageDataArrow[x, y] > 0 && _stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.LEFT)
        {
            // Dropping the direction part leaves pX·100 + pY, so 305 becomes 3 and 5 on the next
            // two lines.
            arrowLink = _stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　左矢印連結終点地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowLeftEnd(int x, int y, out int pX, out int pY)
    {
        // The out values are zeroed first, so every false return reports 0, 0.
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // An end cell uses the same packing as a start cell but stores it negated. C# division and
        // remainder keep the sign of the dividend, so the value is negated before decoding.
        // Without that, -10305 % 10000 would give -305 and produce negative coordinates.
        if (_stageDataArrow[x, y] < 0 && -_stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.LEFT)
        {
            // The value is negated again here so that pX and pY come out non-negative. For
            // example, -(d·10000 + 305) gives 3 and 5.
            arrowLink = -_stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　右矢印
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowRight(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataArrow[x, y] == (int)SymbolMaker.SYMBOL_FRAME_ARROW.RIGHT;
    }

    /// <summary>
    /// 背景フレーム　右矢印連結開始地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowRightStart(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the same positive start packing as the left arrow, with the RIGHT direction
        // code in the 10000s place.
        if (_stageDataArrow[x, y] > 0 && _stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.RIGHT)
        {
            arrowLink = _stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　右矢印連結終点地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowRightEnd(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the same negated end packing as the left arrow, with the RIGHT direction code.
        if (_stageDataArrow[x, y] < 0 && -_stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.RIGHT)
        {
            arrowLink = -_stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　上矢印
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowUp(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataArrow[x, y] == (int)SymbolMaker.SYMBOL_FRAME_ARROW.UP;
    }

    /// <summary>
    /// 背景フレーム　上矢印連結開始地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowUpStart(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the positive start packing with the UP direction code.
        if (_stageDataArrow[x, y] > 0 && _stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.UP)
        {
            arrowLink = _stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　上矢印連結終点地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowUpEnd(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the negated end packing with the UP direction code.
        if (_stageDataArrow[x, y] < 0 && -_stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.UP)
        {
            arrowLink = -_stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　下矢印
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowDown(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataArrow[x, y] == (int)SymbolMaker.SYMBOL_FRAME_ARROW.DOWN;
    }

    /// <summary>
    /// 背景フレーム　下矢印連結開始地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowDownStart(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the positive start packing with the DOWN direction code.
        if (_stageDataArrow[x, y] > 0 && _stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.DOWN)
        {
            arrowLink = _stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　下矢印連結終点地点
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameArrowDownEnd(int x, int y, out int pX, out int pY)
    {
        int arrowLink = 0;
        pX = pY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // This uses the negated end packing with the DOWN direction code.
        if (_stageDataArrow[x, y] < 0 && -_stageDataArrow[x, y] / 10000 == (int)SymbolMaker.SYMBOL_FRAME_ARROW.DOWN)
        {
            arrowLink = -_stageDataArrow[x, y] % 10000;
            pX = arrowLink / 100;
            pY = arrowLink % 100;
            return true;
        }
        return false;
    }
    #endregion

    #region 背景フレーム下(2012/07/15 Add)

    //下のフレームボーダー
    public bool BackgroundFrameBorderBottom1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // One border cell holds two colours. The quotient by STAGE_MODE_EGG is the bottom colour
        // and the remainder is the right colour. For example, 2·STAGE_MODE_EGG + 3 decodes as
        // bottom 2 and right 3.
        int num = _stageDataBorder[x, y] / STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_YELLOW;
    }

    //下のフレームボーダー
    public bool BackgroundFrameBorderBottom2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] / STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_RED;
    }

    //下のフレームボーダー
    public bool BackgroundFrameBorderBottom3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] / STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_BLUE;
    }

    //下のフレームボーダー
    public bool BackgroundFrameBorderBottom4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] / STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_GREEN;
    }

    //下のフレームボーダー
    public bool BackgroundFrameBorderBottomFix(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] / STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_FIXGRAY;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottom0(int x, int y)
    {
        // A setter called with an out-of-board cell returns without writing anything.
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // Keeping only the remainder clears the bottom colour and leaves the right colour as it
        // was. For example, 2·STAGE_MODE_EGG + 3 becomes 3.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottom1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The bottom colour is replaced with 1 and the right colour in the remainder is kept. For
        // example, 4·STAGE_MODE_EGG + 3 becomes STAGE_MODE_EGG + 3.
        _stageDataBorder[x, y] = STAGE_MODE_EGG + _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottom2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The bottom colour is set to 2 and the right part is kept through the remainder.
        _stageDataBorder[x, y] = 2 * STAGE_MODE_EGG + _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottom3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The bottom colour is set to 3 and the right part is kept.
        _stageDataBorder[x, y] = 3 * STAGE_MODE_EGG + _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottom4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The bottom colour is set to 4 and the right part is kept.
        _stageDataBorder[x, y] = 4 * STAGE_MODE_EGG + _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    //下のフレームボーダー
    public void SetBackgroundFrameBorderBottomFix(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The bottom colour is set to 5 and the right part is kept.
        _stageDataBorder[x, y] = 5 * STAGE_MODE_EGG + _stageDataBorder[x, y] % STAGE_MODE_EGG;
    }

    #endregion
    #region  背景フレーム右(2012/07/15 Add)

    //右のフレームボーダー
    public bool BackgroundFrameBorderRight1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        // The right colour is the remainder after removing the bottom part. It is only meaningful
        // while the stored right value stays below STAGE_MODE_EGG.
        int num = _stageDataBorder[x, y] % STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_YELLOW;
    }

    //右のフレームボーダー
    public bool BackgroundFrameBorderRight2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] % STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_RED;
    }

    //右のフレームボーダー
    public bool BackgroundFrameBorderRight3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] % STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_BLUE;
    }

    //右のフレームボーダー
    public bool BackgroundFrameBorderRight4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] % STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_GREEN;
    }

    //右のフレームボーダー
    public bool BackgroundFrameBorderRightFix(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }

        int num = _stageDataBorder[x, y] % STAGE_MODE_EGG;
        return num == (int)SymbolMaker.SYMBOL_DATA_BORDER.BORDER_FIXGRAY;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRight0(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // Dividing and then multiplying by STAGE_MODE_EGG drops the remainder. This clears the
        // right colour and keeps the bottom one. For example, 2·STAGE_MODE_EGG + 3 becomes
        // 2·STAGE_MODE_EGG.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRight1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The right colour is set to 1 while the bottom multiple is kept. For example,
        // 2·STAGE_MODE_EGG + 3 becomes 2·STAGE_MODE_EGG + 1.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG + 1;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRight2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The right colour is set to 2 and the bottom part is kept.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG + 2;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRight3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The right colour is set to 3 and the bottom part is kept.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG + 3;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRight4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The right colour is set to 4 and the bottom part is kept.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG + 4;
    }

    //右のフレームボーダー
    public void SetBackgroundFrameBorderRightFix(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }

        // The right colour is set to 5 and the bottom part is kept.
        _stageDataBorder[x, y] = _stageDataBorder[x, y] / STAGE_MODE_EGG * STAGE_MODE_EGG + 5;
    }

    #endregion
    #region  背景フレーム　色(2012/07/15 Add)
    /// <summary>
    /// 背景フレーム　色
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameColor(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // This returns true only for ARROW_COLOR_TRUE. Any other value in the colour board counts
        // as false.
        return _stageDataColor[x, y] == (int)SymbolMaker.SYMBOL_FRAME_COLOR.ARROW_COLOR_TRUE;
    }
    #endregion
    #region 背景フレーム　ワープの入口(2012/07/16 Add)
    /// <summary>
    /// 背景フレーム　ワープの入口
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="nextX">次ボールが出現するX座標</param>
    /// <param name="nextY">次ボールが出現するY座標</param>
    /// <returns></returns>
    public bool BackgroundFrameVolumIn(int x, int y, out int nextX, out int nextY)
    {
        // The out values are set first, so every false return gives 0, 0.
        nextX = nextY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The value 10000 is a special marker, not packed coordinates. It makes the next cell the
        // one at x - 1 in the same y. That target is not bounds-checked here and is -1 when x is
        // 0.
        if (_stageDataVolution[x, y] == 10000)
        {
            nextX = x - 1;
            nextY = y;
            return true;
        }
        else if (_stageDataVolution[x, y] > 0)
        {
            // A positive value is packed as nextX·100 + nextY. For example, 712 gives 7 and 12.
            // Each coordinate must be below 100.
            nextX = _stageDataVolution[x, y] / 100;
            nextY = _stageDataVolution[x, y] % 100;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 背景フレーム　ワープの出口
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="prevX">前ボールが出現したX座標</param>
    /// <param name="prevY">前ボールが出現したY座標</param>
    /// <returns></returns>
    public bool BackgroundFrameVolumOut(int x, int y, out int prevX, out int prevY)
    {
        // The out values are set first, so every false return gives 0, 0.
        prevX = prevY = 0;
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The same 10000 marker read from the exit side points back to x + 1. That is the reverse
        // of the x - 1 used for an entrance.
        if (_stageDataVolution[x, y] == 10000)
        {
            prevX = x + 1;
            prevY = y;
            return true;
        }
        else if (_stageDataVolution[x, y] < 0)
        {
            // An exit stores negated packed coordinates, and the value is negated before splitting
            // to avoid negative remainders. For example, -712 gives prevX 7 and prevY 12.
            prevX = -_stageDataVolution[x, y] / 100;
            prevY = -_stageDataVolution[x, y] % 100;
            return true;
        }
        return false;
    }
    #endregion

    #region 欲しがり泥(2012/10/16 Add)
    /// <summary>
    /// 欲しがり泥
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool BackgroundFrameMudAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // This returns true for any of the four mud levels. Any other value, including the
        // default, counts as false.
        return
            _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_1 ||
            _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_2 ||
            _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_3 ||
            _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_4;
    }
    public bool BackgroundFrameMud1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_1;
    }
    public bool BackgroundFrameMud2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_2;
    }
    public bool BackgroundFrameMud3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_3;
    }
    public bool BackgroundFrameMud4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataMud[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_4;
    }
    #endregion

    #region チェイン(2012/10/16 Add)
    public bool BackgroundFrameChainAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // This returns true for any of the five chain levels in the chain board.
        return
            _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_1 ||
            _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_2 ||
            _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_3 ||
            _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_4 ||
            _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_5;
    }
    public bool BackgroundFrameChain1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_1;
    }
    public bool BackgroundFrameChain2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_2;
    }
    public bool BackgroundFrameChain3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_3;
    }
    public bool BackgroundFrameChain4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_4;
    }
    public bool BackgroundFrameChain5(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataChain[x, y] == (int)SymbolMaker.SYMBOL_DATA_FRAME_CHAIN.CHAIN_5;
    }
    #endregion

    #region 泡(2012/10/16 Add)
    public bool BackgroundFramePaoAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The bubble board is compared against the SYMBOL_FRAME_MUD values. Any of the four counts
        // as true.
        return
            _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_1 ||
            _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_2 ||
            _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_3 ||
            _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_4;
    }
    public void SetBackgroundFramePao0(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        // This writes 0 to clear the cell. 0 does not equal any of the values tested above, so the
        // cell stops reporting a bubble only if none of those values is 0.
        _stageDataPao[x, y] = 0;
    }
    public bool BackgroundFramePao1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_1;
    }
    public void SetBackgroundFramePao1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        // This overwrites whatever level was stored with the first value.
        _stageDataPao[x, y] = (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_1;
    }
    public bool BackgroundFramePao2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_2;
    }
    public bool BackgroundFramePao3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_3;
    }
    public void SetBackgroundFramePao2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataPao[x, y] = (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_2;
    }
    public bool BackgroundFramePao4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataPao[x, y] == (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_4;
    }
    public void SetBackgroundFramePao3(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataPao[x, y] = (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_3;
    }
    public void SetBackgroundFramePao4(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataPao[x, y] = (int)SymbolMaker.SYMBOL_FRAME_MUD.MUD_4;
    }
    #endregion

    #region 砂
    public bool BackgroundFrameSandAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // Both sand levels count; 0 (cleared) and anything else count as false.
        return _stageDataSand[x, y] == StageData.FRAME_SAND_1 || _stageDataSand[x, y] == StageData.FRAME_SAND_2;
    }
    public bool BackgroundFrameSand1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataSand[x, y] == StageData.FRAME_SAND_1;
    }
    public bool BackgroundFrameSand2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageDataSand[x, y] == StageData.FRAME_SAND_2;
    }
    public void SetBackgroundFrameSand0(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataSand[x, y] = 0;
    }
    public void SetBackgroundFrameSand1(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataSand[x, y] = StageData.FRAME_SAND_1;
    }
    public void SetBackgroundFrameSand2(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return;
        }
        if (y < 0 || y >= colum)
        {
            return;
        }
        _stageDataSand[x, y] = StageData.FRAME_SAND_2;
    }
    #endregion

    #region 道具ブロック
    public bool BackgroundBall(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_BALL;
    }
    public bool BackgroundBallSpot(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_BALL_SPOT;
    }
    public bool BackgroundWasher(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_WASHER;
    }
    public bool BackgroundSoap(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_SOAP;
    }
    public bool BackgroundCandyBox(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] >= StageData.BACKGROUND_CANDY_BOX_1 && _stageData[x, y] <= StageData.BACKGROUND_CANDY_BOX_4;
    }
    public bool BackgroundCandyPot(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] >= StageData.BACKGROUND_CANDY_POT_1_1 && _stageData[x, y] <= StageData.BACKGROUND_CANDY_POT_6_4;
    }
    public bool BackgroundPiggy(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] >= StageData.BACKGROUND_PIGGY_1 && _stageData[x, y] <= StageData.BACKGROUND_PIGGY_3;
    }
    public bool BackgroundUFO(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_UFO_1 || _stageData[x, y] == StageData.BACKGROUND_UFO_2;
    }
    public bool BackgroundHat(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The six coloured hats and the normal hat; 752 is only the hat gather target.
        return (_stageData[x, y] >= StageData.BACKGROUND_HAT_1 && _stageData[x, y] <= StageData.BACKGROUND_HAT_6) || _stageData[x, y] == StageData.BACKGROUND_HAT_Normal;
    }
    public bool BackgroundWindmill(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // Only 759: the fill loop blanks these cells and then tests BackgroundWindmill5, so 790
        // must stay out of this check.
        return _stageData[x, y] == StageData.BACKGROUND_WINDMILL;
    }
    public bool BackgroundWindmill5(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_WINDMILL_5;
    }
    public bool BackgroundEggy(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // Eggy stages 1 to 3; BACKGROUND_EGGY_4 (763) is the collected eggy, the gather id.
        return _stageData[x, y] >= StageData.BACKGROUND_EGGY_1 && _stageData[x, y] <= StageData.BACKGROUND_EGGY_3;
    }
    public bool BackgroundEggyPot(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_EGGY_POT;
    }
    public bool BackgroundFoamBlocksAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The coloured, fixed and normal foam blocks; the fixed ones must be included, otherwise
        // those cells would get a random colour.
        return (_stageData[x, y] >= StageData.BACKGROUND_FOAMBLOCK_1_1 && _stageData[x, y] <= StageData.BACKGROUND_FOAMBLOCK_FIX2_6)
            || (_stageData[x, y] >= StageData.BACKGROUND_FOAMBLOCK_Normal_1 && _stageData[x, y] <= StageData.BACKGROUND_FOAMBLOCK_Normal_6);
    }
    public bool BackgroundBowlingAll(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        // The base cell and its top, right and top-right parts (765 to 768).
        return _stageData[x, y] >= StageData.BACKGROUND_BOWLING && _stageData[x, y] <= StageData.BACKGROUND_BOWLING_TOPRIGHT;
    }
    public bool BackgroundBowlingTop(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_BOWLING_TOP;
    }
    public bool BackgroundBowlingRight(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_BOWLING_RIGHT;
    }
    public bool BackgroundBowlingTopRight(int x, int y)
    {
        if (x < 0 || x >= row)
        {
            return false;
        }
        if (y < 0 || y >= colum)
        {
            return false;
        }
        return _stageData[x, y] == StageData.BACKGROUND_BOWLING_TOPRIGHT;
    }
    #endregion
}
