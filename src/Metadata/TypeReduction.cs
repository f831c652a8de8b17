/*
 * Holds the metadata enums for stages, monsters, cameras, conditions, tasks and achievements, plus
 * one interface that returns a display string. CameraPoseMask and CameraState are bit flags whose
 * members combine with bitwise or. Most of the other enums are plain value lists, numbered
 * implicitly from zero in declaration order. Some members carry CALTAVIA.Comment attributes that
 * hold a label or symbol for the value.
 */
namespace Metadata
{
	public enum BirthPositionType
	{
		RandomInArea,
		RandomByCameraView
	}
	
	/// <summary>
	/// Each member is its own bit, so a mask of pose parts is built with |, e.g. position | fov = 1
	/// | 32 = 33; a flag is tested with (mask &amp; flag) != 0.
	/// </summary>
	[System.Flags]
	public enum CameraPoseMask
	{
		position = 1 << 0,
		orientation = 1 << 1,
		distance = 1 << 2,
		near = 1 << 3,
		far = 1 << 4,
		fov = 1 << 5,
		followTarget = 1 << 6,
	}
	
	/// <summary>
	/// State1..State5 are the bits 1, 2, 4, 8 and 16, and there is no named zero member, so an
	/// empty set is (CameraState)0 and State1 | State3 is 5.
	/// </summary>
	[System.Flags]
	public enum CameraState
	{
		State1 = 1 << 0,
		State2 = 1 << 1,
		State3 = 1 << 2,
		State4 = 1 << 3,
		State5 = 1 << 4,
	}
	
	/// <summary>
	/// These values are plain ids, not bits: 3 means MoveSpeed_Absolute, not HP_Absolute combined
	/// with HP_Relative.
	/// </summary>
	public enum CharacterDataMask
	{
		None = 0,
		[CALTAVIA.Comment("生命")]
		HP_Absolute = 1,
		[CALTAVIA.Comment("生命百分比")]
		HP_Relative = 2,
		[CALTAVIA.Comment("移动速度")]
		MoveSpeed_Absolute = 3,
	}
	
	/// <summary>
	/// Members come in opposite pairs that differ only in the lowest bit: Less 0 and GreaterEqual
	/// 1, Greater 2 and LessEqual 3, Equal 4 and NotEqual 5.
	/// </summary>
	public enum ConditionOP
	{
		[CALTAVIA.Comment("<")]
		Less,
		[CALTAVIA.Comment(">=")]
		GreaterEqual,
		[CALTAVIA.Comment(">")]
		Greater,
		[CALTAVIA.Comment("<=")]
		LessEqual,
		[CALTAVIA.Comment("=")]
		Equal,
		[CALTAVIA.Comment("!=")]
		NotEqual,
	}
	
	public enum ConditionOperation
	{
		ONEOFTHEM,
		ALL,
	}
	
	public enum EventResultOp
	{
		And,
		Or
	}
	
	
	public enum GadgetActionType
	{
		None,
		Linear,
		Graph,
		Circle,
	}
	
	public interface IDisplayInfoTemplate
	{
		string GetDisplayInfo();
	}
	
	
	/// <summary>
	/// The values are distinct powers of two, so they can be combined as bits, e.g. DEAD | HURT =
	/// 3, even without the Flags attribute.
	/// </summary>
	public enum LootType
	{
		DEAD = 1,
		HURT = 2,
		WEAKNESS_BREAK = 4,
		TIME_SPEND = 8
	}
	
	/// <summary>
	/// The four members have the same names and values (0 to 3) as the first four members of
	/// MonsterType, so a cast between the two enums keeps them; MonsterType adds values 4 to 8.
	/// </summary>
	public enum MetadataMonsterType
	{
		Monster,
		BOSS,
		Cheast,
		Breakable
	}
	
	public enum MonsterNoticeType
	{
		Amazed,
		BigAmazed,
	}
	
	public enum MonsterType
	{
		Monster,
		BOSS,
		Cheast,
		Breakable,
		TalkingNPC,
		EliteMonster,
		Ally,
		ConvoyAlly,
		GuardAlly,
	}

	public enum NPCStatus
	{
	    SHOW,
	    HIDE,
	    OPEN,
	    NOT_OPEN
	}
	
	/// <summary>
	/// The values are given explicitly, from 0 to 4, so reordering the members does not change
	/// their numbers.
	/// </summary>
	public enum PropertyValueType
	{
		Value_Type_Integer = 0,
	    Value_Type_Single = 1,
        Value_Type_Texture = 2,
        Value_Type_Vector3 = 3,
		Value_Type_Color = 4
	}
	
	public enum SceneBoundaryType
	{
		None, Rectangle, Circle
	}
	
	public enum SearchPlayerMode
	{
		None,
		HatredAscending,
		HatredDescending,
		Random
	}
	
