using UnityEngine;
using System.Runtime.CompilerServices;


public partial class StageManager
{
	// ブロック敵全体妨害背景
	public bool BackgroundBlockEnemyAll(int x, int y)
	{
		// Out-of-range coordinates return false instead of throwing, so callers can probe
		// neighbours past the board edge without checking first. Here x is bounded by row and y by
		// colum, and every method below uses the same order.
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// True for any mud stage or any chain stage in the BGTYPE_BLOCK_ family. This includes
		// chain levels 1 to 4 with their 2 and 3 variants, but not the 4 and 5 variants used by
		// the separate chain checks further down.
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_MUD || // 泥1
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_MUD_2 || // 泥2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_MUD_3 || // 泥3
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_1 || // 鎖1
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_1_2 || // 鎖1 2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_1_3 || // 鎖1 3
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_2 || // 鎖2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_2_2 || // 鎖2 2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_2_3 || // 鎖2 3
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_3 || // 鎖3
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_3_2 || // 鎖3 2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_3_3 || // 鎖3 3
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_4 || // 鎖4
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_4_2 || // 鎖4 2
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_BLOCK_CHAIN_4_3);  // 鎖4 3
		
	}


	//泥１（二枚目）背景
	public bool BackgroundBlankNoCubeMud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLANK_NO_CUBE_MUD);
	}
	
	//泥2（二枚目）背景
	public bool BackgroundBlankNoCubeMud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLANK_NO_CUBE_MUD_2);
	}
	
	//泥3（二枚目）背景
	public bool BackgroundBlankNoCubeMud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLANK_NO_CUBE_MUD_3);
	}

	//泥4（二枚目）背景
	public bool BackgroundBlankNoCubeMud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLANK_NO_CUBE_MUD_4);
	}
	

//　きのこ魔法追加のため今回BGTYPE項目が増える可能性は低い需だが、項目を増やす場合は全部のStageManager class Funcに項目追加必要！！！

	public bool BackgroundBlankFruitBug(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_FRUIT_BUG);
	}
	/// <summary>
	/// Checks a single exact code, like each check in the bug group. The chain and mud stages are
	/// told apart only by their enum value.
	/// </summary>
	public bool BackgroundBugChain1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_CHAIN_1);
	}
	public bool BackgroundBugChain2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_CHAIN_1_2);
	}
	public bool BackgroundBugChain3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_CHAIN_1_3);
	}
	public bool BackgroundBugChain4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_CHAIN_1_4);
	}
	public bool BackgroundBugChain5(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_CHAIN_1_5);
	}
	public bool BackgroundBugMud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_MUD_1);
	}
	public bool BackgroundBugMud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_MUD_1_2);
	}
	public bool BackgroundBugMud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_MUD_1_3);
	}
	public bool BackgroundBugMud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BLACK_MUD_1_4);
	}
	public bool BackgroundBlockEgg1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_EGG_BLOCK);
	}

//フクロミミ背景判定　※１と２がもとから違うだけで画像を差し替えれば３まで行ける

	public bool BackgroundBlankMushroom1Mud1(int x, int y)
	{
		// Each mushroom check matches one exact code. The first stage uses the bare
		// BGTYPE_BACK_MUSHROOM_n code, and later stages use the _2 to _4 suffixes.
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_1);
	}
	public bool BackgroundBlankMushroom1Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_1_2);
	}
	public bool BackgroundBlankMushroom1Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_1_3);
	}
	public bool BackgroundBlankMushroom1Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_1_4);
	}

	public bool BackgroundBlankMushroom2Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_2);
	}
	public bool BackgroundBlankMushroom2Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_2_2);
	}
	public bool BackgroundBlankMushroom2Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_2_3);
	}
	public bool BackgroundBlankMushroom2Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_2_4);
	}

	public bool BackgroundBlankMushroom3Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_3);
	}
	public bool BackgroundBlankMushroom3Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_3_2);
	}
	public bool BackgroundBlankMushroom3Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_3_3);
	}
	public bool BackgroundBlankMushroom3Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_3_4);
	}

	public bool BackgroundBlankMushroom4Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_4);
	}
	public bool BackgroundBlankMushroom4Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_4_2);
	}
	public bool BackgroundBlankMushroom4Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_4_3);
	}
	public bool BackgroundBlankMushroom4Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_4_4);
	}

	public bool BackgroundBlankMushroom5Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_5);
	}
	public bool BackgroundBlankMushroom5Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_5_2);
	}
	public bool BackgroundBlankMushroom5Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_5_3);
	}
	public bool BackgroundBlankMushroom5Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_BACK_MUSHROOM_5_4);
	}



