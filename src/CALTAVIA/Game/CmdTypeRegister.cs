/*
 * Builds the lookup that links each CmdID value to the command class the UI layer uses for it, by
 * calling RegisterCmdType once per pair on the architecture manager held by the UIMan instance.
 * RegisterAll fetches that manager once and then makes a long, fixed series of calls grouped by
 * game feature: shared dialogs, login and role creation, battle, heroes, dungeons, shop and
 * charge, tutorial, faction, team rooms, lotteries and more. Many screens register two commands, a
 * main one and a CommonCurrency one, usually as nested classes of the same GUI type. Some IDs
 * share one class, so for those the ID is the only thing that tells the entries apart.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Has no fields and keeps no state of its own. The only thing changed is the registry inside
    /// the architecture manager, so calling RegisterAll again repeats exactly the same calls
    /// against whichever manager is current at that moment.
    /// </summary>
    public static class CmdTypeRegister
    {
        /// <summary>
        /// Must run only after Bean&lt;UIMan&gt;.Instance and its architectureMan are available,
        /// because the first statement reads through the instance and every later line calls
        /// through the manager. Each typeof is resolved at compile time, so a misspelled, renamed
        /// or deleted command class breaks the build here instead of surfacing when the ID is first
        /// used. typeof only yields a Type object, so no command instance is constructed in this
        /// method.
        /// </summary>
        public static void RegisterAll()
        {
            // Read once into a local, so every registration below goes to the same manager object
            // even if the instance behind Bean<UIMan> were replaced while this method runs.
            UIArchitectureMan architecture = Bean<UIMan>.Instance.architectureMan;

            // Shared popups and dialogs. Each one follows the most common shape in this method:
            // the class registered is a nested type named Cmd inside the GUI class with the
            // matching name, so CmdID.CmdFloatingMessage resolves to GUIFloatingMessage.Cmd.
            architecture.RegisterCmdType(CmdID.CmdFloatingMessage, typeof(GUIFloatingMessage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogMessage, typeof(GUIDialogMessage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogCallboard, typeof(GUIDialogCallboard.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogPackageWarning, typeof(GUIDialogPackageWarning.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogYesNoMessage, typeof(GUIDialogYesNoMessage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogCheckbox, typeof(GUIDialogCheckbox.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogBonusList, typeof(GUIDialogBonusList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdChangeCardEquipList, typeof(GUIChangeCardEquipList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdLevelUpNew, typeof(GUILevelUpNew.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGetItemPanel, typeof(GUIGetItemPanel.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCurrencyInfo, typeof(GUICurrencyInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdBatchGetItem, typeof(GUIBatchGetItem.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogAward, typeof(GUIDialogAward.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogAwardEx, typeof(GUIDialogAwardEx.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGetHero, typeof(GUIGetHero.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogModuleOpen, typeof(GUIDialogModuleOpen.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogMessageBarFlash, typeof(GUIDialogMessageBarFlash.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogMessageBarHalt, typeof(GUIDialogMessageBarHalt.Cmd));
            
            // GUIPresembledDialog exposes several differently named nested command types rather
            // than one Cmd, so each dialog variant here gets its own ID and its own class. The
            // friend recommendation entry in the middle of this group is the exception; it points
            // at GUIShowRecommendedFriendInfo, not GUIPresembledDialog.
            architecture.RegisterCmdType(CmdID.CmdDialogConsumeItem, typeof(GUIPresembledDialog.CmdConsumeItem));
            architecture.RegisterCmdType(CmdID.CmdDialogExhaustItem, typeof(GUIPresembledDialog.CmdExhaustItem));
            architecture.RegisterCmdType(CmdID.CmdDialogBattleConfirm, typeof(GUIPresembledDialog.CmdBattleConfirm));
            architecture.RegisterCmdType(CmdID.CmdDialogConsumeSpecified, typeof(GUIPresembledDialog.CmdConsumeSpecified));
            architecture.RegisterCmdType(CmdID.CmdDialogFriendRecommendation, typeof(GUIShowRecommendedFriendInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDialogWaitOrCancel, typeof(GUIPresembledDialog.CmdWaitOrCancel));
            architecture.RegisterCmdType(CmdID.CmdDialogMessageWithCaption, typeof(GUIPresembledDialog.CmdMessageWithCaption));
            architecture.RegisterCmdType(CmdID.CmdTitlePassiveProperty, typeof(GUITitlePassiveProperty.Cmd));

            // CmdTip is a top-level type, not a class nested in a GUI type, so it is referenced by
            // its bare name.
            architecture.RegisterCmdType(CmdID.CmdTip, typeof(CmdTip));

            // Both waiting IDs register the same GUIWaiting.Cmd type, so the class alone cannot
            // tell these two entries apart; only the ID differs between them.
            architecture.RegisterCmdType(CmdID.CmdWaiting, typeof(GUIWaiting.Cmd));
            architecture.RegisterCmdType(CmdID.CmdNoBlockWaiting, typeof(GUIWaiting.Cmd));

            // Entry and server-list screens. Because this method only records types, registering
            // these early in the sequence does not open or build anything.
            architecture.RegisterCmdType(CmdID.CmdEnter, typeof(GUIEnter.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEnterServerList, typeof(GUIServerList.Cmd));

            architecture.RegisterCmdType(CmdID.CmdCommonShopBuyTimes, typeof(GUIShopBuyTimes.Cmd));

            // Main town screens; the main town's chat-simple command is registered further down
            // with the other chat entries, not in this group.
            architecture.RegisterCmdType(CmdID.CmdMainTownContents, typeof(GUIMainTown.Cmd));
            architecture.RegisterCmdType(CmdID.CmdMainTownMenu, typeof(GUIMainTownMenu.Cmd));

            architecture.RegisterCmdType(CmdID.CmdMainTownModuleInfo, typeof(GUIMainTownModuleInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdMainTownTaskDynamicInfo, typeof(GUIMainTownTaskDynamicInfo.Cmd));
            
            architecture.RegisterCmdType(CmdID.CmdNPCDialog, typeof(GUINPCDialog.Cmd));

            // Role creation is split into four separately registered screens (vocation, name,
            // appearance, navigator), plus one for the model, each with its own ID.
            architecture.RegisterCmdType(CmdID.CmdCreateRoleVocation, typeof(GUICreateRoleVocation.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCreateRoleName, typeof(GUICreateRoleName.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCreateRoleAppearance, typeof(GUICreateRoleAppearance.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCreateRoleNavigator, typeof(GUICreateRoleNavigator.Cmd));

            architecture.RegisterCmdType(CmdID.CmdCreateRoleModel, typeof(GUICreateRoleModel.Cmd));

            // Battle screens, one ID and one nested Cmd per panel; the battle's chat-simple
            // command is registered later alongside the other chat entries.
            architecture.RegisterCmdType(CmdID.CmdFightDynamicInfo, typeof(GUIFightDynamicInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightMain, typeof(GUIFightMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightTutorialTip, typeof(GUIFightTutorialTip.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightArena, typeof(GUIFightArena.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightStart, typeof(GUIFightStart.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightShowAwardItem, typeof(GUIFightShowAwardItem.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightWin, typeof(GUIFightWin.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightFail, typeof(GUIFightFail.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightStatistics, typeof(GUIFightStatistics.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightPlayMode, typeof(GUIFightPlayMode.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFightDestinyAnim, typeof(GUIFightDestinyAnim.Cmd));
            architecture.RegisterCmdType(CmdID.CmdSkillUIEffect, typeof(GUISkillUIEffect.Cmd));
            // In this entry the ID name and the class name differ (CmdFightPeakPVPMain against
            // GUIFightPeakArena), so a text search on one name will not find the other.
            architecture.RegisterCmdType(CmdID.CmdFightPeakPVPMain, typeof(GUIFightPeakArena.Cmd));

            architecture.RegisterCmdType(CmdID.CmdScreenShot, typeof(GUIScreenShot.Cmd));

            // GUIStarUpPanel supplies three distinct nested command types, one each for hero
            // evolve, hero star-up and pet star-up, so three IDs lead to one panel class through
            // different command classes.
            architecture.RegisterCmdType(CmdID.CmdHeroEvolveScene, typeof(GUIStarUpPanel.CmdHeroEvolve));
            architecture.RegisterCmdType(CmdID.CmdHeroStarUpScene, typeof(GUIStarUpPanel.CmdHeroRisingStar));
            architecture.RegisterCmdType(CmdID.CmdPetStarUpScene, typeof(GUIStarUpPanel.CmdPetRisingStar));

            architecture.RegisterCmdType(CmdID.CmdHeroSelectList, typeof(GUIHeroSelectList.Cmd));

            // Here a Cmd and a CmdCommonCurrency from the same GUI class appear side by side, a
            // pairing repeated throughout: one ID for the screen's main command and one for its
            // CommonCurrency command. A new screen built the same way needs both IDs in CmdID and
            // both lines here.
            architecture.RegisterCmdType(CmdID.CmdHeroList, typeof(GUIHeroList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroListCommonCurrency, typeof(GUIHeroList.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdHeroInfoDialog, typeof(GUIHeroInfoDialog.Cmd));

            architecture.RegisterCmdType(CmdID.CmdHeroInfo, typeof(GUIHeroInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroInfoContentsMenu, typeof(GUIHeroInfo.CmdContentsMenu));
            architecture.RegisterCmdType(CmdID.CmdHeroInfoCommonCurrency, typeof(GUIHeroInfo.CmdCommonCurrency));

            // Hero fashion follows the same main-plus-CommonCurrency pairing as the hero list and
            // hero info screens above.
            architecture.RegisterCmdType(CmdID.CmdHeroFashion, typeof(GUIHeroFashion.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroFashionCommonCurrency, typeof(GUIHeroFashion.CmdCommonCurrency));


            // The troop screen registers its pair first; resonance, war-troop switching and troop
            // recommendation each use their own GUI class and a plain Cmd.
            architecture.RegisterCmdType(CmdID.CmdHeroTroop, typeof(GUIHeroTroop.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroTroopCommonCurrency, typeof(GUIHeroTroop.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdHeroAssistResonance, typeof(GUIHeroAssistResonance.Cmd));

            architecture.RegisterCmdType(CmdID.CmdHeroSwitchWarTroop, typeof(GUIHeroSwitchWarTroop.Cmd));

            architecture.RegisterCmdType(CmdID.CmdHeroTroopRecommend, typeof(GUIHeroTroopRecommend.Cmd));

            architecture.RegisterCmdType(CmdID.CmdHeroLotteryMain, typeof(GUIHeroLotteryMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroLotteryMainCommonCurrency, typeof(GUIHeroLotteryMain.CmdCommonCurrency));
            // CmdHeroLottery and its currency ID map to GUIHeroLottery3D, not to a class named
            // after the ID, while the main lottery screen and result list use classes that match
            // their IDs.
            architecture.RegisterCmdType(CmdID.CmdHeroLottery, typeof(GUIHeroLottery3D.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroLotteryCommonCurrency, typeof(GUIHeroLottery3D.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdHeroLotteryResultList, typeof(GUIHeroLotteryResultList.Cmd));
            
            // The ID name (CmdHeroQualityUp) and the registered class (GUIMainHeroIdChanged.Cmd)
            // do not share a name, so changes to one must be traced through this line to find the
            // other.
            architecture.RegisterCmdType(CmdID.CmdHeroQualityUp, typeof(GUIMainHeroIdChanged.Cmd));
            
            // Dungeon screens; only GUIDungeonList carries the CommonCurrency command for this
            // feature, not GUIDungeon.
            architecture.RegisterCmdType(CmdID.CmdDungeon, typeof(GUIDungeon.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDungeonChapterAward, typeof(GUIDungeonChapterAwardList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDungeonList, typeof(GUIDungeonList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDungeonCommonCurrency, typeof(GUIDungeonList.CmdCommonCurrency));

            // VIP and charge screens. The CommonCurrency command for GUIVIPMain is registered a
            // few entries below, after the charge screens, not next to this line.
            architecture.RegisterCmdType(CmdID.CmdVIPMain, typeof(GUIVIPMain.Cmd));

            // GUIChargeGiftBagDetail has two nested command types, CmdVIP and CmdMain, each with
            // its own ID; the bonus-show entry uses a nested type spelled CmdVip, which must be
            // matched exactly.
            architecture.RegisterCmdType(CmdID.CmdChargeGiftBagDetailVIP, typeof(GUIChargeGiftBagDetail.CmdVIP));
            architecture.RegisterCmdType(CmdID.CmdChargeGiftBagDetailMain, typeof(GUIChargeGiftBagDetail.CmdMain));
            architecture.RegisterCmdType(CmdID.CmdChargeShowBonusVip, typeof(GUIChargeBonusShow.CmdVip));

            architecture.RegisterCmdType(CmdID.CmdChargeFirst, typeof(GUIChargeFirst.Cmd));

            architecture.RegisterCmdType(CmdID.CmdChargeMonthCard, typeof(GUIChargeMonthCard.Cmd));
            
            architecture.RegisterCmdType(CmdID.CmdChargeShopPromotionDetail, typeof(GUIChargeShopPromotionDetail.Cmd));

            architecture.RegisterCmdType(CmdID.CmdVIPMainCommonCurrency, typeof(GUIVIPMain.CmdCommonCurrency));

            // Path-finding info, gift choice and item or treasure info popups, each a plain nested
            // Cmd of its own GUI class.
            architecture.RegisterCmdType(CmdID.CmdPathFindInfo, typeof(GUIDialogPathFindInfo.Cmd));
            
			architecture.RegisterCmdType(CmdID.CmdGiftChoose, typeof(GUIGiftChoose.Cmd));
			
			architecture.RegisterCmdType(CmdID.CmdItemInfo, typeof(GUIItemInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureInfo, typeof(GUITreasureInfo.Cmd));
			
            // The package screen registers its navigator command and its CommonCurrency command as
            // a pair from GUIMainPackage.
            architecture.RegisterCmdType(CmdID.CmdMainPackageNavigator, typeof(GUIMainPackage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdMainPackageCommonCurrency, typeof(GUIMainPackage.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdShopBuyItem, typeof(GUIShopBuyItem.Cmd));

            // The shop entrance top bar uses GUICommonCurrency.Cmd directly, a standalone currency
            // command, instead of a CommonCurrency type nested in the shop class as GUIShopNew
            // does on the line before.
            architecture.RegisterCmdType(CmdID.CmdShopNewContents, typeof(GUIShopNew.Cmd));
            architecture.RegisterCmdType(CmdID.CmdShopEntranceContents, typeof(GUIShopEntrance.Cmd));
            architecture.RegisterCmdType(CmdID.CmdShopNewCommonCurrency, typeof(GUIShopNew.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdShopEntranceTopBar, typeof(GUICommonCurrency.Cmd));

            // ID and class names differ here as well: CmdVignetting resolves to GUIDarkConner.Cmd.
            architecture.RegisterCmdType(CmdID.CmdVignetting, typeof(GUIDarkConner.Cmd));

            // Tutorial overlays and the popup dialogue; each is registered independently, so
            // adding or removing one does not affect the others.
            architecture.RegisterCmdType(CmdID.CmdTutorialTip, typeof(GUITutorialTip.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTutorialConversation, typeof(GUITutorialConversation.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTutorialMaskSpecial, typeof(GUITutorialMaskSpecial.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTutorialLock, typeof(GUITutorialLock.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTutorialShowDisplay, typeof(GUITutorialShowDisplay.Cmd));
            architecture.RegisterCmdType(CmdID.CmdPopUpDialogue, typeof(GUIPopupDialogue.Cmd));

            architecture.RegisterCmdType(CmdID.CmdTask, typeof(GUITask.Cmd));

            // The achievement screen pairs a main and a CommonCurrency command; the separate
            // achievement-got popup has its own class.
            architecture.RegisterCmdType(CmdID.CmdAchievementMain, typeof(GUIAchievement.Cmd));
            architecture.RegisterCmdType(CmdID.CmdAchievementCurrency, typeof(GUIAchievement.CmdCommonCurrency));
            
            architecture.RegisterCmdType(CmdID.CmdAchievementGot, typeof(GUIAchievementGot.Cmd));

            // The two cellphone binding entries point at different classes; the validation one
            // uses a nested type named CmdCellphoneFortune rather than Cmd.
            architecture.RegisterCmdType(CmdID.CmdFortuneCellphoneBind, typeof(GUIFortuneCellPhoneBind.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCellphoneBindValidate, typeof(GUICellphoneBindValidate.CmdCellphoneFortune));

            // Eidolon screens: both the main and the couple screen register a
            // main-plus-CommonCurrency pair, and unlocking has its own class.
            architecture.RegisterCmdType(CmdID.CmdEidolonMain, typeof(GUIEidolon.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEidolonCommonCurrency, typeof(GUIEidolon.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdEidolonUnlock, typeof(GUIEidolonUnlock.Cmd));

            architecture.RegisterCmdType(CmdID.CmdEidolonCoupleMain, typeof(GUIEidolonCouple.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEidolonCoupleCommonCurrency, typeof(GUIEidolonCouple.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdJoyStick, typeof(GUIJoyStick.Cmd));

            // Main town and wedding scene register the same GUIMainTownDynamicInfo.Cmd type under
            // two IDs, so only the ID distinguishes these entries.
            architecture.RegisterCmdType(CmdID.CmdMainTownDynamicInfo, typeof(GUIMainTownDynamicInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdWeddingSceneDynamicInfo, typeof(GUIMainTownDynamicInfo.Cmd));

            // Movie, intro page and generic animation commands, each a plain nested Cmd.
            architecture.RegisterCmdType(CmdID.CmdMoviePlayer, typeof(GUIMoviePlayer.Cmd));
            architecture.RegisterCmdType(CmdID.CmdIntroPage, typeof(GUIMovieIntro.Cmd));
            architecture.RegisterCmdType(CmdID.CmdAnim, typeof(GUIAnim.Cmd));
            
            // Stage entrance effects, the battle MVP panel and scene skill text; note CmdBattleMvp
            // resolves to GUIMvp.Cmd.
            architecture.RegisterCmdType(CmdID.CmdBossOnStage, typeof(GUIBossOnStage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroOnStage, typeof(GUIHeroOnStage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdSceneOnStage, typeof(GUISceneOnStage.Cmd));
            architecture.RegisterCmdType(CmdID.CmdBattleMvp, typeof(GUIMvp.Cmd));
            architecture.RegisterCmdType(CmdID.CmdSceneSkillText, typeof(GUISceneSkillText.Cmd));

            // Asset extraction or update and asset download screens, each registered with its own
            // ID.
            architecture.RegisterCmdType(CmdID.CmdExtractAndUpdate, typeof(GUIExtractAndUpdate.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDownloadAssets, typeof(GUIDownloadAssets.Cmd));

            architecture.RegisterCmdType(CmdID.CmdDialogCommander, typeof(GUIDialogCommander.Cmd));

            architecture.RegisterCmdType(CmdID.CmdDialogSpecial, typeof(GUIDialogSpecial.Cmd));

            // The ranking list follows the main-plus-CommonCurrency pairing.
            architecture.RegisterCmdType(CmdID.CmdTopRankingListMain, typeof(GUITopRankingList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTopRankingListCommonCurrency, typeof(GUITopRankingList.CmdCommonCurrency));

            // GUIFurnace holds four nested command types: resolve and reborn, each with its own
            // currency command, so four IDs map into one GUI class.
            architecture.RegisterCmdType(CmdID.CmdFurnaceResolve, typeof(GUIFurnace.CmdFurnaceResolve));
            architecture.RegisterCmdType(CmdID.CmdFurnaceReborn, typeof(GUIFurnace.CmdFurnaceReborn));
            architecture.RegisterCmdType(CmdID.CmdFurnaceResolveCurrency, typeof(GUIFurnace.CmdFurnaceResolveCurrency));
            architecture.RegisterCmdType(CmdID.CmdFurnaceRebornCurrency, typeof(GUIFurnace.CmdFurnaceRebornCurrency));

            architecture.RegisterCmdType(CmdID.CmdFurnaceSetting, typeof(GUIFurnaceSetting.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFurnaceExplain, typeof(GUIFurnaceExplain.Cmd));

            architecture.RegisterCmdType(CmdID.CmdResonance, typeof(GUIResonance.Cmd));

            // Treasure screens; only GUITreasureDevelop carries a CommonCurrency command in this
            // group.
            architecture.RegisterCmdType(CmdID.CmdTreasureList, typeof(GUITreasureList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureFoodList, typeof(GUITreasureFoodList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureDevelopSuccess, typeof(GUITreasureDevelopSuccess.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureDevelop, typeof(GUITreasureDevelop.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureDevelopCommonCurrency, typeof(GUITreasureDevelop.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdTreasureCastingComplete, typeof(GUITreasureCastingComplete.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureBatchCasting, typeof(GUITreasureBatchCasting.Cmd));

            // Equipment screens. GUIExtraAttrInfo supplies two nested types, EquipmentCmd and
            // TreasureCmd, whose names put the prefix first, unlike the CmdXxx naming used
            // elsewhere.
            architecture.RegisterCmdType(CmdID.CmdEquipmentList, typeof(GUIEquipmentList.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentInfo, typeof(GUIEquipmentInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentFragmentInfo, typeof(GUIEquipmentFragmentInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentDevelop, typeof(GUIEquipmentDevelop.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentDevelopCommonCurrency, typeof(GUIEquipmentDevelop.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdEquipmentResonance, typeof(GUIEquipmentResonance.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentDevelopSuccess, typeof(GUIEquipmentDevelopSuccess.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEquipmentDevelopExtraAttrInfo, typeof(GUIExtraAttrInfo.EquipmentCmd));
            architecture.RegisterCmdType(CmdID.CmdTreasureExtraAttrInfo, typeof(GUIExtraAttrInfo.TreasureCmd));

            // For the trial bounty mission and tower, only the CommonCurrency command of their
            // main GUI class is registered in this method.
            architecture.RegisterCmdType(CmdID.CmdTrialBountyMissionCommonCurrency, typeof(GUITrialBountyMissionMain.CmdCommonCurrency));

            // GUIArenaMain provides three command types under three IDs: the normal arena
            // currency, the tournament entry main screen, and the top tournament currency.
            architecture.RegisterCmdType(CmdID.CmdArenaCommonCurrency, typeof(GUIArenaMain.CmdNormalArenaCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdTournamentEntryMain, typeof(GUIArenaMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTopTournamentEntryCommonCurrency, typeof(GUIArenaMain.CmdTopTournamentCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdTowerCurrency, typeof(GUITowerMain.CmdCommonCurrency));

            // GUICleanoutResultBase.Cmd is also registered for the endless challenge cleanout ID
            // further down, so two IDs share this class.
            architecture.RegisterCmdType(CmdID.CmdCleanoutResult, typeof(GUICleanoutResultBase.Cmd));
            architecture.RegisterCmdType(CmdID.CmdUrgentSystemMessage, typeof(GUIUrgentMsg.Cmd));

            architecture.RegisterCmdType(CmdID.CmdItemRecommend, typeof(GUIItemRecommend.Cmd));

            // Only the friend CommonCurrency command is registered here; the friend main screen is
            // registered later under CmdFriendMain with the nested type CmdFriendMainDefault.
            architecture.RegisterCmdType(CmdID.CmdFriendCurrency, typeof(GUIFriendMain.CmdCommonCurrency));

            // Daily play and daily dungeon each register a main command and a CommonCurrency
            // command from their own GUI class.
            architecture.RegisterCmdType(CmdID.CmdDailyPlayCurrency, typeof(GUIDailyPlayMain.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdDailyDungeonCurrency, typeof(GUIDailyDungeonMain.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdDailyPlayMain, typeof(GUIDailyPlayMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdDailyDungeon, typeof(GUIDailyDungeonMain.Cmd));

            // The team dungeon create and change screens each register a frame command and a
            // currency command on GUITeamDungeonMain. Each frame line uses its own ID.
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonCreateCurrency, typeof(GUITeamDungeonMain.CmdCreateCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonCreateMain, typeof(GUITeamDungeonMain.CmdCreate));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonChangeCurrency, typeof(GUITeamDungeonMain.CmdChangeCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonChangeMain, typeof(GUITeamDungeonMain.CmdChange));

            // A team dungeon room registers three commands from GUITeamDungeonRoomInfo: currency,
            // info and the room frame; the three-team room below uses the same three nested names
            // on its own class.
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonRoomCurrency, typeof(GUITeamDungeonRoomInfo.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonRoomInfo, typeof(GUITeamDungeonRoomInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonRoomMain, typeof(GUITeamDungeonRoomInfo.CmdRoomFrame));

            architecture.RegisterCmdType(CmdID.CmdThreeTeamDungeonRoomMain, typeof(GUIThreeTeamDungeonRoomInfo.CmdRoomFrame));
            architecture.RegisterCmdType(CmdID.CmdThreeTeamDungeonRoomCurrency, typeof(GUIThreeTeamDungeonRoomInfo.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdThreeTeamDungeonRoomInfo, typeof(GUIThreeTeamDungeonRoomInfo.Cmd));

            // Awakening: the hero awaken screen pairs a main and a CommonCurrency command, and
            // joint and page info are separate classes.
            architecture.RegisterCmdType(CmdID.CmdHeroAwakenCurrency, typeof(GUIHeroAwaken.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdHeroAwaken, typeof(GUIHeroAwaken.Cmd));
            architecture.RegisterCmdType(CmdID.CmdAwakenJointInfo, typeof(GUIAwakenJointInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdAwakenPageInfo, typeof(GUIAwakenPageInfo.Cmd));

            architecture.RegisterCmdType(CmdID.CmdGrowAdvice, typeof(GUIGrowAdvice.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGrowAdviceCommonCurrency, typeof(GUIGrowAdvice.CmdCommonCurrency));

            // Captain screens; the captain and captain info screens each register a
            // main-plus-CommonCurrency pair, and the upgrade and attribute popups use plain Cmd
            // types.
            architecture.RegisterCmdType(CmdID.CmdCaptainMain, typeof(GUICaptain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCaptainCommonCurrency, typeof(GUICaptain.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdCaptainInfoMain, typeof(GUICaptainInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCaptainInfoCommonCurrency, typeof(GUICaptainInfo.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdCaptainUpgradeConfirm, typeof(GUICaptainUpgradeConfirm.Cmd));
            architecture.RegisterCmdType(CmdID.CmdPrestigeProperty, typeof(GUIPrestigeProperty.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCaptainElementResonance, typeof(GUICaptainElementResonance.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCaptainAttributeAdd, typeof(GUICaptainAttributeAdd.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCaptainUpgradeSuccess, typeof(GUICaptainUpgradeSuccess.Cmd));

            // GUIFarmMain serves both the player's own farm and a friend's farm through different
            // nested types (CmdMyArea and CmdMyCommonCurrency here, CmdFriendArea and
            // CmdFriendCommonCurrency below), so one class backs four IDs.
            architecture.RegisterCmdType(CmdID.CmdFarmMain, typeof(GUIFarmMain.CmdMyArea));
            architecture.RegisterCmdType(CmdID.CmdFarmMainCurrency, typeof(GUIFarmMain.CmdMyCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFarmAttackPrepare, typeof(GUIFarmAttackPrepare.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFarmHeroSelectCommonCurrency, typeof(GUIFarmHeroSelectList.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFarmStart, typeof(GUIFarmStart.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFarmStartCommonCurrency, typeof(GUIFarmStart.CmdCommonCurrency));
            
            architecture.RegisterCmdType(CmdID.CmdFriendFarm, typeof(GUIFarmMain.CmdFriendArea));
            architecture.RegisterCmdType(CmdID.CmdFriendFarmCommonCurrency, typeof(GUIFarmMain.CmdFriendCommonCurrency));
            // GUIFarmFriendListPane registers two nested types, Cmd and CmdFriend, under two IDs;
            // the captain dynamic info entry after them belongs to the captain feature.
            architecture.RegisterCmdType(CmdID.CmdFarmFriendList, typeof(GUIFarmFriendListPane.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFarmFriendFriendList, typeof(GUIFarmFriendListPane.CmdFriend));
            architecture.RegisterCmdType(CmdID.CmdCaptainDynamicInfo, typeof(GUICaptainDynamicInfo.Cmd));

            // Treasure plunder registers its currency command from GUITreasurePlunderMain and its
            // opponent list from a separate class.
            architecture.RegisterCmdType(CmdID.CmdTreasurePlunderCommonCurrency, typeof(GUITreasurePlunderMain.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdTreasurePlunderOpponentList, typeof(GUITreasurePlunderOpponentList.Cmd));

            architecture.RegisterCmdType(CmdID.CmdFriendMain, typeof(GUIFriendMain.CmdFriendMainDefault));
            
            // Faction founding, badge selection and joining are separate screens, each a plain
            // nested Cmd.
            architecture.RegisterCmdType(CmdID.CmdFactionFoundNew, typeof(GUIFactionFoundNew.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionSelectBadge, typeof(GUIFactionSelectBadge.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionJoin, typeof(GUIFactionJoin.Cmd));

            architecture.RegisterCmdType(CmdID.CmdFactionMain, typeof(GUIFactionMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionCommonCurrency, typeof(GUIFactionMain.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdFactionFacilityNavi, typeof(GUIFactionFacilities.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionFacilitiesCommonCurrency, typeof(GUIFactionFacilities.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdFactionAdministration, typeof(GUIFactionAdministration.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionInvitation, typeof(GUIFactionInvitation.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRecruitingRestrictions, typeof(GUIFactionRecruitingRestrictions.Cmd));

            architecture.RegisterCmdType(CmdID.CmdFactionFacilityMainHall, typeof(GUIFactionFacilityMainHall.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionFacilityUpgrade, typeof(GUIFactionFacilityUpgrade.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionDonation, typeof(GUIFactionDonation.Cmd));
            // These four faction dialogs come from GUIPresembledDialog, the same class that holds
            // the general dialog commands near the top of this method, not from a faction GUI
            // class.
            architecture.RegisterCmdType(CmdID.CmdFactionDialogModifyBulletin, typeof(GUIPresembledDialog.CmdFactionModifyBulletin));
            architecture.RegisterCmdType(CmdID.CmdFactionDialogModifyName, typeof(GUIPresembledDialog.CmdFactionModifyName));
            architecture.RegisterCmdType(CmdID.CmdFactionDialogSendNotice, typeof(GUIPresembledDialog.CmdFactionNotice));
            architecture.RegisterCmdType(CmdID.CmdFactionDialogEditRemarks, typeof(GUIPresembledDialog.CmdFactionEditRemarks));

            // Faction war war-reports and enroll screens; enroll pairs a main and a CommonCurrency
            // command.
            architecture.RegisterCmdType(CmdID.CmdFactionWarReportsMainTown, typeof(GUIFactionWarReports.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionWarEnrollMain, typeof(GUIFactionWarEnroll.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionWarEnrollCommonCurrency, typeof(GUIFactionWarEnroll.CmdCommonCurrency));

            // The faction war area group registers the area screen plus personal records,
            // situation, achievement, currency, ranking list and chat-simple commands; the map
            // group below mirrors this set using the map-specific nested types.
            architecture.RegisterCmdType(CmdID.CmdFactionWarArea, typeof(GUIFactionWarArea.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionWarPersonalRecordsArea, typeof(GUIFactionWarPersonalRecord.CmdFationWarArea));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAreaSituation, typeof(GUIFactionWarSituation.CmdAreaFactionSituation));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAchievementArea, typeof(GUIFactionWarAchievement.CmdFactionWarArea));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAreaCommonCurrency, typeof(GUIFactionWarArea.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAreaRankingList, typeof(GUIFactionWarArea.CmdRankingList));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAreaChatSimple, typeof(GUIFactionWarArea.CmdPublicChatSimple));

            // Map counterparts of the area group: GUIFactionWarSituation,
            // GUIFactionWarPersonalRecord and GUIFactionWarAchievement each supply one nested type
            // for the area and another for the map.
            architecture.RegisterCmdType(CmdID.CmdFactionWarMap, typeof(GUIFactionWarMap.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionWarMapSituation, typeof(GUIFactionWarSituation.CmdMapFactionSituation));
            architecture.RegisterCmdType(CmdID.CmdFactionWarPersonalRecordsMap, typeof(GUIFactionWarPersonalRecord.CmdFationWarMap));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAchievementMap, typeof(GUIFactionWarAchievement.CmdFactionWarMap));
            architecture.RegisterCmdType(CmdID.CmdFactionWarAreaCommonCurrency, typeof(GUIFactionWarArea.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionWarMapCommonCurrency, typeof(GUIFactionWarMap.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionWarMapRankingList, typeof(GUIFactionWarMap.CmdRankingList));
            architecture.RegisterCmdType(CmdID.CmdFactionWarMapChatSimple, typeof(GUIFactionWarMap.CmdPublicChatSimple));

            // One-time reward and hero shift screens each register a main-plus-CommonCurrency
            // pair.
            architecture.RegisterCmdType(CmdID.CmdOneTimeRewardMain, typeof(GUIOneTimeReward.CmdOneTimeReward));
            architecture.RegisterCmdType(CmdID.CmdOneTimeRewardCommonCurrency, typeof(GUIOneTimeReward.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdHeroShiftMain, typeof(GUIHeroShiftMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroShiftMainCurrency, typeof(GUIHeroShiftMain.CmdCommonCurrency));

            // The match-versus screen registers its currency command first and then its main
            // command; the hero shift introduction has its own class.
            architecture.RegisterCmdType(CmdID.CmdArenaMatchVsCommonCurrency, typeof(GUIMatchVs.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdArenaMatchVs, typeof(GUIMatchVs.Cmd));
            architecture.RegisterCmdType(CmdID.CmdHeroShiftIntroduction, typeof(GUIHeroShiftIntroduction.Cmd));

            // Faction research and restaurant facilities each register a main-plus-CommonCurrency
            // pair.
            architecture.RegisterCmdType(CmdID.CmdFactionFacilityResearchMain, typeof(GUIFactionFacilityResearch.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionFacilityResearchCurrency, typeof(GUIFactionFacilityResearch.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionFacilityRestaurant, typeof(GUIFactionFacilityRestaurant.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRestaurantCurrency, typeof(GUIFactionFacilityRestaurant.CmdCommonCurrency));

            // The crystal transport room registers its currency command and its room frame command
            // from GUICrystalTransportRoom.
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportRoomCurrency, typeof(GUICrystalTransportRoom.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportRoomFrame, typeof(GUICrystalTransportRoom.CmdRoomFrame));

            architecture.RegisterCmdType(CmdID.CmdChatPublicMain, typeof(GUIChatPublicMain.Cmd));

            // Each chat-simple command is a nested CmdPublicChatSimple of the class for the scene
            // it appears in, so main town, battle and wedding scene each get a distinct type under
            // a distinct ID.
            architecture.RegisterCmdType(CmdID.CmdMainTownPublicChatSimple, typeof(GUIMainTown.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdBattlePublicChatSimple, typeof(GUIFightMain.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdWeddingSceneChatSimple, typeof(GUIWeddingSceneChat.CmdPublicChatSimple));

            // Room convene, invite and invite-reply popups, each a plain nested Cmd.
            architecture.RegisterCmdType(CmdID.CmdRoomConvene, typeof(GUIRoomConvene.Cmd));
            architecture.RegisterCmdType(CmdID.CmdRoomInvite, typeof(GUIRoomInvite.Cmd));
            architecture.RegisterCmdType(CmdID.CmdRoomInviteReply, typeof(GUIRoomInviteReply.Cmd));

            // The crystal transport main ID is registered with the shared CmdEmpty type, the same
            // type later used for CmdTournamentGroup, while its currency and chat commands are
            // nested types of GUICrystalTransportMain.
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportMain, typeof(CmdEmpty));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportCommonCurrency, typeof(GUICrystalTransportMain.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdLoginAnnouncement, typeof(GUILoginAnnouncement.Cmd));

            // Hero trial screens; the nested type names are spelled CmdHeroTrail and
            // CmdHeroTrailBattle and must be referenced exactly that way.
            architecture.RegisterCmdType(CmdID.CmdHeroTrialCommonCurrency, typeof(GUIHeroTrialMain.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdHeroTrial, typeof(GUIHeroTrialMain.CmdHeroTrail));
            architecture.RegisterCmdType(CmdID.CmdHeroTrialBattleCommonCurrency, typeof(GUIHeroTrialSelectLevel.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdHeroTrialBattle, typeof(GUIHeroTrialSelectLevel.CmdHeroTrailBattle));
            // Card and role info screens; GUIRoleInfo uses a nested CmdTopBar for its second
            // command instead of a CommonCurrency type.
            architecture.RegisterCmdType(CmdID.CmdCardMain, typeof(GUICardMain.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCardCurrency, typeof(GUICardMain.CmdCommonCurrency));

            architecture.RegisterCmdType(CmdID.CmdRoleInfo, typeof(GUIRoleInfo.Cmd));
            architecture.RegisterCmdType(CmdID.CmdRoleInfoTopBar, typeof(GUIRoleInfo.CmdTopBar));
            
            // Chat-simple commands for room scenes. Several come from adapter classes
            // (CrystalTransportRoomAdapter, DuplicateRoomAdapter, ThreeTeamRoomAdapter) rather
            // than GUI classes; the team dungeon room ID uses DuplicateRoomAdapter's type.
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportChatSimple, typeof(GUICrystalTransportMain.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportRoomChatSimple, typeof(CrystalTransportRoomAdapter.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdTeamDungeonRoomChatSimple, typeof(DuplicateRoomAdapter.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdFactionRestaurantChatSimple, typeof(GUIFactionFacilityRestaurant.CmdPublicChatSimple));
            architecture.RegisterCmdType(CmdID.CmdThreeTeamDungeonRoomChatSimple, typeof(ThreeTeamRoomAdapter.CmdPublicChatSimple));

            // Faction gambling registers a main-plus-CommonCurrency pair.
            architecture.RegisterCmdType(CmdID.CmdFactionGamblingMain, typeof(GUIFactionGambling.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionGamblingCommonCurrency, typeof(GUIFactionGambling.CmdCommonCurrency));

            // GUICommonLottery3D hosts the lottery and currency commands for equipment, pet and
            // gem. Equipment and pet reuse the same GUIEquipmentLotteryResult result and
            // result-list types under separate IDs, while gem has its own result class with an
            // extra award command.
            architecture.RegisterCmdType(CmdID.CmdEquipmentLottery, typeof(GUICommonLottery3D.CmdEquipment));
            architecture.RegisterCmdType(CmdID.CmdEquipmentLotteryCommonCurrency, typeof(GUICommonLottery3D.CmdEquipmentCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdEquipmentLotteryResult, typeof(GUIEquipmentLotteryResult.CmdResult));
            architecture.RegisterCmdType(CmdID.CmdEquipmentLotteryResultList, typeof(GUIEquipmentLotteryResult.CmdResultList));
           
            architecture.RegisterCmdType(CmdID.CmdPetLottery, typeof(GUICommonLottery3D.CmdPet));
            architecture.RegisterCmdType(CmdID.CmdPetLotteryResult, typeof(GUIEquipmentLotteryResult.CmdResult));
            architecture.RegisterCmdType(CmdID.CmdPetLotteryResultList, typeof(GUIEquipmentLotteryResult.CmdResultList));
            architecture.RegisterCmdType(CmdID.CmdPetLotteryCommonCurrency, typeof(GUICommonLottery3D.CmdPetCommonCurrency));
           
            architecture.RegisterCmdType(CmdID.CmdGemLottery, typeof(GUICommonLottery3D.CmdGem));
            architecture.RegisterCmdType(CmdID.CmdGemLotteryCommonCurrency, typeof(GUICommonLottery3D.CmdGemCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdGemLotteryResult, typeof(GUIGemLotteryResult.CmdResult));
            architecture.RegisterCmdType(CmdID.CmdGemLotteryResultList, typeof(GUIGemLotteryResult.CmdResultList));
            architecture.RegisterCmdType(CmdID.CmdGemAwardResult, typeof(GUIGemLotteryResult.CmdAward));
           
            // The gambling jackpot tip panel is registered apart from the main gambling pair.
            architecture.RegisterCmdType(CmdID.CmdFactionGamblingJackpotTip, typeof(GUIFactionGamblingJackpotTipPanel.Cmd));

            architecture.RegisterCmdType(CmdID.CmdGemStrengthenSuccess, typeof(GUIGemStrengthenSuccess.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGemSuitActived, typeof(GUIGemSuitActived.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGemStrengthenSuccess, typeof(GUIGemStrengthenSuccess.Cmd));
            
            // The module-open common panel is registered with its own ID, separate from the
            // module-open dialog near the top of this method.
            architecture.RegisterCmdType(CmdID.CmdModuleOpenCommonPanel, typeof(GUIModuleOpenCommonPanel.Cmd));

            // The crystal transport setout screen registers main, currency and chat-simple
            // commands, all nested in GUICrystalTransportSetout.
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportSetoutMain, typeof(GUICrystalTransportSetout.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportSetoutCommonCurrency, typeof(GUICrystalTransportSetout.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportSetoutChatSimple, typeof(GUICrystalTransportSetout.CmdPublicChatSimple));
            
            // Raffle result and special-confirm popups, each a plain nested Cmd.
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportRaffleSuccess, typeof(GUICrystalTransportRaffleSuccess.Cmd));
            architecture.RegisterCmdType(CmdID.CmdCrystalTransportRaffleSpecialConfirm, typeof(GUICrystalTransportRaffleSpecialConfirm.Cmd));

            architecture.RegisterCmdType(CmdID.CmdShortOfGem, typeof(GUIShortOfGem.Cmd));
            architecture.RegisterCmdType(CmdID.CmdGemResonance, typeof(GUIGemResonance.Cmd));
            
            // Faction routine dungeon: the main, chapter list and reward list screens each
            // register a main-plus-CommonCurrency pair; member rankings and settings add a second
            // nested type (CmdInChapter and CmdInChapters) for the chapter view.
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonMain, typeof(GUIFactionRoutineDungeon.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonCommonCurrency, typeof(GUIFactionRoutineDungeon.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonChapterListMain, typeof(GUIFactionRoutineDungeonChapters.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonChapterListCommonCurrency, typeof(GUIFactionRoutineDungeonChapters.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonRewardListMain, typeof(GUIFactionRoutineDungeonRewards.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonRewardListCommonCurrency, typeof(GUIFactionRoutineDungeonRewards.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonMemberRankings, typeof(GUIFactionRoutineDungeonMemberRanking.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonMemberRankingsInChapters, typeof(GUIFactionRoutineDungeonMemberRanking.CmdInChapter));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonFactionRankings, typeof(GUIFactionRoutineDungeonFactionRanking.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonSettings, typeof(GUIFactionRoutineDungeonSettings.Cmd));
            architecture.RegisterCmdType(CmdID.CmdFactionRoutineDungeonSettingsInChapters, typeof(GUIFactionRoutineDungeonSettings.CmdInChapters));

            // Only the tournament CommonCurrency command is registered from GUITournamentMain.
            architecture.RegisterCmdType(CmdID.CmdTournamentCommonCurrency, typeof(GUITournamentMain.CmdCommonCurrency));

            // Endless challenge screens use nested types named after the feature rather than plain
            // Cmd; its cleanout reuses GUICleanoutResultBase.Cmd, shared with the earlier cleanout
            // ID.
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeMain, typeof(GUIEndlessChallengeMain.CmdEndlessChallenge));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeCommonCurrency, typeof(GUIEndlessChallengeMain.CmdCommonCurrency));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeDifficulty, typeof(GUIEndlessChallengeDifficulty.CmdEndlessChallengeDifficulty));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeBuff, typeof(GUIEndlessChallengeBuff.CmdEndlessChallengeBuff));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeDirect, typeof(GUIEndlessChallengeDirect.CmdEndlessChallengeDirect));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeRank, typeof(GUIEndlessChallengeRank.Cmd));
            architecture.RegisterCmdType(CmdID.CmdEndlessChallengeCleanout, typeof(GUICleanoutResultBase.Cmd));

            // The newer get-hero screen has its own ID and class, separate from the get-hero entry
            // registered with the dialogs above.
            architecture.RegisterCmdType(CmdID.CmdGetHeroNew, typeof(GUIGetHeroNew.Cmd));

            architecture.RegisterCmdType(CmdID.CmdEquipmentGrading, typeof(GUIEquipmentGrading.Cmd));

            architecture.RegisterCmdType(CmdID.CmdGemGrading, typeof(GUIGemGrading.Cmd));

            architecture.RegisterCmdType(CmdID.CmdGemComposeCurrency, typeof(GUIGemCompose.CmdCurrency));

            // CmdTournamentGroup maps to the shared CmdEmpty type, like the crystal transport main
            // ID.
            architecture.RegisterCmdType(CmdID.CmdTournamentGroup, typeof(CmdEmpty));

            architecture.RegisterCmdType(CmdID.CmdComposeAndTransformMain, typeof(GUIComposeAndTransformMain.Cmd));

            // ThreeTeamRoomAdapter supplies a second chat-simple type for the random dungeon room,
            // distinct from the one registered earlier for the three-team room.
            architecture.RegisterCmdType(CmdID.CmdTeamRandomDungeonRoomChatSimple, typeof(ThreeTeamRoomAdapter.CmdRandomDungeonPublicChatSimple));

            architecture.RegisterCmdType(CmdID.CmdPetRename, typeof(GUIRename.CmdPetRename));
            
            // CmdServerBattlePublicChatSimple is a top-level type, not nested in a GUI or adapter
            // class.
            architecture.RegisterCmdType(CmdID.CmdServerBattlePublicChatSimple, typeof(CmdServerBattlePublicChatSimple));

            // The home land ID maps to GUIHomeLandMenu.Cmd; this is the last registration, and the
            // method returns with nothing but the manager's registrations as its effect.
            architecture.RegisterCmdType(CmdID.CmdHomeLandMain, typeof(GUIHomeLandMenu.Cmd));
        }
    }
}
