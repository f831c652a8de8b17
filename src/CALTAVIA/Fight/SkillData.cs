/*
 * Builds the runtime view of an active skill for one ID and requested level, and caches such
 * views. ReBuild looks up the editor data and the ConfSkill row, clamps the level and takes that
 * level's common data. It then turns each editor block into a SkillBlock, collecting the block's
 * actions and summing its time. The read-only properties forward to data, conf or commondata and
 * fall back to a fixed default when their source is null. SkillDataManager hands out one shared
 * SkillData or PassiveSkillData per ID and level, creating it on first request only if editor data
 * exists for that ID.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA.Fight{
	public class SkillData : ISkillData 
	{
		public readonly int ID;
		private readonly int Level;
		public SkillEditorData data;
		public ConfSkill conf;
		public SkillCommonData commondata;
		
		/// <summary>
		/// One SkillBlock per editor block, in the editor's block order; ReBuild refills it.
		/// </summary>
		public readonly List<SkillBlock> SkillBlocks = new List<SkillBlock>();
		/// <summary>
		/// Actions of every block, flattened in block order and exposed through SkillActions.
		/// </summary>
		private List<SkillAction> skillActions = new List<SkillAction>();
		/// <summary>
		/// Sum of the blocks' TotalTime, reset to 0 at the start of each ReBuild.
		/// </summary>
		private float totalTime = 0.0f;
		
		public SkillData(int id, int level) {
			ID = id;
			Level = level;
			ReBuild ();
		}
		
		/// <summary>
		/// Runs from the constructor and from Clone. The level used is a clamped local copy: 0 or
		/// less becomes 1, and above max_level becomes max_level but at least 1. So level 9 with
		/// max_level 5 uses 5, and max_level 0 gives 1; Level itself keeps the requested value.
		/// When data or conf is missing, it logs once and leaves commondata and the blocks as they
		/// were.
		/// </summary>
		public void ReBuild(){
			data = SkillEditorDataManager.Instance.GetSkillEditorData(ID);
			conf = Config.Get<ConfSkill>(ID, true);
			totalTime = 0.0f;
			var lvl = Level;
			if(data != null){
				if(conf != null){
					if(lvl <= 0){
						lvl = 1;
					}else if(lvl > conf.max_level) {
						lvl = Math.Max(1, conf.max_level);
					}
					// Cleared right before refilling so that a repeated ReBuild does not duplicate
					// blocks or actions.
					SkillBlocks.Clear();
					skillActions.Clear();

					commondata = conf.GetSkillCommonData(lvl);
					for (int i = 0; i < data.SkillBlockDatas.Count; i++) {
						// The effect data list for each block comes from conf, keyed by the skill
						// ID and the block's index.
						var effectlistid = conf.GetEffectDataListID(ID, data.SkillBlockDatas[i].GetIndex());
						var block = new SkillBlock(ID, lvl, data.SkillBlockDatas[i], effectlistid);
						SkillBlocks.Add(block);
						// Example: blocks with TotalTime 1.2 and 0.8 give a totalTime of 2.0.
						totalTime += block.Data.TotalTime;
						skillActions.AddRange(block.SkillActions);
					}
				}else{
					LogMan.ErrorOnce("技能{0}没有刷表的配置！！！", ID);
				}
			}else{
				LogMan.ErrorOnce("技能{0}找不到编辑器配置！！！", ID);
			}
		}

		/// <summary>
		/// Returns the level passed in, not the clamped level that ReBuild used for commondata and
		/// the blocks.
		/// </summary>
		public int GetLevel()
		{
			return Level;
		}
		
		/// <summary>
		/// False when any of the three lookups failed. A SkillData created while its ConfSkill row
		/// is missing stays in the manager's cache but reports false here.
		/// </summary>
		public bool IsActive(){
			return data != null && conf != null && commondata != null;
		}
		
		/// <summary>
		/// MemberwiseClone copies the fields. The copy then runs ReBuild to fetch data, conf and
		/// commondata again and to refill the blocks and actions.
		/// </summary>
		public virtual object Clone(){
			var other = (SkillData)this.MemberwiseClone();
			other.ReBuild();
			return other;
		}
		
		public SkillBaseType GetBaseType(){
			return SkillBaseType.Skill;
		}
		
		public virtual int GetID(){
			return ID;
		}

		/// <summary>
		/// -1 marks a skill whose editor data was not found.
		/// </summary>
		public virtual int GetGroup(){
			if(data != null){
				return data.Group;
			}
			return -1;
		}

		public string GetName(){
			if(conf != null){
				return conf.name;
			}
            return "boot.not.found";
		}

		#region server columns
		public List<SkillAction> SkillActions 
		{
			get { return skillActions; }
		}
		#endregion
		
		#region server skill columns
		/// <summary>
		/// Defaults to 1.0 when there is no common data, unlike most numeric properties here, which
		/// fall back to 0.
		/// </summary>
		public float ChanceFactor{
			get{
				if(commondata != null){
					return (float)commondata.ChanceFactor;
				}
				return 1.0f;
			}
		}
		
		//冷却时间，秒为单位
		public float CoolTime{
			get{
				if (commondata != null)
					return (float)commondata.CoolTime;
				return 0.0f;
			}
		}
		
		public float StartCoolTime{
			get{
				if (commondata != null)
					return (float)commondata.StartCoolTime;
				return 0.0f;
			}
		}
		#endregion
		
		#region effect areas
		//目标选择
		public int TargetType{
			get{
				if(data != null){
					return data.TargetType;
				}
				return 0;
			}
		}
		
		//半径
		public float Radius{
			get{
				if(data != null){
					return data.Radius;
				}
				return 0.0f;
			}
		}
		#endregion
		
		#region skill common
		public bool UseAttackSpeed
		{
			get{
				if(conf != null){
					return conf.UseAttackSpeed;
				}
				return false;
			}
		}
		
		public bool UseCastSpeed
		{
			get{
				if(conf != null){
					return conf.UseCastSpeed;
				}
				return false;
			}
		}
				
		/// <summary>
		/// The value summed by ReBuild; it stays 0 when data or conf was missing.
		/// </summary>
		public float TotalTime {
			get { return totalTime; }
		}

		public bool HasSlider
		{
			get {
				if(data != null){
					return data.HasSlider;
				}
				return false;
			}
		}
		
		public bool IsSliderRightToLeft {
			get {
				if (data != null) {
					return data.IsSliderRightToLeft;
				}
				return false;
			}
		}

		public bool ShowSlider
		{
			get {
				if(data != null){
					return data.ShowSlider;
				}
				return false;
			}
		}
		
		public float SliderStartTime
		{
			get {
				if(data != null){
					return data.SliderStartTime;
				}
				return 0.0f;
			}
		}
		
		public float SliderEndTime
		{
			get {
				if(data != null){
					return data.SilderEndTime;
				}
				return 0.0f;
			}
		}
		
		public bool HasProgressBar
		{
			get {
				if(data != null){
					return data.HasProgressBar;
				}
				return false;
			}
		}
		
		public float ProgressBarStartTime
		{
			get {
				if(data != null){
					return data.ProgressBarStartTime;
				}
				return 0.0f;
			}
		}
		
		public float ProgressBarEndTime
		{
			get {
				if(data != null){
					return data.ProgressBarEndTime;
				}
				return 0.0f;
			}
		}
		
		/// <summary>
		/// Null becomes an empty string and surrounding whitespace is trimmed, so callers can
		/// compare the bone name directly.
		/// </summary>
		public string ProgressBarAttachBone
		{
			get {
				if(data != null){
					return data.ProgressBarAttachBone==null?"":data.ProgressBarAttachBone.Trim();
				}
				return "";
			}
		}
		
		public FFVector3 ProgressBarOffset
		{
			get {
				if(data != null){
					return data.ProgressBarOffset;
				}
				return FFVector3.zero;
			}
		}

		public bool AutoRotate
		{
			get {
				if(data != null){
					return data.AutoRotate;
				}
				return false;
			}
		}

		public float AutoRotateDelayTime
		{
			get {
				if(data != null){
					return data.AutoRotateDelayTime;
				}
				return 0.0f;
			}
		}
		
		public float AutoRotateTurnTime
		{
			get {
				if(data != null){
					return data.AutoRotateTurnTime;
				}
				return 0.0f;
			}
		}
		
		public float AutoRotateEndTime
		{
			get {
				if(data != null){
					return data.AutoRotateEndTime;
				}
				return 0.0f;
			}
		}

		public bool ManuallyMove
		{
			get {
				if(data != null){
					return data.ManuallyMove;
				}
				return false;
			}
		}
		
		public bool ManuallyMoveSpeedRelative
		{
			get {
				if(data != null){
					return data.ManuallyMoveSpeedRelative;
				}
				return false;
			}
		}
		
		public float ManuallyMoveSpeed
		{
			get {
				if(data != null){
					return data.ManuallyMoveSpeed;
				}
				return 0.0f;
			}
		}
		
		public bool ManuallyRotate
		{
			get {
				if(data != null){
					return data.ManuallyRotate;
				}
				return false;
			}
		}
		
		public float ManuallyRotateDelay
		{
			get {
				if(data != null){
					return data.ManuallyRotateDelay;
				}
				return 0.0f;
			}
		}

		/// <summary>
		/// Without editor data there is no area, so the type is None.
		/// </summary>
		public EffectAreaType AoeAreaType
		{
			get {
				if(data != null){
					return data.AoeAreaType;
				}
				return EffectAreaType.None;
			}
		}
		
		public float AreaRadius {
			get {
				if(data != null){
					return data.AreaRadius;
				}
				return 0.0f;
			}
		}
		
		public float AreaRange {
			get {
				if(data != null){
					return data.AreaRange;
				}
				return 0.0f;
			}
		}
		#endregion
		
		#region skill conditions
		/// <summary>
		/// Returns the editor data's own list, so changes to it persist. Without data, each call
		/// returns a new empty list, and changes to it are lost.
		/// </summary>
		public List<SkillCondition> Conditions {
			get {
				if(data != null){
					return data.Conditions;
				}
				return new List<SkillCondition>();
			}
		}
		#endregion
		
		#region damage
		/// <summary>
		/// Read from conf, which ReBuild fetches by ID alone, so unlike the commondata values it is
		/// the same for every level. Without conf it falls back to PHYSICAL.
		/// </summary>
		public DamageType DamageType{
			get{
				if(conf != null){
					return conf.DamageType;
				}
				return CALTAVIA.DamageType.PHYSICAL;
			}
		}
		
		public DamageAttribute DamageAttribute{
			get{
				if(conf != null){
					return conf.DamageAttribute;
				}
				return CALTAVIA.DamageAttribute.NONE;
			}
		}
		
		/// <summary>
		/// Values read from commondata belong to the clamped level that ReBuild chose.
		/// </summary>
		public float DamageBaseValue {
			get {
				if(commondata != null)
					return commondata.DamageBaseValue;
				return 0.0f;
			}
		}
		
		public RealAttributeType DamageAttributeType1 {
			get {
				if(commondata != null)
					return commondata.DamageAttributeType1;
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float DamageAttributeParam1 {
			get {
				if(commondata != null)
					return (float)commondata.DamageAttributeParam1;
				return 0.0f;
			}
		}
		
		public RealAttributeType DamageAttributeType2 {
			get {
				if(commondata != null)
					return commondata.DamageAttributeType2;
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float DamageAttributeParam2 {
			get {
				if(commondata != null)
					return (float)commondata.DamageAttributeParam2;
				return 0.0f;
			}
		}
		
		public float DamageExtraCriticalRate {
			get {
				if(commondata != null)
					return (float)commondata.DamageExtraCriticalRate;
				return 0.0f;
			}
		}
		
		public float DamageParam3 {
			get {
				if(commondata != null)
					return (float)commondata.DamageParam3;
				return 0.0f;
			}
		}
		
		public float DamageExtraCriticalDamage {
			get {
				if(commondata != null)
					return (float)commondata.DamageExtraCriticalDamage;
				return 0.0f;
			}
		}
		
		public float DamageParam4 {
			get {
				if(commondata != null)
					return (float)commondata.DamageParam4;
				return 0.0f;
			}
		}
		
		public float DamageExtraMissRate {
			get {
				if(commondata != null)
					return (float)commondata.DamageExtraMissRate;
				return 0.0f;
			}
		}
		
		public float DamageParam5 {
			get {
				if(commondata != null)
					return (float)commondata.DamageParam5;
				return 0.0f;
			}
		}

		/// <summary>
		/// Also read from conf, so it does not vary with the requested level.
		/// </summary>
		public float DamageRage {
			get {
				if(conf != null)
					return conf.DamageRage;
				return 0.0f;
			}
		}
		#endregion
		
		#region buff damage
		public float BuffDamageBaseValue {
			get {
				if(commondata != null)
					return (float)commondata.BuffDamageBaseValue;
				return 0.0f;
			}
		}
		
		public RealAttributeType BuffDamageAttribute1 {
			get {
				if(commondata != null)
					return commondata.BuffDamageAttribute1;
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float BuffDamageAttribute1Param {
			get {
				if(commondata != null)
					return (float)commondata.BuffDamageAttribute1Param;
				return 0.0f;
			}
		}
		
		public RealAttributeType BuffDamageAttribute2 {
			get {
				if(commondata != null)
					return commondata.BuffDamageAttribute2;
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float BuffDamageAttribute2Param {
			get {
				if(commondata != null)
					return (float)commondata.BuffDamageAttribute2Param;
				return 0.0f;
			}
		}
		#endregion

		#region 召唤
		/// <summary>
		/// When FightCommonStatus reports IsStripped, the base value is scaled by
		/// TopArenaSkillDamageRate: a base of 1000 with a rate of 0.5 gives 500.
		/// </summary>
		public float SummonMonsterHPBaseValue
		{
			get {
				if(commondata != null){
					if (Singleton<FightCommonStatus>.Instance.IsStripped) {
						return (float)commondata.SummonMonsterHPBaseValue*TopArenaSkillDamageRate;
					}
					return (float)commondata.SummonMonsterHPBaseValue;
				}
				return 0.0f;
			}
		}
		
		public RealAttributeType SummonMonsterHPAttributeType
		{
			get {
				if(commondata != null){
					return commondata.SummonMonsterHPAttributeType;
				}
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float SummonMonsterHPParam
		{
			get {
				if(commondata != null){
					return (float)commondata.SummonMonsterHPParam;
				}
				return 0.0f;
			}
		}
		
		/// <summary>
		/// Under IsStripped it is scaled by TopArenaSkillDamageRate the same way as
		/// SummonMonsterHPBaseValue; the attribute types and params are not scaled.
		/// </summary>
		public float SummonMonsterPhysicAttackBaseValue
		{
			get {
				if(commondata != null){
					if (Singleton<FightCommonStatus>.Instance.IsStripped) {
						return (float)commondata.SummonMonsterPhysicAttackBaseValue*TopArenaSkillDamageRate;
					}
					return (float)commondata.SummonMonsterPhysicAttackBaseValue;
				}
				return 0.0f;
			}
		}
		
		public RealAttributeType SummonMonsterPhysicAttackAttributeType
		{
			get {
				if(commondata != null){
					return commondata.SummonMonsterPhysicAttackAttributeType;
				}
				return RealAttributeType.REAL_NONE;
			}
		}
		
		public float SummonMonsterPhysicAttackParam
		{
			get {
				if(commondata != null){
					return (float)commondata.SummonMonsterPhysicAttackParam;
				}
				return 0.0f;
			}
		}
		#endregion
		public float VampirismParam {
			get {
				if(conf != null)
					return conf.VampirismParam;
				return 0f;
			}
		}
		
		public float VampirismMaxValue {
			get {
				if(conf != null)
					return conf.VampirismMaxValue;
				return 0f;
			}
		}

		public bool IsHealSkill {
			get {
				if(conf != null)
					return conf.IsHealSkill;
				return false;
			}
		}

		public bool IsRollSkill{
			get {
				if (conf != null)
					return conf.is_roll_skill;
				return false;
			}
		}

		public DeathPosture DeathPosture {
			get {
				if(conf != null)
					return conf.DeathPosture;
				return CALTAVIA.DeathPosture.None;
			}
		}

		public float BuffStatusChangeValue{
			get {
				if(commondata != null)
					return (float)commondata.buff_status_change_value;
				return 0.0f;
			}
		}
		public bool IsUseNormalAttackDamageRate {
			get {
				if (conf != null)
					return conf.UseNormalAttackDamageRate;
				return false;
			}
		}
		public bool IsUseSkillDamageRate {
			get {
				if (conf != null)
					return conf.UseSkillDamageRate;
				return false;
			}
		}
		public bool IsUseUltimateDamageRate {
			get {
				if (conf != null)
					return conf.UseUltimateDamageRate;
				return false;
			}
		}
		public float ShieldDamageValue{
			get{
				if (conf != null)
					return conf.ShieldDamageValue;
				return 0;
			}
		}
		public bool IgnoreBuffForShadows{
			get{
				if (conf != null)
					return conf.ignore_buff_for_shadows;
				return false;
			}
		}

		/// <summary>
		/// -1 when conf or its unlock condition is absent; StarUnlockedGrade follows the same rule.
		/// </summary>
		public int CaptainUnlockedGrade {
			get {
				if (conf != null && conf.captainEffectUnlockCondtion != null)
					return conf.captainEffectUnlockCondtion.CaptainGrade;
				return -1;
			}
		}

		public int StarUnlockedGrade {
			get {
				if (conf != null && conf.captainEffectUnlockCondtion != null)
					return conf.captainEffectUnlockCondtion.HeroStarLevel;
				return -1;
			}
		}

		/// <summary>
		/// The damage-rate properties through TopArenaBuffDamageRate default to 1 without conf, so
		/// multiplying by them then leaves a value unchanged.
		/// </summary>
		public float CaptainSkillDamageRate {
			get {
				if (conf != null)
					return conf.captainSkillDamageRate;
				return 1;
			}
		}

		public float CaptainBuffDamageRate {
			get {
				if (conf != null)
					return conf.captainBuffDamageRate;
				return 1;
			}
		}

		public float PvpSkillDamageRate {
			get {
				if (conf != null)
					return conf.pvpSkillDamageRate;
				return 1;
			}
		}

		public float PvpBuffDamageRate {
			get {
				if (conf != null)
					return conf.pvpBuffDamageRate;
				return 1;
			}
		}

		public float TopArenaSkillDamageRate {
			get {
				if (conf != null)
					return conf.topArenaSkillDamageRate;
				return 1;
			}
		}

		public float TopArenaBuffDamageRate {
			get {
				if (conf != null)
					return conf.topArenaBuffDamageRate;
				return 1;
			}
		}

		/// <summary>
		/// Without editor data the cast type falls back to Normal.
		/// </summary>
		public SkillCastType  SkillCastType{
			get{
				if (data != null)
					return data.SkillCastType;
				return SkillCastType.Normal;
			}
		}

		public string  SkillCastRangeGFXPath{
			get{
				if (data != null)
					return data.SkillCastRangeGFXPath;
				return "";
			}
		}
				
		public FFVector3  SkillCastRangeScale{
			get{
				if (data != null)
					return data.SkillCastRangeScale;
				return FFVector3.zero;
			}
		}

		public float WeaknessChance {
			get {
				if (commondata != null)
					return (float)commondata.WeaknessChance;
				return 0.0f;
			}
		}

		public float WeaknessStartTime {
			get {
				if (commondata != null)
					return (float)commondata.WeaknessStartTime;
				return 0.0f;
			}
		}

		public float WeaknessElapseTime {
			get {
				if (commondata != null)
					return (float)commondata.WeaknessElapseTime;
				return 0.0f;
			}
		}

		/// <summary>
		/// Like Conditions, a missing editor data gives a new empty list on each call.
		/// </summary>
		public List<SkillEventBlock> SkillEventBlocks {
			get {
				if(data != null)
					return data.SkillEventBlocks;

				return new List<SkillEventBlock> ();
					
			}
		}
	}
				
	/// <summary>
	/// Process-wide cache reached through Instance; entries live until Dispose clears both maps.
	/// </summary>
	public class SkillDataManager {
		public static readonly SkillDataManager Instance = new SkillDataManager ();
		
		/// <summary>
		/// Keyed by ID and the requested level as given. Unclamped levels such as 7 and 9 for a
		/// skill with max_level 5 are therefore separate entries with the same stats.
		/// </summary>
		private readonly Dictionary<SkillKey, SkillData> skillDataMap = new Dictionary<SkillKey, SkillData> ();
		private readonly Dictionary<SkillKey, PassiveSkillData> passiveSkillDataMap = new Dictionary<SkillKey, PassiveSkillData> ();
		
		/// <summary>
		/// Only empties the maps; instances already handed out keep their data.
		/// </summary>
		public void Dispose(){
			skillDataMap.Clear ();
			passiveSkillDataMap.Clear ();
		}
		
		/// <summary>
		/// Returns the cached instance for (id, level), so every caller shares one object. On a
		/// miss it creates and caches a SkillData only if editor data exists for id. Otherwise it
		/// returns null and caches nothing, so the lookup runs again on the next call.
		/// </summary>
		public SkillData GetSkillData (int id, int level = 1)
		{
			SkillKey key = new SkillKey (){ID = id, Level = level};
			
			if (HasSkillData (key)) {
				return skillDataMap [key];
			} else if (SkillEditorDataManager.Instance.GetSkillEditorData (id) != null) {
				var data = new SkillData (id, level);
				skillDataMap [key] = data;
				return data;
			}
			
			return null;
		}
		
		/// <summary>
		/// Same lookup and creation rule as GetSkillData, using the passive editor data and the
		/// passive map.
		/// </summary>
		public PassiveSkillData GetPassiveSkillData (int id, int level = 1)
		{
			SkillKey key = new SkillKey (){ID = id, Level = level};
			
			if (HasPassiveSkillData (key)) {
				return passiveSkillDataMap [key];
			} else if (SkillEditorDataManager.Instance.GetPassiveSkillEditorData (id) != null) {
				var data = new PassiveSkillData (id, level);
				passiveSkillDataMap [key] = data;
				return data;
			}
			
			return null;
		}

		/// <summary>
		/// Returns the live map rather than a copy, so callers see later additions and a Dispose.
		/// </summary>
		public Dictionary<SkillKey, PassiveSkillData> GetPassiveSkillMap(){
			return passiveSkillDataMap;
		}
		
		private bool HasSkillData (SkillKey key)
		{
			return skillDataMap.ContainsKey (key);
		}
		
		private bool HasPassiveSkillData (SkillKey key)
		{
			return passiveSkillDataMap.ContainsKey (key);
		}
	}
}
