// Stand-in for the game's server: listens on 127.0.0.1, keeps accounts and roles in memory and
// answers the requests of the client's jobs (Handle; each part's answers in its Server.<Part>.cs).
// Most replies are made from the request and that state (the role login's alert sync: Server.Alerts.cs;
// the farm sync: Server.Farm.cs). Fixed ones: the messages the client awaits no answer to
// (PlayerMove, PlayerMark, PlayerEnterBattle, PlayerLeaveBattle) get none, and any other request gets an
// ErrorInfo (retcode 3).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LANRAREL.Common;
using LANRAREL.Common.Security;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		public const string ProtocolChecksum = "4042152569";
		public const int RetcodeNameTaken = 1;
		public const int RetcodeNameEmpty = 2;
		public const int RetcodeNotServed = 3;
		public const int RetcodeNoRole = 4;
		public const int RetcodeHasRole = 10012;

		private readonly object mutex = new object();
		private readonly Dictionary<string, long> users = new Dictionary<string, long>();
		private readonly Dictionary<long, GRoleData> roleOfUser = new Dictionary<long, GRoleData>();
		private readonly HashSet<string> names = new HashSet<string>();
		private readonly long bornTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		private long nextId = 1000;
		private TcpListener listener;
		private Thread acceptThread;

		public int Port { get; private set; }

		/// <summary>
		/// Port 0 takes any free port (Port tells which).
		/// </summary>
		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			acceptThread = new Thread(Accept) { IsBackground = true };
			acceptThread.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		public void Wait()
		{
			acceptThread.Join();
		}

		private void Accept()
		{
			while (true)
			{
				Socket s;
				try
				{
					s = listener.AcceptSocket();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(new Connection(this, s).Run) { IsBackground = true }.Start();
			}
		}

		internal long UserOf(string uuid)
		{
			lock (mutex)
			{
				long userid;
				if (!users.TryGetValue(uuid, out userid))
					users.Add(uuid, userid = ++nextId);
				return userid;
			}
		}

		internal GRoleData RoleOf(long userid)
		{
			lock (mutex)
			{
				GRoleData role;
				roleOfUser.TryGetValue(userid, out role);
				return role;
			}
		}

		internal Protocol Handle(Connection c, Protocol p)
		{
			switch (p.GetProtocolType())
			{
			case KeepAlive.PROTOCOL_TYPE:
				ArriveShips();
				return new KeepAlive { t = Clock(), timezone = ((KeepAlive)p).timezone };
			case Login.PROTOCOL_TYPE:
				return OnLogin(c);
			case RoleNameObtain.PROTOCOL_TYPE:
				return OnRoleNameObtain((RoleNameObtain)p);
			case RoleCreate.PROTOCOL_TYPE:
				return OnRoleCreate(c, (RoleCreate)p);
			case RoleDataRefresh.PROTOCOL_TYPE:
				return WithRole(c, role => new RoleDataRefresh_Re { roledata = role });
			case BagUnlock.PROTOCOL_TYPE:
				return WithRole(c, role => OnBagUnlock(role, (BagUnlock)p));
			case FarmStatusSync.PROTOCOL_TYPE:
				return WithRole(c, role => OnLoginSync(role, p));
			case AlertListGet.PROTOCOL_TYPE: return WithRole(c, role => OnAlertListGet(role));
			case AlertRead.PROTOCOL_TYPE: return WithRole(c, role => OnAlertRead(role, (AlertRead)p));
			case RoleRename.PROTOCOL_TYPE:
				return WithRole(c, role => OnRoleRename(role, (RoleRename)p));
			case HeroLevelUp.PROTOCOL_TYPE: return WithRole(c, role => OnHeroLevelUp(role, (HeroLevelUp)p));
			case TutorialSet.PROTOCOL_TYPE: return WithRole(c, role => OnTutorialSet(role, (TutorialSet)p));
			case ItemUse.PROTOCOL_TYPE: return WithRole(c, role => OnItemUse(role, (ItemUse)p));
			case ExpiredItemDelete.PROTOCOL_TYPE: return WithRole(c, role => OnExpiredItemDelete(role, (ExpiredItemDelete)p));
			case BuyShopItem.PROTOCOL_TYPE: return WithRole(c, role => OnBuyShopItem(role, (BuyShopItem)p));
			case ShopChargeInfo.PROTOCOL_TYPE: return WithRole(c, role => OnShopChargeInfo(role));
			case DungeonEnter.PROTOCOL_TYPE:
				return WithRole(c, role => CrystalFightEnter(role, (DungeonEnter)p, FactionWarEnter(role, (DungeonEnter)p, FightModeEnter(role, (DungeonEnter)p, FriendFightEnter((DungeonEnter)p, TowerModeEnter(role, (DungeonEnter)p, RecommendFriendEnter(role, (DungeonEnter)p, OnDungeonEnter(role, (DungeonEnter)p))))))));
			case PlayerMove.PROTOCOL_TYPE: return WithRole(c, role => OnPlayerMove(c, role, (PlayerMove)p));
			case PlayerMark.PROTOCOL_TYPE: return null;
			case PlayerEnterBattle.PROTOCOL_TYPE: return null;
			case PlayerLeaveBattle.PROTOCOL_TYPE: return null;
			case LogPrint.PROTOCOL_TYPE: return null;
			case ShopOpen.PROTOCOL_TYPE: return WithRole(c, role => OnShopOpen(role, (ShopOpen)p));
			case DungeonOver.PROTOCOL_TYPE:
				return WithRole(c, role => CrystalFightOver(role, (DungeonOver)p, FactionWarOver(role, (DungeonOver)p, FarmUnlockOver(role, (DungeonOver)p, FightModeOver(role, (DungeonOver)p, TrialOver(role, (DungeonOver)p, TowerModeOver(role, (DungeonOver)p, OnDungeonOver(role, (DungeonOver)p))))))));
			case RecentDungeonAllStarRoleListGet.PROTOCOL_TYPE:
				return WithRole(c, role => new RecentDungeonAllStarRoleListGet_Re { dungeon_id = ((RecentDungeonAllStarRoleListGet)p).dungeon_id });
			// daily
			case DungeonWipe.PROTOCOL_TYPE: return WithRole(c, role => OnDungeonWipe(role, (DungeonWipe)p));
			// hero
			case HeroSkillLevelUp.PROTOCOL_TYPE: return WithRole(c, role => OnHeroSkillLevelUp(role, (HeroSkillLevelUp)p));
			case HeroStarUp.PROTOCOL_TYPE: return WithRole(c, role => OnHeroStarUp(role, (HeroStarUp)p));
			case HeroUpgrade.PROTOCOL_TYPE: return WithRole(c, role => OnHeroUpgrade(role, (HeroUpgrade)p));
			case HeroTroopsSwitch.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTroopsSwitch(role, (HeroTroopsSwitch)p));
			case HeroWarTroopsSwitch.PROTOCOL_TYPE: return WithRole(c, role => OnHeroWarTroopsSwitch(role, (HeroWarTroopsSwitch)p));
			case HeroRecommendGroupObtainReward.PROTOCOL_TYPE: return WithRole(c, role => OnHeroRecommendGroupObtainReward(role, (HeroRecommendGroupObtainReward)p));
			case HeroExchange.PROTOCOL_TYPE: return WithRole(c, role => OnHeroExchange(role, (HeroExchange)p));
			case EquipmentPutOn.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentPutOn(role, (EquipmentPutOn)p));
			case EquipmentPutOff.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentPutOff(role, (EquipmentPutOff)p));
			case TreasurePutOn.PROTOCOL_TYPE: return WithRole(c, role => OnTreasurePutOn(role, (TreasurePutOn)p));
			case TreasurePutOff.PROTOCOL_TYPE: return WithRole(c, role => OnTreasurePutOff(role, (TreasurePutOff)p));
			case GemPutOn.PROTOCOL_TYPE: return WithRole(c, role => OnGemPutOn(role, (GemPutOn)p));
			case GemPutOff.PROTOCOL_TYPE: return WithRole(c, role => OnGemPutOff(role, (GemPutOff)p));
			case PutOnPatch.PROTOCOL_TYPE: return WithRole(c, role => OnPutOnPatch(role, (PutOnPatch)p));
			case PutOffPatch.PROTOCOL_TYPE: return WithRole(c, role => OnPutOffPatch(role, (PutOffPatch)p));
			// items
			case EquipmentStrengthen.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentStrengthen(role, (EquipmentStrengthen)p));
			case EquipmentQuickStrengthen.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentQuickStrengthen(role, (EquipmentQuickStrengthen)p));
			case EquipmentQuickRefine.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentQuickRefine(role, (EquipmentQuickRefine)p));
			case EquipmentStarUp.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentStarUp(role, (EquipmentStarUp)p));
			case EquipmentAlchemize.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentAlchemize(role, (EquipmentAlchemize)p));
			case TreasureStrengthen.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureStrengthen(role, (TreasureStrengthen)p));
			case TreasureRefine.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureRefine(role, (TreasureRefine)p));
			case TreasureCasting.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureCasting(role, (TreasureCasting)p));
			case EquipmentFragmentCompose.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentFragmentCompose(role, (EquipmentFragmentCompose)p));
			case GemStrengthen.PROTOCOL_TYPE: return WithRole(c, role => OnGemStrengthen(role, (GemStrengthen)p));
			case EquipmentDecompose.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentDecompose(role, (EquipmentDecompose)p));
			case EquipmentReborn.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentReborn(role, (EquipmentReborn)p));
			case GemCompose.PROTOCOL_TYPE: return WithRole(c, role => OnGemCompose(role, (GemCompose)p));
			case GemQuickCompose.PROTOCOL_TYPE: return WithRole(c, role => OnGemQuickCompose(role, (GemQuickCompose)p));
			case GemTransform.PROTOCOL_TYPE: return WithRole(c, role => OnGemTransform(role, (GemTransform)p));
			case HeroDecompose.PROTOCOL_TYPE: return WithRole(c, role => OnHeroDecompose(role, (HeroDecompose)p));
			case HeroFragmentDecompose.PROTOCOL_TYPE: return WithRole(c, role => OnHeroFragmentDecompose(role, (HeroFragmentDecompose)p));
			case HeroReborn.PROTOCOL_TYPE: return WithRole(c, role => OnHeroReborn(role, (HeroReborn)p));
			case TreasureReborn.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureReborn(role, (TreasureReborn)p));
			case GemReborn.PROTOCOL_TYPE: return WithRole(c, role => OnGemReborn(role, (GemReborn)p));
			// social
			case MailListGet.PROTOCOL_TYPE: return WithRole(c, role => OnMailListGet(role));
			case MailRead.PROTOCOL_TYPE: return WithRole(c, role => OnMailRead(role, (MailRead)p));
			case MailAttachmentGet.PROTOCOL_TYPE: return WithRole(c, role => OnMailAttachmentGet(role, (MailAttachmentGet)p));
			case MailDelete.PROTOCOL_TYPE: return WithRole(c, role => OnMailDelete(role, (MailDelete)p));
			case TaskComplete.PROTOCOL_TYPE: return WithRole(c, role => OnTaskComplete(role, (TaskComplete)p));
			case TaskFinish.PROTOCOL_TYPE: return WithRole(c, role => OnTaskFinish(role, (TaskFinish)p));
			case TaskAccept.PROTOCOL_TYPE: return WithRole(c, role => OnTaskAccept(role, (TaskAccept)p));
			case TaskChangeBody.PROTOCOL_TYPE: return WithRole(c, role => OnTaskChangeBody(role, (TaskChangeBody)p));
			case ChangeCardPutOff.PROTOCOL_TYPE: return WithRole(c, role => OnChangeCardPutOff(role));
			case TaskInfo.PROTOCOL_TYPE: return WithRole(c, role => new TaskInfo_Re { task_info = role.task_info });
			// faction
			case FactionDataIsReady.PROTOCOL_TYPE:
			case FactionFind.PROTOCOL_TYPE:
			case FactionCreate.PROTOCOL_TYPE:
			case FactionMemberApply.PROTOCOL_TYPE:
			case FactionApplyRecordList.PROTOCOL_TYPE:
			case FactionDataGet.PROTOCOL_TYPE:
			case FactionBaseInfoGet.PROTOCOL_TYPE:
			case FactionMembersGet.PROTOCOL_TYPE:
			case FactionFacilitiesGet.PROTOCOL_TYPE:
			case FactionApplicantsGet.PROTOCOL_TYPE:
			case FactionEventsGet.PROTOCOL_TYPE:
			case FactionRestaurantSeatsGet.PROTOCOL_TYPE:
			case FactionGamblingSync.PROTOCOL_TYPE:
			case FactionBattleGetLoginData.PROTOCOL_TYPE:
			case FactionRoutineChapterGet.PROTOCOL_TYPE:
			case FactionRoutineDungeonGet.PROTOCOL_TYPE:
			case FactionRoutineDungeonRewardGet.PROTOCOL_TYPE:
			case FactionRoutineDungeonQualityRewardGet.PROTOCOL_TYPE:
			case FactionRoutineDungeonFirstClearRewardGet.PROTOCOL_TYPE:
			case FactionGamblingPacketSend.PROTOCOL_TYPE:
			case FactionGamblingPacketGet.PROTOCOL_TYPE:
			case PublicChat.PROTOCOL_TYPE:
			case FactionBattleGetHistoryInfo.PROTOCOL_TYPE:
			case FactionBattleApply.PROTOCOL_TYPE:
			case FactionCrystalTransportWindowOpen.PROTOCOL_TYPE:
			case FactionCrystalTransportWindowClose.PROTOCOL_TYPE:
			case FactionCrystalTransportBingoRoll.PROTOCOL_TYPE:
				return WithRole(c, role => OnFaction(role, p));
			case CardHistoryInfo.PROTOCOL_TYPE:
			case CardSystemExchange.PROTOCOL_TYPE:
				return WithRole(c, role => OnCard(role, p));
			case FactionRestaurantSitDown.PROTOCOL_TYPE:
			case FactionRestaurantEat.PROTOCOL_TYPE:
			case FactionRestaurantSummon.PROTOCOL_TYPE:
			case FactionRestaurantMessagesGet.PROTOCOL_TYPE:
			case FactionTechUpgrade.PROTOCOL_TYPE:
				return WithRole(c, role => OnFactionRestaurant(role, p));
			// arena
			case ArenaMatchOpponent.PROTOCOL_TYPE: return WithRole(c, role => OnArenaMatchOpponent(role));
			case ArenaBattleRecordList.PROTOCOL_TYPE: return WithRole(c, role => OnArenaBattleRecordList(role));
			case HeroLottery.PROTOCOL_TYPE: return WithRole(c, role => OnHeroLottery(role, (HeroLottery)p));
			case RefreshShop.PROTOCOL_TYPE: return WithRole(c, role => OnRefreshShop(role, (RefreshShop)p));
			case FriendDataGet.PROTOCOL_TYPE: return WithRole(c, role => OnFriendDataGet(c, role));
			case FriendRecommendListGet.PROTOCOL_TYPE: return WithRole(c, role => OnFriendRecommendListGet(role));
			case FriendListGet.PROTOCOL_TYPE: return WithRole(c, role => OnFriendListGet(role));
			case FriendSearch.PROTOCOL_TYPE: return WithRole(c, role => OnFriendSearch(role, (FriendSearch)p));
			case FriendApply.PROTOCOL_TYPE: return WithRole(c, role => OnFriendApply(role, (FriendApply)p));
			case FriendApplicantAgree.PROTOCOL_TYPE: return WithRole(c, role => OnFriendApplicantAgree(role, (FriendApplicantAgree)p));
			case FriendApplicantDisagree.PROTOCOL_TYPE: return WithRole(c, role => OnFriendApplicantDisagree(role, (FriendApplicantDisagree)p));
			case FriendDelete.PROTOCOL_TYPE: return WithRole(c, role => OnFriendDelete(role, (FriendDelete)p));
			case FriendBribeSend.PROTOCOL_TYPE: return WithRole(c, role => OnFriendBribeSend(role, (FriendBribeSend)p));
			case FriendBribeGet.PROTOCOL_TYPE: return WithRole(c, role => OnFriendBribeGet(role, (FriendBribeGet)p));
			case BlackListAdd.PROTOCOL_TYPE: return WithRole(c, role => OnBlackListAdd(role, (BlackListAdd)p));
			case BlackListDelete.PROTOCOL_TYPE: return WithRole(c, role => OnBlackListDelete(role, (BlackListDelete)p));
			case PlunderMatchOpponent.PROTOCOL_TYPE: return WithRole(c, role => OnPlunderMatchOpponent(role, (PlunderMatchOpponent)p));
			case PlunderLoseRecordsGet.PROTOCOL_TYPE: return WithRole(c, role => OnPlunderLoseRecordsGet(role));
			case TreasureCompose.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureCompose(role, (TreasureCompose)p));
			case TreasureQuickCompose.PROTOCOL_TYPE: return WithRole(c, role => OnTreasureQuickCompose(role, (TreasureQuickCompose)p));
			// tower
			case TowerReset.PROTOCOL_TYPE: return WithRole(c, role => OnTowerReset(role));
			case TowerChooseRewardBuff.PROTOCOL_TYPE: return WithRole(c, role => OnTowerChooseRewardBuff(role, (TowerChooseRewardBuff)p));
			case EndlessChallengeSync.PROTOCOL_TYPE: return WithRole(c, role => OnEndlessChallengeSync(role));
			case EndlessChallengeReset.PROTOCOL_TYPE: return WithRole(c, role => OnEndlessChallengeReset(role));
			case EndlessChallengeBuffSelect.PROTOCOL_TYPE: return WithRole(c, role => OnEndlessChallengeBuffSelect(role, (EndlessChallengeBuffSelect)p));
			case EndlessChallengeStarAwardGet.PROTOCOL_TYPE: return WithRole(c, role => OnEndlessAward(role, ConfigRow("endlesschallengestarawards", ((EndlessChallengeStarAwardGet)p).id), "additional_reward", endlessStarAwards, new EndlessChallengeStarAwardGet_Re(), re => re.award));
			case EndlessChallengeFloorAwardGet.PROTOCOL_TYPE: return WithRole(c, role => OnEndlessAward(role, ConfigRow("endlesschallengemains", ((EndlessChallengeFloorAwardGet)p).floorId), "first_pass_awards", endlessFloorAwards, new EndlessChallengeFloorAwardGet_Re(), re => re.award));
			case TowerScoreExchange.PROTOCOL_TYPE: return WithRole(c, role => OnOneTimeReward(role, ConfigRow("towerhighpointrewards", ((TowerScoreExchange)p).mission_index), "rewards", role.tower_obtained_records, new TowerScoreExchange_Re(), re => re.item_bonus, re => re.tower_obtained_records));
			case ArenaHistoryTopAward.PROTOCOL_TYPE: return WithRole(c, role => OnOneTimeReward(role, ConfigRow("arenahighrankingrewards", ((ArenaHistoryTopAward)p).award_id), "additional_reward", role.arena_obtained_records, new ArenaHistoryTopAward_Re(), re => re.item_bonus, re => re.obtain_ids));
			// social
			case VipAward.PROTOCOL_TYPE: return WithRole(c, role => OnVipAward(role, (VipAward)p));
			case BillingGiftVerify.PROTOCOL_TYPE: return WithRole(c, role => OnBillingGiftVerify((BillingGiftVerify)p));
			// an invitation (the faction's invite from a player's page) is answered and told to the invitee (Server.FactionRoutine.cs); a room's invite of a friend is answered
			case InvitationPost.PROTOCOL_TYPE: return WithRole(c, role => OnInvitationPost(role, (InvitationPost)p));
			case RoomInvitationPost.PROTOCOL_TYPE: return WithRole(c, role => new RoomInvitationPost_Re());
			// eidolon
			case EquipmentLottery.PROTOCOL_TYPE: return WithRole(c, role => OnEquipmentLottery(role, (EquipmentLottery)p));
			case GemLottery.PROTOCOL_TYPE: return WithRole(c, role => OnGemLottery(role, (GemLottery)p));
			case PetLottery.PROTOCOL_TYPE: return WithRole(c, role => OnPetLottery(role, (PetLottery)p));
			case FightPowerLevelAward.PROTOCOL_TYPE: return WithRole(c, role => OnFightPowerLevelAward(role, (FightPowerLevelAward)p));
			case FightPowerNotify.PROTOCOL_TYPE: return WithRole(c, role => new FightPowerNotify_Re { historical_max_fight_power = role.rolestatus.historical_max_fightpower });
			// arena
			case TournamentSync.PROTOCOL_TYPE: return WithRole(c, role => OnTournamentSync(role));
			case TournamentStandardTimeGet.PROTOCOL_TYPE: return WithRole(c, role => new TournamentStandardTimeGet_Re { standardTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
			case TournamentMessageGet.PROTOCOL_TYPE: return WithRole(c, role => new TournamentMessageGet_Re());
			case TournamentOpponentFind.PROTOCOL_TYPE: return WithRole(c, role => OnTournamentOpponentFind(role));
			case TournamentTaskAwardGet.PROTOCOL_TYPE: return WithRole(c, role => OnTournamentAward(role, "tournamentmissions", ((TournamentTaskAwardGet)p).taskId, new TournamentTaskAwardGet_Re(), re => re.award));
			case TournamentDanAwardGet.PROTOCOL_TYPE: return WithRole(c, role => OnTournamentAward(role, "tournamentranks", ((TournamentDanAwardGet)p).danId, new TournamentDanAwardGet_Re(), re => re.award));
			case TopTableSelfGet.PROTOCOL_TYPE: return WithRole(c, role => OnTopTableSelfGet(role, (TopTableSelfGet)p));
			// awaken
			case TitlePutOn.PROTOCOL_TYPE: return WithRole(c, role => OnTitlePut(role, ((TitlePutOn)p).titleId, true));
			case TitlePutOff.PROTOCOL_TYPE: return WithRole(c, role => OnTitlePut(role, ((TitlePutOff)p).titleId, false));
			case TitleVisible.PROTOCOL_TYPE: return WithRole(c, role => OnTitleVisible(role, (TitleVisible)p));
			case HeroAwaken.PROTOCOL_TYPE: return WithRole(c, role => OnHeroAwaken(role, (HeroAwaken)p));
			case HeroMirrorShift.PROTOCOL_TYPE: return WithRole(c, role => OnHeroMirrorShift(role, (HeroMirrorShift)p));
			case CaptainLevelUp.PROTOCOL_TYPE: return WithRole(c, role => OnCaptainLevelUp(role, (CaptainLevelUp)p));
			case CaptainUpgrade.PROTOCOL_TYPE: return WithRole(c, role => OnCaptainUpgrade(role, (CaptainUpgrade)p));
			case CaptainReborn.PROTOCOL_TYPE: return WithRole(c, role => OnCaptainReborn(role, (CaptainReborn)p));
			case HeroFashionPut.PROTOCOL_TYPE: return WithRole(c, role => OnHeroFashionPut(role, (HeroFashionPut)p));
			case HeroFashionStrengthen.PROTOCOL_TYPE: return WithRole(c, role => OnHeroFashionLevel(role, ((HeroFashionStrengthen)p).fashionId, false));
			case HeroFashionReborn.PROTOCOL_TYPE: return WithRole(c, role => OnHeroFashionLevel(role, ((HeroFashionReborn)p).fashionId, true));
			case CaptainRecordSet.PROTOCOL_TYPE: return WithRole(c, role => OnCaptainRecordSet(role, (CaptainRecordSet)p));
			case CaptainPlaneSkillLevelUp.PROTOCOL_TYPE: return WithRole(c, role => OnCaptainPlaneSkillLevelUp(role, (CaptainPlaneSkillLevelUp)p));
			// trial
			case BountyMissionGet.PROTOCOL_TYPE: return WithRole(c, role => OnBountyMissionGet(role));
			case BountyMissionRefresh.PROTOCOL_TYPE: return WithRole(c, role => OnBountyMissionRefresh(role));
			case InvadersGet.PROTOCOL_TYPE: return WithRole(c, role => OnInvadersGet(role));
			case AchievementPointAward.PROTOCOL_TYPE: return WithRole(c, role => OnAchievementPointAward(role, (AchievementPointAward)p));
			case ActivityPointAward.PROTOCOL_TYPE: return WithRole(c, role => OnActivityPointAward(role, (ActivityPointAward)p));
			case AccessControlAward.PROTOCOL_TYPE: return WithRole(c, role => OnAccessControlAward(role, (AccessControlAward)p));
			case TopTableList.PROTOCOL_TYPE: return WithRole(c, role => Versioned(((TopTableList)p).ranktype, OnTopTableList(role, (TopTableList)p)));
			case EidolonUpgrade.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonUpgrade(role, (EidolonUpgrade)p));
			case EidolonBattle.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonBattle(role, (EidolonBattle)p));
			// chat
			case RoleSimpleRoleInfoGet.PROTOCOL_TYPE: return WithRole(c, role => OnRoleSimpleRoleInfoGet((RoleSimpleRoleInfoGet)p));
			case RoleRoleInfoGet.PROTOCOL_TYPE: return WithRole(c, role => OnRoleRoleInfoGet((RoleRoleInfoGet)p));
			case PrivateChat.PROTOCOL_TYPE: return WithRole(c, role => OnPrivateChat((PrivateChat)p));
			case ChatCommonSentenceUpdate.PROTOCOL_TYPE: return WithRole(c, role => OnChatCommonSentenceUpdate(role, (ChatCommonSentenceUpdate)p));
			case ChatReport.PROTOCOL_TYPE: return null;
			case HeroTrialRound.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTrialRound(role));
			case HeroTrialAssistPartner.PROTOCOL_TYPE: return WithRole(c, role => new HeroTrialAssistPartner_Re());
			case HeroTrialAssistInfo.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTrialAssistInfo((HeroTrialAssistInfo)p));
			case HeroTrialAssistRequest.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTrialAssistRequest(role, (HeroTrialAssistRequest)p));
			case HeroTrialWipe.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTrialWipe(role, (HeroTrialWipe)p));
			case HeroTrialChapterAward.PROTOCOL_TYPE: return WithRole(c, role => OnHeroTrialChapterAward(role, (HeroTrialChapterAward)p));
			case BuySomething.PROTOCOL_TYPE: return WithRole(c, role => OnBuySomething(role, (BuySomething)p));
			case RoomCreate.PROTOCOL_TYPE: return WithRole(c, role => OnRoomCreate((RoomCreate)p));
			case RoomEnter.PROTOCOL_TYPE: return WithRole(c, role => OnRoomEnter(role, (RoomEnter)p));
			case RoomQuickEnterId.PROTOCOL_TYPE: return WithRole(c, role => OnRoomQuickEnterId(role, (RoomQuickEnterId)p));
			case RoomLeave.PROTOCOL_TYPE: return WithRole(c, role => OnRoomLeave(role, (RoomLeave)p));
			// eidolon
			case EidolonWake.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonWake(role, (EidolonWake)p));
			case EidolonObtain.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonObtain(role, (EidolonObtain)p));
			case EidolonCoupleAwaken.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonCoupleAwaken(role, (EidolonCoupleAwaken)p));
			case EidolonCoupleLevelUp.PROTOCOL_TYPE: return WithRole(c, role => OnEidolonCoupleLevelUp(role, (EidolonCoupleLevelUp)p));
			// team
			case RoomOperate.PROTOCOL_TYPE: return WithRole(c, role => OnRoomOperate(role, (RoomOperate)p));
			case MultiBattleDungeonRoleReady.PROTOCOL_TYPE: return WithRole(c, role => OnTeamBattleReady(role));
			case MultiBattleDungeonRoleDamage.PROTOCOL_TYPE: return WithRole(c, role => OnTeamBattleDamage(role, (MultiBattleDungeonRoleDamage)p));
			case TeamDungeonObtainFirstPassReward.PROTOCOL_TYPE: return WithRole(c, role => OnTeamDungeonFirstPassReward(role, (TeamDungeonObtainFirstPassReward)p));
			case MultiBattleDungeonRoleStatus.PROTOCOL_TYPE: return WithRole(c, role => OnTeamBattleStatus(role, (MultiBattleDungeonRoleStatus)p));
			case MultiBattleDungeonRoleOperate.PROTOCOL_TYPE: return null;
			case RoomMemberChangingTroopStatus.PROTOCOL_TYPE: return WithRole(c, role => OnRoomTroopStatus(role, (RoomMemberChangingTroopStatus)p));
			case RoomTeamDungeonFlop.PROTOCOL_TYPE: return WithRole(c, role => OnTeamDungeonFlop(role, (RoomTeamDungeonFlop)p));
			// farm
			case FarmStart.PROTOCOL_TYPE: return WithRole(c, role => OnFarmStart(role, (FarmStart)p));
			case FarmAssistantBuy.PROTOCOL_TYPE: return WithRole(c, role => OnFarmAssistantBuy(role, (FarmAssistantBuy)p));
			case FarmWormHelper.PROTOCOL_TYPE: return WithRole(c, role => OnFarmWormHelper(role));
			case FarmFriendListGet.PROTOCOL_TYPE: return WithRole(c, role => OnFarmFriendListGet((FarmFriendListGet)p));
			case FarmFriendStatus.PROTOCOL_TYPE: return WithRole(c, role => OnFarmFriendStatus((FarmFriendStatus)p));
			case FarmWormKill.PROTOCOL_TYPE: return WithRole(c, role => OnFarmWormKill(role, (FarmWormKill)p));
			case FarmAwards.PROTOCOL_TYPE: return WithRole(c, role => OnFarmAwards(role, (FarmAwards)p));
			// faction
			case FactionCrystalTransportTeamEnter.PROTOCOL_TYPE:
			case FactionCrystalTransportTeamLeave.PROTOCOL_TYPE:
			case FactionCrystalTransportSail.PROTOCOL_TYPE:
			case FactionBattleGetRegionPanelData.PROTOCOL_TYPE:
			case FactionBattleGetMapPanelData.PROTOCOL_TYPE:
			case FactionBattleQuitPanel.PROTOCOL_TYPE:
			case FactionBattleGetFortPanelData.PROTOCOL_TYPE:
			case FactionBattleOccupyEmptyFort.PROTOCOL_TYPE:
				return WithRole(c, role => OnFaction(role, p));
			// the war's other requests (Server.War.cs)
			case FactionBattleQuitFort.PROTOCOL_TYPE:
			case FactionBattleGetRoleOccupyForts.PROTOCOL_TYPE:
			case FactionBattleCrossServerListGet.PROTOCOL_TYPE:
				return WithRole(c, role => OnWar(role, p));
			// the faction's other screens (Server.FactionCabins.cs)
			case FactionMemberDonate.PROTOCOL_TYPE:
			case FactionDonateRefreshAward.PROTOCOL_TYPE:
			case FactionRecruitConditionSet.PROTOCOL_TYPE:
			case FactionRecruitPublish.PROTOCOL_TYPE:
			case FactionFacilityUpgrade.PROTOCOL_TYPE:
			case FactionMessageSend.PROTOCOL_TYPE:
			case FactionNameOrBadgeChange.PROTOCOL_TYPE:
			case FactionNotificationChange.PROTOCOL_TYPE:
			case FactionMemberRemarksChange.PROTOCOL_TYPE:
			case FactionCrystalTransportPersonalRecordsGet.PROTOCOL_TYPE:
			case FactionBattleGetPersonRecord.PROTOCOL_TYPE:
			case FactionRoutineDungeonDifficultySet.PROTOCOL_TYPE:
				return WithRole(c, role => OnFactionCabins(role, p));
			case CardShow.PROTOCOL_TYPE: return WithRole(c, role => OnCardShow(role, (CardShow)p));
			case CardBack.PROTOCOL_TYPE: return WithRole(c, role => OnCardBack(role, (CardBack)p));
			case CardShowInfo.PROTOCOL_TYPE: return WithRole(c, role => OnCardShowInfo(role, (CardShowInfo)p));
			case CardFriendExchange.PROTOCOL_TYPE: return WithRole(c, role => OnCardFriendExchange(role, (CardFriendExchange)p));
			// trial
			case TimeIsFlying.PROTOCOL_TYPE: return new TimeIsFlying { t = Clock() };
			}
			return new ErrorInfo { retcode = RetcodeNotServed, msg = p.Name + " is not served by the server stand-in" };
		}

		private Protocol OnLogin(Connection c)
		{
			GRoleData role = RoleOf(c.userid);
			var re = new Login_Re { serverBornTime = bornTime, userid = c.userid };
			if (role != null)
			{
				re.roleid = role.rolebase.roleid;
				lock (mutex)
				{
					role.rolebase.last_login_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				}
				re.roledata = role;
			}
			return re;
		}

		private Protocol OnRoleNameObtain(RoleNameObtain p)
		{
			var re = new RoleNameObtain_Re();
			lock (mutex)
			{
				for (long n = nextId + 1; re.role_names.Count < 5; n++)
				{
					string name = (p.boy ? "Hero" : "Heroine") + n;
					if (!names.Contains(name))
						re.role_names.Add(name);
				}
			}
			return re;
		}

		private Protocol OnRoleCreate(Connection c, RoleCreate p)
		{
			// a refused create is an ErrorInfo (TaskRoleCreate takes a RoleCreate_Re as made, and
			// an ErrorInfo 10012 as "the user has a role": it then logs in); the role-create window
			// sends no name: the role is named by RoleRename
			var re = new RoleCreate_Re();
			lock (mutex)
			{
				if (roleOfUser.ContainsKey(c.userid))
					return new ErrorInfo { retcode = RetcodeHasRole, msg = "the user has a role" };
				if (p.rolename != "" && names.Contains(p.rolename))
					return new ErrorInfo { retcode = RetcodeNameTaken, msg = "name taken" };
				else
				{
					var role = new GRoleData();
					role.rolebase.roleid = ++nextId;
					role.rolebase.rolename = p.rolename;
					role.rolebase.create_time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					role.rolestatus.career = p.career;
					role.rolestatus.sex = p.sex;
					role.rolesurface.hair_id = p.hair_id;
					role.rolesurface.haircolor_id = p.haircolor_id;
					role.rolesurface.face_id = p.face_id;
					foreach (CALTAVIA.BagType bag in Enum.GetValues(typeof(CALTAVIA.BagType)))
						role.rolebags.Add(new GRoleBag { type = (int)bag, unlockcount = 0 });
					GiveNewRole(role);
					if (p.rolename != "")
						names.Add(p.rolename);
					roleOfUser.Add(c.userid, role);
					re.roleid = role.rolebase.roleid;
				}
			}
			return re;
		}

		private Protocol OnBagUnlock(GRoleData role, BagUnlock p)
		{
			lock (mutex)
			{
				GRoleBag bag = role.rolebags.Find(b => b.type == p.bagid);
				if (bag == null)
					return new ErrorInfo { retcode = RetcodeNotServed, msg = "no bag " + p.bagid };
				bag.unlockcount++;
				return new BagUnlock_Re { unlockCount = bag.unlockcount };
			}
		}

		private Protocol WithRole(Connection c, Func<GRoleData, Protocol> f)
		{
			GRoleData role = RoleOf(c.userid);
			if (role == null)
				return new ErrorInfo { retcode = RetcodeNoRole, msg = "no role" };
			return f(role);
		}
	}

	/// <summary>
	/// One client link: frames are compact type, compact serial and body, as LANRAREL.IO.Protocol
	/// writes them; after the key exchange the link is compressed and ARC4-encrypted both ways.
	/// </summary>
	internal class Connection
	{
		private const string Commonkey = "<COMMON_KEY>";

		private readonly Server server;
		private readonly Socket socket;
		private readonly OctetsStream input = new OctetsStream();
		private readonly System.Random random = new System.Random();
		private Security isec = Security.Create(Security.Type.Null);
		private Security osec = Security.Create(Security.Type.Null);
		private string nonce;
		private string secret;
		internal long userid;

		internal Connection(Server server, Socket socket)
		{
			this.server = server;
			this.socket = socket;
			userid = server.UserOf("guest-" + socket.RemoteEndPoint);
		}

		internal void Run()
		{
			byte[] chunk = new byte[16384];
			try
			{
				int n;
				while ((n = socket.Receive(chunk)) > 0)
				{
					var data = new Octets(n);
					data.insert(0, chunk, 0, n);
					input.insert(input.size(), isec.Update(data));
					Protocol p;
					while ((p = Next()) != null)
						Answer(p);
				}
			}
			catch (Exception e)
			{
				if (!(e is SocketException))
					Console.Error.WriteLine("game server stand-in: {0}", e);
			}
			socket.Close();
			server.Left(this);
		}

		/// <summary>
		/// The next whole request, or null until more bytes come. A request of a type the client's
		/// classes don't have is answered at once.
		/// </summary>
		private Protocol Next()
		{
			while (true)
			{
				input.Begin();
				int type, serial;
				var body = new OctetsStream();
				try
				{
					type = (int)input.uncompact_uint32();
					serial = input.uncompact_sint32();
					input.unmarshal(body);
				}
				catch (MarshalException)
				{
					input.Rollback();
					return null;
				}
				input.Commit();
				Protocol p = Protocol.Create(type, serial);
				if (p != null)
				{
					p.unmarshal(body);
					return p;
				}
				var error = new ErrorInfo { retcode = Server.RetcodeNotServed, msg = "unknown protocol " + type };
				error.SetSerial(serial);
				Send(error);
			}
		}

		private void Answer(Protocol p)
		{
			Protocol reply;
			switch (p.GetProtocolType())
			{
			case ClientAsk.PROTOCOL_TYPE:
				nonce = Hex(16);
				reply = new Challenge { version = 1, nonce = nonce };
				break;
			case Response.PROTOCOL_TYPE:
				var r = (Response)p;
				userid = server.UserOf(r.uuid);
				secret = Commonkey + r.uuid + nonce;
				var key = new KeyExchange { key = Hex(24) };
				key.SetSerial(p.GetSerial());
				Send(key);
				isec = Security.Create(Security.Type.DecompressArc4);
				isec.SetParameter(MD5Hash.Digest(secret + key.key));
				return;
			case KeyExchange.PROTOCOL_TYPE:
				osec = Security.Create(Security.Type.CompressArc4);
				osec.SetParameter(MD5Hash.Digest(secret + ((KeyExchange)p).key));
				GRoleData role = server.RoleOf(userid);
				var online = new OnlineAnnounce
				{
					roleid = role != null ? role.rolebase.roleid : 0,
					zoneid = 1,
					serverid = 1,
					t = server.Clock(),
					timezone = (long)TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds,
				};
				online.versions.Add("PROTO_CHECKSUM", Server.ProtocolChecksum);
				reply = online;
				break;
			default:
				reply = server.Handle(this, p);
				if (reply == null)
					return;
				break;
			}
			reply.SetSerial(p.GetSerial());
			Send(reply);
		}

		/// <summary>
		/// Also from another link's thread (a push to this client): one frame at a time.
		/// </summary>
		internal void Send(Protocol p)
		{
			lock (socket)
			{
				var os = new OctetsStream().marshal(p);
				osec.Update(os);
				socket.Send(os.array(), 0, os.size(), SocketFlags.None);
			}
		}

		private string Hex(int bytes)
		{
			var b = new byte[bytes];
			random.NextBytes(b);
			return StringUtils.ToHexString(b);
		}
	}
}