//　花柱

	public bool BackgroundFlower1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_FLOWER_1);
	}

	public bool BackgroundFlower2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_FLOWER_2);
	}

	public bool BackgroundFlower3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_FLOWER_3);
	}

// パンプキン
	public bool BackgroundPumpkin1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_PUMPKIN_1);
	}

	/// <summary>
	/// Writes nothing when the coordinates are off the board, so a caller cannot tell whether the
	/// write happened. Whatever tile code the cell held before is overwritten.
	/// </summary>
	public void SetBackgroundPumpkin1(int x, int y)
	{
		if (x < 0 || x >= row) return;
		if (y < 0 || y >= colum) return;
		
		// This writes the tile code straight into the stage grid that all checks here read, so
		// later checks on this cell see a pumpkin at once.
		this._stageData[x, y] = (int)BackgroundType.BGTYPE_PUMPKIN_1;
	}

	public bool BackgroundPumpkin2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_PUMPKIN_2);
	}

	/// <summary>
	/// Same silent bounds guard as the first pumpkin setter; an out-of-range cell is left
	/// unchanged.
	/// </summary>
	public void SetBackgroundPumpkin2(int x, int y)
	{
		if (x < 0 || x >= row) return;
		if (y < 0 || y >= colum) return;
		
		this._stageData[x, y] = (int)BackgroundType.BGTYPE_PUMPKIN_2;
	}

	public bool BackgroundPumpkin3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_PUMPKIN_3);
	}

	/// <summary>
	/// Same silent bounds guard; only in-range cells are overwritten.
	/// </summary>
	public void SetBackgroundPumpkin3(int x, int y)
	{
		if (x < 0 || x >= row) return;
		if (y < 0 || y >= colum) return;
		
		this._stageData[x, y] = (int)BackgroundType.BGTYPE_PUMPKIN_3;
	}

	public bool BackgroundPumpkin4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_PUMPKIN_4);
	}
	
	/// <summary>
	/// Same silent bounds guard; only in-range cells are overwritten.
	/// </summary>
	public void SetBackgroundPumpkin4(int x, int y)
	{
		if (x < 0 || x >= row) return;
		if (y < 0 || y >= colum) return;
		
		this._stageData[x, y] = (int)BackgroundType.BGTYPE_PUMPKIN_4;
	}

	//鎖１
	public bool BackgroundChain1Mud1(int x, int y)
	{
		// The first chain stage is the bare BGTYPE_CHAIN_1 code; the following methods match the
		// _2, _3 and _4 suffixes.
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_1);
	}
	
	//鎖１　１枚目
	public bool BackgroundChain1Mud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_1_2);
	}
	
	//鎖１　２枚目
	public bool BackgroundChain1Mud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_1_3);
	}

	//鎖一　３枚目
	public bool BackgroundChain1Mud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_1_4);
	}


	//鎖２
	public bool BackgroundChain2Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_2);
	}
	
	//鎖2　１枚目
	public bool BackgroundChain2Mud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_2_2);
	}
	
	//鎖2　２枚目
	public bool BackgroundChain2Mud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_2_3);
	}
	
	//鎖2　３枚目
	public bool BackgroundChain2Mud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_2_4);
	}


	//鎖３ 一枚目
	public bool BackgroundChain3Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_3);
	}
	
	//鎖3　１枚目
	public bool BackgroundChain3Mud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_3_2);
	}
	
	//鎖3　２枚目
	public bool BackgroundChain3Mud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_3_3);
	}
	
	//鎖3　３枚目
	public bool BackgroundChain3Mud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_3_4);
	}


	//鎖4
	public bool BackgroundChain4Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_4);
	}
	
	//鎖4　１枚目
	public bool BackgroundChain4Mud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_4_2);
	}
	
	//鎖4　２枚目
	public bool BackgroundChain4Mud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_4_3);
	}
	
	//鎖4　３枚目
	public bool BackgroundChain4Mud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_4_4);
	}


	//鎖5
	public bool BackgroundChain5Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_5);
	}
	
	//鎖5　１枚目
	public bool BackgroundChain5Mud2(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_5_2);
	}
	
	//鎖5　２枚目
	public bool BackgroundChain5Mud3(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_5_3);
	}
	
	//鎖5　３枚目
	public bool BackgroundChain5Mud4(int x, int y)
	{	
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CHAIN_5_4);
	}

	//INSECT HUNTING FOREST　花类　追加　ここから↓↓↓
	public bool BackgroundHoney(int x, int y)
	{
		// Matches only the plain honey code; honey pots are separate codes, checked by the methods
		// below.
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_HONEY);
	}

	public bool BackgroundHoneyPot1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_HONEY_POT_1);
	}

	public bool BackgroundHoneyPot2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_HONEY_POT_2);
	}

	public bool BackgroundHoneyPot3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;

		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_HONEY_POT_3);
	}