	public enum StageAudioEvent
	{
		ChangeBGM,
		StageBGMInit,	// the stage's background music set up as it starts
	}
	
	/// <summary>
	/// The values are implicit and count up from None = 0, so inserting or reordering a member
	/// renumbers every member after it.
	/// </summary>
	public enum StageEventType
	{
		None,
		FirstCompleteStage,
		MonsterSpawn,
		MonsterDead,
		BossDead,
		MonsterDisappear,
		Damage,
		Heal,
		HeroDead,
		PickupLoot,
		OnInteract,
		OnTaskInteractGadget,
		PlayerNotifyMoveComplete,
		StageCompletedChanged,
		HostPlayerDead,
		InteractiveGadgetChanged,
		FightStateChanged,
		CastSkill,
		AddBuff,
		StageFinalized,
		StageInited,
		HeroSpawn,
		HeroDispose,
		Resist,
		SuckDamage,
		StageMissionChanged,
		Vampirism,	// 吸血
		FightRealStart,
		MonsterEnterFight,
		FightCountdownIncrease,
		FightWaveChange,
		FightWaveIncrease,
		WeaknessStart,
		WeaknessDamage,
		WeaknessBreak,
		WeaknessEnd,
		HostPlayerFirstMove,
		OnBuffStatusShow,
		OnBuffStatusHide,
		HostPlayerChangeAvatar,		
		WormholeUnitSpawn, // 被动触发
		WormholeUnitDestroy, // 被动触发
		SwitchPartner,
		MainCityChangeStage,
		HostPlayerAddPassiveSkill, // 被动触发
		PassiveSkillTriggered,
		ChangeSkill, // 更换技能槽的主动技能
		FrozeToDeath,
		ChangeHP,
		SkillInterrupted,
		WorldBossOtherPlayerEnter,
		CharacterDataChanged,
		DialogueChooseOption,
		WarmUpSubstituteLeader,
		RankingListChanged,
		CreateSkill,	// 主动技能动态生成
		TryToAddStageBuff,
		RemoveBuff,
		HostPlayerSkinNeedChange,
		CharacterSkinChanged,
		PeakOneBattleFinished,		// 1V1切磋结束
		MonsterActive,
		MonsterDeactive,
		ShowPetSkill,
		PetSpawn,
		PetDead,
	}

	public enum StagePlayMode
	{
		Normal,
        Twins,
        Interception,
		MultiWave,
		Gather,
		TowerDefense,
		PhysicalAndMagicImmuno,
		DamageStatistic,		// 伤害统计战斗
		Mow,			// 割草
		LimitedSurvival,		// 限时生存
		MidAutumn, 				// 中秋活动
	}
	
	/// <summary>
	/// StageUnitListCount takes value 6 between ordinary members, so MonsterBirthPoint (7) and
	/// MonsterGroupBirthPoint (8) come after it, and Max is 9.
	/// </summary>
	public enum StageUnitMetadataType
	{
		NormalMonster,
		WormholeUnit,
		Gadget,
		AreaUnit,
		CameraAreaUnit,
		VehicleUnit,
		StageUnitListCount,
		MonsterBirthPoint,
		MonsterGroupBirthPoint,
		Max
	}
	
	public enum StopCondition
	{
		SpecialDistance,
		IntoSkillRange,
	}
	
	public enum SubAchievementType
	{
		None,
		KillMonster_TemplateID_Count,
		HostPlayerEnterArea_ID,
		KillMonster_ID,
		KillMonster_GroupID,
		CompleteStageGrade_Type,
		TimeExceed_Length,
		TimeLess_Length,
		HostPlayerDead,
		NPCEnterArea_NPCID_AreaID,
		HeroAlive_Count,
		HeroDead_Count,
		KillAllEnemy,
		DungeonTimeOut,
		KillEnemyCount,
		ProgressRate,
	}
	
	public enum TargetFilterStrategy
	{
		None,
		Nearest,
		LowestHP_Relatvie,
		HighestHP_Relative,
		LowestHP_Absolute,
		HighestHP_Absolute,
		LastAttacker,
	}
	
	public enum TaskConditionStatus
	{
		NOTACCEPTABLE,
		ACCEPTABLE,
		ACCEPTED,
		CANGETREWARD,
		
		COMPLETED,
		/// <summary>
		/// The three AFTER members (5 to 7) sit four above ACCEPTABLE, ACCEPTED and CANGETREWARD (1
		/// to 3).
		/// </summary>
		AFTERACCEPTABLE,
		AFTERACCEPTED,
		AFTERCANGETREWARD // 后置条件检测
	}
	
	public enum TaskStepStatus
	{
		ACCEPTED,
		NOT_ACCEPTED
	}
	
	public enum ViewPlayModeType
	{
		All,
		FactionMember,
		None
	}
}
