/*
 * Holds one hero's base stats and turns them into values for a given level. Most stats follow one
 * pattern: a base amount, a per-level factor and a threshold level. Once the level reaches the
 * threshold, the getters add (level - threshold) * factor; below it they return the base.
 * GetAttackDamage, GetCriticalAmt and Dodge also roll UnityEngine.Random on top of those scaled
 * values, so repeated calls can differ. The object has no state beyond its fields, so the setters
 * can run in any order before the getters are used.
 */
using UnityEngine;
using System;

public class HeroVO
{
	private int heroID;
	private int heroType;
	private string name;
	private string image;
	private string detail;
	private int lifeBase;
	private int lifeFactor;
	private int lifeFactorLevel;
	private int attackRangeMin;
	private int attackRangeMax;
	private int attackFactor;
	private int attackFactorLevel;
	private float critRate;
	private float critAmt;
	private float critFactor;
	private int critFactorLevel;
	private bool critAll;
	private float vampireAmt;
	private float vampireFactor;
	private int vampireFactorLevel;
	private bool vampireAll;
	private float sputteringAmt;
	private float sputteringFactor;
	private int sputteringFactorLevel;
	private bool sputteringAll;
	private float dodgeRate;
	private float dodgeAmt;
	private float dodgeFactor;
	private int dodgeFactorLevel;
	private bool dodgeAll;
	private int attackSuperimposedAmt;
	private int attackSuperimposedFactor;
	private int attackSuperimposedFactorLevel;
	private float healAmt;
	private float healFactor;
	private int healFactorLevel;
	private bool healAll;
	private int attackPlusAmt;
	private int attackPlusFactor;
	private int attackPlusFactorLevel;
	private float protectionPercent;
	private float protectionFactor;
	private int protectionFactorLevel;
	private bool protectionAll;

	public HeroVO ()
	{
	}

	public int HeroID{
		get {
			return this.heroID;
		}
		set {
			heroID = value;
		}
	}

	public int HeroType {
		get {
			return this.heroType;
		}
		set {
			heroType = value;
		}
	}

	public string Name {
		get {
			return this.name;
		}
		set {
			name = value;
		}
	}

	public string Image {
		get {
			return this.image;
		}
		set {
			image = value;
		}
	}

	public string Detail {
		get {
			return this.detail;
		}
		set {
			detail = value;
		}
	}

	public int LifeBase {
		get {
			return this.lifeBase;
		}
		set {
			lifeBase = value;
		}
	}

	/// <summary>
	/// Scales life from lifeBase, then multiplies by 1.5. Example: lifeBase 100, lifeFactor 10,
	/// lifeFactorLevel 3, level 5 gives 100 + 2*10 = 120, then 180. At level 2, below the
	/// threshold, it gives 100*1.5 = 150. At the threshold level the added term is zero.
	/// </summary>
	public int GetLifeCount (int level)
	{
		int ret = 0;
		if (level >= lifeFactorLevel) {
			ret = lifeBase + (level - lifeFactorLevel) * lifeFactor;
		} else {
			ret = lifeBase;
		}

		// The 1.5 multiplier applies to both branches, and the cast drops any fraction, so 101
		// becomes 151.
		ret = (int)(ret * 1.5f);

		return ret;
	}

	public string GetSpecialSkillDesc (int level)
	{
		return "No";
	}

	public string GetHeroTip(int level)
	{
		return "No";
	}

	public int LifeFactor {
		get {
			return this.lifeFactor;
		}
		set {
			lifeFactor = value;
		}
	}

	public int LifeFactorLevel {
		get {
			return this.lifeFactorLevel;
		}
		set {
			lifeFactorLevel = value;
		}
	}

	public int AttackRangeMin {
		get {
			return this.attackRangeMin;
		}
		set {
			attackRangeMin = value;
		}
	}

	/// <summary>
	/// Uses the same scaling as GetAttackMax, so both ends move together and the spread stays
	/// attackRangeMax - attackRangeMin at every level.
	/// </summary>
	public int GetAttackMin (int level)
	{
		if (level >= attackFactorLevel) {
			return attackRangeMin + (level - attackFactorLevel) * attackFactor;
		} else {
			return attackRangeMin;
		}
	}

	public int GetAttackMax (int level)
	{
		if (level >= attackFactorLevel) {
			return attackRangeMax + (level - attackFactorLevel) * attackFactor;
		} else {
			return attackRangeMax;
		}
	}

	/// <summary>
	/// Rolls within the base range, then adds the level bonus, so the result lies between
	/// GetAttackMin and GetAttackMax for the same level. Integer Random.Range excludes its upper
	/// bound, which is why the code adds 1: it lets attackRangeMax itself be rolled. Example: range
	/// 10..20, factor 3, factorLevel 1, level 4 gives a roll of 10–20 plus 9, which is 19–29.
	/// </summary>
	public int GetAttackDamage (int level)
	{
		int ret = UnityEngine.Random.Range (attackRangeMin, attackRangeMax + 1);

		if (level >= attackFactorLevel) {
			ret = ret + (level - attackFactorLevel) * attackFactor;
		}

		return ret;
	}

