/*
 * Turns the static Config tables into one binary stream. LuaWrite walks a fixed list of Config
 * members and hands each one, together with the same BinaryWriter, to the serializer class paired
 * with it, so the sections land back to back in call order. The method writes no names, counts or
 * markers between sections, so the call order itself is the layout that any sequential reader of
 * this stream has to follow. Config is read member by member as the calls run, so it has to be
 * filled before LuaWrite starts. Fields gives instance access to the static fields array of this
 * partial class.
 */
using System.IO;

namespace CALTAVIA.Generated {
	
	
	public partial class StaticConfigSerializer : IConfigSerializer {
		
		/// <summary>
		/// Appends every section to o in the order below and then returns. It neither flushes nor
		/// disposes o, so the caller owns the writer and decides when the bytes reach the
		/// underlying stream. If one serializer throws, the sections written before it stay in o
		/// and the later ones are missing. The output is then a truncated stream, not a complete
		/// config.
		/// </summary>
		public static void LuaWrite(BinaryWriter o) {
			// The first section written, so whatever this serializer emits first is where the
			// whole stream begins. Its serializer name carries ModuleName where most others here
			// carry Int32, which marks a dictionary with a different key type and a separate
			// serializer class.
			ObjectDictionary_ModuleName_ConfAccessSerializer.LuaWrite(o, Config.accesscontrols);
			// Serializers of the form ConfXConstSerializer take one object, not a collection. They
			// sit between the dictionary sections, so any change in the number of bytes one of
			// them writes moves the start of every section after it.
			ConfFunctionMaskConstSerializer.LuaWrite(o, Config.accessfunctionmaskconst);
			// Moving, adding or removing any single call shifts every later section. For example,
			// inserting a call here would make a reader that still expects activities at this
			// point read the new section's bytes as activities, and every section after it would
			// be misread too. Writer and reader have to change together, in the same order.
			ObjectDictionary_Int32_ConfActivitySerializer.LuaWrite(o, Config.activities);
			ObjectDictionary_Int32_AnimOverrideConfigSerializer.LuaWrite(o, Config.animoverrideconfigs);
			ObjectDictionary_Int32_ConfAppStoreAuditSerializer.LuaWrite(o, Config.appstoreaudits);
			ObjectDictionary_Int32_ConfAugiteSerializer.LuaWrite(o, Config.augites);
			ObjectDictionary_Int32_ConfAugiteStarSerializer.LuaWrite(o, Config.augitestars);
			ObjectDictionary_Int32_ConfAugiteTrialSerializer.LuaWrite(o, Config.augitetrails);
			ObjectDictionary_Int32_ConfBagShowSerializer.LuaWrite(o, Config.bagshows);
			// barrageconst is written here, while fakebarrages comes much later. Related sections
			// need not be adjacent, so a reader has to follow this exact list rather than group
			// sections by feature.
			ConfBarrageConstSerializer.LuaWrite(o, Config.barrageconst);
			ObjectDictionary_Int32_ConfChangeCardElementSerializer.LuaWrite(o, Config.changecardelements);
			ObjectDictionary_Int32_ConfChannelDirectlyRebateSerializer.LuaWrite(o, Config.channeldirectlyrebates);
			ObjectDictionary_Int32_ConfChannelLevelRebateSerializer.LuaWrite(o, Config.channellevelrebates);
			ConfChannelRebateConstSerializer.LuaWrite(o, Config.channelrebateconst);
			ObjectDictionary_Int32_ConfChannelRechargeRebateSerializer.LuaWrite(o, Config.channelrechargerebates);
			ObjectDictionary_Int32_ConfChargeCommoditySerializer.LuaWrite(o, Config.chargecommidties);
			ObjectDictionary_Int32_ConfChargeMonthlyRankingAwardSerializer.LuaWrite(o, Config.chargemonthlyrankingawards);
			ObjectDictionary_Int32_ConfChargeWeeklyRankingAwardSerializer.LuaWrite(o, Config.chargeweeklyrankingawards);
			ConfCrossServerConstSerializer.LuaWrite(o, Config.crossserverconst);
			// The field name efunbindconst and the serializer name
			// ConfRalvilorPhoneBindConstSerializer differ. The pairing on this line, not either
			// name, decides which format this section gets, so renaming either side has to keep
			// the pair intact.
			ConfRalvilorPhoneBindConstSerializer.LuaWrite(o, Config.efunbindconst);
			ConfEidolonAdventConstSerializer.LuaWrite(o, Config.eidolonadventconst);
			ConfFactionReinforceConstSerializer.LuaWrite(o, Config.factionreinforceconst);
			ObjectDictionary_Int32_ConfFactionReinforceSalarySerializer.LuaWrite(o, Config.factionreinforcesalarys);
			ObjectDictionary_Int32_ConfFakeActivitySerializer.LuaWrite(o, Config.fakeactivities);
			ObjectDictionary_Int32_ConfFakeBarrageSerializer.LuaWrite(o, Config.fakebarrages);
			// faq goes through a serializer with no Const, Array or ObjectDictionary part in its
			// name. ConfRankingListSerializer and ConfWearablesGradingSerializer further down
			// follow the same naming.
			ConfFaqSerializer.LuaWrite(o, Config.faq);
			ObjectDictionary_Int32_ConfFightPowerMonthlyRankingAwardSerializer.LuaWrite(o, Config.fightpowermonthlyrankingawards);
			ObjectDictionary_Int32_ConfFightPowerWeeklyRankingAwardSerializer.LuaWrite(o, Config.fightpowerweeklyrankingawards);
			ConfFlowerConstSerializer.LuaWrite(o, Config.flowerconst);
			// The Array-prefixed serializers receive array fields from Config. This one writes
			// flowers right after flowerconst. Nothing in this method links the two sections, so
			// each one has to be matched by its own read step in the same position.
			ArrayConfFlowerSerializer.LuaWrite(o, Config.flowers);
			// Unlike the single-object Const sections, fortunebackshopconsts is passed to an
			// ObjectDictionary_Int32 serializer. It is a keyed collection of const entries and is
			// written in that serializer's dictionary format.
			ObjectDictionary_Int32_ConfFortuneBackShopConstSerializer.LuaWrite(o, Config.fortunebackshopconsts);
			ObjectDictionary_Int32_ConfFortuneBackShopItemSerializer.LuaWrite(o, Config.fortunebackshopitems);
			ObjectDictionary_Int32_ConfFortuneCatWaveSerializer.LuaWrite(o, Config.fortunecatwaves);
			ConfFortuneConstSerializer.LuaWrite(o, Config.fortuneconst);
			ObjectDictionary_Int32_ConfFortuneContinuousRechargeAwardSerializer.LuaWrite(o, Config.fortunecontinuousrechargeawards);
			ObjectDictionary_Int32_ConfFortuneCumulativeChargeSerializer.LuaWrite(o, Config.fortunecumulativechargeawards);
			ObjectDictionary_Int32_ConfFortuneDailyTargetSerializer.LuaWrite(o, Config.fortunedailytargets);
			ObjectDictionary_Int32_ConfFortuneDiscountShopSerializer.LuaWrite(o, Config.fortunediscountshops);
			ObjectDictionary_Int32_ConfFortuneDoubleAwardSerializer.LuaWrite(o, Config.fortunedoubleawards);
			ObjectDictionary_Int32_ConfFortuneDrawHeroAwardSerializer.LuaWrite(o, Config.fortunedrawheroawards);
			ObjectDictionary_Int32_ConfFortuneDrawHeroConstSerializer.LuaWrite(o, Config.fortunedrawheroconsts);
			// The serializer name does not always match the field prefix.
			// fortunedrawheroeliterankinglists uses ConfDrawHeroEliteRankingListSerializer,
			// without the Fortune part. When tracing a section's format, search by the serializer
			// named on the line, not by the field.
			ObjectDictionary_Int32_ConfDrawHeroEliteRankingListSerializer.LuaWrite(o, Config.fortunedrawheroeliterankinglists);
			ObjectDictionary_Int32_ConfDrawHeroNormalRankingListSerializer.LuaWrite(o, Config.fortunedrawheronormalrankinglists);
			ObjectDictionary_Int32_ConfFortuneDrawHeroWordExpSerializer.LuaWrite(o, Config.fortunedrawherowordexps);
			ObjectDictionary_Int32_ConfFortuneFeatureSerializer.LuaWrite(o, Config.fortunefeatures);
			ObjectDictionary_Int32_ConfFortuneFestivalHappyBoxSerializer.LuaWrite(o, Config.fortunefestivalhappyboxs);
			ObjectDictionary_Int32_ConfFortuneFestivalHappyConstSerializer.LuaWrite(o, Config.fortunefestivalhappyconsts);
			ObjectDictionary_Int32_ConfFortuneFestivalHappyRecordSerializer.LuaWrite(o, Config.fortunefestivalhappyrecords);
			ObjectDictionary_Int32_ConfFortuneFestivalHappyTableSerializer.LuaWrite(o, Config.fortunefestivalhappytables);
			ObjectDictionary_Int32_ConfFortuneFestivalSerializer.LuaWrite(o, Config.fortunefestivals);
			ObjectDictionary_Int32_ConfFortuneFestivalTaskInfoSerializer.LuaWrite(o, Config.fortunefestivaltaskinfos);
			ObjectDictionary_Int32_ConfFortuneFestivalTaskSerializer.LuaWrite(o, Config.fortunefestivaltasks);
			ObjectDictionary_Int32_ConfFortuneGroupBuyingItemSerializer.LuaWrite(o, Config.fortunegroupbuyingitems);
			ObjectDictionary_Int32_ConfFortuneGroupBuyingSerializer.LuaWrite(o, Config.fortunegroupbuyings);
			ObjectDictionary_Int32_ConfFortuneGroupBuyingScoreAwardSerializer.LuaWrite(o, Config.fortunegroupbuyingscoreawards);
			ObjectDictionary_Int32_ConfFortuneGrowFundAwardSerializer.LuaWrite(o, Config.fortunegrowfundawards);
			ObjectDictionary_Int32_ConfFortuneGrowFundConstSerializer.LuaWrite(o, Config.fortunegrowfundconsts);
			ObjectDictionary_Int32_ConfFortuneGrowFundFakeDataSerializer.LuaWrite(o, Config.fortunegrowfundfakedatas);
			ObjectDictionary_Int32_ConfFortuneGrowFundServerAwardSerializer.LuaWrite(o, Config.fortunegrowfundserverawards);
			ConfFortuneJoyCardConstSerializer.LuaWrite(o, Config.fortunejoycardconst);
			ObjectDictionary_Int32_ConfFortuneJoyCardDeckSerializer.LuaWrite(o, Config.fortunejoycarddecks);
			ObjectDictionary_Int32_ConfFortuneJoyCardFlopCostSerializer.LuaWrite(o, Config.fortunejoycardflopcosts);
			ObjectDictionary_Int32_ConfFortuneJoyCardFlopSequenceSerializer.LuaWrite(o, Config.fortunejoycardflopsequences);
			ObjectDictionary_Int32_ConfFortuneJoyCardHardRankingAwardSerializer.LuaWrite(o, Config.fortunejoycardhardrankingawards);
			ObjectDictionary_Int32_ConfFortuneJoyCardNormalRankingAwardSerializer.LuaWrite(o, Config.fortunejoycardnormalrankingawards);
			ObjectDictionary_Int32_ConfFortuneJoyCardPointAwardSerializer.LuaWrite(o, Config.fortunejoycardpointawards);
			ObjectDictionary_Int32_ConfFortuneJoyCardPreviewAwardSerializer.LuaWrite(o, Config.fortunejoycardpreviewawards);
			ObjectDictionary_Int32_ConfFortuneJoyCardShuffleAnimSerializer.LuaWrite(o, Config.fortunejoycardshuffleanims);
			ObjectDictionary_Int32_ConfFortuneJoyCardShuffleControlPointSerializer.LuaWrite(o, Config.fortunejoycardshufflecontrolpoints);
			ConfFortuneLuckyBoardConstSerializer.LuaWrite(o, Config.fortuneluckyboardconst);
			ObjectDictionary_Int32_ConfFortuneLuckyBoardDiceAmountCostSerializer.LuaWrite(o, Config.fortuneluckyboarddiceamountcosts);
			ObjectDictionary_Int32_ConfLuckyBoardEliteRankingListSerializer.LuaWrite(o, Config.fortuneluckyboardeliterankinglists);
			ObjectDictionary_Int32_ConfFortuneLuckyBoardFunctionSerializer.LuaWrite(o, Config.fortuneluckyboardfunctions);
			ObjectDictionary_Int32_ConfLuckyBoardGridBonusChangeSituationSerializer.LuaWrite(o, Config.fortuneluckyboardgridbonuschangesituations);
			ObjectDictionary_Int32_ConfLuckyBoardGridChangeSituationSerializer.LuaWrite(o, Config.fortuneluckyboardgridchangesituations);
			ObjectDictionary_Int32_ConfFortuneLuckyBoardGridSerializer.LuaWrite(o, Config.fortuneluckyboardgrids);
			ObjectDictionary_Int32_ConfFortuneLuckyBoardLapRewardSerializer.LuaWrite(o, Config.fortuneluckyboardlaprewards);
			ObjectDictionary_Int32_ConfLuckyBoardNormalRankingListSerializer.LuaWrite(o, Config.fortuneluckyboardnormalrankinglists);
			ObjectDictionary_Int32_ConfFortuneLuHanFlowerAwardSerializer.LuaWrite(o, Config.fortuneluhanflowerawards);
			ObjectDictionary_Int32_ConfFortuneLuHanFlowerRankingAwardSerializer.LuaWrite(o, Config.fortuneluhanflowerrankingawards);
			ObjectDictionary_Int32_ConfFortuneLuHanFlowerSerializer.LuaWrite(o, Config.fortuneluhanflowers);
			ObjectDictionary_Int32_ConfFortuneLuHanFlowerTalkSerializer.LuaWrite(o, Config.fortuneluhanflowerstalks);
			ObjectDictionary_Int32_ConfFortuneLuxurySignInSerializer.LuaWrite(o, Config.fortuneluxurysignins);
			ObjectDictionary_Int32_ConfFortuneMondayHomeSerializer.LuaWrite(o, Config.fortunemondayhomes);
			ObjectDictionary_Int32_ConfFortuneMonthlySignInSerializer.LuaWrite(o, Config.fortunemonthlysignins);
			ConfFortuneNewbieGiftConstSerializer.LuaWrite(o, Config.fortunenewbiegiftconst);
			// Here fortuneonlineawardconsts comes before fortuneonlineawards, but
			// fortunepromotionboxes is written before fortunepromotionconst a few calls later. The
			// const part of a feature has no fixed place relative to its collection, so match
			// readers against this list, not against a pattern.
			ObjectDictionary_Int32_ConfFortuneOnlineAwardConstSerializer.LuaWrite(o, Config.fortuneonlineawardconsts);
			ObjectDictionary_Int32_ConfFortuneOnlineAwardSerializer.LuaWrite(o, Config.fortuneonlineawards);
			ObjectDictionary_Int32_ConfFortunePromotionBoxSerializer.LuaWrite(o, Config.fortunepromotionboxes);
			ConfFortunePromotionConstSerializer.LuaWrite(o, Config.fortunepromotionconst);
			ObjectDictionary_Int32_ConfFortunePromotionTaskSerializer.LuaWrite(o, Config.fortunepromotiontasks);
			ObjectDictionary_Int32_ConfFortuneQuestionBonusSerializer.LuaWrite(o, Config.fortunequestionbonuses);
			ObjectDictionary_Int32_ConfFortuneQuestionConstSerializer.LuaWrite(o, Config.fortunequestionconsts);
			ObjectDictionary_Int32_ConfFortuneQuestionSerializer.LuaWrite(o, Config.fortunequestions);
			ObjectDictionary_Int32_ConfFortuneRankingListAwardSerializer.LuaWrite(o, Config.fortunerankinglistawards);
			ObjectDictionary_Int32_ConfFortuneRebateDurativeSerializer.LuaWrite(o, Config.fortunerebateduratives);
			ObjectDictionary_Int32_ConfFortuneSecondLoginAwardSerializer.LuaWrite(o, Config.fortunesecondloginawards);
			ObjectDictionary_Int32_ConfFortuneServerOpenBoxSerializer.LuaWrite(o, Config.fortuneserveropenboxes);
			ObjectDictionary_Int32_ConfFortuneServerOpenRecordSerializer.LuaWrite(o, Config.fortuneserveropenrecords);
			ObjectDictionary_Int32_ConfFortuneServerOpenTableSerializer.LuaWrite(o, Config.fortuneserveropentables);
			ObjectDictionary_Int32_ConfFortuneShareSerializer.LuaWrite(o, Config.fortuneshares);
			ObjectDictionary_Int32_ConfFortuneSignInAwardSerializer.LuaWrite(o, Config.fortunesigninawards);
			ObjectDictionary_Int32_ConfFortuneSingleChargeReturnSerializer.LuaWrite(o, Config.fortunesinglechargereturns);
			ObjectDictionary_Int32_ConfFortuneSpiritTakeSerializer.LuaWrite(o, Config.fortunespirittakes);
			ConfFortuneStarPraiseConstSerializer.LuaWrite(o, Config.fortunestarpraiseconst);
			ObjectDictionary_Int32_ConfFortuneTripleDungeonSerializer.LuaWrite(o, Config.fortunetripledungeons);
			ObjectDictionary_Int32_ConfFortuneWorldBossSerializer.LuaWrite(o, Config.fortuneworldbosses);
			ConfFriendConstSerializer.LuaWrite(o, Config.friendconst);
			ObjectDictionary_Int32_ConfFriendPhotoAnimationSerializer.LuaWrite(o, Config.friendphotoanimations);
			ObjectDictionary_Int32_ConfFurnaceCapabilitySerializer.LuaWrite(o, Config.furnacecapabilities);
			ObjectDictionary_Int32_ConfFurnaceLuaItemSerializer.LuaWrite(o, Config.furnaceluaitems);
			ObjectDictionary_Int32_ConfFurnaceSuperweaponRebornCostSerializer.LuaWrite(o, Config.furnacesuperweaponcosts);
			ObjectDictionary_Int32_ConfGallerySerializer.LuaWrite(o, Config.galleries);
			ConfGalleryConstSerializer.LuaWrite(o, Config.galleryconst);
			ObjectDictionary_Int32_ConfGalleryItemSerializer.LuaWrite(o, Config.galleryitems);
			ObjectDictionary_Int32_ConfGiftCodeSerializer.LuaWrite(o, Config.giftcodes);
			// heroes shares the writer with every other section, and this method adds no length
			// prefix per section. If a serializer here wrote one byte more than its reader
			// consumes, herorelations and every section after it would be read one byte late.
			ObjectDictionary_Int32_ConfHeroSerializer.LuaWrite(o, Config.heroes);
			ObjectDictionary_Int32_ConfHeroPotentialAttributeLibSerializer.LuaWrite(o, Config.heropotentialattributelibs);
			ConfHeroPotentialConstSerializer.LuaWrite(o, Config.heropotentialconst);
			ObjectDictionary_Int32_ConfHeroPotentialLotteryProbabilitySerializer.LuaWrite(o, Config.heropotentiallotterprobabilities);
			ObjectDictionary_Int32_ConfHeroPotentialUnlockSerializer.LuaWrite(o, Config.heropotentialunlocks);
			ObjectDictionary_Int32_ConfHeroRelationSerializer.LuaWrite(o, Config.herorelations);
			ObjectDictionary_Int32_ConfHomeLandBlackShopBuildingSerializer.LuaWrite(o, Config.homelandblackshopbuildings);
			// Within the homeland block, array, single-object and dictionary sections alternate.
			// The challenge awards are an array, homelandbossconst is one object, and
			// homelandbosses is a dictionary, each written in its own serializer's format.
			ArrayConfHomeLandBossChallengeAwardSerializer.LuaWrite(o, Config.homelandbosschallengeawards);
			ConfHomeLandBossConstSerializer.LuaWrite(o, Config.homelandbossconst);
			ObjectDictionary_Int32_ConfHomeLandBossSerializer.LuaWrite(o, Config.homelandbosses);
			ArrayConfHomeLandBossKillAwardSerializer.LuaWrite(o, Config.homelandbosskillawards);
			ObjectDictionary_Int32_ConfHomeLandDecorationCenterBuildingSerializer.LuaWrite(o, Config.homelanddecorationcenterbuildings);
			ConfHomeLandDecorationConstSerializer.LuaWrite(o, Config.homelanddecorationconst);
			ObjectDictionary_Int32_ConfHomeLandDecorationItemSerializer.LuaWrite(o, Config.homelanddecorationitems);
			ObjectDictionary_Int32_ConfHomeLandDecorationPaperSerializer.LuaWrite(o, Config.homelanddecorationpapers);
			ObjectDictionary_Int32_ConfHomeLandDecorationValueSerializer.LuaWrite(o, Config.homelanddecorationvalues);
			ConfHomeLandFarmConstSerializer.LuaWrite(o, Config.homelandfarmconst);
			ObjectDictionary_Int32_ConfHomeLandFarmRandEventSerializer.LuaWrite(o, Config.homelandfarmrandevents);
			ObjectDictionary_Int32_ConfHomeLandHeroTrainingBuildingSerializer.LuaWrite(o, Config.homelandherotrainingbuildings);
			ConfHomeLandHeroTrainingConstSerializer.LuaWrite(o, Config.homelandherotrainingconst);
			ObjectDictionary_Int32_ConfHomeLandMainBuildingSerializer.LuaWrite(o, Config.homelandmainbuildings);
			ObjectDictionary_Int32_ConfHomeLandPetTrainingBuildingSerializer.LuaWrite(o, Config.homelandpettrainingbuildings);
			ConfHomeLandPetTrainingConstSerializer.LuaWrite(o, Config.homelandpettrainingconst);
			ConfHomeLandSceneConstSerializer.LuaWrite(o, Config.homelandsceneconst);
			ObjectDictionary_Int32_ConfHomeLandWishingBottleBuildingSerializer.LuaWrite(o, Config.homelandwishingbottlebuildings);
			ConfHomeLandWishingBottleConstSerializer.LuaWrite(o, Config.homelandwishingbottleconst);
			// The fields are invasionconst and invasions, while their serializers are named
			// EnemyInvasion. They are written between the homeland and item sections because of
			// where these calls stand, not because of their serializer names.
			ConfEnemyInvasionConstSerializer.LuaWrite(o, Config.invasionconst);
			ObjectDictionary_Int32_ConfEnemyInvasionSerializer.LuaWrite(o, Config.invasions);
			ObjectDictionary_Int32_ConfItemAugiteFragmentSerializer.LuaWrite(o, Config.itemaugitefragments);
			ObjectDictionary_Int32_ConfItemChangeCardSerializer.LuaWrite(o, Config.itemchangecards);
			ObjectDictionary_Int32_ConfItemDungeonGroupSerializer.LuaWrite(o, Config.itemdungeongroups);
			ObjectDictionary_Int32_ConfItemDungeonSerializer.LuaWrite(o, Config.itemdungeons);
			ObjectDictionary_Int32_ConfItemEXPMedicineSerializer.LuaWrite(o, Config.itemexpmedicines);
			ObjectDictionary_Int32_ConfItemFeatureSerializer.LuaWrite(o, Config.itemfeatures);
			ObjectDictionary_Int32_ConfItemFriendGiftSerializer.LuaWrite(o, Config.itemfriendgifts);
			ObjectDictionary_Int32_ConfItemGemSerializer.LuaWrite(o, Config.itemgems);
			ObjectDictionary_Int32_ConfItemGiftGuaranteedSerializer.LuaWrite(o, Config.itemgiftguaranteeds);
			ObjectDictionary_Int32_ConfItemGiftSerializer.LuaWrite(o, Config.itemgifts);
			ObjectDictionary_Int32_ConfItemHeroFragmentSerializer.LuaWrite(o, Config.itemherofragments);
			ObjectDictionary_Int32_ConfItemHomeLandSeedSerializer.LuaWrite(o, Config.itemhomelandseeds);
			ObjectDictionary_Int32_ConfItemNormalSerializer.LuaWrite(o, Config.itemnormals);
			ObjectDictionary_Int32_ConfItemPetExpMedicineSerializer.LuaWrite(o, Config.itempetexpmedicines);
			ObjectDictionary_Int32_ConfItemPetFragmentSerializer.LuaWrite(o, Config.itempetfragments);
			ConfItemSuperWeaponConstSerializer.LuaWrite(o, Config.itemsuperweaponconst);
			ObjectDictionary_Int32_ConfItemSuperWeaponFragmentSerializer.LuaWrite(o, Config.itemsuperweaponfragments);
			ObjectDictionary_Int32_ConfItemSuperWeaponSerializer.LuaWrite(o, Config.itemsuperweapons);
			ObjectDictionary_Int32_ConfItemVirtualSerializer.LuaWrite(o, Config.itemvirtuals);
			ObjectDictionary_Int32_ConfItemWeddingRingExpSerializer.LuaWrite(o, Config.itemweddingringexps);
			ObjectDictionary_Int32_ConfShareLuHanAnimSerializer.LuaWrite(o, Config.luhananims);
			ArrayConfLuhanWhisperSerializer.LuaWrite(o, Config.luhanwhispers);
			ObjectDictionary_Int32_ConfObtainWaySerializer.LuaWrite(o, Config.obtainways);
			ConfPetConstSerializer.LuaWrite(o, Config.petconst);
			ObjectDictionary_Int32_ConfPetGallerySerializer.LuaWrite(o, Config.petgalleries);
			ObjectDictionary_Int32_ConfPetLevelRuleSerializer.LuaWrite(o, Config.petlevelrules);
			ObjectDictionary_Int32_ConfPetPanningAttrsSerializer.LuaWrite(o, Config.petpanningattrs);
			ObjectDictionary_Int32_ConfPetPanningCountSerializer.LuaWrite(o, Config.petpanningcounts);
			ObjectDictionary_Int32_ConfPetPanningQualitySerializer.LuaWrite(o, Config.petpanningqualities);
			ObjectDictionary_Int32_ConfPetPanningValueRangeSerializer.LuaWrite(o, Config.petpanningvalueranges);
			ObjectDictionary_Int32_ConfPetSerializer.LuaWrite(o, Config.pets);
			ObjectDictionary_Int32_ConfPetStarSerializer.LuaWrite(o, Config.petstars);
			// rankinglist is handed to a serializer with neither Const nor a collection prefix in
			// its name, so it is written in whatever single format ConfRankingListSerializer
			// defines.
			ConfRankingListSerializer.LuaWrite(o, Config.rankinglist);
			ObjectDictionary_Int32_ConfRoleCareerSerializer.LuaWrite(o, Config.rolecareers);
			ObjectDictionary_Int32_ConfRoleEventBroadcastMessageSerializer.LuaWrite(o, Config.roleeventbroadcastmessages);
			ObjectDictionary_Int32_ConfServerBattleBastionSerializer.LuaWrite(o, Config.serverbattlebastions);
			ConfServerBattleConstSerializer.LuaWrite(o, Config.serverbattleconst);
			ObjectDictionary_Int32_ConfServerBattleMissionSerializer.LuaWrite(o, Config.serverbattlemissions);
			ObjectDictionary_Int32_ConfServerBattleRankSerializer.LuaWrite(o, Config.serverbattleranks);
			ConfShareConstSerializer.LuaWrite(o, Config.shareconst);
			ObjectDictionary_Int32_ConfSharePlatformKeySerializer.LuaWrite(o, Config.shareplatformkeys);
			ObjectDictionary_Int32_ConfShareTaskSerializer.LuaWrite(o, Config.sharetasks);
			ObjectDictionary_Int32_ConfShopFestivalItemsSerializer.LuaWrite(o, Config.shopfestivals);
			ObjectDictionary_Int32_ConfShopFortuneItemsSerializer.LuaWrite(o, Config.shopfortunes);
			ObjectDictionary_Int32_ConfShopHideItemsSerializer.LuaWrite(o, Config.shophides);
			ObjectDictionary_Int32_ConfStockAchievementSerializer.LuaWrite(o, Config.stockachievements);
			ConfStockConstSerializer.LuaWrite(o, Config.stockconst);
			ObjectDictionary_Int32_ConfStockNewsControllSerializer.LuaWrite(o, Config.stocknewscontrolls);
			ObjectDictionary_Int32_ConfStockNewsSerializer.LuaWrite(o, Config.stocknewses);
			ObjectDictionary_Int32_ConfStockSerializer.LuaWrite(o, Config.stocks);
			ObjectDictionary_Int32_ConfStockTypeSerializer.LuaWrite(o, Config.stocktypes);
			ObjectDictionary_Int32_ConfSubscriptionSerializer.LuaWrite(o, Config.subscriptions);
			ObjectDictionary_Int32_ConfSuperWeaponGradeSerializer.LuaWrite(o, Config.superweapongrades);
			ObjectDictionary_Int32_ConfSuperWeaponTransformCostSerializer.LuaWrite(o, Config.superweapontransformcosts);
			ConfSurpriseShopConstSerializer.LuaWrite(o, Config.surpriseshopconst);
			ObjectDictionary_Int32_ConfSurpriseShopGiftItemSerializer.LuaWrite(o, Config.surpriseshopgiftitems);
			ConfTeamRandomDungeonConstSerializer.LuaWrite(o, Config.teamrandomdungeonconst);
			ObjectDictionary_Int32_ConfTeamRandomDungeonMissionSerializer.LuaWrite(o, Config.teamrandomdungeonmissions);
			ObjectDictionary_Int32_ConfTeamRandomDungeonSerializer.LuaWrite(o, Config.teamrandomdungeons);
			ConfTencentVIPGiftConstSerializer.LuaWrite(o, Config.tencentvipgiftconst);
			ObjectDictionary_Int32_ConfTencentVIPGiftSerializer.LuaWrite(o, Config.tencentvipgifts);
			ObjectDictionary_Int32_ConfTimeLimitedGuildingChargeSerializer.LuaWrite(o, Config.timelimitedguildingcharges);
			ObjectDictionary_Int32_ConfTitleSerializer.LuaWrite(o, Config.titles);
			ConfTopArenaConstSerializer.LuaWrite(o, Config.toparenaconst);
			ObjectDictionary_Int32_ConfTopArenaMilitaryRankSerializer.LuaWrite(o, Config.toparenamilitaryranks);
			ObjectDictionary_Int32_ConfTopArenaRankingRewardSerializer.LuaWrite(o, Config.toparenarankingrewards);
			ConfTopTournamentConstSerializer.LuaWrite(o, Config.toptournamentconst);
			ArrayConfTopTournamentEligibilitySerializer.LuaWrite(o, Config.toptournamenteligibilities);
			ArrayConfTopTournamentPointSerializer.LuaWrite(o, Config.toptournamentpoints);
			// The same ArrayConfTournamentRankingAwardSerializer writes this field and
			// toptournamentzonerankingrewards right after it. A change to that serializer's format
			// alters both sections, and both matching reads.
			ArrayConfTournamentRankingAwardSerializer.LuaWrite(o, Config.toptournamentrankingrewards);
			// Written directly after toptournamentrankingrewards in the identical format, so the
			// two sections differ only by position. Swapping these two calls would swap which list
			// a sequential reader assigns to each field.
			ArrayConfTournamentRankingAwardSerializer.LuaWrite(o, Config.toptournamentzonerankingrewards);
			ObjectDictionary_Int32_ConfTopTournamentZoneSerializer.LuaWrite(o, Config.toptournamentzones);
			ObjectDictionary_Int32_ConfTournamentSeasonSerializer.LuaWrite(o, Config.tournamentseasons);
			ConfVIPConstSerializer.LuaWrite(o, Config.vipconst);
			ConfVIPInheritConstSerializer.LuaWrite(o, Config.vipinheritconst);
			ObjectDictionary_Int32_ConfVIPInheritDirectlyAwardSerializer.LuaWrite(o, Config.vipinheritdirectlyawards);
			ObjectDictionary_Int32_ConfVIPInheritLevelAwardSerializer.LuaWrite(o, Config.vipinheritlevelawards);
			ObjectDictionary_Int32_ConfVIPSerializer.LuaWrite(o, Config.vips);
			ConfWearablesGradingSerializer.LuaWrite(o, Config.wearablesgrading);
			ConfWeddingConstSerializer.LuaWrite(o, Config.weddingconst);
			// weddingmainuianims uses a CoupleType key. Besides the ModuleName dictionary at the
			// start and the WindowID dictionary below, it is the only non-Int32 key type in this
			// list, and that key type picks the ObjectDictionary serializer.
			ObjectDictionary_CoupleType_ConfWeddingMainUIAnimSerializer.LuaWrite(o, Config.weddingmainuianims);
			ArrayConfWeddingRingLevelSerializer.LuaWrite(o, Config.weddingringlevels);
			ArrayConfWeddingRingResonanceSerializer.LuaWrite(o, Config.weddingringresonances);
			ConfWeddingSceneConstSerializer.LuaWrite(o, Config.weddingsceneconst);
			ObjectDictionary_Int32_ConfWeddingSceneSerializer.LuaWrite(o, Config.weddingscenes);
			// windows is keyed by WindowID and written with its own ObjectDictionary serializer.
			// Its place between the wedding and wishing sections is fixed only by this call order.
			ObjectDictionary_WindowID_ConfWindowSerializer.LuaWrite(o, Config.windows);
			ObjectDictionary_Int32_ConfWishingBottleLotterySerializer.LuaWrite(o, Config.wishingbottlelotteries);
			ObjectDictionary_Int32_ConfWishingBottleLotteryItemSerializer.LuaWrite(o, Config.wishingbottlelotteryitems);
			ObjectDictionary_Int32_ConfWishingItemSerializer.LuaWrite(o, Config.wishingitems);
			ConfWorldBossConstSerializer.LuaWrite(o, Config.worldbossconst);
			ObjectDictionary_Int32_ConfWorldBossDamageRewardSerializer.LuaWrite(o, Config.worldbossdamagerewards);
			ObjectDictionary_Int32_ConfWorldBossLevelRewardSerializer.LuaWrite(o, Config.worldbosslevelrewards);
			ObjectDictionary_Int32_ConfWorldBossRankingRewardSerializer.LuaWrite(o, Config.worldbossrankingrewards);
			ConfWorshipConstSerializer.LuaWrite(o, Config.worshipconst);
			// This is the last section. After it returns, the next byte the caller writes to o
			// follows worshiprewards directly, with no end marker from this method in between.
			ObjectDictionary_Int32_ConfWorshipRewardSerializer.LuaWrite(o, Config.worshiprewards);
		}
		
		/// <summary>
		/// An instance property over static data, so every StaticConfigSerializer instance returns
		/// the same fields array.
		/// </summary>
		public ConfigFieldInfo[] Fields {
			get {
				// Returns the array reference itself, not a copy. A caller that assigns into an
				// element therefore changes what Fields returns for all instances and for every
				// later caller.
				return StaticConfigSerializer.fields;
			}
		}
	}
	
}
