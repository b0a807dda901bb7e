/*
 * Records recent combo inputs as integer types in a queue bounded to seven and matches the newest
 * entries against registered patterns. InitSkill must run before AddType or AddTypeEx, because
 * both use _queue. Start sets the static instance and the scratch buffer that GetRepeatCount
 * needs. AddTypeEx drops inputs that arrive too soon and reports whether any pattern matches.
 * AddType records every input and calls InvokeSkill once for each matching pattern. Each of the
 * seven patterns is two repeats of one type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class SkillManager : MonoBehaviour
{
	public GameObject skillEffectFirePrefab;
	public GameObject skillEffectWaterPrefab;
	public GameObject skillEffectWoodPrefab;
	public GameObject skillEffectStonePrefab;
	public GameObject skillEffectMetalPrefab;
	public GameObject skillEffectBlackPrefab;
	public GameObject skillEffectWhitePrefab;

	// 队列的长度
	const int QUEUE_SIZE = 7;

	//保存操作记录
	System.Collections.Queue _queue;

	//保存所有的连击字符，等待匹配
	ArrayList _skills;

	int[] _tempArray;

	//上一次队列添加时间
	DateTime _lastAddTime;

	//魔法命令触发时间限制，单位ms
	const int MAGIC_TIME_NUMBER = 100;

	/// <summary>
	/// A pattern is read newest-first: _skillTypes[0] must equal the most recently enqueued type.
	/// The arrays are QUEUE_SIZE long, so count must not exceed 7, and arr must hold at least count
	/// values.
	/// </summary>
	class Skill
	{
		int _skillID;
		int _typeCount;
		int[] _skillTypes; 

		int[] _tempArray;

		public Skill (int skillID, int count, params int[] arr)
		{
			_skillID = skillID;
			_typeCount = count;
			_skillTypes = new int[QUEUE_SIZE];
			_tempArray = new int[QUEUE_SIZE];
			for (int i = 0; i < count; i++) {
				_skillTypes [i] = arr [i];
			}
		}

		/// <summary>
		/// Copies the queue oldest-to-newest into _tempArray, then walks backward through it
		/// against the pattern. Example: queue [3,1,1] with pattern (1,1) matches index 2, then
		/// index 1, k reaches 2, and it returns true. Queue [1,3] fails at the first comparison.
		/// </summary>
		public bool IsFit (System.Collections.Queue queue)
		{
			if (queue.Count < _typeCount) {
				return false;
			}

			int i = 0;
			foreach (int type in queue) {
				_tempArray [i] = type;
				i++;
			}

			int k = 0;
			for (i = queue.Count - 1; i >= 0; i--) {
				if (_tempArray [i] != _skillTypes [k]) {
					return false;
				}
				k++;
				if (k == _typeCount) {
					return true;
				}
			}

			return false;
		}

		public int GetSkillID ()
		{
			return _skillID;
		}
	}

	static SkillManager _instance;

	void Start ()
	{
		_instance = this;
		_tempArray = new int[QUEUE_SIZE];
	}
	
	void Update ()
	{
	}

	public static SkillManager GetInstance ()
	{
		return _instance;
	}

	// 初始化所有技能的预定值
	public void InitSkill ()
	{
		if (_queue != null)
			return;
		_queue = new System.Collections.Queue ();
		_skills = new ArrayList ();
		_skills.Add (new Skill (1, 2, 1, 1));
		_skills.Add (new Skill (2, 2, 2, 2));
		_skills.Add (new Skill (3, 2, 3, 3));
		_skills.Add (new Skill (4, 2, 4, 4));
		_skills.Add (new Skill (5, 2, 5, 5));
		_skills.Add (new Skill (6, 2, 6, 6));
		_skills.Add (new Skill (7, 2, 7, 7));
	}

	//先检查是否达到触发魔法的时间要求
	public bool AddTypeEx (int type)
	{
		// An input within 100 ms of the last accepted one returns false without touching the queue
		// or _lastAddTime. The first call compares against the default DateTime, so it passes.
		DateTime curTime = System.DateTime.Now;
		double dif = curTime.Subtract (_lastAddTime).TotalMilliseconds;
		if (dif < MAGIC_TIME_NUMBER) {
			return false;
		}
		_lastAddTime = curTime;

		// Dropping the oldest entry keeps the queue at seven entries or fewer, which the scratch
		// arrays rely on.
		if (_queue.Count >= QUEUE_SIZE) {
			_queue.Dequeue ();
		}
		
		_queue.Enqueue (type);

		DisplayQueue ();
		return CheckSkillsEx ();
	}

	public void AddType (int type)
	{

		if (_queue.Count >= QUEUE_SIZE) {
			_queue.Dequeue ();
		}
		
		_queue.Enqueue (type);

		DisplayQueue ();
		CheckSkills ();
	}

	public void DisplayQueue ()
	{
	}

	//返回魔法触发结果
	public bool CheckSkillsEx ()
	{
		foreach (Skill skill in _skills) {
			if (skill.IsFit (_queue)) {
				return true;
			}
		}

		return false;
	}

	//判定魔法结果
	public void CheckSkills ()
	{
		foreach (Skill skill in _skills) {
			if (skill.IsFit (_queue)) {
				InvokeSkill (skill.GetSkillID ());
			}
		}
	}

	/// <summary>
	/// Counts how many trailing entries equal the newest one. Example: [2,5,5,5] gives 3, and an
	/// empty queue gives 1.
	/// </summary>
	public int GetRepeatCount ()
	{
		int count = 1;
		if (_queue.Count <= 0)
			return count;
		int i = 0;
		foreach (int type in _queue) {
			_tempArray [i] = type;
			i++;
		}
		int prevFlag = _tempArray [_queue.Count - 1];
		i = _queue.Count - 2;
		for (; i >= 0; i--) {
			if (_tempArray [i] == prevFlag) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	public void InvokeSkill (int skillID)
	{
		bool flag = false;
	}
}