	public int AttackRangeMax {
		get {
			return this.attackRangeMax;
		}
		set {
			attackRangeMax = value;
		}
	}

	public int AttackFactor {
		get {
			return this.attackFactor;
		}
		set {
			attackFactor = value;
		}
	}

	public int AttackFactorLevel {
		get {
			return this.attackFactorLevel;
		}
		set {
			attackFactorLevel = value;
		}
	}

	public float CritRate {
		get {
			return this.critRate;
		}
		set {
			critRate = value;
		}
	}

	/// <summary>
	/// Returns a damage multiplier: critAmt on a hit, otherwise 1. It returns 1 without rolling
	/// when the base critRate is zero or less, or when critAmt is below 1, so the result is never
	/// below 1. The roll is an integer 0..999 compared with the scaled rate times 1000. Example: a
	/// rate of 0.25 gives 250, so rolls 0..250 hit, which is 251 of 1000.
	/// </summary>
	public float GetCriticalAmt (int level)
	{
		if (critRate <= 0)
			return 1;

		if (critAmt < 1)
			return 1;

		if (UnityEngine.Random.Range (0, 1000) <= GetCriticalRate (level) * 1000)
			return critAmt;
		else
			return 1;
	}

	/// <summary>
	/// The bonus starts only above critFactorLevel, but at the threshold the added term would be
	/// zero anyway. Example: critRate 0.1, critFactor 0.01, critFactorLevel 5, level 8 gives 0.13.
	/// The result has no upper bound; once it reaches 1, every roll in GetCriticalAmt hits.
	/// </summary>
	public float GetCriticalRate (int level)
	{
		float ret = 0;

		if (level <= critFactorLevel) {
			ret = critRate;
		} else {
			ret = critRate + (level - critFactorLevel) * critFactor;
		}

		return ret;
	}

	public float CritAmt {
		get {
			return this.critAmt;
		}
		set {
			critAmt = value;
		}
	}

	public float CritFactor {
		get {
			return this.critFactor;
		}
		set {
			critFactor = value;
		}
	}

	public int CritFactorLevel {
		get {
			return this.critFactorLevel;
		}
		set {
			critFactorLevel = value;
		}
	}

	public bool CritAll {
		get {
			return this.critAll;
		}
		set {
			critAll = value;
		}
	}

	public float VampireAmt {
		get {
			return this.vampireAmt;
		}
		set {
			vampireAmt = value;
		}
	}

	/// <summary>
	/// Adds vampireFactor for each level above vampireFactorLevel, with no clamping. Example: 0.05
	/// + 3*0.01 = 0.08.
	/// </summary>
	public float GetVampireAmt(int level)
	{
		float ret = 0;

		if(level <= vampireFactorLevel) {
			ret = vampireAmt;
		}
		else {
			ret = vampireAmt + (level - vampireFactorLevel) * vampireFactor;
		}

		return ret;
	}

	public float VampireFactor {
		get {
			return this.vampireFactor;
		}
		set {
			vampireFactor = value;
		}
	}

	public int VampireFactorLevel {
		get {
			return this.vampireFactorLevel;
		}
		set {
			vampireFactorLevel = value;
		}
	}

	public bool VampireAll {
		get {
			return this.vampireAll;
		}
		set {
			vampireAll = value;
		}
	}

	public float SputteringAmt {
		get {
			return this.sputteringAmt;
		}
		set {
			sputteringAmt = value;
		}
	}

	/// <summary>
	/// The two early returns test only the base amount. A base of 0 or less gives 0 and a base of 1
	/// or more gives 1, whatever the level. Between those, the level bonus is added and the sum
	/// itself is not clamped.
	/// </summary>
	public float GetSputteringAmt (int level)
	{
		if (SputteringAmt <= 0)
			return 0;
		if (SputteringAmt >= 1)
			return 1;

		if (level >= sputteringFactorLevel) {
			return sputteringAmt + (level - sputteringFactorLevel) * sputteringFactor;
		} else {
			return sputteringAmt;
		}
	}

	public float SputteringFactor {
		get {
			return this.sputteringFactor;
		}
		set {
			sputteringFactor = value;
		}
	}

	public int SputteringFactorLevel {
		get {
			return this.sputteringFactorLevel;
		}
		set {
			sputteringFactorLevel = value;
		}
	}

	public bool SputteringAll {
		get {
			return this.sputteringAll;
		}
		set {
			sputteringAll = value;
		}
	}

	public float DodgeRate {
		get {
			return this.dodgeRate;
		}
		set {
			dodgeRate = value;
		}
	}

	public float DodgeAmt {
		get {
			return this.dodgeAmt;
		}
		set {
			dodgeAmt = value;
		}
	}

