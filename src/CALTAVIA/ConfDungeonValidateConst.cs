/*
 * Thresholds read from XML for validating dungeon results: a minimum clear time, damage and hurt
 * limits, fight power ratios per mode, a manual handling flag and failure counts. The first nine
 * fields carry the suffixes 1 to 9. The forbid ratios and the warning ratios each come as a set of
 * four, for PvE, PvP, multi and three-player modes.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable, XmlType("dungeonvalidateconst")]
	public class ConfDungeonValidateConst
	{
        //副本通关用时最短时间限制
		public float dungeon_min_time_1;
        
		public float monster_hurt_exceed_standard_damage_2;
        
		public float role_damage_exceed_monster_hurt_3;
        
		public float role_hurt_exceed_role_heal_and_hp_4;


		public float monster_hurt_exceed_standard_damage_5;
		public float role_damage_exceed_monster_hurt_6;
		public float role_hurt_exceed_role_heal_and_hp_7;

		public float role_min_hurt_8;
		public float role_min_damage_9;

		/// <summary>
		/// standDamage and warningLevel are single global values and are not split by mode.
		/// </summary>
		public float standDamage;
		public float warningLevel;

		public float forbid_fightpower_ratio_PVE;
		public float forbid_fightpower_ratio_PVP;
		public float forbid_fightpower_ratio_Mut;
		public float forbid_fightpower_ratio_ThreeMut;

		public float warning_fightpower_ratio_PVE;
		public float warning_fightpower_ratio_PVP;
		public float warning_fightpower_ratio_Mut;
		public float warning_fightpower_ratio_ThreeMut;

		public float fightPowerVerifyMax;
		public float fightPowerVerifyLog;

		/// <summary>
		/// 是否使用人工处理
		/// </summary>
		public bool  manually_handle;
		public float skipable_ratio_PVP;
		public float nightmare_damage_ratio;

		/// <summary>
		/// 副本校验失败次数阈值 - 达到时请求资源处理
		/// </summary>
		public int dungeon_fail_treat_times;

		/// <summary>
		/// 副本校验失败次数阈值 - 达到时封号
		/// </summary>
		public int sealed_account_treat_times;
	}
}
