/// <summary>
/// Maps a type name given as a string to one static Register call on a matching class, and records
/// every name it sees in wrapList so that each name is handled at most once while it stays in that
/// list. Bind first turns away null and any name already recorded. It then stores the name, appends
/// "Wrap" and switches on the result. A match calls that class's Register with the pointer L
/// unchanged; a name with no case does nothing beyond being recorded. wrapList is the only state;
/// it is static and public and shared by every call whatever L is passed, so names are tracked
/// globally, not per pointer.
/// </summary>
public static class LuaBinder {
	/// <summary>
	/// Calling Bind(L) with no second argument leaves type null, so it returns at once and binds
	/// nothing; a caller always has to name a type. Pass the name without the "Wrap" suffix and in
	/// the underscore-joined form the case labels use: "Client_Character_Hero" reaches the key
	/// "Client_Character_HeroWrap". Bind returns nothing, so a caller cannot tell from it whether
	/// any case matched.
	/// </summary>
	public static void Bind(System.IntPtr L, string type = null) {
		// There are two early exits before any work: a null name, and a name already recorded.
		// Contains compares strings by exact ordinal equality and scans the list from the start,
		// so the check costs more as more names are bound. "Transform" and "transform" count as
		// two different names here, just as they do in the switch below.
		if (type == null || wrapList.Contains(type)) return;
		// The name is recorded before the switch runs, not after Register returns. So a name that
		// matches no case is still stored, and later calls with it stop at the guard. If any
		// Register call leads back into Bind with the same name, that nested call also returns at
		// once and does not dispatch again. The same order means a name stays recorded even when
		// its Register call throws, so a second Bind with that name does nothing.
		wrapList.Add(type);

		// The suffix is added only to the local parameter, after the Add, so wrapList holds bare
		// names such as "Transform" while the switch sees "TransformWrap". Code that reads
		// wrapList, or adds to it ahead of time to stop a later binding, must use the bare form.
		type += "Wrap";

		// C# matches a string switch by exact ordinal equality, with no prefix, partial or
		// case-insensitive matching. Every case has the same shape: the key is identical to the
		// name of the class whose Register it calls. So adding a type means adding one case whose
		// label and class name agree. There is no default branch, so an unmatched key leaves the
		// switch with nothing done.
		switch (type) {
			// Trace: Bind(L, "AnimatorStateInfo") passes both guards, stores "AnimatorStateInfo",
			// builds "AnimatorStateInfoWrap", lands here and calls
			// AnimatorStateInfoWrap.Register(L). A second identical call stops at the Contains
			// check and never reaches this case.
			case "AnimatorStateInfoWrap":
				// L is passed on untouched; Bind never reads or checks it, so a zero pointer still
				// reaches Register. Because wrapList does not record which L was used, the same
				// name later given with a different pointer stops at the guard and is not bound
				// for that pointer.
				AnimatorStateInfoWrap.Register(L);
				// C# forbids falling from one non-empty case into the next, so every case ends in
				// break; leaving one out is a compile error, not a silent fall-through. After
				// break, control leaves Bind, because no statement follows the switch.
				break;
			// This name is a prefix of the previous key, but the switch does not relate the two.
			// Binding "AnimatorStateInfo" never reaches this case, and binding "Animator" never
			// reaches the one above. Each needs its own Bind call.
			case "AnimatorWrap":
				AnimatorWrap.Register(L);
				break;
			// A key made of segments joined by underscores must be passed in exactly that form. A
			// dotted spelling such as "Anim.AnimController" matches no case, yet it is still
			// recorded. It then blocks later calls that use the same dotted spelling, but not
			// calls that use the underscore form.
			case "Anim_AnimControllerWrap":
				Anim_AnimControllerWrap.Register(L);
				break;
			case "Anim_AnimManagerWrap":
				Anim_AnimManagerWrap.Register(L);
				break;
			case "Anim_Config_AnimTemplateWrap":
				Anim_Config_AnimTemplateWrap.Register(L);
				break;
			// Bind makes at most one Register call per new name, and this switch alone chooses it.
			// Binding "Behaviour" does not by itself bind "MonoBehaviour", "Component" or any
			// other name listed here. Anything beyond that one call depends only on what the
			// called Register does.
			case "BehaviourWrap":
				BehaviourWrap.Register(L);
				break;
			case "BoxColliderWrap":
				BoxColliderWrap.Register(L);
				break;
			// Keys with several segments keep the full joined name, so classes that share a final
			// segment are still told apart by their earlier segments. A caller has to supply every
			// segment; "CharacterAttributeMan" alone matches nothing.
			case "Client_Character_CharacterAttributeManWrap":
				Client_Character_CharacterAttributeManWrap.Register(L);
				break;
			case "Client_Character_CharacterWrap":
				Client_Character_CharacterWrap.Register(L);
				break;
			case "Client_Character_HeroWrap":
				Client_Character_HeroWrap.Register(L);
				break;
			case "Client_Character_HostPlayerWrap":
				Client_Character_HostPlayerWrap.Register(L);
				break;
			case "Client_Character_PlayerManagerWrap":
				Client_Character_PlayerManagerWrap.Register(L);
				break;
			case "Client_Character_PlayerWrap":
				Client_Character_PlayerWrap.Register(L);
				break;
			case "Client_Character_TalkingNPCWrap":
				Client_Character_TalkingNPCWrap.Register(L);
				break;
			case "Client_GamePlayerManagerWrap":
				Client_GamePlayerManagerWrap.Register(L);
				break;
			case "Client_HostPlayerInfoWrap":
				Client_HostPlayerInfoWrap.Register(L);
				break;
			case "Client_LayerConstantsWrap":
				Client_LayerConstantsWrap.Register(L);
				break;
			case "Client_PlayerInfoWrap":
				Client_PlayerInfoWrap.Register(L);
				break;
			// This key and the one ending in "StageUnits_AreaUnitWrap" further down share a middle
			// segment but have different leading segments. The leading segment decides which class
			// is called, so the two are never confused.
			case "Client_StageUnits_BattleStageUnitWrap":
				Client_StageUnits_BattleStageUnitWrap.Register(L);
				break;
			case "Client_StageUnits_MonsterWrap":
				Client_StageUnits_MonsterWrap.Register(L);
				break;
			case "Client_StageUnits_TalkingNPCUnitWrap":
				Client_StageUnits_TalkingNPCUnitWrap.Register(L);
				break;
			case "ColliderWrap":
				ColliderWrap.Register(L);
				break;
			case "ComponentWrap":
				ComponentWrap.Register(L);
				break;
			// DateTime, TimeSpan and SerializableTimeSpan each have their own key. Whichever name
			// is passed selects only its own Register call; binding one of them leaves the other
			// two unbound until they are named.
			case "DateTimeWrap":
				DateTimeWrap.Register(L);
				break;
			case "DebuggerWrap":
				DebuggerWrap.Register(L);
				break;
			case "DelegateWrap":
				DelegateWrap.Register(L);
				break;
			case "EnumWrap":
				EnumWrap.Register(L);
				break;
			case "EventArgsWrap":
				EventArgsWrap.Register(L);
				break;
			case "EventDelegateWrap":
				EventDelegateWrap.Register(L);
				break;
			case "ExceptionWrap":
				ExceptionWrap.Register(L);
				break;
			// The order of the cases has no effect on which one runs: a string switch picks by
			// equality, not by position. A new case may go anywhere. C# rejects duplicate case
			// labels at compile time, so each key can appear only once, and a single call can
			// reach at most one Register.
			case "FF_ActivityAppealManWrap":
				FF_ActivityAppealManWrap.Register(L);
				break;
			case "FF_ActivityManWrap":
				FF_ActivityManWrap.Register(L);
				break;
			case "FF_AppResourceVersionWrap":
				FF_AppResourceVersionWrap.Register(L);
				break;
			case "FF_AttributeMessageSpawnerWrap":
				FF_AttributeMessageSpawnerWrap.Register(L);
				break;
			case "FF_AttributeMessageWrap":
				FF_AttributeMessageWrap.Register(L);
				break;
			case "FF_AttributesToolWrap":
				FF_AttributesToolWrap.Register(L);
				break;
			case "FF_AttributeTargetWrap":
				FF_AttributeTargetWrap.Register(L);
				break;
			// This key ends with the text of the key "FF_BGTaskVersionsSyncWrap" further down, yet
			// only a full exact match counts. "FF_BGTaskVersionsSync" reaches that later case and
			// never this one, and the reverse holds too.
			case "FF_BackgroundSingletonTask_FF_BGTaskVersionsSyncWrap":
				FF_BackgroundSingletonTask_FF_BGTaskVersionsSyncWrap.Register(L);
				break;
			// Many keys here have a plain counterpart without the "Bean_FF_" segment. For example,
			// "FF_Bean_FF_HeroMan" and "FF_HeroMan" reach two different classes. Binding one
			// leaves the other unbound, and each is recorded in wrapList on its own.
			case "FF_Bean_FF_ActivityAppealManWrap":
				FF_Bean_FF_ActivityAppealManWrap.Register(L);
				break;
			case "FF_Bean_FF_ActivityManWrap":
				FF_Bean_FF_ActivityManWrap.Register(L);
				break;
			case "FF_Bean_FF_ChargeManWrap":
				FF_Bean_FF_ChargeManWrap.Register(L);
				break;
			case "FF_Bean_FF_CoopBattleManWrap":
				FF_Bean_FF_CoopBattleManWrap.Register(L);
				break;
			case "FF_Bean_FF_DungeonManWrap":
				FF_Bean_FF_DungeonManWrap.Register(L);
				break;
			case "FF_Bean_FF_EidolonManWrap":
				FF_Bean_FF_EidolonManWrap.Register(L);
				break;
			case "FF_Bean_FF_EnemyInvasionManWrap":
				FF_Bean_FF_EnemyInvasionManWrap.Register(L);
				break;
			case "FF_Bean_FF_EquipmentManWrap":
				FF_Bean_FF_EquipmentManWrap.Register(L);
				break;
			case "FF_Bean_FF_FightPowerManWrap":
				FF_Bean_FF_FightPowerManWrap.Register(L);
				break;
			case "FF_Bean_FF_FriendManWrap":
				FF_Bean_FF_FriendManWrap.Register(L);
				break;
			case "FF_Bean_FF_FurnaceManWrap":
				FF_Bean_FF_FurnaceManWrap.Register(L);
				break;
			case "FF_Bean_FF_GalleryManWrap":
				FF_Bean_FF_GalleryManWrap.Register(L);
				break;
			// This key repeats a whole inner prefix after the "Bean" segment, and its plain
			// counterpart is "FF_Game_AppMan". Dropping or doubling any segment produces a string
			// that matches no case.
			case "FF_Bean_FF_Game_AppManWrap":
				FF_Bean_FF_Game_AppManWrap.Register(L);
				break;
			case "FF_Bean_FF_Game_HomeLandSceneManWrap":
				FF_Bean_FF_Game_HomeLandSceneManWrap.Register(L);
				break;
			case "FF_Bean_FF_Game_ShareManWrap":
				FF_Bean_FF_Game_ShareManWrap.Register(L);
				break;
			case "FF_Bean_FF_Game_TutorialManWrap":
				FF_Bean_FF_Game_TutorialManWrap.Register(L);
				break;
			case "FF_Bean_FF_Game_UIPathFindingManWrap":
				FF_Bean_FF_Game_UIPathFindingManWrap.Register(L);
				break;
			case "FF_Bean_FF_Game_UITipManWrap":
				FF_Bean_FF_Game_UITipManWrap.Register(L);
				break;
			case "FF_Bean_FF_GroupBuyingManWrap":
				FF_Bean_FF_GroupBuyingManWrap.Register(L);
				break;
			case "FF_Bean_FF_HeroFashionManWrap":
				FF_Bean_FF_HeroFashionManWrap.Register(L);
				break;
			case "FF_Bean_FF_HeroManWrap":
				FF_Bean_FF_HeroManWrap.Register(L);
				break;
			case "FF_Bean_FF_HeroPotentialManWrap":
				FF_Bean_FF_HeroPotentialManWrap.Register(L);
				break;
			case "FF_Bean_FF_ItemManWrap":
				FF_Bean_FF_ItemManWrap.Register(L);
				break;
			case "FF_Bean_FF_LocalUserFactionManWrap":
				FF_Bean_FF_LocalUserFactionManWrap.Register(L);
				break;
			case "FF_Bean_FF_ModuleManWrap":
				FF_Bean_FF_ModuleManWrap.Register(L);
				break;
			case "FF_Bean_FF_NetworkManWrap":
				FF_Bean_FF_NetworkManWrap.Register(L);
				break;
			case "FF_Bean_FF_Net_SyncLayerWrap":
				FF_Bean_FF_Net_SyncLayerWrap.Register(L);
				break;
			case "FF_Bean_FF_RemotePlayerManWrap":
				FF_Bean_FF_RemotePlayerManWrap.Register(L);
				break;
			case "FF_Bean_FF_RoleManWrap":
				FF_Bean_FF_RoleManWrap.Register(L);
				break;
			case "FF_Bean_FF_RoomManWrap":
				FF_Bean_FF_RoomManWrap.Register(L);
				break;
			case "FF_Bean_FF_ServerBattleManWrap":
				FF_Bean_FF_ServerBattleManWrap.Register(L);
				break;
			case "FF_Bean_FF_ServerManWrap":
				FF_Bean_FF_ServerManWrap.Register(L);
				break;
			case "FF_Bean_FF_SettingsManWrap":
				FF_Bean_FF_SettingsManWrap.Register(L);
				break;
			case "FF_Bean_FF_ShopManWrap":
				FF_Bean_FF_ShopManWrap.Register(L);
				break;
			case "FF_Bean_FF_TaskManWrap":
				FF_Bean_FF_TaskManWrap.Register(L);
				break;
			case "FF_Bean_FF_TitleManWrap":
				FF_Bean_FF_TitleManWrap.Register(L);
				break;
			case "FF_Bean_FF_TopArenaManWrap":
				FF_Bean_FF_TopArenaManWrap.Register(L);
				break;
			case "FF_Bean_FF_TopRankingListManWrap":
				FF_Bean_FF_TopRankingListManWrap.Register(L);
				break;
			case "FF_Bean_FF_TournamentManWrap":
				FF_Bean_FF_TournamentManWrap.Register(L);
				break;
			case "FF_Bean_FF_TrackerManWrap":
				FF_Bean_FF_TrackerManWrap.Register(L);
				break;
			case "FF_Bean_FF_TreasureManWrap":
				FF_Bean_FF_TreasureManWrap.Register(L);
				break;
			// The next three keys put a different inner prefix after the "Bean" segment than the
			// keys around them. They pair with plain keys of the same ending further down in the
			// same way as the other "Bean" keys.
			case "FF_Bean_EvdeDor_ReplaykitManWrap":
				FF_Bean_EvdeDor_ReplaykitManWrap.Register(L);
				break;
			case "FF_Bean_EvdeDor_SDKManWrap":
				FF_Bean_EvdeDor_SDKManWrap.Register(L);
				break;
			case "FF_Bean_EvdeDor_UIManWrap":
				FF_Bean_EvdeDor_UIManWrap.Register(L);
				break;
			case "FF_Bean_FF_UserManWrap":
				FF_Bean_FF_UserManWrap.Register(L);
				break;
			case "FF_Bean_FF_VersionSyncManWrap":
				FF_Bean_FF_VersionSyncManWrap.Register(L);
				break;
			case "FF_Bean_FF_VIPManWrap":
				FF_Bean_FF_VIPManWrap.Register(L);
				break;
			case "FF_Bean_FF_WearablesGradingManWrap":
				FF_Bean_FF_WearablesGradingManWrap.Register(L);
				break;
			case "FF_Bean_FF_WorshipManWrap":
				FF_Bean_FF_WorshipManWrap.Register(L);
				break;
			// This is the short form whose text also ends the longer "BackgroundSingletonTask" key
			// above. The two are separate entries, and each has to be bound by its own name.
			case "FF_BGTaskVersionsSyncWrap":
				FF_BGTaskVersionsSyncWrap.Register(L);
				break;
			case "FF_CharacterPresentWrap":
				FF_CharacterPresentWrap.Register(L);
				break;
			case "FF_ChargeManWrap":
				FF_ChargeManWrap.Register(L);
				break;
			case "FF_ConfBagShowWrap":
				FF_ConfBagShowWrap.Register(L);
				break;
			// Keys such as this one join an outer and an inner name with an underscore. Binding
			// "FF_ConfBagShow" calls only the outer class's Register; "FF_ConfBagShow_BagItemPair"
			// and "FF_ConfBagShow_PageInfo" still need their own calls.
			case "FF_ConfBagShow_BagItemPairWrap":
				FF_ConfBagShow_BagItemPairWrap.Register(L);
				break;
			case "FF_ConfBagShow_PageInfoWrap":
				FF_ConfBagShow_PageInfoWrap.Register(L);
				break;
			case "FF_ConfBonusWrap":
				FF_ConfBonusWrap.Register(L);
				break;
			case "FF_ConfCommonAttrSetPackWrap":
				FF_ConfCommonAttrSetPackWrap.Register(L);
				break;
			case "FF_ConfCostWrap":
				FF_ConfCostWrap.Register(L);
				break;
			case "FF_ConfDungeonWrap":
				FF_ConfDungeonWrap.Register(L);
				break;
			case "FF_ConfFunctionSwitchConstWrap":
				FF_ConfFunctionSwitchConstWrap.Register(L);
				break;
			case "FF_ConfFurnaceCapabilityWrap":
				FF_ConfFurnaceCapabilityWrap.Register(L);
				break;
			case "FF_ConfHeroRelationWrap":
				FF_ConfHeroRelationWrap.Register(L);
				break;
			// "FF_ConfHero" and the two "FF_ConfHero_" keys below it are three independent
			// entries. Binding the first leaves the other two unbound.
			case "FF_ConfHeroWrap":
				FF_ConfHeroWrap.Register(L);
				break;
			case "FF_ConfHero_HeroRelationGroupWrap":
				FF_ConfHero_HeroRelationGroupWrap.Register(L);
				break;
			case "FF_ConfHero_SuperWeaponSkillWrap":
				FF_ConfHero_SuperWeaponSkillWrap.Register(L);
				break;
			case "FF_ConfHomeLandDecorationBaseWrap":
				FF_ConfHomeLandDecorationBaseWrap.Register(L);
				break;
			case "FF_ConfHomeLandDecorationItemWrap":
				FF_ConfHomeLandDecorationItemWrap.Register(L);
				break;
			case "FF_ConfHomeLandDecorationPaperWrap":
				FF_ConfHomeLandDecorationPaperWrap.Register(L);
				break;
			case "FF_ConfHomeLandDecorationValueWrap":
				FF_ConfHomeLandDecorationValueWrap.Register(L);
				break;
			case "FF_ConfItemAddValueWrap":
				FF_ConfItemAddValueWrap.Register(L);
				break;
			case "FF_ConfItemEquipmentFragmentWrap":
				FF_ConfItemEquipmentFragmentWrap.Register(L);
				break;
			case "FF_ConfItemEquipmentWrap":
				FF_ConfItemEquipmentWrap.Register(L);
				break;
			// Letter case inside a key matters. "FF_ConfItemEXPMedicine" reaches this case, while
			// "FF_ConfItemExpMedicine" matches nothing and is still stored in wrapList.
			case "FF_ConfItemEXPMedicineWrap":
				FF_ConfItemEXPMedicineWrap.Register(L);
				break;
			case "FF_ConfItemFriendGiftWrap":
				FF_ConfItemFriendGiftWrap.Register(L);
				break;
			case "FF_ConfItemGiftWrap":
				FF_ConfItemGiftWrap.Register(L);
				break;
			case "FF_ConfItemHeroFragmentWrap":
				FF_ConfItemHeroFragmentWrap.Register(L);
				break;
			case "FF_ConfItemHomeLandSeedWrap":
				FF_ConfItemHomeLandSeedWrap.Register(L);
				break;
			case "FF_ConfItemNormalWrap":
				FF_ConfItemNormalWrap.Register(L);
				break;
			case "FF_ConfItemPetFragmentWrap":
				FF_ConfItemPetFragmentWrap.Register(L);
				break;
			case "FF_ConfItemSuperWeaponFragmentWrap":
				FF_ConfItemSuperWeaponFragmentWrap.Register(L);
				break;
			case "FF_ConfItemSuperWeaponWrap":
				FF_ConfItemSuperWeaponWrap.Register(L);
				break;
			case "FF_ConfItemVirtualWrap":
				FF_ConfItemVirtualWrap.Register(L);
				break;
			case "FF_ConfItemWeddingRingExpWrap":
				FF_ConfItemWeddingRingExpWrap.Register(L);
				break;
			// The general item key comes after the more specific "FF_ConfItem..." keys only
			// because of sorting. Binding it does not bind any of them, and binding any of them
			// does not bind it.
			case "FF_ConfItemWrap":
				FF_ConfItemWrap.Register(L);
				break;
			case "FF_ConfLuckyBoardBonusWrap":
				FF_ConfLuckyBoardBonusWrap.Register(L);
				break;
			case "FF_ConfNormalTournamentRankWrap":
				FF_ConfNormalTournamentRankWrap.Register(L);
				break;
			case "FF_ConfObtainWayWrap":
				FF_ConfObtainWayWrap.Register(L);
				break;
			case "FF_ConfPathFindWrap":
				FF_ConfPathFindWrap.Register(L);
				break;
			case "FF_ConfPathWrap":
				FF_ConfPathWrap.Register(L);
				break;
			case "FF_ConfPeakTournamentRankWrap":
				FF_ConfPeakTournamentRankWrap.Register(L);
				break;
			case "FF_ConfServerMultipleLanguageWrap":
				FF_ConfServerMultipleLanguageWrap.Register(L);
				break;
			case "FF_ConfSkillWrap":
				FF_ConfSkillWrap.Register(L);
				break;
			case "FF_ConfTournamentRankWrap":
				FF_ConfTournamentRankWrap.Register(L);
				break;
			case "FF_CoopBattleManWrap":
				FF_CoopBattleManWrap.Register(L);
				break;
			// The keys from here whose second segment starts with "Data" are matched one by one
			// like the rest. A shared prefix never selects a group of cases.
			case "FF_DataBagSlotWrap":
				FF_DataBagSlotWrap.Register(L);
				break;
			case "FF_DataEidolonWrap":
				FF_DataEidolonWrap.Register(L);
				break;
			case "FF_DataFriendAppWrap":
				FF_DataFriendAppWrap.Register(L);
				break;
			case "FF_DataFriendWrap":
				FF_DataFriendWrap.Register(L);
				break;
			case "FF_DataHeroFashionWrap":
				FF_DataHeroFashionWrap.Register(L);
				break;
			case "FF_DataHeroWrap":
				FF_DataHeroWrap.Register(L);
				break;
			case "FF_DataItemEquipmentWrap":
				FF_DataItemEquipmentWrap.Register(L);
				break;
			case "FF_DataItemPropWrap":
				FF_DataItemPropWrap.Register(L);
				break;
			case "FF_DataItemTreasureWrap":
				FF_DataItemTreasureWrap.Register(L);
				break;
			case "FF_DataItemWrap":
				FF_DataItemWrap.Register(L);
				break;
			case "FF_DataPetIconViewWrap":
				FF_DataPetIconViewWrap.Register(L);
				break;
			case "FF_DataRankListWrap":
				FF_DataRankListWrap.Register(L);
				break;
			case "FF_DataRankWrap":
				FF_DataRankWrap.Register(L);
				break;
			case "FF_DataRemotePlayerTroopWrap":
				FF_DataRemotePlayerTroopWrap.Register(L);
				break;
			case "FF_DataRemotePlayerWrap":
				FF_DataRemotePlayerWrap.Register(L);
				break;
			case "FF_DataRoleRunWrap":
				FF_DataRoleRunWrap.Register(L);
				break;
			case "FF_DataTrialRunWrap":
				FF_DataTrialRunWrap.Register(L);
				break;
			case "FF_DataUserVersionWrap":
				FF_DataUserVersionWrap.Register(L);
				break;
			case "FF_DialogueManWrap":
				FF_DialogueManWrap.Register(L);
				break;
			case "FF_DungeonManWrap":
				FF_DungeonManWrap.Register(L);
				break;
			case "FF_EidolonManWrap":
				FF_EidolonManWrap.Register(L);
				break;
			case "FF_EnemyInvasionManWrap":
				FF_EnemyInvasionManWrap.Register(L);
				break;
			case "FF_EOneTimeRewardShowTypeWrap":
				FF_EOneTimeRewardShowTypeWrap.Register(L);
				break;
			case "FF_EquipmentManWrap":
				FF_EquipmentManWrap.Register(L);
				break;
			case "FF_EventBaseWrap":
				FF_EventBaseWrap.Register(L);
				break;
			// Digits are part of the key. "FF_FFRotation1" reaches this case; "FF_FFRotation" with
			// the digit dropped matches nothing.
			case "FF_FFRotation1Wrap":
				FF_FFRotation1Wrap.Register(L);
				break;
			case "FF_FFVector3Wrap":
				FF_FFVector3Wrap.Register(L);
				break;
			case "FF_FightPowerManWrap":
				FF_FightPowerManWrap.Register(L);
				break;
			case "FF_Fight_CharacterViewWrap":
				FF_Fight_CharacterViewWrap.Register(L);
				break;
			case "FF_Fight_StageManagerWrap":
				FF_Fight_StageManagerWrap.Register(L);
				break;
			case "FF_FriendManWrap":
				FF_FriendManWrap.Register(L);
				break;
			case "FF_FurnaceManWrap":
				FF_FurnaceManWrap.Register(L);
				break;
			case "FF_FurnaceMan_DataWrap":
				FF_FurnaceMan_DataWrap.Register(L);
				break;
			case "FF_GalleryManWrap":
				FF_GalleryManWrap.Register(L);
				break;
			case "FF_Game_AnimationPositionWrap":
				FF_Game_AnimationPositionWrap.Register(L);
				break;
			case "FF_Game_AnimPreloaderWrap":
				FF_Game_AnimPreloaderWrap.Register(L);
				break;
			case "FF_Game_AppManWrap":
				FF_Game_AppManWrap.Register(L);
				break;
			case "FF_Game_BastionSpotWrap":
				FF_Game_BastionSpotWrap.Register(L);
				break;
			case "FF_Game_ClickLimitToolWrap":
				FF_Game_ClickLimitToolWrap.Register(L);
				break;
			case "FF_Game_CmdRegulationNormalWrap":
				FF_Game_CmdRegulationNormalWrap.Register(L);
				break;
			case "FF_Game_CmdRegulationSpecialWrap":
				FF_Game_CmdRegulationSpecialWrap.Register(L);
				break;
			case "FF_Game_CmdRegulationWrap":
				FF_Game_CmdRegulationWrap.Register(L);
				break;
			case "FF_Game_ColorPaletteToolWrap":
				FF_Game_ColorPaletteToolWrap.Register(L);
				break;
			case "FF_Game_ConsolePageHomeLandWrap":
				FF_Game_ConsolePageHomeLandWrap.Register(L);
				break;
			case "FF_Game_CostOrConditionCheckToolWrap":
				FF_Game_CostOrConditionCheckToolWrap.Register(L);
				break;
			case "FF_Game_CrossedServerSceneWrap":
				FF_Game_CrossedServerSceneWrap.Register(L);
				break;
			case "FF_Game_CrossServerBossSceneWrap":
				FF_Game_CrossServerBossSceneWrap.Register(L);
				break;
			case "FF_Game_DialogButtonContentWrap":
				FF_Game_DialogButtonContentWrap.Register(L);
				break;
			// The seven keys from here repeat an inner prefix twice and differ only in their last
			// segment. A typo anywhere in such a long name means no match, and the misspelled name
			// is still recorded.
			case "FF_Game_DialogContent_FF_Game_GUIDialogButtonWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogButtonWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogCountdownWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogCountdownWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogIconWithCountWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogIconWithCountWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogLabelWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogLabelWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogScriberWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogScriberWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogSpinnerWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogSpinnerWrap.Register(L);
				break;
			case "FF_Game_DialogContent_FF_Game_GUIDialogTextFieldWrap":
				FF_Game_DialogContent_FF_Game_GUIDialogTextFieldWrap.Register(L);
				break;
			case "FF_Game_DialogCountdownContentWrap":
				FF_Game_DialogCountdownContentWrap.Register(L);
				break;
			case "FF_Game_DialogCreatorWrap":
				FF_Game_DialogCreatorWrap.Register(L);
				break;
			case "FF_Game_DialogIconContentWrap":
				FF_Game_DialogIconContentWrap.Register(L);
				break;
			case "FF_Game_DialogItemScriberContentWrap":
				FF_Game_DialogItemScriberContentWrap.Register(L);
				break;
			case "FF_Game_DialogLabelContentWrap":
				FF_Game_DialogLabelContentWrap.Register(L);
				break;
			case "FF_Game_DialogMoneyIconWithCountContentWrap":
				FF_Game_DialogMoneyIconWithCountContentWrap.Register(L);
				break;
			case "FF_Game_DialogSpinnerContentWrap":
				FF_Game_DialogSpinnerContentWrap.Register(L);
				break;
			case "FF_Game_DialogSubmitTextButtonContentWrap":
				FF_Game_DialogSubmitTextButtonContentWrap.Register(L);
				break;
			case "FF_Game_DialogTextFieldContentWrap":
				FF_Game_DialogTextFieldContentWrap.Register(L);
				break;
			case "FF_Game_DialogWaitOrCancelWrap":
				FF_Game_DialogWaitOrCancelWrap.Register(L);
				break;
			case "FF_Game_DungeonToolWrap":
				FF_Game_DungeonToolWrap.Register(L);
				break;
			case "FF_Game_EnemyInvasionToolWrap":
				FF_Game_EnemyInvasionToolWrap.Register(L);
				break;
			case "FF_Game_EquipmentToolWrap":
				FF_Game_EquipmentToolWrap.Register(L);
				break;
			case "FF_Game_ExtClassWrap":
				FF_Game_ExtClassWrap.Register(L);
				break;
			case "FF_Game_FactionReinforceInfosWrap":
				FF_Game_FactionReinforceInfosWrap.Register(L);
				break;
			case "FF_Game_FactionReinforcementToolsWrap":
				FF_Game_FactionReinforcementToolsWrap.Register(L);
				break;
			case "FF_Game_FlowerToolWrap":
				FF_Game_FlowerToolWrap.Register(L);
				break;
			case "FF_Game_FriendToolWrap":
				FF_Game_FriendToolWrap.Register(L);
				break;
			case "FF_Game_GUI3DContainerWrap":
				FF_Game_GUI3DContainerWrap.Register(L);
				break;
			// Keys that end in a "_Cmd..." segment name a type distinct from the key without it.
			// For instance, "FF_Game_GUICommonCurrency" has three separate keys below, each
			// selected only by its own exact name.
			case "FF_Game_GUIChargeMonthCard_CmdWrap":
				FF_Game_GUIChargeMonthCard_CmdWrap.Register(L);
				break;
			case "FF_Game_GUICommonCurrencyWrap":
				FF_Game_GUICommonCurrencyWrap.Register(L);
				break;
			case "FF_Game_GUICommonCurrency_CmdWrap":
				FF_Game_GUICommonCurrency_CmdWrap.Register(L);
				break;
			case "FF_Game_GUICommonCurrency_InfoItemWrap":
				FF_Game_GUICommonCurrency_InfoItemWrap.Register(L);
				break;
			case "FF_Game_GUICommonTopRankListItemWrap":
				FF_Game_GUICommonTopRankListItemWrap.Register(L);
				break;
			case "FF_Game_GUIComposeAndTransformMain_CmdWrap":
				FF_Game_GUIComposeAndTransformMain_CmdWrap.Register(L);
				break;
			case "FF_Game_GUICountdownLabelWrap":
				FF_Game_GUICountdownLabelWrap.Register(L);
				break;
			case "FF_Game_GUICountdownLabel_GeneralCustomizerWrap":
				FF_Game_GUICountdownLabel_GeneralCustomizerWrap.Register(L);
				break;
			case "FF_Game_GUICountdownLabel_PostCustomizerWrap":
				FF_Game_GUICountdownLabel_PostCustomizerWrap.Register(L);
				break;
			case "FF_Game_GUIDialogBonusList_CmdWrap":
				FF_Game_GUIDialogBonusList_CmdWrap.Register(L);
				break;
			case "FF_Game_GUIDialogButtonWrap":
				FF_Game_GUIDialogButtonWrap.Register(L);
				break;
			case "FF_Game_GUIDialogControlWrap":
				FF_Game_GUIDialogControlWrap.Register(L);
				break;
			case "FF_Game_GUIEidolonDisplay3DWrap":
				FF_Game_GUIEidolonDisplay3DWrap.Register(L);
				break;
			case "FF_Game_GUIEidolonModel3DWrap":
				FF_Game_GUIEidolonModel3DWrap.Register(L);
				break;
			case "FF_Game_GUIEquipmentAttrCompareWrap":
				FF_Game_GUIEquipmentAttrCompareWrap.Register(L);
				break;
			case "FF_Game_GUIEquipmentObtainWayPanelWrap":
				FF_Game_GUIEquipmentObtainWayPanelWrap.Register(L);
				break;
			case "FF_Game_GUIFollower3DSpotWrap":
				FF_Game_GUIFollower3DSpotWrap.Register(L);
				break;
			case "FF_Game_GUIFortuneCurrencyInfo_CmdFortuneCurrencyWrap":
				FF_Game_GUIFortuneCurrencyInfo_CmdFortuneCurrencyWrap.Register(L);
				break;
			case "FF_Game_GUIFurnaceWrap":
				FF_Game_GUIFurnaceWrap.Register(L);
				break;
			case "FF_Game_GUIFurnace_CmdFurnaceRebornWrap":
				FF_Game_GUIFurnace_CmdFurnaceRebornWrap.Register(L);
				break;
			case "FF_Game_GUIFurnace_CmdFurnaceResolveWrap":
				FF_Game_GUIFurnace_CmdFurnaceResolveWrap.Register(L);
				break;
			case "FF_Game_GUIFurnace_CmdFurnaceWrap":
				FF_Game_GUIFurnace_CmdFurnaceWrap.Register(L);
				break;
			case "FF_Game_GUIHeroDetailInfoPaneWrap":
				FF_Game_GUIHeroDetailInfoPaneWrap.Register(L);
				break;
			case "FF_Game_GUIHeroDetailInfoPane_SubInfoWrap":
				FF_Game_GUIHeroDetailInfoPane_SubInfoWrap.Register(L);
				break;
			case "FF_Game_GUIHeroModelWrap":
				FF_Game_GUIHeroModelWrap.Register(L);
				break;
			case "FF_Game_GUIHeroRelationGroupWrap":
				FF_Game_GUIHeroRelationGroupWrap.Register(L);
				break;
			case "FF_Game_GUIHeroRelationGroup_GUIHeroRelationIconWrap":
				FF_Game_GUIHeroRelationGroup_GUIHeroRelationIconWrap.Register(L);
				break;
			case "FF_Game_GUIHeroTroopInfoPaneWrap":
				FF_Game_GUIHeroTroopInfoPaneWrap.Register(L);
				break;
			case "FF_Game_GUIHeroTroopWearablesGradingWrap":
				FF_Game_GUIHeroTroopWearablesGradingWrap.Register(L);
				break;
			case "FF_Game_GUIHeroTroopWrap":
				FF_Game_GUIHeroTroopWrap.Register(L);
				break;
			case "FF_Game_GUIInnerTopRankingListWrap":
				FF_Game_GUIInnerTopRankingListWrap.Register(L);
				break;
			case "FF_Game_GUIInnerTopRankingList_CmdWrap":
				FF_Game_GUIInnerTopRankingList_CmdWrap.Register(L);
				break;
			case "FF_Game_GUILuckyBoardDiceWrap":
				FF_Game_GUILuckyBoardDiceWrap.Register(L);
				break;
			case "FF_Game_GUIMainTownNPCNameWrap":
				FF_Game_GUIMainTownNPCNameWrap.Register(L);
				break;
			case "FF_Game_GUIMessageListWrap":
				FF_Game_GUIMessageListWrap.Register(L);
				break;
			case "FF_Game_GUIModelWrap":
				FF_Game_GUIModelWrap.Register(L);
				break;
			case "FF_Game_GUIOneTimeReward_CmdOneTimeRewardWrap":
				FF_Game_GUIOneTimeReward_CmdOneTimeRewardWrap.Register(L);
				break;
			case "FF_Game_GUIPaletteWrap":
				FF_Game_GUIPaletteWrap.Register(L);
				break;
			case "FF_Game_GUIPetTroopWandererWrap":
				FF_Game_GUIPetTroopWandererWrap.Register(L);
				break;
			case "FF_Game_GUIRename_CmdPetRenameWrap":
				FF_Game_GUIRename_CmdPetRenameWrap.Register(L);
				break;
			case "FF_Game_GUIRollingNumberWrap":
				FF_Game_GUIRollingNumberWrap.Register(L);
				break;
			case "FF_Game_GUIShopBuyTimes_CmdWrap":
				FF_Game_GUIShopBuyTimes_CmdWrap.Register(L);
				break;
			case "FF_Game_GUIShopNewWrap":
				FF_Game_GUIShopNewWrap.Register(L);
				break;
			case "FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap":
				FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.Register(L);
				break;
			case "FF_Game_GUIStarUpPanel_PetStarDataWrap":
				FF_Game_GUIStarUpPanel_PetStarDataWrap.Register(L);
				break;
			case "FF_Game_GUITitleModelWrap":
				FF_Game_GUITitleModelWrap.Register(L);
				break;
			case "FF_Game_GUITopBarItemWrap":
				FF_Game_GUITopBarItemWrap.Register(L);
				break;
			case "FF_Game_GUITopRankingListViewWrap":
				FF_Game_GUITopRankingListViewWrap.Register(L);
				break;
			case "FF_Game_GUITournamentLeaderBoardWrap":
				FF_Game_GUITournamentLeaderBoardWrap.Register(L);
				break;
			case "FF_Game_GUIWorldMapMonstersWrap":
				FF_Game_GUIWorldMapMonstersWrap.Register(L);
				break;
			case "FF_Game_HeroSceneModelWrap":
				FF_Game_HeroSceneModelWrap.Register(L);
				break;
			case "FF_Game_HeroToolWrap":
				FF_Game_HeroToolWrap.Register(L);
				break;
			case "FF_Game_HeroTroopDetailInfoModelWrap":
				FF_Game_HeroTroopDetailInfoModelWrap.Register(L);
				break;
			case "FF_Game_HomeLandSceneManWrap":
				FF_Game_HomeLandSceneManWrap.Register(L);
				break;
			case "FF_Game_ItemToolWrap":
				FF_Game_ItemToolWrap.Register(L);
				break;
			case "FF_Game_JumpToolWrap":
				FF_Game_JumpToolWrap.Register(L);
				break;
			// Like every case, this one only forwards L. Whatever Register installs is decided
			// inside that class, not by Bind.
			case "FF_Game_LuaGameAPIWrap":
				FF_Game_LuaGameAPIWrap.Register(L);
				break;
			case "FF_Game_ModuleEntranceWrap":
				FF_Game_ModuleEntranceWrap.Register(L);
				break;
			case "FF_Game_RemotePlayerToolWrap":
				FF_Game_RemotePlayerToolWrap.Register(L);
				break;
			case "FF_Game_ShareManWrap":
				FF_Game_ShareManWrap.Register(L);
				break;
			case "FF_Game_ShopToolWrap":
				FF_Game_ShopToolWrap.Register(L);
				break;
			case "FF_Game_SocialInfoControllerWrap":
				FF_Game_SocialInfoControllerWrap.Register(L);
				break;
			case "FF_Game_TaskUIToolWrap":
				FF_Game_TaskUIToolWrap.Register(L);
				break;
			case "FF_Game_TextureSequencePickerWrap":
				FF_Game_TextureSequencePickerWrap.Register(L);
				break;
			case "FF_Game_TopTournamentBattleSceneWrap":
				FF_Game_TopTournamentBattleSceneWrap.Register(L);
				break;
			case "FF_Game_TopTournamentRegionSceneWrap":
				FF_Game_TopTournamentRegionSceneWrap.Register(L);
				break;
			case "FF_Game_TreasureToolWrap":
				FF_Game_TreasureToolWrap.Register(L);
				break;
			case "FF_Game_TrialToolsWrap":
				FF_Game_TrialToolsWrap.Register(L);
				break;
			case "FF_Game_TroopModifyAttrTrackerWrap":
				FF_Game_TroopModifyAttrTrackerWrap.Register(L);
				break;
			case "FF_Game_TutorialManWrap":
				FF_Game_TutorialManWrap.Register(L);
				break;
			case "FF_Game_UIAppendedModelManWrap":
				FF_Game_UIAppendedModelManWrap.Register(L);
				break;
			case "FF_Game_UIBackgroundSceneWrap":
				FF_Game_UIBackgroundSceneWrap.Register(L);
				break;
			case "FF_Game_UIFunctionButtonWrap":
				FF_Game_UIFunctionButtonWrap.Register(L);
				break;
			case "FF_Game_UIHeroStarsWrap":
				FF_Game_UIHeroStarsWrap.Register(L);
				break;
			case "FF_Game_UIIconCommonWrap":
				FF_Game_UIIconCommonWrap.Register(L);
				break;
			case "FF_Game_UIIconHeroWrap":
				FF_Game_UIIconHeroWrap.Register(L);
				break;
			case "FF_Game_UIIconWrap":
				FF_Game_UIIconWrap.Register(L);
				break;
			case "FF_Game_UILocaleLabelWrap":
				FF_Game_UILocaleLabelWrap.Register(L);
				break;
			case "FF_Game_UIPathFindingManWrap":
				FF_Game_UIPathFindingManWrap.Register(L);
				break;
			case "FF_Game_UIRenderToTextureWrap":
				FF_Game_UIRenderToTextureWrap.Register(L);
				break;
			case "FF_Game_UISceneModelToolWrap":
				FF_Game_UISceneModelToolWrap.Register(L);
				break;
			case "FF_Game_UITipManWrap":
				FF_Game_UITipManWrap.Register(L);
				break;
			case "FF_Game_UITopArenaSceneModelWrap":
				FF_Game_UITopArenaSceneModelWrap.Register(L);
				break;
			// "FF_Game_UIUnifiedIcon" and its "Extension", "_CountDisplayMode" and "_Parameters"
			// variants are four separate keys. A caller that needs several of them calls Bind once
			// for each.
			case "FF_Game_UIUnifiedIconExtensionWrap":
				FF_Game_UIUnifiedIconExtensionWrap.Register(L);
				break;
			case "FF_Game_UIUnifiedIconWrap":
				FF_Game_UIUnifiedIconWrap.Register(L);
				break;
			case "FF_Game_UIUnifiedIcon_CountDisplayModeWrap":
				FF_Game_UIUnifiedIcon_CountDisplayModeWrap.Register(L);
				break;
			case "FF_Game_UIUnifiedIcon_ParametersWrap":
				FF_Game_UIUnifiedIcon_ParametersWrap.Register(L);
				break;
			case "FF_Game_VipUIToolWrap":
				FF_Game_VipUIToolWrap.Register(L);
				break;
			case "FF_Game_WorshipToolWrap":
				FF_Game_WorshipToolWrap.Register(L);
				break;
			case "FF_GroupBuyingManWrap":
				FF_GroupBuyingManWrap.Register(L);
				break;
			case "FF_HeroFashionManWrap":
				FF_HeroFashionManWrap.Register(L);
				break;
			case "FF_HeroIconViewDataWrap":
				FF_HeroIconViewDataWrap.Register(L);
				break;
			case "FF_HeroManWrap":
				FF_HeroManWrap.Register(L);
				break;
			case "FF_HeroPotentialManWrap":
				FF_HeroPotentialManWrap.Register(L);
				break;
			case "FF_HeroRelationDataWrap":
				FF_HeroRelationDataWrap.Register(L);
				break;
			case "FF_HeroSkillDataWrap":
				FF_HeroSkillDataWrap.Register(L);
				break;
			case "FF_HeroUtilsWrap":
				FF_HeroUtilsWrap.Register(L);
				break;
			case "FF_ItemManWrap":
				FF_ItemManWrap.Register(L);
				break;
			case "FF_LocalUserFactionManWrap":
				FF_LocalUserFactionManWrap.Register(L);
				break;
			case "FF_LogManWrap":
				FF_LogManWrap.Register(L);
				break;
			case "FF_LuaAttributeMessageWrap":
				FF_LuaAttributeMessageWrap.Register(L);
				break;
			case "FF_LuaObjectiveConditionMessageWrap":
				FF_LuaObjectiveConditionMessageWrap.Register(L);
				break;
			case "FF_ModuleManWrap":
				FF_ModuleManWrap.Register(L);
				break;
			case "FF_NetworkCommitTaskWrap":
				FF_NetworkCommitTaskWrap.Register(L);
				break;
			case "FF_NetworkLuaTaskWrap":
				FF_NetworkLuaTaskWrap.Register(L);
				break;
			case "FF_NetworkManWrap":
				FF_NetworkManWrap.Register(L);
				break;
			case "FF_NetworkTaskWrap":
				FF_NetworkTaskWrap.Register(L);
				break;
			case "FF_Net_SyncLayerWrap":
				FF_Net_SyncLayerWrap.Register(L);
				break;
			case "FF_ObjectiveConditionMessageWrap":
				FF_ObjectiveConditionMessageWrap.Register(L);
				break;
			case "FF_PlatformInfoWrap":
				FF_PlatformInfoWrap.Register(L);
				break;
			case "FF_RemotePlayerDataHeroWrap":
				FF_RemotePlayerDataHeroWrap.Register(L);
				break;
			case "FF_RemotePlayerManWrap":
				FF_RemotePlayerManWrap.Register(L);
				break;
			case "FF_RemotePlayerTroopDataProviderWrap":
				FF_RemotePlayerTroopDataProviderWrap.Register(L);
				break;
			case "FF_RoleManWrap":
				FF_RoleManWrap.Register(L);
				break;
			case "FF_RoomManWrap":
				FF_RoomManWrap.Register(L);
				break;
			case "FF_SDKInfoWrap":
				FF_SDKInfoWrap.Register(L);
				break;
			case "FF_SelfTroopDataProviderWrap":
				FF_SelfTroopDataProviderWrap.Register(L);
				break;
			case "FF_SensitiveWordsWrap":
				FF_SensitiveWordsWrap.Register(L);
				break;
			case "FF_ServerBattleManWrap":
				FF_ServerBattleManWrap.Register(L);
				break;
			case "FF_ServerManWrap":
				FF_ServerManWrap.Register(L);
				break;
			case "FF_SettingsManWrap":
				FF_SettingsManWrap.Register(L);
				break;
			case "FF_ShopManWrap":
				FF_ShopManWrap.Register(L);
				break;
			// The "Singleton" keys pair with plain keys of the same ending.
			// "FF_Singleton_FF_VirtualUIMan" reaches this group, while "FF_VirtualUIMan" reaches a
			// case near the end of the switch.
			case "FF_Singleton_Client_Character_CharacterAttributeManWrap":
				FF_Singleton_Client_Character_CharacterAttributeManWrap.Register(L);
				break;
			case "FF_Singleton_FF_DialogueManWrap":
				FF_Singleton_FF_DialogueManWrap.Register(L);
				break;
			case "FF_Singleton_FF_Game_SocialInfoControllerWrap":
				FF_Singleton_FF_Game_SocialInfoControllerWrap.Register(L);
				break;
			case "FF_Singleton_FF_Game_UIAppendedModelManWrap":
				FF_Singleton_FF_Game_UIAppendedModelManWrap.Register(L);
				break;
			case "FF_Singleton_EvdeDor_ResourceManAsyncWrap":
				FF_Singleton_EvdeDor_ResourceManAsyncWrap.Register(L);
				break;
			case "FF_Singleton_FF_VirtualUIManWrap":
				FF_Singleton_FF_VirtualUIManWrap.Register(L);
				break;
			case "FF_TaskBuyShopItemWrap":
				FF_TaskBuyShopItemWrap.Register(L);
				break;
			case "FF_TaskFriendDataGet_ResultWrap":
				FF_TaskFriendDataGet_ResultWrap.Register(L);
				break;
			case "FF_TaskManWrap":
				FF_TaskManWrap.Register(L);
				break;
			// Some keys carry a type argument flattened into the name. This one, and the
			// "System_Collections_Generic_List_" key later on, must be passed with every segment
			// spelled exactly as in the label.
			case "FF_TempList_EvdeDor_IBundleLoadOperationWrap":
				FF_TempList_EvdeDor_IBundleLoadOperationWrap.Register(L);
				break;
			case "FF_TimeUtilWrap":
				FF_TimeUtilWrap.Register(L);
				break;
			case "FF_TitleManWrap":
				FF_TitleManWrap.Register(L);
				break;
			case "FF_TopArenaManWrap":
				FF_TopArenaManWrap.Register(L);
				break;
			case "FF_TopRankingListManWrap":
				FF_TopRankingListManWrap.Register(L);
				break;
			case "FF_TournamentManWrap":
				FF_TournamentManWrap.Register(L);
				break;
			case "FF_TrackerManWrap":
				FF_TrackerManWrap.Register(L);
				break;
			case "FF_TreasureManWrap":
				FF_TreasureManWrap.Register(L);
				break;
			case "FF_TroopDataProviderWrap":
				FF_TroopDataProviderWrap.Register(L);
				break;
			// In these keys "float" is lowercase and "Vector2" is capitalised, copied exactly from
			// the labels. "Float" in place of "float" gives a string no case accepts.
			case "EvdeDor_AnimationBaseIntermediate_floatWrap":
				EvdeDor_AnimationBaseIntermediate_floatWrap.Register(L);
				break;
			case "EvdeDor_AnimationBaseIntermediate_Vector2Wrap":
				EvdeDor_AnimationBaseIntermediate_Vector2Wrap.Register(L);
				break;
			case "EvdeDor_AnimationBaseWrap":
				EvdeDor_AnimationBaseWrap.Register(L);
				break;
			case "EvdeDor_AnimationBase_floatWrap":
				EvdeDor_AnimationBase_floatWrap.Register(L);
				break;
			case "EvdeDor_AnimationBase_Vector2Wrap":
				EvdeDor_AnimationBase_Vector2Wrap.Register(L);
				break;
			case "EvdeDor_CmdBaseWrap":
				EvdeDor_CmdBaseWrap.Register(L);
				break;
			case "EvdeDor_CmdEmptyWrap":
				EvdeDor_CmdEmptyWrap.Register(L);
				break;
			case "EvdeDor_CmdUniversalWrap":
				EvdeDor_CmdUniversalWrap.Register(L);
				break;
			case "EvdeDor_ComponentExtensionWrap":
				EvdeDor_ComponentExtensionWrap.Register(L);
				break;
			case "EvdeDor_DataSetLayoutWrap":
				EvdeDor_DataSetLayoutWrap.Register(L);
				break;
			case "EvdeDor_DynamicLayoutBaseWrap":
				EvdeDor_DynamicLayoutBaseWrap.Register(L);
				break;
			case "EvdeDor_FadeAnimationWrap":
				EvdeDor_FadeAnimationWrap.Register(L);
				break;
			case "EvdeDor_GalleryListTypeDataWrap":
				EvdeDor_GalleryListTypeDataWrap.Register(L);
				break;
			case "EvdeDor_GameObjectPoolBaseWrap":
				EvdeDor_GameObjectPoolBaseWrap.Register(L);
				break;
			case "EvdeDor_GameObjectPoolWrap":
				EvdeDor_GameObjectPoolWrap.Register(L);
				break;
			case "EvdeDor_GameObjectUtilWrap":
				EvdeDor_GameObjectUtilWrap.Register(L);
				break;
			case "EvdeDor_GridLayoutWrap":
				EvdeDor_GridLayoutWrap.Register(L);
				break;
			case "EvdeDor_GUIFlyAttrWndWrap":
				EvdeDor_GUIFlyAttrWndWrap.Register(L);
				break;
			case "EvdeDor_GUIUniversalListItemWrap":
				EvdeDor_GUIUniversalListItemWrap.Register(L);
				break;
			case "EvdeDor_GUIUniversalViewWrap":
				EvdeDor_GUIUniversalViewWrap.Register(L);
				break;
			case "EvdeDor_GUIUniversalWindowWrap":
				EvdeDor_GUIUniversalWindowWrap.Register(L);
				break;
			case "EvdeDor_GUIViewWrap":
				EvdeDor_GUIViewWrap.Register(L);
				break;
			case "EvdeDor_GUIWindowWrap":
				EvdeDor_GUIWindowWrap.Register(L);
				break;
			case "EvdeDor_ListProviderWrap":
				EvdeDor_ListProviderWrap.Register(L);
				break;
			case "EvdeDor_MoveAnimationWrap":
				EvdeDor_MoveAnimationWrap.Register(L);
				break;
			case "EvdeDor_ObjectExtensionWrap":
				EvdeDor_ObjectExtensionWrap.Register(L);
				break;
			case "EvdeDor_ReplaykitManWrap":
				EvdeDor_ReplaykitManWrap.Register(L);
				break;
			case "EvdeDor_ResourceManAsyncWrap":
				EvdeDor_ResourceManAsyncWrap.Register(L);
				break;
			case "EvdeDor_ScaleAnimationWrap":
				EvdeDor_ScaleAnimationWrap.Register(L);
				break;
			case "EvdeDor_SDKManWrap":
				EvdeDor_SDKManWrap.Register(L);
				break;
			case "EvdeDor_SequenceAnimationWrap":
				EvdeDor_SequenceAnimationWrap.Register(L);
				break;
			case "EvdeDor_TableLayoutWrap":
				EvdeDor_TableLayoutWrap.Register(L);
				break;
			case "EvdeDor_TransformExtensionWrap":
				EvdeDor_TransformExtensionWrap.Register(L);
				break;
			case "EvdeDor_UIAnimationManWrap":
				EvdeDor_UIAnimationManWrap.Register(L);
				break;
			case "EvdeDor_UICoverFlowLayoutWrap":
				EvdeDor_UICoverFlowLayoutWrap.Register(L);
				break;
			case "EvdeDor_UIEventUtilsWrap":
				EvdeDor_UIEventUtilsWrap.Register(L);
				break;
			case "EvdeDor_UIExtensionWrap":
				EvdeDor_UIExtensionWrap.Register(L);
				break;
			case "EvdeDor_UIFlowLayoutWrap":
				EvdeDor_UIFlowLayoutWrap.Register(L);
				break;
			case "EvdeDor_UIFlowViewWrap":
				EvdeDor_UIFlowViewWrap.Register(L);
				break;
			case "EvdeDor_UIGradientLabelWrap":
				EvdeDor_UIGradientLabelWrap.Register(L);
				break;
			case "EvdeDor_UILayoutViewDataProviderWrap":
				EvdeDor_UILayoutViewDataProviderWrap.Register(L);
				break;
			case "EvdeDor_UILayoutViewFinishableDataProviderWrap":
				EvdeDor_UILayoutViewFinishableDataProviderWrap.Register(L);
				break;
			case "EvdeDor_UILayoutViewItemWrap":
				EvdeDor_UILayoutViewItemWrap.Register(L);
				break;
			case "EvdeDor_UILayoutViewWrap":
				EvdeDor_UILayoutViewWrap.Register(L);
				break;
			case "EvdeDor_UILayoutWrap":
				EvdeDor_UILayoutWrap.Register(L);
				break;
			case "EvdeDor_UIListItemWrap":
				EvdeDor_UIListItemWrap.Register(L);
				break;
			case "EvdeDor_UIListViewWrap":
				EvdeDor_UIListViewWrap.Register(L);
				break;
			case "EvdeDor_UIListWrap":
				EvdeDor_UIListWrap.Register(L);
				break;
			case "EvdeDor_UIManWrap":
				EvdeDor_UIManWrap.Register(L);
				break;
			case "EvdeDor_UINodeEventListenerWrap":
				EvdeDor_UINodeEventListenerWrap.Register(L);
				break;
			case "EvdeDor_UINodeEventWrap":
				EvdeDor_UINodeEventWrap.Register(L);
				break;
			// This is one of the longest keys, built from three nested names. Only the whole
			// string reaches it; none of its shorter pieces selects this case.
			case "EvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatusWrap":
				EvdeDor_UIStatus_EvdeDor_UITransformStatus_TransformStatusWrap.Register(L);
				break;
			case "EvdeDor_UITransformStatusWrap":
				EvdeDor_UITransformStatusWrap.Register(L);
				break;
			case "EvdeDor_UIUniversalLayoutViewItemWrap":
				EvdeDor_UIUniversalLayoutViewItemWrap.Register(L);
				break;
			case "EvdeDor_VerticalLayoutWrap":
				EvdeDor_VerticalLayoutWrap.Register(L);
				break;
			// After another run of keys, names of the earlier prefix appear again. This has no
			// effect on matching, since position in the switch never decides which case runs.
			case "FF_UserManWrap":
				FF_UserManWrap.Register(L);
				break;
			case "FF_VersionSyncLuaProtocolWrap":
				FF_VersionSyncLuaProtocolWrap.Register(L);
				break;
			case "FF_VersionSyncLuaTaskWrap":
				FF_VersionSyncLuaTaskWrap.Register(L);
				break;
			case "FF_VersionSyncManWrap":
				FF_VersionSyncManWrap.Register(L);
				break;
			case "FF_VIPManWrap":
				FF_VIPManWrap.Register(L);
				break;
			case "FF_VirtualUIManWrap":
				FF_VirtualUIManWrap.Register(L);
				break;
			case "FF_WearablesGradingManWrap":
				FF_WearablesGradingManWrap.Register(L);
				break;
			case "FF_WeddingToolWrap":
				FF_WeddingToolWrap.Register(L);
				break;
			case "FF_WorshipManWrap":
				FF_WorshipManWrap.Register(L);
				break;
			// Trace: Bind(L, "GameObject") stores "GameObject" and reaches this case. Bind(L,
			// "GameObjectWrap") instead builds "GameObjectWrapWrap", matches nothing, and stores
			// "GameObjectWrap".
			case "GameObjectWrap":
				GameObjectWrap.Register(L);
				break;
			case "LANRAREL_Common_ConfProtocolDataWrap":
				LANRAREL_Common_ConfProtocolDataWrap.Register(L);
				break;
			case "LANRAREL_Common_ConfProtocolWrap":
				LANRAREL_Common_ConfProtocolWrap.Register(L);
				break;
			case "LANRAREL_Common_EmptyMarshalDataWrap":
				LANRAREL_Common_EmptyMarshalDataWrap.Register(L);
				break;
			case "LANRAREL_Common_MarshalDataWrap":
				LANRAREL_Common_MarshalDataWrap.Register(L);
				break;
			case "LANRAREL_Common_MarshalExceptionWrap":
				LANRAREL_Common_MarshalExceptionWrap.Register(L);
				break;
			case "LANRAREL_Common_OctetsStreamWrap":
				LANRAREL_Common_OctetsStreamWrap.Register(L);
				break;
			case "LANRAREL_Common_OctetsWrap":
				LANRAREL_Common_OctetsWrap.Register(L);
				break;
			case "LANRAREL_Common_ProtocolComplexTypeWrap":
				LANRAREL_Common_ProtocolComplexTypeWrap.Register(L);
				break;
			case "LANRAREL_Common_ProtocolVarWrap":
				LANRAREL_Common_ProtocolVarWrap.Register(L);
				break;
			// This key and the next one end alike, but only the full string selects a case.
			// Binding the name for the next case does not bind this one.
			case "LANRAREL_IO_LuaProtocolWrap":
				LANRAREL_IO_LuaProtocolWrap.Register(L);
				break;
			case "LANRAREL_IO_ProtocolWrap":
				LANRAREL_IO_ProtocolWrap.Register(L);
				break;
			case "LANRAREL_IO_StreamWrap":
				LANRAREL_IO_StreamWrap.Register(L);
				break;
			case "LANRAREL_Realm_GBasicRoleInfoWrap":
				LANRAREL_Realm_GBasicRoleInfoWrap.Register(L);
				break;
			case "LANRAREL_Realm_GBattleHeroWrap":
				LANRAREL_Realm_GBattleHeroWrap.Register(L);
				break;
			case "LANRAREL_Realm_GCostOrBonusResultWrap":
				LANRAREL_Realm_GCostOrBonusResultWrap.Register(L);
				break;
			case "LANRAREL_Realm_GFlowerHistoryWrap":
				LANRAREL_Realm_GFlowerHistoryWrap.Register(L);
				break;
			case "LANRAREL_Realm_GGiftReceiveHistoryWrap":
				LANRAREL_Realm_GGiftReceiveHistoryWrap.Register(L);
				break;
			case "LANRAREL_Realm_GItemWrap":
				LANRAREL_Realm_GItemWrap.Register(L);
				break;
			case "LANRAREL_Realm_GPeakArenaOpponentWrap":
				LANRAREL_Realm_GPeakArenaOpponentWrap.Register(L);
				break;
			case "LANRAREL_Realm_GPlayerWrap":
				LANRAREL_Realm_GPlayerWrap.Register(L);
				break;
			case "LANRAREL_Realm_GPositionWrap":
				LANRAREL_Realm_GPositionWrap.Register(L);
				break;
			case "LANRAREL_Realm_GRankWrap":
				LANRAREL_Realm_GRankWrap.Register(L);
				break;
			case "LANRAREL_Realm_GRoleDataWrap":
				LANRAREL_Realm_GRoleDataWrap.Register(L);
				break;
			case "LANRAREL_Realm_GRoleInfoWrap":
				LANRAREL_Realm_GRoleInfoWrap.Register(L);
				break;
			case "LANRAREL_Realm_GRoleStatusWrap":
				LANRAREL_Realm_GRoleStatusWrap.Register(L);
				break;
			case "LANRAREL_Realm_GServerBattleBastionRoleInfoWrap":
				LANRAREL_Realm_GServerBattleBastionRoleInfoWrap.Register(L);
				break;
			case "LANRAREL_Realm_GServerRoleIdWrap":
				LANRAREL_Realm_GServerRoleIdWrap.Register(L);
				break;
			case "LANRAREL_Realm_GSimpleHeroWrap":
				LANRAREL_Realm_GSimpleHeroWrap.Register(L);
				break;
			case "LANRAREL_Realm_GSimpleItemWrap":
				LANRAREL_Realm_GSimpleItemWrap.Register(L);
				break;
			case "LANRAREL_Realm_GSimpleRoleInfoWrap":
				LANRAREL_Realm_GSimpleRoleInfoWrap.Register(L);
				break;
			case "LANRAREL_Realm_RewardDetailWrap":
				LANRAREL_Realm_RewardDetailWrap.Register(L);
				break;
			case "HashtableWrap":
				HashtableWrap.Register(L);
				break;
			case "IEnumeratorWrap":
				IEnumeratorWrap.Register(L);
				break;
			case "Metadata_DisplayInfoTemplateWrap":
				Metadata_DisplayInfoTemplateWrap.Register(L);
				break;
			case "Metadata_TemplateWrap":
				Metadata_TemplateWrap.Register(L);
				break;
			case "MonoBehaviourWrap":
				MonoBehaviourWrap.Register(L);
				break;
			// "Object" and "System_Object" are separate keys that call different classes. Only the
			// one whose name is passed is bound.
			case "ObjectWrap":
				ObjectWrap.Register(L);
				break;
			case "SerializableTimeSpanWrap":
				SerializableTimeSpanWrap.Register(L);
				break;
			case "ShareContentWrap":
				ShareContentWrap.Register(L);
				break;
			// This key starts with a lowercase "s", so only "string" reaches it; "String" and
			// "System_String" match no case.
			case "stringWrap":
				stringWrap.Register(L);
				break;
			case "System_Collections_Generic_List_EvdeDor_IBundleLoadOperationWrap":
				System_Collections_Generic_List_EvdeDor_IBundleLoadOperationWrap.Register(L);
				break;
			case "System_ObjectWrap":
				System_ObjectWrap.Register(L);
				break;
			case "Texture2DWrap":
				Texture2DWrap.Register(L);
				break;
			case "TextureWrap":
				TextureWrap.Register(L);
				break;
			// "TimeSpan" here and "SerializableTimeSpan" above are unrelated in the switch.
			// Binding one never binds the other.
			case "TimeSpanWrap":
				TimeSpanWrap.Register(L);
				break;
			case "TransformWrap":
				TransformWrap.Register(L);
				break;
			case "TweenAlphaWrap":
				TweenAlphaWrap.Register(L);
				break;
			case "TweenBezierWrap":
				TweenBezierWrap.Register(L);
				break;
			case "TweenPositionWrap":
				TweenPositionWrap.Register(L);
				break;
			case "TweenRotationWrap":
				TweenRotationWrap.Register(L);
				break;
			case "TweenScaleWrap":
				TweenScaleWrap.Register(L);
				break;
			case "TypeWrap":
				TypeWrap.Register(L);
				break;
			case "UIBasicSpriteWrap":
				UIBasicSpriteWrap.Register(L);
				break;
			case "UIButtonColorWrap":
				UIButtonColorWrap.Register(L);
				break;
			// Pairs such as UIInput and UIInputEx, or UIScrollView and UIScrollViewEx, are
			// separate keys. The "Ex" name never falls back to the shorter one when its own case
			// is missing.
			case "UIButtonWrap":
				UIButtonWrap.Register(L);
				break;
			case "UIInputExWrap":
				UIInputExWrap.Register(L);
				break;
			case "UIInputWrap":
				UIInputWrap.Register(L);
				break;
			case "UILabelWrap":
				UILabelWrap.Register(L);
				break;
			case "UILineTextureWrap":
				UILineTextureWrap.Register(L);
				break;
			case "UIPlayTweenWrap":
				UIPlayTweenWrap.Register(L);
				break;
			case "UIProgressBarWrap":
				UIProgressBarWrap.Register(L);
				break;
			case "UIRectWrap":
				UIRectWrap.Register(L);
				break;
			case "UIRollMessagerWrap":
				UIRollMessagerWrap.Register(L);
				break;
			case "UIScrollViewExWrap":
				UIScrollViewExWrap.Register(L);
				break;
			case "UIScrollViewWrap":
				UIScrollViewWrap.Register(L);
				break;
			case "UISliderWrap":
				UISliderWrap.Register(L);
				break;
			case "UISpriteWrap":
				UISpriteWrap.Register(L);
				break;
			case "UITextureWrap":
				UITextureWrap.Register(L);
				break;
			case "UIToggleWrap":
				UIToggleWrap.Register(L);
				break;
			case "UITweenerWrap":
				UITweenerWrap.Register(L);
				break;
			case "UIWidgetContainerWrap":
				UIWidgetContainerWrap.Register(L);
				break;
			case "UIWidgetWrap":
				UIWidgetWrap.Register(L);
				break;
			// The keys from here to the experimental-director key share a leading segment but are
			// matched one at a time like all the others.
			case "Unique_Audio_AudioEngineWrap":
				Unique_Audio_AudioEngineWrap.Register(L);
				break;
			case "Unique_Cameras_SmartCameraWrap":
				Unique_Cameras_SmartCameraWrap.Register(L);
				break;
			case "Unique_ModelManagerWrap":
				Unique_ModelManagerWrap.Register(L);
				break;
			case "Unique_ModelWrap":
				Unique_ModelWrap.Register(L);
				break;
			case "Unique_ResourceGameObjectWrap":
				Unique_ResourceGameObjectWrap.Register(L);
				break;
			case "Unique_StageUnits_AreaUnitWrap":
				Unique_StageUnits_AreaUnitWrap.Register(L);
				break;
			case "Unique_StageUnits_WormholeUnitWrap":
				Unique_StageUnits_WormholeUnitWrap.Register(L);
				break;
			case "Unique_TransformObjectWrap":
				Unique_TransformObjectWrap.Register(L);
				break;
			// Every namespace segment appears in this key, so the caller has to pass the fully
			// joined name, not the short type name.
			case "UnityEngine_Experimental_Director_DirectorPlayerWrap":
				UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
				break;
			// The last cases use interface-style names; they are matched like any other key. After
			// them the switch ends with no default, so any name not listed here leaves Bind with
			// only its entry in wrapList changed.
			case "ICollectionWrap":
				ICollectionWrap.Register(L);
				break;
			case "IEnumerableWrap":
				IEnumerableWrap.Register(L);
				break;
			case "IFFActionWrap":
				IFFActionWrap.Register(L);
				break;
		}
	}

	/// <summary>
	/// This is the only state Bind keeps: bare names, without the "Wrap" suffix, for every non-null
	/// name it has accepted, in the order they arrived. The list is public and writable. Clearing
	/// it lets the same names dispatch again, and adding a name ahead of time makes Bind skip it.
	/// The field is not readonly, so setting it to null makes the next Bind with a non-null name
	/// throw at Contains.
	/// </summary>
	public static System.Collections.Generic.List<string> wrapList = new System.Collections.Generic.List<string>();
}