	/// <summary>
	/// Dodges when an integer roll 0..999 is strictly below the amount times 1000. An amount of 0.2
	/// dodges on 200 of 1000 rolls; 0 or less never dodges, and 1 or more always dodges.
	/// </summary>
	public bool Dodge (int level)
	{
		float amt = GetDodgeAmt (level);
		if (UnityEngine.Random.Range (0, 1000) < amt * 1000)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Scales dodgeRate by dodgeFactor for each level above dodgeFactorLevel; Dodge rolls against
	/// this result.
	/// </summary>
	public float GetDodgeAmt (int level)
	{
		float ret = 0;

		if (level <= dodgeFactorLevel) {
			ret = dodgeRate;
		} else {
			ret = dodgeRate + (level - dodgeFactorLevel) * dodgeFactor;
		}

		return ret;
	}

	public float DodgeFactor {
		get {
			return this.dodgeFactor;
		}
		set {
			dodgeFactor = value;
		}
	}

	public int DodgeFactorLevel {
		get {
			return this.dodgeFactorLevel;
		}
		set {
			dodgeFactorLevel = value;
		}
	}

	public bool DodgeAll {
		get {
			return this.dodgeAll;
		}
		set {
			dodgeAll = value;
		}
	}

	public int AttackSuperimposedAmt {
		get {
			return this.attackSuperimposedAmt;
		}
		set {
			attackSuperimposedAmt = value;
		}
	}

	/// <summary>
	/// Integer scaling that counts from the threshold level itself. Example: 5 + (6 - 4)*2 = 9.
	/// </summary>
	public int GetAttackSuperimposedAmt(int level)
	{
		if (level >= attackSuperimposedFactorLevel) {
			return attackSuperimposedAmt + (level - attackSuperimposedFactorLevel) * attackSuperimposedFactor;
		} else {
			return attackSuperimposedAmt;
		}
	}

	public int AttackSuperimposedFactor {
		get {
			return this.attackSuperimposedFactor;
		}
		set {
			attackSuperimposedFactor = value;
		}
	}

	public int AttackSuperimposedFactorLevel {
		get {
			return this.attackSuperimposedFactorLevel;
		}
		set {
			attackSuperimposedFactorLevel = value;
		}
	}

	public float HealAmt {
		get {
			return this.healAmt;
		}
		set {
			healAmt = value;
		}
	}

	/// <summary>
	/// Scales the float healAmt and truncates toward zero. Example: 10.5 + 2*1.25 = 13.0 gives 13,
	/// while 10.5 below the threshold gives 10.
	/// </summary>
	public int GetHealAmt(int level)
	{
		if (level >= healFactorLevel) {
			return (int)(HealAmt + (level - healFactorLevel) * healFactor);
		} else {
			return (int)HealAmt;
		}
	}

	public float HealFactor {
		get {
			return this.healFactor;
		}
		set {
			healFactor = value;
		}
	}

	public int HealFactorLevel {
		get {
			return this.healFactorLevel;
		}
		set {
			healFactorLevel = value;
		}
	}

	public bool HealAll {
		get {
			return this.healAll;
		}
		set {
			healAll = value;
		}
	}

	public int AttackPlusAmt {
		get {
			return this.attackPlusAmt;
		}
		set {
			attackPlusAmt = value;
		}
	}

	/// <summary>
	/// Same integer scaling as the other attack bonuses, measured from attackPlusFactorLevel.
	/// </summary>
	public int GetAttackPlusAmt(int level)
	{
		if (level >= attackPlusFactorLevel) {
			return attackPlusAmt + (level - attackPlusFactorLevel) * attackPlusFactor;
		} else {
			return attackPlusAmt;
		}
	}

	public int AttackPlusFactor {
		get {
			return this.attackPlusFactor;
		}
		set {
			attackPlusFactor = value;
		}
	}

	public int AttackPlusFactorLevel {
		get {
			return this.attackPlusFactorLevel;
		}
		set {
			attackPlusFactorLevel = value;
		}
	}

	public float ProtectionPercent {
		get {
			return this.protectionPercent;
		}
		set {
			protectionPercent = value;
		}
	}

	public float ProtectionFactor {
		get {
			return this.protectionFactor;
		}
		set {
			protectionFactor = value;
		}
	}

	public int ProtectionFactorLevel {
		get {
			return this.protectionFactorLevel;
		}
		set {
			protectionFactorLevel = value;
		}
	}

	/// <summary>
	/// Float result with no clamping. Example: protectionPercent 0.1, factor 0.05, threshold 2,
	/// level 5 gives 0.25.
	/// </summary>
	public float GetProtectionAmt(int level)
	{
		if (level >= protectionFactorLevel) {
			return protectionPercent + (level - protectionFactorLevel)*ProtectionFactor;
		} else {
			return protectionPercent;
		}
	}

	public bool ProtectionAll {
		get {
			return this.protectionAll;
		}
		set {
			protectionAll = value;
		}
	}
}