//ここまで
	//Cloud back　追加　ここから
	public bool BackgroundCloudChain1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_CHAIN_1);
	}

	public bool BackgroundCloudChain2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_CHAIN_2);
	}

	public bool BackgroundCloudChain3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_CHAIN_3);
	}
	//ここまで

	//CLOUD_BOMB系背景.ステージ製作未使用　ここから

	public bool BackgroundCloudWall1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1);
	}

	public bool BackgroundCloudWall2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2);
	}

	public bool BackgroundCloudWall3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3);
	}

	public bool BackgroundCloudWallAll(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// True for any of the three cloud block codes. The mud variants below
		// (BGTYPE_CLOUD_BLOCK_n_m) are separate codes and do not match here.
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1 ||
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2 ||
		        _stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3);
	}

	public bool BackgroundCloudWall1Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1_1);
	}

	public bool BackgroundCloudWall1Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1_2);
	}

	public bool BackgroundCloudWall1Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1_3);
	}

	public bool BackgroundCloudWall1Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_1_4);
	}

	public bool BackgroundCloudWall2Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2_1);
	}

	public bool BackgroundCloudWall2Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2_2);
	}
	
	public bool BackgroundCloudWall2Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2_3);
	}

	public bool BackgroundCloudWall2Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_2_4);
	}

	public bool BackgroundCloudWall3Mud1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3_1);
	}
	
	public bool BackgroundCloudWall3Mud2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3_2);
	}

	public bool BackgroundCloudWall3Mud3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3_3);
	}

	public bool BackgroundCloudWall3Mud4(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_CLOUD_BLOCK_3_4);
	}

	//CLOUD_BOMB系背景
	//BOM1(2からLEVELを読み取ることで将来的にBOMBのLEVELを変更する際、別レイヤーでソースを服使用）　ここから
	public bool BackgroundBomb1(int x, int y, out int bombCounter)
	{
		// The out parameter is set to 0 before the range checks, so callers still get 0 when the
		// cell is off the board or holds another tile.
		bombCounter = 0;

		bool check;

		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Bomb tiles take a run of 25 consecutive codes starting at BGTYPE_BOMB_1, one per counter
		// value; a cell matches if its code falls anywhere in that run, so the base plus 24 is the
		// last accepted code.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1 + 25));

		// The counter is one-based: the base code itself gives 1, and base plus 24 gives 25. For
		// example, a cell holding BGTYPE_BOMB_1 + 6 reports a counter of 7.
		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1 + 1;

		return check;
	}

	public bool BackgroundBomb2(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run as the first bomb level, but anchored at BGTYPE_BOMB_2; the run must
		// not overlap any other background code or a cell would match two tile kinds.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2 + 1;
		
		return check;	
	}

	public bool BackgroundBomb3(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_3.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3 + 1;
		
		return check;	
	}

	public bool BackgroundBomb5(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_5.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5 + 1;
		
		return check;	
	}

	//CHAIN CLOUD BOMB　ここから

	public bool BackgroundBomb1Chain1(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Chained bombs keep their own 25-code runs, so a bomb under a chain is matched here and
		// not by the plain bomb checks above.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_1 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1_CHAIN_1 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_1 + 1;
		
		return check;
	}

	public bool BackgroundBomb2Chain1(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_1 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2_CHAIN_1 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_1 + 1;
		
		return check;
	}

	public bool BackgroundBomb3Chain1(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_1 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3_CHAIN_1 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_1 + 1;
		
		return check;
	}

	public bool BackgroundBomb5Chain1(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// This variant accepts only the single base code, so a match always reports a counter of
		// 1.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_1 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5_CHAIN_1 + 1));

		// With the one-code range above, this subtraction is always 0, giving a counter of 1.
		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_1 + 1;
		
		return check;
	}

	public bool BackgroundBomb1Chain2(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_1_CHAIN_2; the counter is the offset from that
		// base plus one.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_2 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1_CHAIN_2 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_2 + 1;
		
		return check;
	}
	
	public bool BackgroundBomb2Chain2(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_2 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2_CHAIN_2 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_2 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb3Chain2(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_2 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3_CHAIN_2 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_2 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb5Chain2(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Only the base code matches here, so the counter is always 1 on success.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_2 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5_CHAIN_2 + 1));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_2 + 1;
		
		return check;	
	}

	public bool BackgroundBomb1Chain3(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_1_CHAIN_3.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_3 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1_CHAIN_3 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_3 + 1;
		
		return check;
	}
	
	public bool BackgroundBomb2Chain3(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_3 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2_CHAIN_3 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_3 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb3Chain3(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_3 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3_CHAIN_3 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_3 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb5Chain3(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Only the base code matches here, so the counter is always 1 on success.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_3 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5_CHAIN_3 + 1));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_3 + 1;
		
		return check;
	}

	public bool BackgroundBomb1Chain4(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_1_CHAIN_4.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_4 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1_CHAIN_4 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_4 + 1;
		
		return check;
	}
	
	public bool BackgroundBomb2Chain4(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_4 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2_CHAIN_4 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_4 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb3Chain4(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_4 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3_CHAIN_4 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_4 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb5Chain4(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Only the base code matches here, so the counter is always 1 on success.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_4 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5_CHAIN_4 + 1));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_4 + 1;
		
		return check;
	}

	public bool BackgroundBomb1Chain5(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Same 25-code run anchored at BGTYPE_BOMB_1_CHAIN_5.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_5 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_1_CHAIN_5 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_1_CHAIN_5 + 1;
		
		return check;
	}
	
	public bool BackgroundBomb2Chain5(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_5 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_2_CHAIN_5 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_2_CHAIN_5 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb3Chain5(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_5 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_3_CHAIN_5 + 25));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_3_CHAIN_5 + 1;
		
		return check;	
	}
	
	public bool BackgroundBomb5Chain5(int x, int y, out int bombCounter)
	{
		bombCounter = 0;
		
		bool check;
		
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		// Only the base code matches here, so the counter is always 1 on success.
		check = (_stageData[x, y] >= (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_5 &&  _stageData[x, y] < ((int)BackgroundType.BGTYPE_BOMB_5_CHAIN_5 + 1));

		if(check) bombCounter = _stageData[x, y] - (int)BackgroundType.BGTYPE_BOMB_5_CHAIN_5 + 1;
		
		return check;
	}
	//CHAIN CLOUD BOMB　ここまで
	//背景　ムスク
	public bool BackgroundMusk1(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_MUSK_1);
	}

	public bool BackgroundMusk2(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_MUSK_2);
	}

	public bool BackgroundMusk3(int x, int y)
	{
		if (x < 0 || x >= row) return false;
		if (y < 0 || y >= colum) return false;
		
		return (_stageData[x, y] == (int)BackgroundType.BGTYPE_MUSK_3);
	}
}
