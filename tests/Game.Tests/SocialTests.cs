/*
 * Exercises mail, alerts, tasks, friends, gifts, VIP, achievements, ranking, the daily gift,
 * module previews, the questionnaire and the town appeal through their managers. Each test logs in
 * with JobTests.LogIn, sometimes with shipped tables from JobTests.Shipped. It then calls a
 * manager's commit or feeds a push to BackgroundSingletonTask<BGTaskVersionsSync>.Process, replies
 * to the queued task with JobTests.Answer<T>, and checks the managers' state. The managers are
 * shared singletons across the "jobs" collection, so static flags keep one-time initialisers from
 * running twice. Private handlers are invoked by reflection where a config load or role login
 * would call them.
 */
using CALTAVIA;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The social jobs (mail, tasks, friends …) through their managers, as JobTests joins them.
	/// </summary>
	[Collection("jobs")]
	public class SocialTests
	{
		[Fact]
		public void Mail_AReadAttachmentMailStaysClaimable_TheReadGoesOut_AndTheClaimLandsInTheBag()
		{
			JobTests.LogIn();
			var list = new TaskGetMailList();
			// The list reply holds one mail, id 9, sent now and kept 3600 seconds, with 2 of item
			// 300 attached. Process fills the task from it, and RecvGetMailList hands that task to
			// MailMan.
			list.Process(new MailListGet_Re { mailList = { new GMail { mailId = 9, mailSendTime = TimeMan.Instance.Now, keepDuration = 3600, attachments = { new GMailAttachmentPair { itemId = 300, count = 2 } } } } });
			MailMan.Instance.RecvGetMailList(list);
			DataMailItem mail = MailMan.Instance.GetMail(9);

			mail.IsRead = true; // the mail panel opens it
			// While its attachment is unclaimed, the mail does not keep the read flag just set, so
			// it stays in the claimable set.
			Assert.False(mail.IsRead);
			Assert.True(MailMan.Instance.HasAttachmentsUnGet());
			MailMan.Instance.SendCachedReadMail();
			// The read answer maps mail 9 to its EndTime, the shape in which the server confirms
			// which mails were read.
			Assert.True(JobTests.Answer<TaskMailRead>(new MailRead_Re { isReadMap = { { 9, mail.EndTime } } }).IsAccpeted);

			MailMan.Instance.CommitGetAllAttachments();
			// The claim answer's bag entry carries the item's new count. The expected 7 is that
			// count, not the listed attachment's 2 added on top.
			JobTests.Answer<TaskGetMailAttachment>(new MailAttachmentGet_Re { mailAwardResult = { bags = { JobTests.MainBag(7, 300, 7) } }, isAttachmentGetMap = { { 9, mail.EndTime } } });
			Assert.Equal(7, ItemMan.Instance.GetItemCountByID(300));
			// Once the attachment is claimed, the mail counts as read, with no further read
			// request.
			Assert.True(mail.IsRead);
			Assert.False(MailMan.Instance.HasAttachmentsUnGet());
		}

		/// <summary>
		/// OnInit registers the alert push handler, and a second call would register it again. This
		/// flag keeps it to one call per process, since the bean outlives each test instance.
		/// </summary>
		static bool alertsListening;

		[Fact]
		public void Alerts_APushedAlertIsListedUnread_TheReadSendsOnlyTheUnreadIds_AndTheAnswerMarksThemRead()
		{
			JobTests.LogIn();
			if (!alertsListening)
				Bean<AlertMsgMan>.Instance.OnInit(); // as the bean list does: the alert version's push handler
			alertsListening = true;
			AlertMsgMan alerts = Bean<AlertMsgMan>.Instance;
			// The list is shared with earlier runs in the collection, so it is emptied first to
			// make the count below exactly the two pushes.
			alerts.AlertMessages.alertMsgList.Clear();
			// Two pushes arrive with rising versions: alert 11 is unread, and alert 12 comes
			// already marked read.
			BackgroundSingletonTask<BGTaskVersionsSync>.Instance.Process(new AlertSendNotify { version = "1", alert = new GAlert { alertId = 11, alertConfId = 1, sendTime = TimeMan.Instance.Now } });
			BackgroundSingletonTask<BGTaskVersionsSync>.Instance.Process(new AlertSendNotify { version = "2", alert = new GAlert { alertId = 12, alertConfId = 1, read = true } });
			Assert.Equal(2, alerts.AlertMessages.alertMsgList.Count);
			Assert.True(alerts.HasUnreadAlert);

			alerts.CommitAllAlertRead(); // the mail's alert tab opens
			var read = JobTests.Answer<TaskAlertMsgRead>(new AlertRead_Re { successIdList = { 11 } });
			// Only id 11 goes out, because alert 12 was pushed as read. The answer's success list
			// then marks 11 read.
			Assert.Equal(new long[] { 11 }, read.readIds);
			Assert.False(alerts.HasUnreadAlert);
			// No alert is unread now, so a second commit must queue no read task. The assert
			// checks that no unfinished TaskAlertMsgRead is pending.
			alerts.CommitAllAlertRead();
			Assert.DoesNotContain(Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks(), t => t is TaskAlertMsgRead && !t.IsFinished);
		}

		[Fact]
		public void Tasks_TheShippedTaskIsClaimed_ItsBonusLandsInTheBag_ItsExpRaisesTheLevel_AndItCountsFinished_ItsFollowUpIsAutoAccepted_AndItsClaimChangesTheBody()
		{
			// the login's role is level 10: its row asks 200 exp, as level 2's shipped row does
			string[] shipped = JobTests.Shipped("tasks", "taskconst", "roleconst", "chatconst", "chatchannels");
			// The extra table makes level 10 need 200 exp and level 11 need 300, so the 200 exp
			// below lands exactly on the threshold.
			JobTests.LogIn(shipped[0], shipped[1], shipped[2], shipped[3], shipped[4], "<rolelevelexps><rolelevelexp><level>10</level><exp>200</exp></rolelevelexp><rolelevelexp><level>11</level><exp>300</exp></rolelevelexp></rolelevelexps>");
			Assert.False(TaskMan.Instance.IsTaskFinished(1));
			// the tasks' triggers as the config's load gives them to TaskMan, and the role login's unhandled tasks
			typeof(TaskMan).GetMethod("OnConfigLoadOrReload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TaskMan.Instance, new object[] { false });
			TaskMan.Instance.BigRefreshUnhandled(null);
			Bean<TaskDataMan>.Instance.OnInit(); // the role's values the global objectives count

			TaskMan.Instance.CommitTaskFinish(1, false);
			// Traced: the role starts at level 10 with 200 needed, and 200 exp reaches the
			// threshold. The level rises to 11 and leaves 0 exp, which the next asserts check.
			JobTests.Answer<TaskFinishTask>(new TaskFinish_Re { tasks = { new GTask { task_id = 1, task_status = 1 } }, item_bonus = { bags = { JobTests.MainBag(8, 301, 1) }, exp = 200 } });

			Assert.True(TaskMan.Instance.IsTaskFinished(1));
			Assert.Equal(1, ItemMan.Instance.GetItemCountByID(301));
			Assert.Equal(11, RoleMan.Instance.GetLevel());
			Assert.Equal(0, RoleMan.Instance.Exp);

			// task 9400's trigger (task 1 finished) is met: it is auto-accepted; its objective (level 3) is met, its claim changes the body
			JobTests.Answer<TaskAcceptTask>(new TaskAccept_Re { tasks = { new GTask { task_id = 9400 } } });
			Assert.True(TaskMan.Instance.IsTaskAccepted(9400));
			// At level 11 the task's level-3 objective is already met, so its award is claimable
			// as soon as it is accepted.
			Assert.Equal(TaskAwardStatus.TASK_AWARD_CAN_GOT, TaskMan.Instance.GetAcceptedTaskItem(9400).AwardType);
			ItemMan.Instance.OnTaskChangeBody = CALTAVIA.Game.PlayerTransformationMan.Instance.Transformation; // as UIPathFindingMan hands it on
			TaskMan.Instance.CommitTaskFinish(9400, false);
			JobTests.Answer<TaskFinishTask>(new TaskFinish_Re { tasks = { new GTask { task_id = 9400, task_status = 1 } } });
			// close_time is in milliseconds, 600 seconds from now times 1000. The body-change
			// answer sets the role's change_npc_id to 201.
			JobTests.Answer<TaskForceChange>(new TaskChangeBody_Re { change_npc_id = 201, change_card_id = 9400, close_time = (TimeMan.Instance.Now + 600) * 1000 });
			Assert.Equal(201, Singleton<DataRun>.Instance.role.change_npc_id);
			Assert.True(CALTAVIA.Game.PlayerTransformationMan.Instance.IsInTransformation());
		}

		// task 9400 finished by itself (TASK_FINISH_AUTO): the refresh that sends its finish waits for the answer, and a refusal lets it send again
		[Fact]
		public void Tasks_AnAutoFinishTheServerRefuses_LeavesTheTaskRefreshRunning_WhichSendsTheFinishAgain()
		{
			string[] shipped = JobTests.Shipped("tasks", "taskconst", "roleconst", "chatconst", "chatchannels");
			// Finds the first finish_type element after task 9400's id.
			int auto = shipped[0].IndexOf("<finish_type>", shipped[0].IndexOf("<id>9400</id>"));
			// Replaces that whole element, from its opening tag to the end of its closing tag, so
			// task 9400 finishes by itself.
			shipped[0] = shipped[0].Substring(0, auto) + "<finish_type>TASK_FINISH_AUTO</finish_type>" + shipped[0].Substring(shipped[0].IndexOf("</finish_type>", auto) + "</finish_type>".Length);
			JobTests.LogIn(shipped[0], shipped[1], shipped[2], shipped[3], shipped[4], "<rolelevelexps><rolelevelexp><level>10</level><exp>200</exp></rolelevelexp><rolelevelexp><level>11</level><exp>300</exp></rolelevelexp></rolelevelexps>");
			typeof(TaskMan).GetMethod("OnConfigLoadOrReload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TaskMan.Instance, new object[] { false });
			TaskMan.Instance.BigRefreshUnhandled(null);
			Bean<TaskDataMan>.Instance.OnInit();
			TaskMan.Instance.CommitTaskFinish(1, false);
			JobTests.Answer<TaskFinishTask>(new TaskFinish_Re { tasks = { new GTask { task_id = 1, task_status = 1 } } });
			JobTests.Answer<TaskAcceptTask>(new TaskAccept_Re { tasks = { new GTask { task_id = 9400 } } });

			// After 9400 is accepted, the task refresh has already sent its finish. An ErrorInfo
			// with retcode 1 refuses that pending finish.
			var refused = JobTests.Answer<TaskFinishTask>(new ErrorInfo { retcode = 1 }); // the auto finish of 9400, refused
			Assert.False(refused.IsAccpeted);
			TaskMan.Instance.RefreshTasks();

			// The refusal must leave the refresh free to queue a new finish: a different
			// TaskFinishTask, still unfinished.
			Assert.Contains(Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks(), t => t is TaskFinishTask && !t.IsFinished && t != refused);
		}

		[Fact]
		public void Friends_TheLoginListsAnApplicant_WhoBecomesAFriendWhenAgreed_IsBlackListedAndBack_AndDeleted_AndAnApplicationGoesOut()
		{
			JobTests.LogIn(JobTests.Shipped("friendconst", "chatconst"));
			// The data reply lists Bob, uuid 7, only as an applicant. PlayerId(7) below names the
			// same role.
			JobTests.Answer<TaskFriendDataGet>(new FriendDataGet_Re { friendApplicantList = { new GFriendApplicant { roleInfo = new GBasicRoleInfo { uuid = 7, roleName = "Bob", serverId = 1 } } } });
			var bob = new PlayerId(7);
			Assert.NotNull(FriendMan.Instance.GetApplicantByPlayerId(bob));

			FriendMan.Instance.AgreeApplicant(bob);
			JobTests.Answer<TaskFriendApplicantAgree>(new FriendApplicantAgree_Re { successFriendInfo = { new GFriend { roleInfo = new GBasicRoleInfo { uuid = 7, roleName = "Bob", serverId = 1 } } } });
			Assert.True(FriendMan.Instance.IsFriend(bob));
			// Agreeing moves Bob from the applicant list to the friend list, so both checks must
			// hold.
			Assert.Null(FriendMan.Instance.GetApplicantByPlayerId(bob));

			FriendMan.Instance.SendAddFriendRequest(new PlayerId(8));
			// The apply answer lists id 8 as succeeded, which the task reports as accepted.
			Assert.True(JobTests.Answer<TaskFriendApply>(new FriendApply_Re { successIds = { 8 } }).IsAccpeted);

			FriendMan.Instance.AddToBlackList(bob);
			JobTests.Answer<TaskBlackListAdd>(new BlackListAdd_Re { basicRoleInfos = { new GBasicRoleInfo { uuid = 7, roleName = "Bob", serverId = 1 } } });
			Assert.True(FriendMan.Instance.IsInBlackList(bob));
			FriendMan.Instance.RemoveFromBlackList(bob);
			// The delete answer lists the role ids that left the black list, and Bob's 7 takes him
			// out again.
			JobTests.Answer<TaskBlackListDelete>(new BlackListDelete_Re { successfulRoleIds = { 7 } });
			Assert.False(FriendMan.Instance.IsInBlackList(bob));

			FriendMan.Instance.DoDeleteFriend(bob);
			JobTests.Answer<TaskFriendDelete>(new FriendDelete_Re { successIds = { 7 } });
			Assert.False(FriendMan.Instance.IsFriend(bob));
		}

		[Fact]
		public void FriendGift_TheRowsGiftGoesOutOncePerDay_AndAPushedGiftIsListed_WhoseClaimLandsInTheBagAndCountsForTheDay()
		{
			JobTests.LogIn(JobTests.Shipped("friendconst", "chatconst"));
			var ann = new GBasicRoleInfo { uuid = 7, roleName = "Ann", serverId = 1 };
			JobTests.Answer<TaskFriendDataGet>(new FriendDataGet_Re { friendList = { new GFriend { roleInfo = ann } } });
			var id = new PlayerId(7);

			FriendMan.Instance.SendGiftToFriend(id);
			// The send answer returns Ann with isTodayGiftReceived set, and that marks her as sent
			// to for the day.
			JobTests.Answer<TaskFriendBribeSend>(new FriendBribeSend_Re { successFriends = { new GFriend { roleInfo = ann, isTodayGiftReceived = true } } });
			Assert.True(FriendMan.Instance.GetFriendByPlayerId(id).HasBeenSentTo);
			FriendMan.Instance.SendGiftToAllFriends(); // given today: nothing goes out
			Assert.DoesNotContain(Bean<CALTAVIA.Net.TaskLayer>.Instance.GetTasks(), t => t is TaskFriendBribeSend && !t.IsFinished);

			// A pushed gift from Ann, flagged as sent, is listed as one claimable gift.
			BackgroundSingletonTask<BGTaskVersionsSync>.Instance.Process(new FriendBribeReceivedNotify { fromFriend = new GFriend { roleInfo = ann, isGiftSent = true } });
			// The gift list is disposable, so it is read inside a using block each time.
			using (var gifts = FriendMan.Instance.GetGiftList())
				Assert.Single(gifts);
			Assert.Equal(5, FriendMan.Instance.GetGainableGiftCount());

			FriendMan.Instance.GainAllGiftFromFriend();
			// The answer's usedBribeCount of 1 takes the day's gainable count from 5 to 4. Its bag
			// entry sets item 300 to 6.
			JobTests.Answer<TaskFriendBribeGet>(new FriendBribeGet_Re { successFriends = { new GFriend { roleInfo = ann } }, usedBribeCount = 1, bribeContent = { bags = { JobTests.MainBag(7, 300, 6) } } });
			using (var gifts = FriendMan.Instance.GetGiftList())
				Assert.Empty(gifts);
			Assert.Equal(4, FriendMan.Instance.GetGainableGiftCount());
			Assert.Equal(6, ItemMan.Instance.GetItemCountByID(300));
		}

		[Fact]
		public void FriendsPage_EnteredAgainAfterTheSortWasChanged_ListsTheFriendsInGiftStateOrder()
		{
			JobTests.LogIn(JobTests.Shipped("friendconst", "chatconst"));
			JobTests.Answer<TaskFriendDataGet>(new FriendDataGet_Re { friendList = {
				new GFriend { roleInfo = new GBasicRoleInfo { uuid = 7, roleName = "Ann", serverId = 1, fightingPower = 10 } },
				new GFriend { roleInfo = new GBasicRoleInfo { uuid = 8, roleName = "Bob", serverId = 1, fightingPower = 20 } } } });
			// Loads the GUIFriendMain prefab so the page module has the component it initialises
			// against.
			var ui = ((UnityEngine.GameObject)UnityEngine.Resources.Load("GUIFriendMain")).GetComponent<CALTAVIA.Game.GUIFriendMain>();
			var page = new CALTAVIA.Game.FriendUIPageModuleMyFriend();
			page.Init(ui, FriendUiPage.Friends);
			page.OnClickSortButton(); // gift state → online
			page.OnClickSortButton(); // → fight power: Bob, Ann
			page.UpdateShow(true); // the page entered again (GUIFriendMain.UpdateShow)
			// Reads the base class's private cachedListProvider, the rows the page actually shows.
			var rows = (CALTAVIA.Unity.ListProvider)typeof(CALTAVIA.Game.FriendUIPageModuleBase).GetField("cachedListProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
			// With the fight-power sort kept, Bob (power 20) would come first. The expected Ann
			// then Bob checks that re-entering lists the friends in gift-state order.
			Assert.Equal(new[] { "Ann", "Bob" }, new[] { ((DataFriend)rows[0]).PlayerName, ((DataFriend)rows[1]).PlayerName });
		}

		[Fact]
		public void Vip_TheLevelGiftIsBought_ItsItemsLandInTheBag_AndTheLevelCountsAwarded()
		{
			JobTests.LogIn(JobTests.Shipped("vips"));
			// VIPMan takes the role's awards when the login completes; once another test has started the tower and the endless
			// challenge, the login waits for their syncs, so the awards of a role with none are handed over as the login would
			typeof(VIPMan).GetMethod("RecvRoleLoginSuccess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(VIPMan.Instance, new object[] { new NetRoleData(new GRoleData { hero = new GHero { uuid = 100, heroid = 100 } }) });
			// The award kind is the Level entry of GUIVIPMain's enum, passed as an int, with index
			// 0 naming the row.
			int level = (int)CALTAVIA.Game.GUIVIPMain.VIPAwardType.Level;
			Assert.False(VIPMan.Instance.HasAwarded(level, 0));

			VIPMan.Instance.CommitVipAward(level, 0);
			// The award answer's bag entry sets item 300 to 6, which the next assert expects.
			JobTests.Answer<TaskVipAward>(new VipAward_Re { item_award = { bags = { JobTests.MainBag(7, 300, 6) } } });

			Assert.Equal(6, ItemMan.Instance.GetItemCountByID(300));
			Assert.True(VIPMan.Instance.HasAwarded(level, 0));
		}

		[Fact]
		public void Achievement_TheLevelBoxAndTheActivityBoxAreClaimed_TheirItemsLandInTheBag_AndBothCountClaimed()
		{
			JobTests.LogIn(JobTests.Shipped("tasks", "taskconst", "achievementlevels", "activitypointawards"));
			// Before any claim, the shown achievement level is the first row, level 1.
			Assert.Equal(1, TaskTool.UIShowAchievementLevelConf().level);
			Assert.False(TaskMan.Instance.HasAchievementLevelAwardGot(1));

			TaskMan.Instance.CommitAchievementPointAwardGot(1);
			JobTests.Answer<TaskAchievementPointAward>(new AchievementPointAward_Re { item_bonus = { bags = { JobTests.MainBag(7, 300, 2) } } });
			Assert.True(TaskMan.Instance.HasAchievementLevelAwardGot(1));

			TaskMan.Instance.CommitActivityPointAwardGot(1);
			JobTests.Answer<TaskActivityPointAward>(new ActivityPointAward_Re { item_bonus = { bags = { JobTests.MainBag(7, 300, 3) } } });
			Assert.True(TaskMan.Instance.HasActivityPointAwardGot(1));
			// The expected 3 is the count in the last answer's bag entry, not the sum of the two
			// answers' 2 and 3.
			Assert.Equal(3, ItemMan.Instance.GetItemCountByID(300));
		}

		[Fact]
		public void Ranking_TheLevelTableAnswered_ReachesTheListeners_WithTheRolesOwnRank()
		{
			JobTests.LogIn(JobTests.Shipped("rankinglist", "rankinglistsubitems", "worshipconst"));
			var man = TopRankingListMan.Instance;
			// OnInit runs before the listeners are added, so the reply below reaches the fresh
			// subscriptions.
			man.OnInit();
			System.Collections.Generic.List<DataRank> shown = null;
			DataRank mine = null;
			man.onTopRankingListRet += list => shown = list;
			man.onPlayerInfoRet += my => mine = my;

			man.CommitRankingList(RankingType.RankingLevel);
			// The reply has Bob ranked 1 and Ann, the role itself, ranked 2. Its separate my entry
			// is what onPlayerInfoRet and MyRankInList report.
			JobTests.Answer<TaskTopRankingList>(new TopTableList_Re { my = new GRank { id = 100, name = "Ann", level = 2, rank = 2, value = 2 }, rank_list = { new GRank { id = 7, name = "Bob", level = 3, rank = 1, value = 3 }, new GRank { id = 100, name = "Ann", level = 2, rank = 2, value = 2 } } });

			Assert.Equal(new[] { "Bob", "Ann" }, shown.ConvertAll(r => r.name));
			Assert.Equal(RankingType.RankingLevel, shown[0].rankingType);
			Assert.Equal(2, mine.rank);
			Assert.Equal(2, man.MyRankInList);
		}

		[Fact]
		public void DailyGift_TheTasksActivityPointsCrossTheGiftsThreshold_AndTheGiftIsDrawn()
		{
			JobTests.LogIn(JobTests.Shipped("tasks", "taskconst", "dailytasksgifts", "chatconst", "chatchannels", "currencies"));
			// Loads the shipped function switches from the bootconfig folder, which the gift code
			// reads.
			using (var file = System.IO.File.OpenRead(System.IO.Path.Combine(JobTests.DataRoot(), "com.lorderex.ff", "bootconfig", "functionswitchconst.xml")))
				AppConfig.functionswitchconst = (ConfFunctionSwitchConst)new System.Xml.Serialization.XmlSerializer(typeof(ConfFunctionSwitchConst)).Deserialize(file);
			// as Game.Init starts it (once: it adds its listener to RoleMan)
			if (RoleMan.Instance.OnActivityPointChange == null || System.Array.TrueForAll(RoleMan.Instance.OnActivityPointChange.GetInvocationList(), d => d.Target != GeneralGiftMan.Instance))
				GeneralGiftMan.Instance.OnInit();
			// With no gift time saved, no gift is running, so the remaining time must be 0.
			Bean<SettingsMan>.Instance.DailyGiftTime = 0;
			Assert.Equal(0, GeneralGiftMan.Instance.GetDailyGiftRemainTime());

			TaskMan.Instance.CommitTaskFinish(1, false);
			// The finish answer's bonus grants 10 activity points, which crosses the gift's
			// threshold and draws the gift.
			JobTests.Answer<TaskFinishTask>(new TaskFinish_Re { tasks = { new GTask { task_id = 1, task_status = 1 } }, item_bonus = { bonuses = { new GSpecificalBonus { type = (int)EGoodsType.GOODS_ACTIVITY_POINT, count = 10 } } } });

			Assert.Equal(10, RoleMan.Instance.GetActivityPoint());
			// the gift drawn at 10 points (dailytasksgifts 4800) counts down its duration, as the town's gift button shows it
			Assert.Equal(60, GeneralGiftMan.Instance.GetDailyGiftRemainTime());
		}

		/// <summary>
		/// ModuleMan and ModuleUnlockRewardMan are initialised once per process. This flag keeps a
		/// rerun from initialising them a second time.
		/// </summary>
		static bool unlockRewardsStarted;

		[Fact]
		public void ComingSoon_TheShippedPreviewOfAModuleStillLocked_IsTheNextToUnlock()
		{
			JobTests.LogIn(JobTests.Shipped("accesscontrols", "moduleunlockrewardconst", "dungeonchapters", "dungeons"));
			Singleton<DataRun>.Instance.role.level = 2; // the stand-in's new role
			var man = ModuleUnlockRewardMan.Instance;
			if (!unlockRewardsStarted)
			{
				ModuleMan.Instance.OnInit(); man.OnInit(); // as Game.Init starts them
				unlockRewardsStarted = true;
			}
			// This is the private login handler, called with a role whose main hero is 100, so the
			// manager computes its previews as after a login.
			typeof(ModuleUnlockRewardMan).GetMethod("OnRoleLoginSuccess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(man, new object[] { new NetRoleData(new GRoleData { hero = new GHero { uuid = 100, heroid = 100 } }) });

			DataSystemPreview preview = man.NextModuleToUnlock;
			// With the role at level 2, the pet module is the next locked module in the shipped
			// preview rows.
			Assert.Equal(ModuleName.MODULE_NAME_PET, preview.Data.Conf.module);
			Assert.True(preview.Data.Locked);
		}

		[Fact]
		public void Questionnaire_TheTownButtonsModule_OpensTheURLOfItsRow_WithTheRoleAndServer()
		{
			JobTests.LogIn(JobTests.Shipped("fortunequestionnaires"));
			var logged = new System.Collections.Generic.List<string>();
			// Collects every Unity log message. The expected URL is checked in the log, where
			// OpenURL reports it.
			UnityEngine.LogCallback log = (text, stack, type) => logged.Add(text);
			UnityEngine.Application.logMessageReceived += log;
			try
			{
				// the town's button passes its entry's id, 0 (GUIMainTownMenuItem → JumpTool.OpenModule)
				Assert.True(CALTAVIA.Game.JumpTool.OpenModule(ModuleName.MODULE_NAME_FORTUNE_QUESTIONNAIRE, 0));
			}
			finally
			{
				// The handler is removed in finally so later tests do not keep filling this list.
				UnityEngine.Application.logMessageReceived -= log;
			}
			// The logged URL must carry the role's id and the server's id as query values.
			Assert.Contains("OpenURL http://127.0.0.1:29002/web/index.html?role=5&server=1", logged);
		}

		[Fact]
		public void Appeal_TheFarmsRowIsTheTownsAppeal_OnceACropIsRipe()
		{
			JobTests.LogIn(JobTests.Shipped("activityappeallist", "accesscontrols", "farmareas", "farmconst", "tournamentconst"));
			var man = Bean<ActivityAppealMan>.Instance;
			typeof(ActivityAppealMan).GetMethod("ParseConfig", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(man, null); // as the config's load does
			Bean<FactionWarMan>.Instance.ReportViewed = true; // the war's report appeal (the row below the farm's) asks no more
			Bean<TournamentMan>.Instance.OnInit(); // the tournament's row asks its data (no season synced: no appeal), as Game.Init starts it
			long now = Bean<TimeMan>.Instance.Now;
			var farm = Bean<FarmMan>.Instance.FarmData;
			// A crop started now with a duration of 3600 seconds is still growing, so no appeal is
			// chosen.
			farm.SetData(new System.Collections.Generic.List<GFarmingHistoryStatus> { new GFarmingHistoryStatus { farmAreaId = 1, heroId = 101, farmingStartedTime = now, farmingDuration = 3600 } });
			man.Appeal();
			Assert.Null(man.CurrentAppeal); // still growing

			// Started 3600 seconds ago with a duration of 3600, the elapsed time equals the
			// duration. The crop is ripe and the farm's harvest appeal is chosen.
			farm.SetData(new System.Collections.Generic.List<GFarmingHistoryStatus> { new GFarmingHistoryStatus { farmAreaId = 1, heroId = 101, farmingStartedTime = now - 3600, farmingDuration = 3600 } });
			man.Appeal();
			Assert.IsType<FarmHarvestAppeal>(man.CurrentAppeal);
		}
	}
}
