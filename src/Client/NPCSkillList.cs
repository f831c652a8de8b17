/*
 * Holds an NPC's skill IDs: normal attacks, actives, passives, a parallel transformed set and a
 * changed set. The Equip methods store the caller's array reference, and EquipActiveSkill builds a
 * ConfSkillAI array that lines up with the actives by index. EquipTransSkills trims the
 * transformed actives to the current active count, so actives must be equipped first. Getters
 * return the internal arrays themselves, and the index getters return 0 when the index is out of
 * range.
 */
using System;

namespace Client
{
	/// <summary>
	/// NPC技能列表
	/// </summary>
	public class NPCSkillList
	{
		
		// 激活/启用的技能
		private int[] _activeSkills = new int[0];
		// 普通攻击技能;
		private int[] _normalAttackSkills = new int[0];
		// 被动技能;
		private int[] _passiveSkills = new int[0];

		// 变身技能;
		private int[] _transAttackSkills = new int[0];
		private int[] _transSkills = new int[0];
		private int[] _transPassiveSkills = new int[0];

		// 主动/大招
		private CALTAVIA.ConfSkillAI[] _activeSkillAIConf;
		// 变身大招
		private CALTAVIA.ConfSkillAI[] _transActiveSkillAIConf;

        // 作为科技技能的临时技能列表
	    private int[] _changedAttackSkills = null;
	    private int[] _changedSkills = null;
	    private int[] _changedPassiveSkills = null;


		public void EquipActiveSkill(int[] activeSkill)
		{
			// A null argument keeps the previous list, but the config array is still rebuilt from
			// it.
			if(activeSkill != null)
				_activeSkills = activeSkill;
			
			// Entry i holds the config looked up for _activeSkills[i], so both arrays always have
			// the same length.
			_activeSkillAIConf = new CALTAVIA.ConfSkillAI[_activeSkills.Length];
			for(int i = 0;i <_activeSkills.Length;i++){
				_activeSkillAIConf[i] = CALTAVIA.Config.Get<CALTAVIA.ConfSkillAI>(_activeSkills[i],false);
			}
		}

		public void EquipNormalAttackSkill(int[] skills)
		{
			if(skills != null)
				_normalAttackSkills = skills;
		}
		
		public void EquipPassiveSkill(int[] skills)
		{
			if(skills != null)
				_passiveSkills = skills;
		}
		
		/// <summary>
		/// Returns 0 for a negative index or one at or past the length; for example, index 2 on a
		/// list of 2 returns 0.
		/// </summary>
		public int GetActiveSkills(int index)
		{
			if ( this._activeSkills != null)
			{
				if (index >= 0 && index < _activeSkills.Length)
				{
					return _activeSkills[index];
				}
			}
			return 0;
		}
		
		public int[] GetActiveSkills()
		{
			return _activeSkills;
		}

		public CALTAVIA.ConfSkillAI[] GetActiveSkillAIConfs(){
			return _activeSkillAIConf;
		}
		
		public int[] GetNormalAttackSkills()
		{
			return _normalAttackSkills;
		}
		
		public int[] GetPassiveSkills()
		{
			return _passiveSkills;
		}
		
		/// <summary>
		/// 装备变身技能
		/// </summary>
		public void EquipTransSkills(int[] attackSkills, int[] skills, int[] passiveSkills)
		{
			// Null or empty arguments leave the earlier transformed list in place.
			if (attackSkills != null && attackSkills.Length != 0)
				_transAttackSkills = attackSkills;

			if (skills != null && skills.Length != 0) {
				_transSkills = skills;
				// The list is cut to the shorter of the two lengths. Four transformed skills with
				// two actives keep only the first two, and an empty active list leaves zero.
				Array.Resize (ref _transSkills, Math.Min (skills.Length, _activeSkills.Length));
			}
			
			// The config array is rebuilt on every call while _transSkills is not null, even when
			// `skills` was empty.
			if (_transSkills !=null) {
				_transActiveSkillAIConf = new CALTAVIA.ConfSkillAI[_transSkills.Length];
				for (int i = 0; i < _transSkills.Length; i++) {
					_transActiveSkillAIConf [i] = CALTAVIA.Config.Get<CALTAVIA.ConfSkillAI> (_transSkills [i],false );
				}
			}
			
			if (passiveSkills != null && passiveSkills.Length != 0)
				_transPassiveSkills = passiveSkills;
		}
		
		public int[] GetTransAttackSkills()
		{
			return _transAttackSkills;
		}
		
		public int[] GetTransActiveSkills()
		{
			return _transSkills;
		}
		
		public int GetTransActiveSkill(int index)
		{
			if ( this._transSkills != null)
			{
				if (index >= 0 && index < _transSkills.Length)
				{
					return _transSkills[index];
				}
			}
			return 0;
		}

		public CALTAVIA.ConfSkillAI[] GetTransActiveSkillAIConfs(){
			return _transActiveSkillAIConf;
		}

		public int[] GetTransPassiveSkills()
		{
			return _transPassiveSkills;
		}

		/// <summary>
		/// The lists are set to null, not to empty arrays, so the transformed getters return null
		/// and GetTransActiveSkill returns 0 until the next equip.
		/// </summary>
		public void ClearTransSkills()
		{		
			_transAttackSkills = null;
			_transSkills = null;
			_transPassiveSkills = null;
		}

        //科技技能映射表相关
	    public void ClearChangedAllSkills()
	    {
	        _changedAttackSkills = null;
	        _changedSkills = null;
	        _changedPassiveSkills = null;
	    }

	    /// <summary>
	    /// Null or empty arguments keep the previous value; only ClearChangedAllSkills resets these
	    /// lists to null.
	    /// </summary>
	    public void EquipChangedAllSkills(int[] attackSkills, int[] skills, int[] passiveSkills)
	    {
	        if (attackSkills != null && attackSkills.Length != 0)
	            _changedAttackSkills = attackSkills;

	        if (skills != null && skills.Length != 0)
	            _changedSkills = skills;

	        if (passiveSkills != null && passiveSkills.Length != 0)
	            _changedPassiveSkills = passiveSkills;
	    }

	    public int[] GetChangedAttackSkills()
	    {
	        return _changedAttackSkills;
	    }

	    public int[] GetChangedSkills()
	    {
	        return _changedSkills;
	    }

	    public int[] GetChangedPassiveSkills()
	    {
	        return _changedPassiveSkills;
	    }
	}
}
