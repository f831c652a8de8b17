/*
 * Passes a newly constructed instance of each listed data type to MarshalData.Register, in one
 * static method with no branching and no state of its own.
 */
using LANRAREL.Common;
using LANRAREL.Realm;

namespace LANRAREL
{
  /// <summary>
  /// Has no fields or instance members; RegisterDatas is its only member.
  /// </summary>
  public class DataList
  {
    /// <summary>
    /// Each call builds its object with a parameterless constructor, so every listed type needs an
    /// accessible one. No reference to the instances is kept here.
    /// </summary>
    static public void RegisterDatas()
    {
      // The calls run strictly in the order written. If any constructor or Register call throws,
      // the types listed after it are not registered.
      MarshalData.Register(new GMonthCard());
      MarshalData.Register(new GRoleBase());
      MarshalData.Register(new GRoleStatus());
      MarshalData.Register(new GRoleFactionData());
      MarshalData.Register(new GRoleFactionInfo());
      MarshalData.Register(new GHero());
      MarshalData.Register(new GCaptain());
      MarshalData.Register(new GHeroFashion());
      MarshalData.Register(new GTitle());
      MarshalData.Register(new GRoleBag());
      MarshalData.Register(new GVipAward());
      MarshalData.Register(new GHeroTrialChapter());
      MarshalData.Register(new GRoleArenaData());
      MarshalData.Register(new GRoleData());
      MarshalData.Register(new GRoleFactionIndispensableData());
      MarshalData.Register(new GTaskInfo());
      MarshalData.Register(new GItem());
      MarshalData.Register(new GItemDataItemMagic());
      MarshalData.Register(new GItemDataEquipment());
      MarshalData.Register(new GItemDataTreasure());
      MarshalData.Register(new GItemDataChangeCard());
      MarshalData.Register(new GItemDataGem());
      MarshalData.Register(new GAttributeSetPack());
      MarshalData.Register(new GHeroLotteryStatistic());
      MarshalData.Register(new GSimpleItem());
      MarshalData.Register(new GRoleInfo());
      MarshalData.Register(new GSimpleRoleInfo());
      MarshalData.Register(new GRoleSurface());
      MarshalData.Register(new GDebugCommandEntry());
      MarshalData.Register(new GSimpleTowerOpponent());
      MarshalData.Register(new GRoleBagItemChange());
      MarshalData.Register(new GBagSortItem());
      MarshalData.Register(new GCostOrBonusResult());
      MarshalData.Register(new GEffectResult());
      MarshalData.Register(new GShop());
      MarshalData.Register(new GShopItem());
      MarshalData.Register(new GEidolon());
      MarshalData.Register(new GEidolonCouple());
      MarshalData.Register(new GEquipmentStrengthen());
      MarshalData.Register(new GGemLotteryStatistic());
      MarshalData.Register(new GCaptainLevelUp());
      MarshalData.Register(new GCaptainPlane());
      MarshalData.Register(new GDungeonHistory());
      MarshalData.Register(new GDungeon());
      MarshalData.Register(new GDungeonAward());
      MarshalData.Register(new GBattleMonster());
      MarshalData.Register(new GBonus());
      MarshalData.Register(new GSpecificalBonus());
      MarshalData.Register(new GCurrentValue());
      MarshalData.Register(new GDropMoney());
      MarshalData.Register(new GChapterHistory());
      MarshalData.Register(new GDungeonAllStarRole());
      MarshalData.Register(new GBountyMission());
      MarshalData.Register(new GSimpleHero());
      MarshalData.Register(new GBattleHero());
      MarshalData.Register(new GBattleRecord());
      MarshalData.Register(new GSimpleArenaOpponent());
      MarshalData.Register(new GArenaOpponent());
      MarshalData.Register(new GTowerFloor());
      MarshalData.Register(new GRank());
      MarshalData.Register(new GHeroTrialAssistInfo());
      MarshalData.Register(new GTask());
      MarshalData.Register(new GCycleTaskData());
      MarshalData.Register(new GPosition());
      MarshalData.Register(new GPlayer());
      MarshalData.Register(new GPlayerPosition());
      MarshalData.Register(new GPlayerInfo());
      MarshalData.Register(new GPlayerStatus());
      MarshalData.Register(new GTaskObjectiveRecord());
      MarshalData.Register(new GSimplePlunderOpponent());
      MarshalData.Register(new GPlunderLoseRecord());
      MarshalData.Register(new GMailAttachmentPair());
      MarshalData.Register(new GMailCostTriple());
      MarshalData.Register(new GMailInternal());
      MarshalData.Register(new GMail());
      MarshalData.Register(new GChatMessage());
      MarshalData.Register(new GBasicHero());
      MarshalData.Register(new GBasicRoleInfo());
      MarshalData.Register(new GFriend());
      MarshalData.Register(new GFriendApplicant());
      MarshalData.Register(new GServerRoleId());
      MarshalData.Register(new GFarmingHistoryStatus());
      MarshalData.Register(new GFarmingFriendHistoryStatus());
      MarshalData.Register(new GFarmStatus());
      MarshalData.Register(new GFarmWormHelper());
      MarshalData.Register(new GFarmAward());
      MarshalData.Register(new GRoleFactionApplyRecord());
      MarshalData.Register(new GFactionMessage());
      MarshalData.Register(new GFactionEvent());
      MarshalData.Register(new GFactionApplicant());
      MarshalData.Register(new GFactionMember());
      MarshalData.Register(new GFaction());
      MarshalData.Register(new GFacilities());
      MarshalData.Register(new GApplicants());
      MarshalData.Register(new GSimpleFaction());
      MarshalData.Register(new GSimpleFactionMember());
      MarshalData.Register(new GFactionVersion());
      MarshalData.Register(new GRoleFactionTech());
      MarshalData.Register(new GFactionRestaurantSeat());
      MarshalData.Register(new GFactionRestaurantMessage());
      MarshalData.Register(new GRoleFactionTrainingHero());
      MarshalData.Register(new GFactionMemberTrainingHero());
      MarshalData.Register(new GFactionMemberAssistInfo());
      MarshalData.Register(new GFactionMemberTrainingGround());
      MarshalData.Register(new GTopTable());
      MarshalData.Register(new GBillingRoleInfo());
      // Types without the G prefix, such as these multi-battle entries, go through the same
      // Register call as the rest.
      MarshalData.Register(new MultiBattleDungeonRoleOperateCastSkill());
      MarshalData.Register(new MultiBattleDungeonRoleOperateSwitchHero());
      MarshalData.Register(new MultiBattleDungeonRoleDamageData());
      MarshalData.Register(new MultiBattleDungeonRoleStatusData());
      MarshalData.Register(new RewardDetail());
      MarshalData.Register(new GMultiBattleDungeonTeamMateAward());
      MarshalData.Register(new MultiBattleDungeonMonsterStatus());
      MarshalData.Register(new MultiBattleDungeonRoleDamageInfo());
      MarshalData.Register(new GServerRoleDamage());
      MarshalData.Register(new GRoleIdName());
      MarshalData.Register(new GRoomExtraTeamDungeonData());
      MarshalData.Register(new GRoomExtraFactionFortuneData());
      MarshalData.Register(new GRoomExtraFactionBossData());
      MarshalData.Register(new GRoomExtraWorldBossData());
      MarshalData.Register(new GRoomExtraThreeTeamDungeon());
      MarshalData.Register(new GRoomExtraCrossServerBossData());
      MarshalData.Register(new GServerRoomExtraTeamDungeonData());
      MarshalData.Register(new GServerRoomExtraThreeTeamDungeon());
      MarshalData.Register(new GRoomMemberDetail());
      MarshalData.Register(new RoomStatus());
      MarshalData.Register(new GRoomQuickEnterTeamDungeonData());
      MarshalData.Register(new GRoomQuickEnterThreeTeamDungeonData());
      MarshalData.Register(new GTeamDungeonRoom());
      MarshalData.Register(new GThreeTeamDungeon());
      MarshalData.Register(new GTeamRandomDungeonRoom());
      MarshalData.Register(new GRoomExtraItemMultiBattleData());
      MarshalData.Register(new GItemMultiBattleRoom());
      MarshalData.Register(new GRoomExtraTaskMultiBattleData());
      MarshalData.Register(new GTaskMultiBattleRoom());
      MarshalData.Register(new GInvitationPostRoomData());
      MarshalData.Register(new GFactionBossChapter());
      MarshalData.Register(new GFactionBossCampaignRank());
      MarshalData.Register(new GFactionBossCampaignReward());
      MarshalData.Register(new GFactionDungeonReward());
      MarshalData.Register(new GFactionDungeon());
      MarshalData.Register(new FactionBossRoom());
      MarshalData.Register(new GFactionCrystalTransportBePlunderedRecord());
      MarshalData.Register(new GRoleFactionCrystalTransportPlunderRecord());
      MarshalData.Register(new GRoleFactionCrystalTransportRecord());
      MarshalData.Register(new GFactionCrystalTransportEvent());
      MarshalData.Register(new GFactionCrystalTransportTeamMember());
      MarshalData.Register(new GFactionCrystalTransportTeam());
      MarshalData.Register(new GFactionCrystalTransportCarrier());
      MarshalData.Register(new GCardInfo());
      MarshalData.Register(new GCardHistoryInfo());
      MarshalData.Register(new GFactionGamblingPacketHistory());
      MarshalData.Register(new GFactionGamblingPacket());
      MarshalData.Register(new GFactionBattleLoginData());
      MarshalData.Register(new GFactionBattleDataFortPosition());
      MarshalData.Register(new GFactionBattleDataNotifySelfInfo());
      MarshalData.Register(new GFactionBattleDataFactionRank());
      MarshalData.Register(new GFactionBattleDataNotifyFactionRankList());
      MarshalData.Register(new GFactionBattleServerFaction());
      MarshalData.Register(new GFactionBattleDataOccupyCityInfo());
      MarshalData.Register(new GFactionBattleDataNotifyRegionBrief());
      MarshalData.Register(new GFactionBattleDataFortBriefInfo());
      MarshalData.Register(new GFactionBattleDataNotifyMapInfo());
      MarshalData.Register(new GFactionBattleDataBattleRecord());
      MarshalData.Register(new GFactionBattleDataNotifyLogInfo());
      MarshalData.Register(new GFactionBattleDataNotifyFortDetail());
      MarshalData.Register(new GFactionBattlePersonRecord());
      MarshalData.Register(new GFactionBattleGroupConclusionData());
      MarshalData.Register(new GFactionCrossServerFaction());
      MarshalData.Register(new GAlert());
      MarshalData.Register(new GTournamentOpponent());
      MarshalData.Register(new GTournamentHistory());
      MarshalData.Register(new GTournamentMessage());
      MarshalData.Register(new GFactionRoutineMonster());
      MarshalData.Register(new GFactionRoutineDungeonHistory());
      MarshalData.Register(new GInvader());
      MarshalData.Register(new GFlowerHistory());
      MarshalData.Register(new GPeakArenaOpponent());
      MarshalData.Register(new CSFactionBattleServerFactionRank());
      MarshalData.Register(new GRoomExtraTeamRandomDungeonData());
      MarshalData.Register(new GPetSimpleInfo());
      MarshalData.Register(new GServerBattleBastionRoleInfo());
      MarshalData.Register(new GServerBattleCombatDetail());
      MarshalData.Register(new GClosenessChange());
      MarshalData.Register(new GGiftReceiveHistory());
      MarshalData.Register(new WeddingState());

      // A blank line sets apart this final group of dungeon request and response types. They are
      // registered the same way as the entries above.
      MarshalData.Register(new GBountyMissionDungeonRequest());
      MarshalData.Register(new GBountyMissionDungeonResponse());
      MarshalData.Register(new GArenaDungeonRequest());
      MarshalData.Register(new GArenaDungeonResponse());
      MarshalData.Register(new GTowerRemain());
      MarshalData.Register(new GTowerDungeonRequest());
      MarshalData.Register(new GTowerDungeonResponse());
      MarshalData.Register(new GDailyDungeonRequest());
      MarshalData.Register(new GPlunderDungeonRequest());
      MarshalData.Register(new GFarmDungeonRequest());
      MarshalData.Register(new GFactionCrystalTransportDungeonRequest());
      MarshalData.Register(new GHeroTrialDungeonRequest());
      MarshalData.Register(new GHeroTrialDungeonOverResponse());
      MarshalData.Register(new GHeroTrialDungeonWipeResponse());
      MarshalData.Register(new GFactionBattleDungeonRequest());
      MarshalData.Register(new GFactionBattleDungeonResponse());
      MarshalData.Register(new GTournamentDungeonResponse());
      MarshalData.Register(new GFactionRoutineDungeonRequest());
      MarshalData.Register(new GFactionRoutineDungeonEnterResponse());
      MarshalData.Register(new GFactionRoutineDungeonOverResponse());
      MarshalData.Register(new GEndlessChallengeDungeonRequest());
      MarshalData.Register(new GEndlessChallengeDungeonResponse());
      MarshalData.Register(new GInvasionDungeonRequest());
      MarshalData.Register(new GBattleValidateData());
      MarshalData.Register(new GFriendLearnDungeonRequest());
      MarshalData.Register(new GFactionCrystalTransportRevenge());
      MarshalData.Register(new GPeakArenaEnterRequest());
      MarshalData.Register(new GPeakArenaOverRequest());
      MarshalData.Register(new GPeakArenaOverResponse());
      MarshalData.Register(new GEliteEnterRequest());
      MarshalData.Register(new GEliteEnterResponse());
      MarshalData.Register(new GEliteOverResponse());
      MarshalData.Register(new GFestivalSingleDungeonRequest());
      MarshalData.Register(new GServerBattleOpponentRequest());
      MarshalData.Register(new GTopTournamentDungeonRequest());
      MarshalData.Register(new GTopTournamentDungeonResponse());
      MarshalData.Register(new GAugiteDungeonRequest());
      // Adding a data type means adding another Register call like this one inside the method.
      MarshalData.Register(new GItemPVEDungeonRequest());
    }
  }
}
