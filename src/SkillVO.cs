/*
 * Plain data holder for a skill: its name, type, effect ID, number of cubes attacked, and an
 * attack range given as a minimum and a maximum. Each property gets or sets its field directly,
 * with no checks.
 */
using UnityEngine;

public class SkillVO
{
	private string skillName;
	
	private int skillType;			//单体技能 , 范围技能
	private int skillEffectID;		//按ID执行相应的技能效果
	private int attackNum; //被攻击方块数目
	private int attackRangeMin; //被攻击范围
	private int attackRangeMax; //被攻击范围

	/// <summary>
	/// Fields keep their defaults (a null name and zero numbers) until they are set through the
	/// properties.
	/// </summary>
	public SkillVO ()
	{
	}

	public string SkillName
	{
		get
		{
			return skillName;
		}
		
		set
		{
			skillName = value;
		}
	}	
	
	public int SkillType
	{
		get
		{
			return skillType;
		}
		
		set
		{
			skillType = value;
		}
	}
	
	public int SkillEffectID
	{
		get
		{
			return skillEffectID;
		}
		
		set
		{
			skillEffectID = value;
		}
	}
	
	public int AttackNum
	{
		get
		{
			return attackNum;
		}
		
		set
		{
			attackNum = value;
		}
	}
	
	public int AttackRangeMin
	{
		get
		{
			return attackRangeMin;
		}
		
		set
		{
			attackRangeMin = value;
		}
	}
	
	public int AttackRangeMax
	{
		get
		{
			return attackRangeMax;
		}
		
		set
		{
			attackRangeMax = value;
		}
	}
}
