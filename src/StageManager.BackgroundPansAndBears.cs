using UnityEngine;

public partial class StageManager{
	//判断某个格子是不是背景，用于决定是不是在这里生成食物等，几乎每种技能都需要这个功能
	public bool BackgroundPanAll(int x, int y)
	{
		// Every check first rejects out-of-range cells, so callers can probe neighbours at the
		// board edge without bounds checks; x is compared with row and y with colum.
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		// True for any of the five "Pan" tile codes; the single-code checks below each test one of
		// these.
		return _stageData[x,y] == 769 || _stageData[x,y] == 770 || _stageData[x,y] == 772 || _stageData[x,y] == 771 || _stageData[x,y] == 791;
	}
	public bool BackgroundPan(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 769;
	}
	public bool BackgroundPan5(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 791;
	}
	public bool BackgroundPanTop(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 770;
	}
	public bool BackgroundPanRight(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 772;
	}
	public bool BackgroundPanTopRight(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 771;
	}
    
	public bool BackgroundBearAll(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		// True for any of the seven "Bear" tile codes; each single-code check below tests one of
		// them.
		return _stageData[x,y] == 773 || _stageData[x,y] == 777 || _stageData[x,y] == 778 || _stageData[x,y] == 779 ||_stageData[x,y] == 775 || _stageData[x,y] == 774 || _stageData[x,y] == 776 ;
	}
	public bool BackgroundBear(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 773;
	}
	public bool BackgroundBear20(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 777;
	}
	public bool BackgroundBear30(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 778;
	}
	public bool BackgroundBear40(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 779;
	}
	public bool BackgroundBearTop(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 775;
	}
	public bool BackgroundBearRight(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 774;
	}
	public bool BackgroundBearTopRight(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		return _stageData[x,y] == 776;
	}

	//返回 true时，表示x，y的格子，是被技能冻住了，要先解冻，不可以被技能改成别的颜色的
	public bool BackgroundSpreadIce(int x, int y)
	{
		if(x < 0 || x >= row)
			return false;
		if(y < 0 || y >= colum)
			return false;
		// Only tile code 787 counts as frozen; out-of-range cells are never frozen.
		return _stageData[x,y] == 787;
	}
}
