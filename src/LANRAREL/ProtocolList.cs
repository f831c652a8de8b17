/*
 * Builds the table that links numeric message ids to message objects by calling Protocol.Register
 * once for each type in the LANRAREL.Realm namespace, passing an integer literal and a freshly
 * constructed instance. Protocol is written without a namespace, so it must resolve through the
 * LANRAREL.IO import or the enclosing LANRAREL namespace. The whole mapping is the sequence of
 * calls in RegisterProtocols. Nothing in this class stores state or reads input, so the only
 * effect of a call is what those Register calls do. Most types come in pairs, a base name and the
 * same name with _Re, on neighbouring numbers. Types with no partner, many ending in Notify, sit
 * on single numbers.
 */
using LANRAREL.IO;

namespace LANRAREL
{
    /// <summary>
    /// Has no fields and no instance members. Creating a ProtocolList instance gives nothing,
    /// because the table exists only as the list of calls inside the static method.
    /// </summary>
    public class ProtocolList
    {
        /// <summary>
        /// Makes 661 Register calls in source order and returns nothing. Each call builds a new
        /// instance, so every Realm type named here needs an accessible parameterless constructor.
        /// A second call builds a second full set of instances, and nothing here prevents one. The
        /// method has no try or catch, so if a constructor or a Register call throws, the method
        /// stops there and no later entry in this list is registered. The numbers are not in
        /// ascending order; blocks are grouped by name, not by value.
        /// </summary>
        public static void RegisterProtocols()
        {
            // The smallest numbers, 1, 2 and 3, hold three single types with no _Re partner. They
            // are followed by another unpaired run at 10 to 14. The values jump between runs, so a
            // new type cannot take its number from its position in the list.
            Protocol.Register(1, new LANRAREL.Realm.KeepAlive());
            Protocol.Register(2, new LANRAREL.Realm.ErrorInfo());
            Protocol.Register(3, new LANRAREL.Realm.WarnInfo());
            // Numbers 10 through 14 form an unbroken run of five unpaired types. Any pairing among
            // these five is not shown in the numbering, which puts no _Re suffix on any of them.
            Protocol.Register(10, new LANRAREL.Realm.ClientAsk());
            Protocol.Register(11, new LANRAREL.Realm.Challenge());
            Protocol.Register(12, new LANRAREL.Realm.Response());
            Protocol.Register(13, new LANRAREL.Realm.KeyExchange());
            Protocol.Register(14, new LANRAREL.Realm.OnlineAnnounce());
            // Three more unpaired entries use 211, 217 and 230. The gaps between them are wide, so
            // these are separate values, not a counted range.
            Protocol.Register(211, new LANRAREL.Realm.VersionsSync());
            Protocol.Register(217, new LANRAREL.Realm.DataSerialNotify());
            Protocol.Register(230, new LANRAREL.Realm.TimeIsFlying());
            // Example takes 10000000, the only eight-digit number in the table and far above the
            // highest other value, 62001. It is registered between 230 and 10001, which shows
            // again that call order does not follow numeric order.
            Protocol.Register(10000000, new LANRAREL.Realm.Example());
            // In this opening block the base type takes the odd number and its _Re type the even
            // number after it. Login is 10001 and Login_Re is 10002, RoleCreate is 10003 and
            // RoleCreate_Re is 10004, and so on through DebugCommand at 10009 with its _Re at
            // 10010.
            Protocol.Register(10001, new LANRAREL.Realm.Login());
            Protocol.Register(10002, new LANRAREL.Realm.Login_Re());
            Protocol.Register(10003, new LANRAREL.Realm.RoleCreate());
            Protocol.Register(10004, new LANRAREL.Realm.RoleCreate_Re());
            Protocol.Register(10005, new LANRAREL.Realm.RoleDelete());
            Protocol.Register(10006, new LANRAREL.Realm.RoleDelete_Re());
            Protocol.Register(10007, new LANRAREL.Realm.RoleDataRefresh());
            Protocol.Register(10008, new LANRAREL.Realm.RoleDataRefresh_Re());
            Protocol.Register(10009, new LANRAREL.Realm.DebugCommand());
            Protocol.Register(10010, new LANRAREL.Realm.DebugCommand_Re());
            // The two chat pairs are not on adjacent numbers. PrivateChat is 10011 and its _Re is
            // 10038. PublicChat is 10012 and its _Re is 10037. Adding one to a base number does
            // not give the _Re number here, so both values have to be read from the table.
            Protocol.Register(10011, new LANRAREL.Realm.PrivateChat());
            Protocol.Register(10038, new LANRAREL.Realm.PrivateChat_Re());
            Protocol.Register(10012, new LANRAREL.Realm.PublicChat());
            Protocol.Register(10037, new LANRAREL.Realm.PublicChat_Re());
            // RoleNameObtain keeps the odd-base order at 10013 and 10014. FactionDataIsReady at
            // 10015 has no partner, so the pair after it starts on an even base: FactionDataGet is
            // 10016 and its _Re is 10017.
            Protocol.Register(10013, new LANRAREL.Realm.RoleNameObtain());
            Protocol.Register(10014, new LANRAREL.Realm.RoleNameObtain_Re());
            Protocol.Register(10015, new LANRAREL.Realm.FactionDataIsReady());
            Protocol.Register(10016, new LANRAREL.Realm.FactionDataGet());
            Protocol.Register(10017, new LANRAREL.Realm.FactionDataGet_Re());
            // From here the base number is even and the _Re number is the odd one after it.
            // TutorialSet is 10024 with its _Re at 10025, and RoleRename is 10026 with its _Re at
            // 10027. ChatReport at 10030 has no _Re.
            Protocol.Register(10024, new LANRAREL.Realm.TutorialSet());
            Protocol.Register(10025, new LANRAREL.Realm.TutorialSet_Re());
            Protocol.Register(10026, new LANRAREL.Realm.RoleRename());
            Protocol.Register(10027, new LANRAREL.Realm.RoleRename_Re());
            Protocol.Register(10030, new LANRAREL.Realm.ChatReport());
            // The bag and item entries run from 10140 to 10147 in four even-base pairs. For
            // example, BagSort is 10142 and BagSort_Re is 10143. No number in this run is left
            // out.
            Protocol.Register(10140, new LANRAREL.Realm.BagUnlock());
            Protocol.Register(10141, new LANRAREL.Realm.BagUnlock_Re());
            Protocol.Register(10142, new LANRAREL.Realm.BagSort());
            Protocol.Register(10143, new LANRAREL.Realm.BagSort_Re());
            Protocol.Register(10144, new LANRAREL.Realm.ExpiredItemDelete());
            Protocol.Register(10145, new LANRAREL.Realm.ExpiredItemDelete_Re());
            Protocol.Register(10146, new LANRAREL.Realm.ItemUse());
            Protocol.Register(10147, new LANRAREL.Realm.ItemUse_Re());
            // The shop run uses 10150 to 10159 in five even-base pairs. It starts at 10150, not
            // directly after 10147, so the numbers 10148 and 10149 are not used.
            Protocol.Register(10150, new LANRAREL.Realm.RefreshShop());
            Protocol.Register(10151, new LANRAREL.Realm.RefreshShop_Re());
            Protocol.Register(10152, new LANRAREL.Realm.ShopOpen());
            Protocol.Register(10153, new LANRAREL.Realm.ShopOpen_Re());
            Protocol.Register(10154, new LANRAREL.Realm.BuyShopItem());
            Protocol.Register(10155, new LANRAREL.Realm.BuyShopItem_Re());
            Protocol.Register(10156, new LANRAREL.Realm.RefreshShopItemCount());
            Protocol.Register(10157, new LANRAREL.Realm.RefreshShopItemCount_Re());
            Protocol.Register(10158, new LANRAREL.Realm.ShopChargeInfo());
            Protocol.Register(10159, new LANRAREL.Realm.ShopChargeInfo_Re());
            // The 10300 run holds five even-base pairs from 10300 to 10309. The next two pairs,
            // 10321 to 10324, are registered before 10310 even though they are higher, so source
            // order and numeric order differ inside this group too.
            Protocol.Register(10300, new LANRAREL.Realm.EidolonBattle());
            Protocol.Register(10301, new LANRAREL.Realm.EidolonBattle_Re());
            Protocol.Register(10302, new LANRAREL.Realm.EidolonExchange());
            Protocol.Register(10303, new LANRAREL.Realm.EidolonExchange_Re());
            Protocol.Register(10304, new LANRAREL.Realm.EidolonUpgrade());
            Protocol.Register(10305, new LANRAREL.Realm.EidolonUpgrade_Re());
            Protocol.Register(10306, new LANRAREL.Realm.EidolonWake());
            Protocol.Register(10307, new LANRAREL.Realm.EidolonWake_Re());
            Protocol.Register(10308, new LANRAREL.Realm.EidolonObtain());
            Protocol.Register(10309, new LANRAREL.Realm.EidolonObtain_Re());
            // EidolonCoupleAwaken takes 10321 and its _Re takes 10322, so from here the base
            // number is odd. EidolonCoupleLevelUp continues the same pattern with 10323 and 10324.
            Protocol.Register(10321, new LANRAREL.Realm.EidolonCoupleAwaken());
            Protocol.Register(10322, new LANRAREL.Realm.EidolonCoupleAwaken_Re());
            Protocol.Register(10323, new LANRAREL.Realm.EidolonCoupleLevelUp());
            Protocol.Register(10324, new LANRAREL.Realm.EidolonCoupleLevelUp_Re());
            // ItemMagicEquipOperate is 10310 but its _Re is 10314, a gap of four. The next pair,
            // ItemMagicUpgrade, uses 10315 and 10316 and so has an odd base. The _Re number has to
            // be read from the table, not worked out from the base.
            Protocol.Register(10310, new LANRAREL.Realm.ItemMagicEquipOperate());
            Protocol.Register(10314, new LANRAREL.Realm.ItemMagicEquipOperate_Re());
            Protocol.Register(10315, new LANRAREL.Realm.ItemMagicUpgrade());
            Protocol.Register(10316, new LANRAREL.Realm.ItemMagicUpgrade_Re());
            // The equipment run uses every number from 10400 to 10423 in twelve even-base pairs.
            // EquipmentPutOn is 10400 and EquipmentPutOn_Re is 10401, and EquipmentReborn closes
            // the run at 10422 and 10423.
            Protocol.Register(10400, new LANRAREL.Realm.EquipmentPutOn());
            Protocol.Register(10401, new LANRAREL.Realm.EquipmentPutOn_Re());
            Protocol.Register(10402, new LANRAREL.Realm.EquipmentPutOff());
            Protocol.Register(10403, new LANRAREL.Realm.EquipmentPutOff_Re());
            Protocol.Register(10404, new LANRAREL.Realm.EquipmentFragmentCompose());
            Protocol.Register(10405, new LANRAREL.Realm.EquipmentFragmentCompose_Re());
            Protocol.Register(10406, new LANRAREL.Realm.EquipmentStrengthen());
            Protocol.Register(10407, new LANRAREL.Realm.EquipmentStrengthen_Re());
            Protocol.Register(10408, new LANRAREL.Realm.EquipmentRefine());
            Protocol.Register(10409, new LANRAREL.Realm.EquipmentRefine_Re());
            Protocol.Register(10410, new LANRAREL.Realm.EquipmentPutOnBatch());
            Protocol.Register(10411, new LANRAREL.Realm.EquipmentPutOnBatch_Re());
            Protocol.Register(10412, new LANRAREL.Realm.EquipmentQuickStrengthen());
            Protocol.Register(10413, new LANRAREL.Realm.EquipmentQuickStrengthen_Re());
            Protocol.Register(10414, new LANRAREL.Realm.EquipmentQuickRefine());
            Protocol.Register(10415, new LANRAREL.Realm.EquipmentQuickRefine_Re());
            Protocol.Register(10416, new LANRAREL.Realm.EquipmentStarUp());
            Protocol.Register(10417, new LANRAREL.Realm.EquipmentStarUp_Re());
            Protocol.Register(10418, new LANRAREL.Realm.EquipmentLottery());
            Protocol.Register(10419, new LANRAREL.Realm.EquipmentLottery_Re());
            Protocol.Register(10420, new LANRAREL.Realm.EquipmentAlchemize());
            Protocol.Register(10421, new LANRAREL.Realm.EquipmentAlchemize_Re());
            Protocol.Register(10422, new LANRAREL.Realm.EquipmentReborn());
            Protocol.Register(10423, new LANRAREL.Realm.EquipmentReborn_Re());
            // The treasure run covers 10430 to 10443 in seven even-base pairs with no gaps.
            // TreasureCasting, for example, is 10440 with its _Re at 10441.
            Protocol.Register(10430, new LANRAREL.Realm.TreasurePutOn());
            Protocol.Register(10431, new LANRAREL.Realm.TreasurePutOn_Re());
            Protocol.Register(10432, new LANRAREL.Realm.TreasurePutOff());
            Protocol.Register(10433, new LANRAREL.Realm.TreasurePutOff_Re());
            Protocol.Register(10434, new LANRAREL.Realm.TreasureStrengthen());
            Protocol.Register(10435, new LANRAREL.Realm.TreasureStrengthen_Re());
            Protocol.Register(10436, new LANRAREL.Realm.TreasureRefine());
            Protocol.Register(10437, new LANRAREL.Realm.TreasureRefine_Re());
            Protocol.Register(10438, new LANRAREL.Realm.TreasureCompose());
            Protocol.Register(10439, new LANRAREL.Realm.TreasureCompose_Re());
            Protocol.Register(10440, new LANRAREL.Realm.TreasureCasting());
            Protocol.Register(10441, new LANRAREL.Realm.TreasureCasting_Re());
            Protocol.Register(10442, new LANRAREL.Realm.TreasureQuickCompose());
            Protocol.Register(10443, new LANRAREL.Realm.TreasureQuickCompose_Re());
            // The gem run fills 10450 to 10465 in eight even-base pairs. GemTransform at 10464 and
            // 10465 is the last pair.
            Protocol.Register(10450, new LANRAREL.Realm.GemPutOn());
            Protocol.Register(10451, new LANRAREL.Realm.GemPutOn_Re());
            Protocol.Register(10452, new LANRAREL.Realm.GemPutOff());
            Protocol.Register(10453, new LANRAREL.Realm.GemPutOff_Re());
            Protocol.Register(10454, new LANRAREL.Realm.GemStrengthen());
            Protocol.Register(10455, new LANRAREL.Realm.GemStrengthen_Re());
            Protocol.Register(10456, new LANRAREL.Realm.GemCompose());
            Protocol.Register(10457, new LANRAREL.Realm.GemCompose_Re());
            Protocol.Register(10458, new LANRAREL.Realm.GemLottery());
            Protocol.Register(10459, new LANRAREL.Realm.GemLottery_Re());
            Protocol.Register(10460, new LANRAREL.Realm.GemReborn());
            Protocol.Register(10461, new LANRAREL.Realm.GemReborn_Re());
            Protocol.Register(10462, new LANRAREL.Realm.GemQuickCompose());
            Protocol.Register(10463, new LANRAREL.Realm.GemQuickCompose_Re());
            Protocol.Register(10464, new LANRAREL.Realm.GemTransform());
            Protocol.Register(10465, new LANRAREL.Realm.GemTransform_Re());
            // The hero run starts at 10500 with even-base pairs. It jumps from 10503 to 10506, so
            // 10504 and 10505 are not used here. After 10521 the list inserts the captain pairs
            // 10541 to 10544 before going back down to 10522.
            Protocol.Register(10500, new LANRAREL.Realm.HeroLevelUp());
            Protocol.Register(10501, new LANRAREL.Realm.HeroLevelUp_Re());
            Protocol.Register(10502, new LANRAREL.Realm.HeroSkillLevelUp());
            Protocol.Register(10503, new LANRAREL.Realm.HeroSkillLevelUp_Re());
            Protocol.Register(10506, new LANRAREL.Realm.HeroExchange());
            Protocol.Register(10507, new LANRAREL.Realm.HeroExchange_Re());
            Protocol.Register(10508, new LANRAREL.Realm.HeroLottery());
            Protocol.Register(10509, new LANRAREL.Realm.HeroLottery_Re());
            Protocol.Register(10510, new LANRAREL.Realm.HeroUpgrade());
            Protocol.Register(10511, new LANRAREL.Realm.HeroUpgrade_Re());
            Protocol.Register(10512, new LANRAREL.Realm.HeroTroopsSwitch());
            Protocol.Register(10513, new LANRAREL.Realm.HeroTroopsSwitch_Re());
            Protocol.Register(10514, new LANRAREL.Realm.HeroWarTroopsSwitch());
            Protocol.Register(10515, new LANRAREL.Realm.HeroWarTroopsSwitch_Re());
            Protocol.Register(10516, new LANRAREL.Realm.CaptainLevelUp());
            Protocol.Register(10517, new LANRAREL.Realm.CaptainLevelUp_Re());
            Protocol.Register(10518, new LANRAREL.Realm.CaptainUpgrade());
            Protocol.Register(10519, new LANRAREL.Realm.CaptainUpgrade_Re());
            Protocol.Register(10520, new LANRAREL.Realm.CaptainReborn());
            Protocol.Register(10521, new LANRAREL.Realm.CaptainReborn_Re());
            // CaptainPlaneSkillLevelUp takes 10541 and its _Re 10542, so these two captain pairs
            // have an odd base. They are placed between 10521 and 10522 in the source even though
            // their numbers are higher than both.
            Protocol.Register(10541, new LANRAREL.Realm.CaptainPlaneSkillLevelUp());
            Protocol.Register(10542, new LANRAREL.Realm.CaptainPlaneSkillLevelUp_Re());
            Protocol.Register(10543, new LANRAREL.Realm.CaptainRecordSet());
            Protocol.Register(10544, new LANRAREL.Realm.CaptainRecordSet_Re());
            // The list goes back to the lower hero numbers. HeroAwaken at 10522 and 10523 through
            // HeroFashionReborn at 10532 and 10533 are even-base pairs that carry on the run
            // broken off after 10521.
            Protocol.Register(10522, new LANRAREL.Realm.HeroAwaken());
            Protocol.Register(10523, new LANRAREL.Realm.HeroAwaken_Re());
            Protocol.Register(10524, new LANRAREL.Realm.HeroStarUp());
            Protocol.Register(10525, new LANRAREL.Realm.HeroStarUp_Re());
            Protocol.Register(10526, new LANRAREL.Realm.HeroRecommendGroupObtainReward());
            Protocol.Register(10527, new LANRAREL.Realm.HeroRecommendGroupObtainReward_Re());
            Protocol.Register(10528, new LANRAREL.Realm.HeroFashionPut());
            Protocol.Register(10529, new LANRAREL.Realm.HeroFashionPut_Re());
            Protocol.Register(10530, new LANRAREL.Realm.HeroFashionStrengthen());
            Protocol.Register(10531, new LANRAREL.Realm.HeroFashionStrengthen_Re());
            Protocol.Register(10532, new LANRAREL.Realm.HeroFashionReborn());
            Protocol.Register(10533, new LANRAREL.Realm.HeroFashionReborn_Re());
            // RecentDungeonAllStarRoleListGet uses 10626 and 10627. The other 106xx dungeon
            // entries, 10600 to 10607, are not here but at the very end of the method, so entries
            // in one numeric range can be far apart in the source.
            Protocol.Register(10626, new LANRAREL.Realm.RecentDungeonAllStarRoleListGet());
            Protocol.Register(10627, new LANRAREL.Realm.RecentDungeonAllStarRoleListGet_Re());
            // The award pairs use 10700 to 10703 with even bases. The bounty pairs that follow use
            // 10800, 10801 and then 10808, 10809, skipping the numbers between.
            Protocol.Register(10700, new LANRAREL.Realm.AchievementPointAward());
            Protocol.Register(10701, new LANRAREL.Realm.AchievementPointAward_Re());
            Protocol.Register(10702, new LANRAREL.Realm.ActivityPointAward());
            Protocol.Register(10703, new LANRAREL.Realm.ActivityPointAward_Re());
            Protocol.Register(10800, new LANRAREL.Realm.BountyMissionRefresh());
            Protocol.Register(10801, new LANRAREL.Realm.BountyMissionRefresh_Re());
            Protocol.Register(10808, new LANRAREL.Realm.BountyMissionGet());
            Protocol.Register(10809, new LANRAREL.Realm.BountyMissionGet_Re());
            // ArenaDataNotify has the number 10035 but sits here next to the 11014 to 11019 arena
            // pairs, placed by name, not by value. It has no _Re partner.
            Protocol.Register(10035, new LANRAREL.Realm.ArenaDataNotify());
            Protocol.Register(11014, new LANRAREL.Realm.ArenaMatchOpponent());
            Protocol.Register(11015, new LANRAREL.Realm.ArenaMatchOpponent_Re());
            Protocol.Register(11016, new LANRAREL.Realm.ArenaBattleRecordList());
            Protocol.Register(11017, new LANRAREL.Realm.ArenaBattleRecordList_Re());
            Protocol.Register(11018, new LANRAREL.Realm.ArenaHistoryTopAward());
            Protocol.Register(11019, new LANRAREL.Realm.ArenaHistoryTopAward_Re());
            // The decompose and reborn run covers 11100 to 11109 in five even-base pairs.
            // HeroMirrorShift follows on its own at 11150 and 11151.
            Protocol.Register(11100, new LANRAREL.Realm.HeroDecompose());
            Protocol.Register(11101, new LANRAREL.Realm.HeroDecompose_Re());
            Protocol.Register(11102, new LANRAREL.Realm.HeroReborn());
            Protocol.Register(11103, new LANRAREL.Realm.HeroReborn_Re());
            Protocol.Register(11104, new LANRAREL.Realm.EquipmentDecompose());
            Protocol.Register(11105, new LANRAREL.Realm.EquipmentDecompose_Re());
            Protocol.Register(11106, new LANRAREL.Realm.TreasureReborn());
            Protocol.Register(11107, new LANRAREL.Realm.TreasureReborn_Re());
            Protocol.Register(11108, new LANRAREL.Realm.HeroFragmentDecompose());
            Protocol.Register(11109, new LANRAREL.Realm.HeroFragmentDecompose_Re());
            Protocol.Register(11150, new LANRAREL.Realm.HeroMirrorShift());
            Protocol.Register(11151, new LANRAREL.Realm.HeroMirrorShift_Re());
            // The tower pairs run from 11204 to 11211 with even bases. Numbering starts at 11204,
            // not 11200.
            Protocol.Register(11204, new LANRAREL.Realm.TowerReset());
            Protocol.Register(11205, new LANRAREL.Realm.TowerReset_Re());
            Protocol.Register(11206, new LANRAREL.Realm.TowerScoreExchange());
            Protocol.Register(11207, new LANRAREL.Realm.TowerScoreExchange_Re());
            Protocol.Register(11208, new LANRAREL.Realm.TowerRefreshAward());
            Protocol.Register(11209, new LANRAREL.Realm.TowerRefreshAward_Re());
            Protocol.Register(11210, new LANRAREL.Realm.TowerChooseRewardBuff());
            Protocol.Register(11211, new LANRAREL.Realm.TowerChooseRewardBuff_Re());
            // The top table run has two even-base pairs at 11300 to 11303, followed by
            // TopTableScoreUpgrade at 11304 with no _Re. The VIP pairs then start at 11400.
            Protocol.Register(11300, new LANRAREL.Realm.TopTableList());
            Protocol.Register(11301, new LANRAREL.Realm.TopTableList_Re());
            Protocol.Register(11302, new LANRAREL.Realm.TopTableSelfGet());
            Protocol.Register(11303, new LANRAREL.Realm.TopTableSelfGet_Re());
            Protocol.Register(11304, new LANRAREL.Realm.TopTableScoreUpgrade());
            Protocol.Register(11400, new LANRAREL.Realm.VipAward());
            Protocol.Register(11401, new LANRAREL.Realm.VipAward_Re());
            Protocol.Register(11402, new LANRAREL.Realm.VipSetShow());
            Protocol.Register(11403, new LANRAREL.Realm.VipSetShow_Re());
            // The ChangeCard and TaskChangeBody pairs fill 11500 to 11505. TaskChangeBody is in
            // this run despite its name, because its number, 11504, continues the sequence.
            Protocol.Register(11500, new LANRAREL.Realm.ChangeCardPutOn());
            Protocol.Register(11501, new LANRAREL.Realm.ChangeCardPutOn_Re());
            Protocol.Register(11502, new LANRAREL.Realm.ChangeCardPutOff());
            Protocol.Register(11503, new LANRAREL.Realm.ChangeCardPutOff_Re());
            Protocol.Register(11504, new LANRAREL.Realm.TaskChangeBody());
            Protocol.Register(11505, new LANRAREL.Realm.TaskChangeBody_Re());
            // In the hero trial run the Notify types take single numbers, which moves later pairs
            // between even and odd bases. HeroTrialAssistInfo is 11622 and 11623 with an even
            // base. The numbers 11624 is skipped. HeroTrialAssistRequest is 11625 and 11626 with
            // an odd base. HeroTrialAssistRequestNotify at 11627 then shifts HeroTrialAssistAccept
            // back to an even base at 11628.
            Protocol.Register(11620, new LANRAREL.Realm.HeroTrialChapterAward());
            Protocol.Register(11621, new LANRAREL.Realm.HeroTrialChapterAward_Re());
            Protocol.Register(11622, new LANRAREL.Realm.HeroTrialAssistInfo());
            Protocol.Register(11623, new LANRAREL.Realm.HeroTrialAssistInfo_Re());
            Protocol.Register(11625, new LANRAREL.Realm.HeroTrialAssistRequest());
            Protocol.Register(11626, new LANRAREL.Realm.HeroTrialAssistRequest_Re());
            Protocol.Register(11627, new LANRAREL.Realm.HeroTrialAssistRequestNotify());
            // HeroTrialAssistAccept at 11628 and 11629 is followed by the single notify at 11630.
            // That makes HeroTrialAssistPartner start on an odd base at 11631 and 11632, and
            // HeroTrialCancelPartner the same at 11633 and 11634.
            Protocol.Register(11628, new LANRAREL.Realm.HeroTrialAssistAccept());
            Protocol.Register(11629, new LANRAREL.Realm.HeroTrialAssistAccept_Re());
            Protocol.Register(11630, new LANRAREL.Realm.HeroTrialAssistAcceptNotify());
            Protocol.Register(11631, new LANRAREL.Realm.HeroTrialAssistPartner());
            Protocol.Register(11632, new LANRAREL.Realm.HeroTrialAssistPartner_Re());
            Protocol.Register(11633, new LANRAREL.Realm.HeroTrialCancelPartner());
            Protocol.Register(11634, new LANRAREL.Realm.HeroTrialCancelPartner_Re());
            Protocol.Register(11635, new LANRAREL.Realm.HeroTrialCancelPartnerNotify());
            // After the single 11635 notify, the run skips 11636. HeroTrialRound takes 11637 and
            // 11638 and HeroTrialWipe takes 11639 and 11640, both with odd bases.
            Protocol.Register(11637, new LANRAREL.Realm.HeroTrialRound());
            Protocol.Register(11638, new LANRAREL.Realm.HeroTrialRound_Re());
            Protocol.Register(11639, new LANRAREL.Realm.HeroTrialWipe());
            Protocol.Register(11640, new LANRAREL.Realm.HeroTrialWipe_Re());
            // The task run uses 18800 to 18805 in three even-base pairs. TaskRefreshNotify at
            // 18806 has no partner, so TaskInfo moves to an odd base at 18807 and 18808.
            Protocol.Register(18800, new LANRAREL.Realm.TaskAccept());
            Protocol.Register(18801, new LANRAREL.Realm.TaskAccept_Re());
            Protocol.Register(18802, new LANRAREL.Realm.TaskFinish());
            Protocol.Register(18803, new LANRAREL.Realm.TaskFinish_Re());
            Protocol.Register(18804, new LANRAREL.Realm.TaskComplete());
            Protocol.Register(18805, new LANRAREL.Realm.TaskComplete_Re());
            Protocol.Register(18806, new LANRAREL.Realm.TaskRefreshNotify());
            Protocol.Register(18807, new LANRAREL.Realm.TaskInfo());
            Protocol.Register(18808, new LANRAREL.Realm.TaskInfo_Re());
            // The player entries from 18900 to 18911 are all single types with no _Re partner. The
            // numbers 18903 to 18905 are not used between PlayerMark and PlayerEnterBattle.
            Protocol.Register(18900, new LANRAREL.Realm.PlayerAround());
            Protocol.Register(18901, new LANRAREL.Realm.PlayerMove());
            Protocol.Register(18902, new LANRAREL.Realm.PlayerMark());
            Protocol.Register(18906, new LANRAREL.Realm.PlayerEnterBattle());
            Protocol.Register(18907, new LANRAREL.Realm.PlayerInfoNotify());
            Protocol.Register(18908, new LANRAREL.Realm.PlayerPositionNotify());
            Protocol.Register(18909, new LANRAREL.Realm.PlayerStatusNotify());
            Protocol.Register(18910, new LANRAREL.Realm.PlayerLeaveNotify());
            Protocol.Register(18911, new LANRAREL.Realm.PlayerLeaveBattle());
            // BuySomething uses 18951 and 18952 with an odd base. The plunder group after it mixes
            // two even-base pairs, 19100 and 19101, then 19108 and 19109, with an unpaired notify
            // at 19110.
            Protocol.Register(18951, new LANRAREL.Realm.BuySomething());
            Protocol.Register(18952, new LANRAREL.Realm.BuySomething_Re());
            Protocol.Register(19100, new LANRAREL.Realm.PlunderMatchOpponent());
            Protocol.Register(19101, new LANRAREL.Realm.PlunderMatchOpponent_Re());
            Protocol.Register(19108, new LANRAREL.Realm.PlunderLoseRecordsGet());
            Protocol.Register(19109, new LANRAREL.Realm.PlunderLoseRecordsGet_Re());
            Protocol.Register(19110, new LANRAREL.Realm.PlunderTreasureLoseNotify());
            // The mail run covers 19200 to 19207 in four even-base pairs, and MailSendNotify takes
            // 19208 alone. WorldChat at 19304 and RollAnnouncementNotify at 19305 are both single.
            Protocol.Register(19200, new LANRAREL.Realm.MailListGet());
            Protocol.Register(19201, new LANRAREL.Realm.MailListGet_Re());
            Protocol.Register(19202, new LANRAREL.Realm.MailRead());
            Protocol.Register(19203, new LANRAREL.Realm.MailRead_Re());
            Protocol.Register(19204, new LANRAREL.Realm.MailAttachmentGet());
            Protocol.Register(19205, new LANRAREL.Realm.MailAttachmentGet_Re());
            Protocol.Register(19206, new LANRAREL.Realm.MailDelete());
            Protocol.Register(19207, new LANRAREL.Realm.MailDelete_Re());
            Protocol.Register(19208, new LANRAREL.Realm.MailSendNotify());
            Protocol.Register(19304, new LANRAREL.Realm.WorldChat());
            Protocol.Register(19305, new LANRAREL.Realm.RollAnnouncementNotify());
            // The friend run starts with four even-base pairs from 19400 to 19407. The four notify
            // types after them take 19408 to 19411 one each, so FriendSearch begins again on an
            // even base at 19412.
            Protocol.Register(19400, new LANRAREL.Realm.FriendListGet());
            Protocol.Register(19401, new LANRAREL.Realm.FriendListGet_Re());
            Protocol.Register(19402, new LANRAREL.Realm.FriendApplicantListGet());
            Protocol.Register(19403, new LANRAREL.Realm.FriendApplicantListGet_Re());
            Protocol.Register(19404, new LANRAREL.Realm.FriendApply());
            Protocol.Register(19405, new LANRAREL.Realm.FriendApply_Re());
            Protocol.Register(19406, new LANRAREL.Realm.FriendDelete());
            Protocol.Register(19407, new LANRAREL.Realm.FriendDelete_Re());
            Protocol.Register(19408, new LANRAREL.Realm.FriendOnlineNotify());
            Protocol.Register(19409, new LANRAREL.Realm.FriendOfflineNotify());
            Protocol.Register(19410, new LANRAREL.Realm.FriendApplyNotify());
            Protocol.Register(19411, new LANRAREL.Realm.FriendDeleteNotify());
            Protocol.Register(19412, new LANRAREL.Realm.FriendSearch());
            Protocol.Register(19413, new LANRAREL.Realm.FriendSearch_Re());
            Protocol.Register(19414, new LANRAREL.Realm.FriendRecommendListGet());
            Protocol.Register(19415, new LANRAREL.Realm.FriendRecommendListGet_Re());
            Protocol.Register(19416, new LANRAREL.Realm.FriendApplicantAgree());
            Protocol.Register(19417, new LANRAREL.Realm.FriendApplicantAgree_Re());
            // The FriendBribe pairs take 19418 to 19421. The two notify types that follow take
            // 19422 and 19423, one number each, and have no _Re.
            Protocol.Register(19418, new LANRAREL.Realm.FriendBribeGet());
            Protocol.Register(19419, new LANRAREL.Realm.FriendBribeGet_Re());
            Protocol.Register(19420, new LANRAREL.Realm.FriendBribeSend());
            Protocol.Register(19421, new LANRAREL.Realm.FriendBribeSend_Re());
            Protocol.Register(19422, new LANRAREL.Realm.FriendBribeReceivedNotify());
            Protocol.Register(19423, new LANRAREL.Realm.FriendAddedNotify());
            // Here the _Re type takes the lower number, 19424, and FriendApplicantDisagree the
            // higher, 19425. This is the opposite of the neighbouring pairs, and the _Re type is
            // also registered first. Code that looks up either type by number must use these
            // values as written.
            Protocol.Register(19424, new LANRAREL.Realm.FriendApplicantDisagree_Re());
            Protocol.Register(19425, new LANRAREL.Realm.FriendApplicantDisagree());
            // The run goes on from 19428 to 19441 in seven even-base pairs: friend data, three
            // kinds of role info, common chat sentences and the two blacklist operations. The
            // numbers 19426 and 19427 are not used.
            Protocol.Register(19428, new LANRAREL.Realm.FriendDataGet());
            Protocol.Register(19429, new LANRAREL.Realm.FriendDataGet_Re());
            Protocol.Register(19430, new LANRAREL.Realm.RoleBasicRoleInfoGet());
            Protocol.Register(19431, new LANRAREL.Realm.RoleBasicRoleInfoGet_Re());
            Protocol.Register(19432, new LANRAREL.Realm.RoleSimpleRoleInfoGet());
            Protocol.Register(19433, new LANRAREL.Realm.RoleSimpleRoleInfoGet_Re());
            Protocol.Register(19434, new LANRAREL.Realm.RoleRoleInfoGet());
            Protocol.Register(19435, new LANRAREL.Realm.RoleRoleInfoGet_Re());
            Protocol.Register(19436, new LANRAREL.Realm.ChatCommonSentenceUpdate());
            Protocol.Register(19437, new LANRAREL.Realm.ChatCommonSentenceUpdate_Re());
            Protocol.Register(19438, new LANRAREL.Realm.BlackListAdd());
            Protocol.Register(19439, new LANRAREL.Realm.BlackListAdd_Re());
            Protocol.Register(19440, new LANRAREL.Realm.BlackListDelete());
            Protocol.Register(19441, new LANRAREL.Realm.BlackListDelete_Re());
            // FriendFactionInfoChangeNotify is single at 19446. After it the numbering jumps to
            // the 19480 run, so 19442 to 19445 and 19447 to 19479 are not used here.
            Protocol.Register(19446, new LANRAREL.Realm.FriendFactionInfoChangeNotify());
            // The fortune run holds even-base pairs at 19480, 19484, 19510 and 19512.
            // ActivityTopList takes 19488 and 19489 between them. FortuneCashGiftNotify at 19506
            // has no partner.
            Protocol.Register(19480, new LANRAREL.Realm.FortuneIntervalAward());
            Protocol.Register(19481, new LANRAREL.Realm.FortuneIntervalAward_Re());
            Protocol.Register(19484, new LANRAREL.Realm.FortuneGrowFundEnter());
            Protocol.Register(19485, new LANRAREL.Realm.FortuneGrowFundEnter_Re());
            Protocol.Register(19488, new LANRAREL.Realm.ActivityTopList());
            Protocol.Register(19489, new LANRAREL.Realm.ActivityTopList_Re());
            Protocol.Register(19506, new LANRAREL.Realm.FortuneCashGiftNotify());
            Protocol.Register(19510, new LANRAREL.Realm.FortuneGroupBuying());
            Protocol.Register(19511, new LANRAREL.Realm.FortuneGroupBuying_Re());
            Protocol.Register(19512, new LANRAREL.Realm.FortuneGroupBuyingAward());
            Protocol.Register(19513, new LANRAREL.Realm.FortuneGroupBuyingAward_Re());
            // The farm run uses every number from 19600 to 19615 in eight even-base pairs.
            // FarmStatusSync is 19600 and its _Re is 19601, and FarmAssistantBuy ends the run at
            // 19614 and 19615.
            Protocol.Register(19600, new LANRAREL.Realm.FarmStatusSync());
            Protocol.Register(19601, new LANRAREL.Realm.FarmStatusSync_Re());
            Protocol.Register(19602, new LANRAREL.Realm.FarmStart());
            Protocol.Register(19603, new LANRAREL.Realm.FarmStart_Re());
            Protocol.Register(19604, new LANRAREL.Realm.FarmAwards());
            Protocol.Register(19605, new LANRAREL.Realm.FarmAwards_Re());
            Protocol.Register(19606, new LANRAREL.Realm.FarmFriendListGet());
            Protocol.Register(19607, new LANRAREL.Realm.FarmFriendListGet_Re());
            Protocol.Register(19608, new LANRAREL.Realm.FarmFriendStatus());
            Protocol.Register(19609, new LANRAREL.Realm.FarmFriendStatus_Re());
            Protocol.Register(19610, new LANRAREL.Realm.FarmWormKill());
            Protocol.Register(19611, new LANRAREL.Realm.FarmWormKill_Re());
            Protocol.Register(19612, new LANRAREL.Realm.FarmWormHelper());
            Protocol.Register(19613, new LANRAREL.Realm.FarmWormHelper_Re());
            Protocol.Register(19614, new LANRAREL.Realm.FarmAssistantBuy());
            Protocol.Register(19615, new LANRAREL.Realm.FarmAssistantBuy_Re());
            // The faction run covers 19650 to 19679 in fifteen unbroken even-base pairs, from
            // FactionFind at 19650 and 19651 to FactionRecruitPublish at 19678 and 19679.
            Protocol.Register(19650, new LANRAREL.Realm.FactionFind());
            Protocol.Register(19651, new LANRAREL.Realm.FactionFind_Re());
            Protocol.Register(19652, new LANRAREL.Realm.FactionBaseInfoGet());
            Protocol.Register(19653, new LANRAREL.Realm.FactionBaseInfoGet_Re());
            Protocol.Register(19654, new LANRAREL.Realm.FactionMembersGet());
            Protocol.Register(19655, new LANRAREL.Realm.FactionMembersGet_Re());
            Protocol.Register(19656, new LANRAREL.Realm.FactionFacilitiesGet());
            Protocol.Register(19657, new LANRAREL.Realm.FactionFacilitiesGet_Re());
            Protocol.Register(19658, new LANRAREL.Realm.FactionApplicantsGet());
            Protocol.Register(19659, new LANRAREL.Realm.FactionApplicantsGet_Re());
            Protocol.Register(19660, new LANRAREL.Realm.FactionEventsGet());
            Protocol.Register(19661, new LANRAREL.Realm.FactionEventsGet_Re());
            Protocol.Register(19662, new LANRAREL.Realm.FactionRecruitPublishTimeGet());
            Protocol.Register(19663, new LANRAREL.Realm.FactionRecruitPublishTimeGet_Re());
            Protocol.Register(19664, new LANRAREL.Realm.FactionCreate());
            Protocol.Register(19665, new LANRAREL.Realm.FactionCreate_Re());
            Protocol.Register(19666, new LANRAREL.Realm.FactionNameOrBadgeChange());
            Protocol.Register(19667, new LANRAREL.Realm.FactionNameOrBadgeChange_Re());
            Protocol.Register(19668, new LANRAREL.Realm.FactionNotificationChange());
            Protocol.Register(19669, new LANRAREL.Realm.FactionNotificationChange_Re());
            Protocol.Register(19670, new LANRAREL.Realm.FactionRecruitConditionSet());
            Protocol.Register(19671, new LANRAREL.Realm.FactionRecruitConditionSet_Re());
            Protocol.Register(19672, new LANRAREL.Realm.FactionMessageSend());
            Protocol.Register(19673, new LANRAREL.Realm.FactionMessageSend_Re());
            Protocol.Register(19674, new LANRAREL.Realm.FactionFacilityUpgrade());
            Protocol.Register(19675, new LANRAREL.Realm.FactionFacilityUpgrade_Re());
            Protocol.Register(19676, new LANRAREL.Realm.FactionDonateRefreshAward());
            Protocol.Register(19677, new LANRAREL.Realm.FactionDonateRefreshAward_Re());
            Protocol.Register(19678, new LANRAREL.Realm.FactionRecruitPublish());
            Protocol.Register(19679, new LANRAREL.Realm.FactionRecruitPublish_Re());
            // The faction member operations use 19700 to 19723 in twelve even-base pairs.
            // FactionApplyRecordList at 19722 and 19723 sits at the end despite its different
            // name.
            Protocol.Register(19700, new LANRAREL.Realm.FactionMemberApply());
            Protocol.Register(19701, new LANRAREL.Realm.FactionMemberApply_Re());
            Protocol.Register(19702, new LANRAREL.Realm.FactionMemberReject());
            Protocol.Register(19703, new LANRAREL.Realm.FactionMemberReject_Re());
            Protocol.Register(19704, new LANRAREL.Realm.FactionMemberAgree());
            Protocol.Register(19705, new LANRAREL.Realm.FactionMemberAgree_Re());
            Protocol.Register(19706, new LANRAREL.Realm.FactionMemberQuit());
            Protocol.Register(19707, new LANRAREL.Realm.FactionMemberQuit_Re());
            Protocol.Register(19708, new LANRAREL.Realm.FactionMemberHierarchyOperate());
            Protocol.Register(19709, new LANRAREL.Realm.FactionMemberHierarchyOperate_Re());
            Protocol.Register(19710, new LANRAREL.Realm.FactionMemberInvite());
            Protocol.Register(19711, new LANRAREL.Realm.FactionMemberInvite_Re());
            Protocol.Register(19712, new LANRAREL.Realm.FactionMemberRemarksChange());
            Protocol.Register(19713, new LANRAREL.Realm.FactionMemberRemarksChange_Re());
            Protocol.Register(19714, new LANRAREL.Realm.FactionMemberAcceptInvite());
            Protocol.Register(19715, new LANRAREL.Realm.FactionMemberAcceptInvite_Re());
            Protocol.Register(19716, new LANRAREL.Realm.FactionMemberExpel());
            Protocol.Register(19717, new LANRAREL.Realm.FactionMemberExpel_Re());
            Protocol.Register(19718, new LANRAREL.Realm.FactionMemberDonate());
            Protocol.Register(19719, new LANRAREL.Realm.FactionMemberDonate_Re());
            Protocol.Register(19720, new LANRAREL.Realm.FactionMemberCancelApply());
            Protocol.Register(19721, new LANRAREL.Realm.FactionMemberCancelApply_Re());
            Protocol.Register(19722, new LANRAREL.Realm.FactionApplyRecordList());
            Protocol.Register(19723, new LANRAREL.Realm.FactionApplyRecordList_Re());
            // Four single member types follow at 19730 to 19733, with no _Re partners.
            // FactionVersionsSync takes 19735, so 19734 is not used.
            Protocol.Register(19730, new LANRAREL.Realm.FactionMemberBeRejected());
            Protocol.Register(19731, new LANRAREL.Realm.FactionMemberBeAgreed());
            Protocol.Register(19732, new LANRAREL.Realm.FactionMemberBeInvited());
            Protocol.Register(19733, new LANRAREL.Realm.FactionMemberBeExpelled());
            Protocol.Register(19735, new LANRAREL.Realm.FactionVersionsSync());
            // FactionTechUpgrade is one even-base pair at 19750 and 19751. The restaurant run that
            // follows pairs 19760 to 19771 and ends with the unpaired FactionRestaurantReady at
            // 19772.
            Protocol.Register(19750, new LANRAREL.Realm.FactionTechUpgrade());
            Protocol.Register(19751, new LANRAREL.Realm.FactionTechUpgrade_Re());
            Protocol.Register(19760, new LANRAREL.Realm.FactionRestaurantMessagesGet());
            Protocol.Register(19761, new LANRAREL.Realm.FactionRestaurantMessagesGet_Re());
            Protocol.Register(19762, new LANRAREL.Realm.FactionRestaurantSeatsGet());
            Protocol.Register(19763, new LANRAREL.Realm.FactionRestaurantSeatsGet_Re());
            Protocol.Register(19764, new LANRAREL.Realm.FactionRestaurantSitDown());
            Protocol.Register(19765, new LANRAREL.Realm.FactionRestaurantSitDown_Re());
            Protocol.Register(19766, new LANRAREL.Realm.FactionRestaurantInvite());
            Protocol.Register(19767, new LANRAREL.Realm.FactionRestaurantInvite_Re());
            Protocol.Register(19768, new LANRAREL.Realm.FactionRestaurantSummon());
            Protocol.Register(19769, new LANRAREL.Realm.FactionRestaurantSummon_Re());
            Protocol.Register(19770, new LANRAREL.Realm.FactionRestaurantEat());
            Protocol.Register(19771, new LANRAREL.Realm.FactionRestaurantEat_Re());
            Protocol.Register(19772, new LANRAREL.Realm.FactionRestaurantReady());
            // The training ground run covers 19780 to 19791 in six even-base pairs. The last two
            // pairs carry a FactionMember prefix but continue the same numbering.
            Protocol.Register(19780, new LANRAREL.Realm.FactionTrainingGroundGet());
            Protocol.Register(19781, new LANRAREL.Realm.FactionTrainingGroundGet_Re());
            Protocol.Register(19782, new LANRAREL.Realm.FactionTrainingGroundHeroRefresh());
            Protocol.Register(19783, new LANRAREL.Realm.FactionTrainingGroundHeroRefresh_Re());
            Protocol.Register(19784, new LANRAREL.Realm.FactionTrainingGroundPlay());
            Protocol.Register(19785, new LANRAREL.Realm.FactionTrainingGroundPlay_Re());
            Protocol.Register(19786, new LANRAREL.Realm.FactionTrainingGroundAssist());
            Protocol.Register(19787, new LANRAREL.Realm.FactionTrainingGroundAssist_Re());
            Protocol.Register(19788, new LANRAREL.Realm.FactionMemberTrainingGroundListGet());
            Protocol.Register(19789, new LANRAREL.Realm.FactionMemberTrainingGroundListGet_Re());
            Protocol.Register(19790, new LANRAREL.Realm.FactionMemberTrainingGroundGet());
            Protocol.Register(19791, new LANRAREL.Realm.FactionMemberTrainingGroundGet_Re());
            // LogPrint takes 19800 alone with no _Re. FightPowerLevelAward is an even-base pair at
            // 19950 and 19951.
            Protocol.Register(19800, new LANRAREL.Realm.LogPrint());
            Protocol.Register(19950, new LANRAREL.Realm.FightPowerLevelAward());
            Protocol.Register(19951, new LANRAREL.Realm.FightPowerLevelAward_Re());
            // BillingNotify at 20010 is registered before Billing at 20002, so the billing group
            // is not in numeric order. Billing has no _Re entry in this list. The pairs that
            // follow are 20004 and 20005, 20006 and 20007, 20011 and 20012, and 20016 and 20017.
            // The last two have odd bases.
            Protocol.Register(20010, new LANRAREL.Realm.BillingNotify());
            Protocol.Register(20002, new LANRAREL.Realm.Billing());
            Protocol.Register(20004, new LANRAREL.Realm.MonthCardAwardGet());
            Protocol.Register(20005, new LANRAREL.Realm.MonthCardAwardGet_Re());
            Protocol.Register(20006, new LANRAREL.Realm.ChargeFirstAwardGet());
            Protocol.Register(20007, new LANRAREL.Realm.ChargeFirstAwardGet_Re());
            Protocol.Register(20011, new LANRAREL.Realm.BillingGiftVerify());
            Protocol.Register(20012, new LANRAREL.Realm.BillingGiftVerify_Re());
            Protocol.Register(20016, new LANRAREL.Realm.BillingUcEncryption());
            Protocol.Register(20017, new LANRAREL.Realm.BillingUcEncryption_Re());
            // Most of the 20100 run are single types with no _Re partner. Only
            // MultiBattleDungeonRoleRelive at 20112 and 20113 and
            // MultiBattleDungeonLastBattleStatusQuery at 20119 and 20120 have a paired _Re. The
            // numbers 20115, 20116 and 20121 to 20124 are not used.
            Protocol.Register(20100, new LANRAREL.Realm.MultiBattleDungeonInfoSync());
            Protocol.Register(20101, new LANRAREL.Realm.MultiBattleDungeonRoleReady());
            Protocol.Register(20102, new LANRAREL.Realm.MultiBattleDungeonStart());
            Protocol.Register(20103, new LANRAREL.Realm.MultiBattleDungeonRoleOperate());
            Protocol.Register(20104, new LANRAREL.Realm.MultiBattleDungeonRoleOperateNotify());
            Protocol.Register(20105, new LANRAREL.Realm.MultiBattleDungeonRoleDamage());
            Protocol.Register(20106, new LANRAREL.Realm.MultiBattleDungeonRoleDamageNotify());
            Protocol.Register(20107, new LANRAREL.Realm.MultiBattleDungeonRoleStatus());
            Protocol.Register(20108, new LANRAREL.Realm.MultiBattleDungeonRoleStatusNotify());
            Protocol.Register(20109, new LANRAREL.Realm.MultiBattleDungeonResult());
            Protocol.Register(20110, new LANRAREL.Realm.MultiBattleDungeonRoleEnterNotifyOther());
            Protocol.Register(20111, new LANRAREL.Realm.MultiBattleDungeonRoleEnterNotifySelf());
            // MultiBattleDungeonRoleRelive and its _Re take 20112 and 20113, with their notify at
            // 20114. The query pair later uses 20119 and 20120, an odd base, because the single
            // entries before it shift the parity.
            Protocol.Register(20112, new LANRAREL.Realm.MultiBattleDungeonRoleRelive());
            Protocol.Register(20113, new LANRAREL.Realm.MultiBattleDungeonRoleRelive_Re());
            Protocol.Register(20114, new LANRAREL.Realm.MultiBattleDungeonRoleReliveNotify());
            Protocol.Register(20117, new LANRAREL.Realm.MultiBattleDungeonRoleLeaveNotify());
            Protocol.Register(20118, new LANRAREL.Realm.MultiBattleDungeonFactionBossFocusRole());
            Protocol.Register(20119, new LANRAREL.Realm.MultiBattleDungeonLastBattleStatusQuery());
            Protocol.Register(20120, new LANRAREL.Realm.MultiBattleDungeonLastBattleStatusQuery_Re());
            Protocol.Register(20125, new LANRAREL.Realm.MultiBattleDungeonWorldBossInfoSyncNotify());
            // The mobile phone pairs use 20151, 20152 and then 20155, 20156, both with odd bases,
            // skipping 20153 and 20154.
            Protocol.Register(20151, new LANRAREL.Realm.MobilePhoneBind());
            Protocol.Register(20152, new LANRAREL.Realm.MobilePhoneBind_Re());
            Protocol.Register(20155, new LANRAREL.Realm.MobilePhoneBindVerify());
            Protocol.Register(20156, new LANRAREL.Realm.MobilePhoneBindVerify_Re());
            // The room run pairs 20300 to 20307 with even bases. RoomNotify takes 20309 alone.
            // RoomQuickEnterId is an odd-base pair at 20319 and 20320. RoomTeamDungeonFlop at
            // 20321 has no _Re and is followed by its notify at 20322.
            Protocol.Register(20300, new LANRAREL.Realm.RoomCreate());
            Protocol.Register(20301, new LANRAREL.Realm.RoomCreate_Re());
            Protocol.Register(20302, new LANRAREL.Realm.RoomEnter());
            Protocol.Register(20303, new LANRAREL.Realm.RoomEnter_Re());
            Protocol.Register(20304, new LANRAREL.Realm.RoomLeave());
            Protocol.Register(20305, new LANRAREL.Realm.RoomLeave_Re());
            Protocol.Register(20306, new LANRAREL.Realm.RoomOperate());
            Protocol.Register(20307, new LANRAREL.Realm.RoomOperate_Re());
            Protocol.Register(20309, new LANRAREL.Realm.RoomNotify());
            Protocol.Register(20319, new LANRAREL.Realm.RoomQuickEnterId());
            Protocol.Register(20320, new LANRAREL.Realm.RoomQuickEnterId_Re());
            Protocol.Register(20321, new LANRAREL.Realm.RoomTeamDungeonFlop());
            Protocol.Register(20322, new LANRAREL.Realm.RoomTeamDungeonFlopNotify());
            // RoomMemberChangingTroopStatus at 20326 has no partner. RoomGetRoomStatus is an
            // odd-base pair at 20329 and 20330.
            Protocol.Register(20326, new LANRAREL.Realm.RoomMemberChangingTroopStatus());
            Protocol.Register(20329, new LANRAREL.Realm.RoomGetRoomStatus());
            Protocol.Register(20330, new LANRAREL.Realm.RoomGetRoomStatus_Re());
            // The invitation run has odd-base pairs at 20351 and 20352, 20354 and 20355, and 20356
            // and 20357. The notify types at 20353 and 20358 have no partners. Because 20353 is
            // single, InvitationRequestAck takes 20354 and its _Re 20355.
            Protocol.Register(20351, new LANRAREL.Realm.InvitationPost());
            Protocol.Register(20352, new LANRAREL.Realm.InvitationPost_Re());
            Protocol.Register(20353, new LANRAREL.Realm.InvitationRequestNotify());
            Protocol.Register(20354, new LANRAREL.Realm.InvitationRequestAck());
            Protocol.Register(20355, new LANRAREL.Realm.InvitationRequestAck_Re());
            Protocol.Register(20356, new LANRAREL.Realm.RoomInvitationPost());
            Protocol.Register(20357, new LANRAREL.Realm.RoomInvitationPost_Re());
            Protocol.Register(20358, new LANRAREL.Realm.RoomInvitationRequestNotify());
            // The team dungeon group mixes singles and one pair. The count notify at 20401 is
            // single, the first-pass reward pair uses 20402 and 20403, and the new-pass notify
            // takes 20404.
            Protocol.Register(20401, new LANRAREL.Realm.TeamDungeonTodayCountNotify());
            Protocol.Register(20402, new LANRAREL.Realm.TeamDungeonObtainFirstPassReward());
            Protocol.Register(20403, new LANRAREL.Realm.TeamDungeonObtainFirstPassReward_Re());
            Protocol.Register(20404, new LANRAREL.Realm.TeamDungeonNewPassNotify());
            // The faction boss pairs run with even bases from 21000 to 21007, then 21010 and
            // 21011. FactionBossCampaignFinish takes 21013 alone.
            Protocol.Register(21000, new LANRAREL.Realm.FactionBossChapterInfoGet());
            Protocol.Register(21001, new LANRAREL.Realm.FactionBossChapterInfoGet_Re());
            Protocol.Register(21002, new LANRAREL.Realm.FactionBossChapterRewardGet());
            Protocol.Register(21003, new LANRAREL.Realm.FactionBossChapterRewardGet_Re());
            Protocol.Register(21004, new LANRAREL.Realm.FactionBossDungeonRewardGet());
            Protocol.Register(21005, new LANRAREL.Realm.FactionBossDungeonRewardGet_Re());
            Protocol.Register(21006, new LANRAREL.Realm.FactionBossChapterOpenWeekAndDifficultySet());
            Protocol.Register(21007, new LANRAREL.Realm.FactionBossChapterOpenWeekAndDifficultySet_Re());
            Protocol.Register(21010, new LANRAREL.Realm.FactionBossRoomRequest());
            Protocol.Register(21011, new LANRAREL.Realm.FactionBossRoomRequest_Re());
            Protocol.Register(21013, new LANRAREL.Realm.FactionBossCampaignFinish());
            // The crystal transport pairs cover 21050 to 21059, then 21066 to 21071, all with even
            // bases. Four single types follow at 21090 to 21093.
            Protocol.Register(21050, new LANRAREL.Realm.FactionCrystalTransportWindowOpen());
            Protocol.Register(21051, new LANRAREL.Realm.FactionCrystalTransportWindowOpen_Re());
            Protocol.Register(21052, new LANRAREL.Realm.FactionCrystalTransportWindowClose());
            Protocol.Register(21053, new LANRAREL.Realm.FactionCrystalTransportWindowClose_Re());
            Protocol.Register(21054, new LANRAREL.Realm.FactionCrystalTransportBingoRoll());
            Protocol.Register(21055, new LANRAREL.Realm.FactionCrystalTransportBingoRoll_Re());
            Protocol.Register(21056, new LANRAREL.Realm.FactionCrystalTransportSail());
            Protocol.Register(21057, new LANRAREL.Realm.FactionCrystalTransportSail_Re());
            Protocol.Register(21058, new LANRAREL.Realm.FactionCrystalTransportPersonalRecordsGet());
            Protocol.Register(21059, new LANRAREL.Realm.FactionCrystalTransportPersonalRecordsGet_Re());
            Protocol.Register(21066, new LANRAREL.Realm.FactionCrystalTransportTeamEnter());
            Protocol.Register(21067, new LANRAREL.Realm.FactionCrystalTransportTeamEnter_Re());
            Protocol.Register(21068, new LANRAREL.Realm.FactionCrystalTransportTeamLeave());
            Protocol.Register(21069, new LANRAREL.Realm.FactionCrystalTransportTeamLeave_Re());
            Protocol.Register(21070, new LANRAREL.Realm.FactionCrystalTransportTeamKick());
            Protocol.Register(21071, new LANRAREL.Realm.FactionCrystalTransportTeamKick_Re());
            Protocol.Register(21090, new LANRAREL.Realm.FactionCrystalTransportStart());
            Protocol.Register(21091, new LANRAREL.Realm.FactionCrystalTransportFinish());
            Protocol.Register(21092, new LANRAREL.Realm.FactionCrystalTransportTeamBeKick());
            Protocol.Register(21093, new LANRAREL.Realm.FactionCrystalTransportCarrierNotify());
            // The last two crystal transport notify types take 21194 and 21195, about a hundred
            // above the rest of their group. They are still registered next to it, so grouping by
            // name takes priority over numeric order here as well.
            Protocol.Register(21194, new LANRAREL.Realm.FactionCrystalTransportTeamNotify());
            Protocol.Register(21195, new LANRAREL.Realm.FactionCrystalTransportEventNotify());
            // The card run pairs 21200 to 21211 with even bases. CardFriendExchangeNotify takes
            // 21218 alone.
            Protocol.Register(21200, new LANRAREL.Realm.CardSystemExchange());
            Protocol.Register(21201, new LANRAREL.Realm.CardSystemExchange_Re());
            Protocol.Register(21202, new LANRAREL.Realm.CardFriendExchange());
            Protocol.Register(21203, new LANRAREL.Realm.CardFriendExchange_Re());
            Protocol.Register(21204, new LANRAREL.Realm.CardShow());
            Protocol.Register(21205, new LANRAREL.Realm.CardShow_Re());
            Protocol.Register(21206, new LANRAREL.Realm.CardBack());
            Protocol.Register(21207, new LANRAREL.Realm.CardBack_Re());
            Protocol.Register(21208, new LANRAREL.Realm.CardShowInfo());
            Protocol.Register(21209, new LANRAREL.Realm.CardShowInfo_Re());
            Protocol.Register(21210, new LANRAREL.Realm.CardHistoryInfo());
            Protocol.Register(21211, new LANRAREL.Realm.CardHistoryInfo_Re());
            Protocol.Register(21218, new LANRAREL.Realm.CardFriendExchangeNotify());
            // The gambling run has odd-base pairs from 21251 to 21256. Its two notify types take
            // 21257 and 21258, one number each.
            Protocol.Register(21251, new LANRAREL.Realm.FactionGamblingSync());
            Protocol.Register(21252, new LANRAREL.Realm.FactionGamblingSync_Re());
            Protocol.Register(21253, new LANRAREL.Realm.FactionGamblingPacketSend());
            Protocol.Register(21254, new LANRAREL.Realm.FactionGamblingPacketSend_Re());
            Protocol.Register(21255, new LANRAREL.Realm.FactionGamblingPacketGet());
            Protocol.Register(21256, new LANRAREL.Realm.FactionGamblingPacketGet_Re());
            Protocol.Register(21257, new LANRAREL.Realm.FactionGamblingPacketSendNotify());
            Protocol.Register(21258, new LANRAREL.Realm.FactionGamblingPacketGetNotify());
            // The faction battle pairs start on an odd base: FactionBattleApply is 21301 and its
            // _Re 21302, through 21309 and 21310. FactionBattlePanelDataNotify at 21311 has no
            // partner. It moves the next pair to an even base: FactionBattleQuitPanel is 21312 and
            // its _Re 21313.
            Protocol.Register(21301, new LANRAREL.Realm.FactionBattleApply());
            Protocol.Register(21302, new LANRAREL.Realm.FactionBattleApply_Re());
            Protocol.Register(21303, new LANRAREL.Realm.FactionBattleGetMainPanelData());
            Protocol.Register(21304, new LANRAREL.Realm.FactionBattleGetMainPanelData_Re());
            Protocol.Register(21305, new LANRAREL.Realm.FactionBattleGetRegionPanelData());
            Protocol.Register(21306, new LANRAREL.Realm.FactionBattleGetRegionPanelData_Re());
            Protocol.Register(21307, new LANRAREL.Realm.FactionBattleGetMapPanelData());
            Protocol.Register(21308, new LANRAREL.Realm.FactionBattleGetMapPanelData_Re());
            Protocol.Register(21309, new LANRAREL.Realm.FactionBattleGetFortPanelData());
            Protocol.Register(21310, new LANRAREL.Realm.FactionBattleGetFortPanelData_Re());
            Protocol.Register(21311, new LANRAREL.Realm.FactionBattlePanelDataNotify());
            Protocol.Register(21312, new LANRAREL.Realm.FactionBattleQuitPanel());
            Protocol.Register(21313, new LANRAREL.Realm.FactionBattleQuitPanel_Re());
            // After 21313 the numbering skips to 21322. The pairs from here keep even bases:
            // QuitFort 21322 and 21323, OccupyEmptyFort 21324 and 21325, GetPersonRecord 21326 and
            // 21327.
            Protocol.Register(21322, new LANRAREL.Realm.FactionBattleQuitFort());
            Protocol.Register(21323, new LANRAREL.Realm.FactionBattleQuitFort_Re());
            Protocol.Register(21324, new LANRAREL.Realm.FactionBattleOccupyEmptyFort());
            Protocol.Register(21325, new LANRAREL.Realm.FactionBattleOccupyEmptyFort_Re());
            Protocol.Register(21326, new LANRAREL.Realm.FactionBattleGetPersonRecord());
            Protocol.Register(21327, new LANRAREL.Realm.FactionBattleGetPersonRecord_Re());
            // The four notify types take 21328 to 21331, one number each. Because that is an even
            // count, FactionBattleRoleObtainAchievement still starts on an even number, 21332,
            // with its _Re at 21333.
            Protocol.Register(21328, new LANRAREL.Realm.FactionBattleRoleCombatTimeNotify());
            Protocol.Register(21329, new LANRAREL.Realm.FactionBattleRedDotNotify());
            Protocol.Register(21330, new LANRAREL.Realm.FactionBattleRoleScorePeakNotify());
            Protocol.Register(21331, new LANRAREL.Realm.FactionBattleRoleAchievementObtainNotify());
            Protocol.Register(21332, new LANRAREL.Realm.FactionBattleRoleObtainAchievement());
            Protocol.Register(21333, new LANRAREL.Realm.FactionBattleRoleObtainAchievement_Re());
            // The pairs from 21336 to 21341 use even bases. FactionBattleEndNotify at 21342 and
            // FactionBattleCrossServerNotify at 21343 are single. FactionBattleCrossServerListGet
            // then ends the run as a pair at 21344 and 21345.
            Protocol.Register(21336, new LANRAREL.Realm.FactionBattleGetRoleOccupyForts());
            Protocol.Register(21337, new LANRAREL.Realm.FactionBattleGetRoleOccupyForts_Re());
            Protocol.Register(21338, new LANRAREL.Realm.FactionBattleGetLoginData());
            Protocol.Register(21339, new LANRAREL.Realm.FactionBattleGetLoginData_Re());
            Protocol.Register(21340, new LANRAREL.Realm.FactionBattleGetHistoryInfo());
            Protocol.Register(21341, new LANRAREL.Realm.FactionBattleGetHistoryInfo_Re());
            Protocol.Register(21342, new LANRAREL.Realm.FactionBattleEndNotify());
            Protocol.Register(21343, new LANRAREL.Realm.FactionBattleCrossServerNotify());
            Protocol.Register(21344, new LANRAREL.Realm.FactionBattleCrossServerListGet());
            Protocol.Register(21345, new LANRAREL.Realm.FactionBattleCrossServerListGet_Re());
            // The title run has three odd-base pairs from 21351 to 21356. TitleAwardNotify takes
            // 21357 alone.
            Protocol.Register(21351, new LANRAREL.Realm.TitlePutOn());
            Protocol.Register(21352, new LANRAREL.Realm.TitlePutOn_Re());
            Protocol.Register(21353, new LANRAREL.Realm.TitlePutOff());
            Protocol.Register(21354, new LANRAREL.Realm.TitlePutOff_Re());
            Protocol.Register(21355, new LANRAREL.Realm.TitleVisible());
            Protocol.Register(21356, new LANRAREL.Realm.TitleVisible_Re());
            Protocol.Register(21357, new LANRAREL.Realm.TitleAwardNotify());
            // The alert pairs use 21401 to 21404 with odd bases. AlertSendNotify takes 21407
            // alone.
            Protocol.Register(21401, new LANRAREL.Realm.AlertListGet());
            Protocol.Register(21402, new LANRAREL.Realm.AlertListGet_Re());
            Protocol.Register(21403, new LANRAREL.Realm.AlertRead());
            Protocol.Register(21404, new LANRAREL.Realm.AlertRead_Re());
            Protocol.Register(21407, new LANRAREL.Realm.AlertSendNotify());
            // The endless challenge pairs all have odd bases: 21601 and 21602, 21603 and 21604,
            // 21609 and 21610, 21611 and 21612, and 21617 and 21618. The numbers between these
            // pairs are not used.
            Protocol.Register(21601, new LANRAREL.Realm.EndlessChallengeSync());
            Protocol.Register(21602, new LANRAREL.Realm.EndlessChallengeSync_Re());
            Protocol.Register(21603, new LANRAREL.Realm.EndlessChallengeStarAwardGet());
            Protocol.Register(21604, new LANRAREL.Realm.EndlessChallengeStarAwardGet_Re());
            Protocol.Register(21609, new LANRAREL.Realm.EndlessChallengeFloorAwardGet());
            Protocol.Register(21610, new LANRAREL.Realm.EndlessChallengeFloorAwardGet_Re());
            Protocol.Register(21611, new LANRAREL.Realm.EndlessChallengeBuffSelect());
            Protocol.Register(21612, new LANRAREL.Realm.EndlessChallengeBuffSelect_Re());
            Protocol.Register(21617, new LANRAREL.Realm.EndlessChallengeReset());
            Protocol.Register(21618, new LANRAREL.Realm.EndlessChallengeReset_Re());
            // The tournament run uses odd-base pairs up to 21702 and then even-base pairs from
            // 21708 on. TournamentOpponentFind is 21703 and 21704, and TournamentDanAwardGet is
            // 21708 and 21709.
            Protocol.Register(21701, new LANRAREL.Realm.TournamentSync());
            Protocol.Register(21702, new LANRAREL.Realm.TournamentSync_Re());
            Protocol.Register(21703, new LANRAREL.Realm.TournamentOpponentFind());
            Protocol.Register(21704, new LANRAREL.Realm.TournamentOpponentFind_Re());
            Protocol.Register(21708, new LANRAREL.Realm.TournamentDanAwardGet());
            Protocol.Register(21709, new LANRAREL.Realm.TournamentDanAwardGet_Re());
            Protocol.Register(21712, new LANRAREL.Realm.TournamentTaskAwardGet());
            Protocol.Register(21713, new LANRAREL.Realm.TournamentTaskAwardGet_Re());
            Protocol.Register(21716, new LANRAREL.Realm.TournamentMessageGet());
            Protocol.Register(21717, new LANRAREL.Realm.TournamentMessageGet_Re());
            // The two ServerRole info pairs, 21721 to 21724, sit inside the tournament run by
            // number and use odd bases. TournamentStandardTimeGet continues at 21725 and 21726.
            Protocol.Register(21721, new LANRAREL.Realm.ServerRoleSimpleRoleInfoGet());
            Protocol.Register(21722, new LANRAREL.Realm.ServerRoleSimpleRoleInfoGet_Re());
            Protocol.Register(21723, new LANRAREL.Realm.ServerRoleRoleInfoGet());
            Protocol.Register(21724, new LANRAREL.Realm.ServerRoleRoleInfoGet_Re());
            Protocol.Register(21725, new LANRAREL.Realm.TournamentStandardTimeGet());
            Protocol.Register(21726, new LANRAREL.Realm.TournamentStandardTimeGet_Re());
            // The faction routine pairs, 21551 to 21566, are registered after the 217xx tournament
            // entries even though their numbers are lower. They use odd bases, skipping from 21556
            // to 21561.
            Protocol.Register(21551, new LANRAREL.Realm.FactionRoutineChapterGet());
            Protocol.Register(21552, new LANRAREL.Realm.FactionRoutineChapterGet_Re());
            Protocol.Register(21553, new LANRAREL.Realm.FactionRoutineDungeonGet());
            Protocol.Register(21554, new LANRAREL.Realm.FactionRoutineDungeonGet_Re());
            Protocol.Register(21555, new LANRAREL.Realm.FactionRoutineDungeonRewardGet());
            Protocol.Register(21556, new LANRAREL.Realm.FactionRoutineDungeonRewardGet_Re());
            Protocol.Register(21561, new LANRAREL.Realm.FactionRoutineDungeonFirstClearRewardGet());
            Protocol.Register(21562, new LANRAREL.Realm.FactionRoutineDungeonFirstClearRewardGet_Re());
            Protocol.Register(21563, new LANRAREL.Realm.FactionRoutineDungeonQualityRewardGet());
            Protocol.Register(21564, new LANRAREL.Realm.FactionRoutineDungeonQualityRewardGet_Re());
            Protocol.Register(21565, new LANRAREL.Realm.FactionRoutineDungeonDifficultySet());
            Protocol.Register(21566, new LANRAREL.Realm.FactionRoutineDungeonDifficultySet_Re());
            // These entries are far apart in value. InvadersGet is an odd-base pair at 21901 and
            // 21902. The world boss entries use 22022 to 22024, ending with an unpaired notify.
            // PeakArenaGetRoleInfo is an even-base pair at 22178 and 22179. FriendClosenessNotify
            // takes 23009 alone.
            Protocol.Register(21901, new LANRAREL.Realm.InvadersGet());
            Protocol.Register(21902, new LANRAREL.Realm.InvadersGet_Re());
            Protocol.Register(22022, new LANRAREL.Realm.WorldBossGetBattleReward());
            Protocol.Register(22023, new LANRAREL.Realm.WorldBossGetBattleReward_Re());
            Protocol.Register(22024, new LANRAREL.Realm.WorldBossBattleRewardNotify());
            Protocol.Register(22178, new LANRAREL.Realm.PeakArenaGetRoleInfo());
            Protocol.Register(22179, new LANRAREL.Realm.PeakArenaGetRoleInfo_Re());
            Protocol.Register(23009, new LANRAREL.Realm.FriendClosenessNotify());
            // The three even-base pairs at 60051, 61000 and 62000 hold the highest numbers apart
            // from Example. They come before the 25xxx and 27xxx entries that follow, which again
            // shows that source order does not follow numeric order.
            Protocol.Register(60051, new LANRAREL.Realm.DesignerCustomizeRoleGet());
            Protocol.Register(60052, new LANRAREL.Realm.DesignerCustomizeRoleGet_Re());
            Protocol.Register(61000, new LANRAREL.Realm.FightPowerNotify());
            Protocol.Register(61001, new LANRAREL.Realm.FightPowerNotify_Re());
            Protocol.Register(62000, new LANRAREL.Realm.AccessControlAward());
            Protocol.Register(62001, new LANRAREL.Realm.AccessControlAward_Re());
            // BillingRoleInfoSync takes 25202 alone. PetLottery is an even-base pair at 25232 and
            // 25233. The patch pairs use 25401 to 25404 with odd bases.
            Protocol.Register(25202, new LANRAREL.Realm.BillingRoleInfoSync());
            Protocol.Register(25232, new LANRAREL.Realm.PetLottery());
            Protocol.Register(25233, new LANRAREL.Realm.PetLottery_Re());
            Protocol.Register(25401, new LANRAREL.Realm.PutOnPatch());
            Protocol.Register(25402, new LANRAREL.Realm.PutOnPatch_Re());
            Protocol.Register(25403, new LANRAREL.Realm.PutOffPatch());
            Protocol.Register(25404, new LANRAREL.Realm.PutOffPatch_Re());
            // FriendSimpleInfoChangeNotify takes 25659 alone. The wedding entries are two odd-base
            // pairs at 27023 and 27024 and at 27029 and 27030.
            Protocol.Register(25659, new LANRAREL.Realm.FriendSimpleInfoChangeNotify());
            Protocol.Register(27023, new LANRAREL.Realm.WeddingHolderExpandCapacity());
            Protocol.Register(27024, new LANRAREL.Realm.WeddingHolderExpandCapacity_Re());
            Protocol.Register(27029, new LANRAREL.Realm.WeddingSummon());
            Protocol.Register(27030, new LANRAREL.Realm.WeddingSummon_Re());
            // The dungeon pairs 10600 to 10607 are the last calls in the method, even though their
            // numbers are among the lowest in the table. They use even bases: DungeonEnter is
            // 10600 and DungeonEnter_Re is 10601, through DungeonChapterGetAward at 10606 and
            // 10607. A throw in any earlier call means these are never registered.
            Protocol.Register(10600, new LANRAREL.Realm.DungeonEnter());
            Protocol.Register(10601, new LANRAREL.Realm.DungeonEnter_Re());
            Protocol.Register(10602, new LANRAREL.Realm.DungeonOver());
            Protocol.Register(10603, new LANRAREL.Realm.DungeonOver_Re());
            Protocol.Register(10604, new LANRAREL.Realm.DungeonWipe());
            Protocol.Register(10605, new LANRAREL.Realm.DungeonWipe_Re());
            Protocol.Register(10606, new LANRAREL.Realm.DungeonChapterGetAward());
            Protocol.Register(10607, new LANRAREL.Realm.DungeonChapterGetAward_Re());
        }
    }
}
