/*
 * Builds the text and view data that the faction screens show, and sends the player to the right
 * faction screen. A static constructor sizes a lookup table by the largest FactionEventType value.
 * It fills that table with one literalizer per handled event type, each holding localized
 * templates. LiteralizeEventLog later indexes the table by a log's event type and lets the
 * literalizer write the log's Text. Other methods read the shared LocalUserFactionMan state:
 * membership decides which screen opens, and GetNewIndicatorNum adds up badge counts from several
 * managers according to a bitmask.
 */
using Client;
using CALTAVIA.Unity;
using System;
using System.Text;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 公会UI工具
	/// </summary>
	public static class FactionUITool
	{
		#region LITERALIZATION

		/// <summary>
		/// These are localization keys, not display text. The static constructor passes each one
		/// through Locale.L once and stores the result on the literalizer for that event type.
		/// </summary>
		private const string LogFoundTextTemplate = "ui.faction.log.found";
		private const string LogJoinTextTemplate = "ui.faction.log.join";
		private const string LogQuitTextTemplate = "ui.faction.log.quit";
		private const string LogExpelTextTemplate = "ui.faction.log.expel";
		private const string LogBecomeMasterTextTemplate = "ui.faction.log.hierarchy_operate.become_master";
		private const string LogPromotedToViceMasterTextTemplate = "ui.faction.log.hierarchy_operate.promoted_to_vice_master";
		private const string LogPromotedToCoutesanTextTemplate = "ui.faction.log.hierarchy_operate.promoted_to_coutesan";
		private const string LogDemotedToRegularTextTemplate = "ui.faction.log.hierarchy_operate.demoted_to_regular";
		private const string LogModifyNameTextTemplate = "ui.faction.log.modify_name";
		private const string LogModifyBadgeTextTemplate = "ui.faction.log.modify_badge";
		private const string LogModifyBulletinTextTemplate = "ui.faction.log.modify_bulletin";
		private const string LogDonateTextTemplate = "ui.faction.log.donate";
		private const string LogStartFacilityUpgradingTextTemplate = "ui.faction.log.start_facility_upgrading";
		private const string LogFinishFacilityUpgradingTextTemplate = "ui.faction.log.finish_facility_upgrading";
		private const string LogFactionLevelUpTextTemplate = "ui.faction.log.faction_level_up";
		private const string LogFactionBossSettingAllTextTemplate = "ui.faction.log.faction_boss_setting_all";
		private const string LogFactionBossSettingDiffTextTemplate = "ui.faction.log.faction_boss_setting_diff";
		private const string LogFactionBossSettingTimeTextTemplate = "ui.faction.log.faction_boss_setting_time";
		private const string LogFactionRoutineDungeonSettingsTemplate = "ui.faction.log.routine_dungeon._settings";
		private const string LogFactionWarApplySuccessTextTemplate = "ui.faction.war.log.apply.success";
		private const string LogFactionWarOccupyCityTextTemplate = "ui.faction.war.log.occupy.city";
		private const string LogFactionWarLoseCityTextTemplate = "ui.faction.war.log.lose.city";

		/// <summary>
		/// Indexed directly by the int value of FactionEventType. A slot whose event type was never
		/// hooked stays null, and LiteralizeEventLog returns an empty string for it.
		/// </summary>
		private static readonly FactionLogLiteralizer[] LogLiteralizers;

		/// <summary>
		/// Keys for the recruit-condition text. Unlike the log templates, these are passed through
		/// Locale.L each time LiteralizeRecruitConditions runs instead of being cached.
		/// </summary>
		private const string ConditionsUnknownText = "ui.faction.join.label.conditions.unknown";
		private const string ConditionsLevelFreeText = "ui.faction.join.label.conditions.no_level_restriction";
		private const string ConditionsLevelTextTemplate = "ui.faction.join.label.conditions.level";
		private const string ConditionsAutoText = "ui.faction.join.label.conditions.approval.auto";
		private const string ConditionsManualText = "ui.faction.join.label.conditions.approval.manual";
		private const string ConditionsAdministrationPrefixText = "ui.faction.administrate.label.conditions.prefix";
		private const string ConditionsAdministrationApprovalTextTemplate = "ui.faction.administrate.label.conditions.approval";

		/// <summary>
		/// Runs once, before the class is first used, so LogLiteralizers is filled before any
		/// LiteralizeEventLog call. The localized templates are stored as strings, so they carry
		/// the text Locale.L returned at that moment.
		/// </summary>
		static FactionUITool()
		{
			// Finds the largest declared value so the array can be indexed by value. For example,
			// if the largest value is 20, the array gets 21 slots (0 through 20). maxType starts
			// at 0, so the array always has at least one slot.
			var types = Enum.GetValues(typeof(FactionEventType)) as FactionEventType[];
			var maxType = 0;
			foreach (var type in types)
			{
				var enumValue = (int)type;
				if (maxType < enumValue)
					maxType = enumValue;
			}

			LogLiteralizers = new FactionLogLiteralizer[maxType + 1];

			// Event types that need a single template use the generic overload, which constructs
			// the literalizer and sets its Template.
			HookLogLiteralizer<FactionFoundLogLiteralizer>(FactionEventType.Found, LogFoundTextTemplate);
			HookLogLiteralizer<FactionJoinLogLiteralizer>(FactionEventType.Join, LogJoinTextTemplate);
			HookLogLiteralizer<FactionQuitLogLiteralizer>(FactionEventType.Quit, LogQuitTextTemplate);
			HookLogLiteralizer<FactionExpelLogLiteralizer>(FactionEventType.Expel, LogExpelTextTemplate);

			HookLogLiteralizer<FactionRenameLogLiteralizer>(FactionEventType.ModifyName, LogModifyNameTextTemplate);
			HookLogLiteralizer<FactionModifyBadgeLogLiteralizer>(FactionEventType.ModifyBadge, LogModifyBadgeTextTemplate);
			HookLogLiteralizer<FactionModifyBulletinLogLiteralizer>(FactionEventType.ModifyBulletin, LogModifyBulletinTextTemplate);
			HookLogLiteralizer<FactionDonationLogLiteralizer>(FactionEventType.Donate, LogDonateTextTemplate);

			HookLogLiteralizer<FactionStartFacilityUpgradingLogLiteralizer>(FactionEventType.StartFacilityUpgrading, LogStartFacilityUpgradingTextTemplate);
			HookLogLiteralizer<FactionFinishFacilityUpgradingLogLiteralizer>(FactionEventType.FinishFacilityUpgrading, LogFinishFacilityUpgradingTextTemplate);
			HookLogLiteralizer<FactionLevelUpLogLiteralizer>(FactionEventType.FactionLevelUp, LogFactionLevelUpTextTemplate);

			HookLogLiteralizer<FactionRoutineDungeonSettingsLogLiteralizer>(FactionEventType.FactionRoutineDungeonSetting, LogFactionRoutineDungeonSettingsTemplate);
			{
				// Hierarchy operations need four templates, one for each resulting rank. This
				// literalizer is therefore built by hand and registered through the non-generic
				// overload. Its base Template holds the become-master text.
				var literalizer = new FactionHierarchyOperationLogLiteralizer();

				literalizer.Template = Locale.L(LogBecomeMasterTextTemplate);
				literalizer.TemplateViceMaster = Locale.L(LogPromotedToViceMasterTextTemplate);
				literalizer.TemplateCoutesan = Locale.L(LogPromotedToCoutesanTextTemplate);
				literalizer.TemplateRegular = Locale.L(LogDemotedToRegularTextTemplate);

				HookLogLiteralizer(FactionEventType.HierarchyOperate, literalizer);
			}

			// faction wartime log
			{
				// The three war literalizers each use only Template. They are built by hand and
				// registered through the non-generic overload.
				var literalizer = new FactionWarApplyLiteralizer();
				var literalizer2 = new FactionWarOccupyCityLiteralizer();
				var literalizer3 = new FactionWarLoseCityLiteralizer ();

				literalizer.Template = Locale.L(LogFactionWarApplySuccessTextTemplate);
				literalizer2.Template = Locale.L(LogFactionWarOccupyCityTextTemplate);
				literalizer3.Template = Locale.L(LogFactionWarLoseCityTextTemplate);

				HookLogLiteralizer(FactionEventType.FactionWarApplySuccess, literalizer);
				HookLogLiteralizer(FactionEventType.FactionWarOccuptyCity, literalizer2);
				HookLogLiteralizer(FactionEventType.FactionWarLoseCity, literalizer3);
			}
		}

		/// <summary>
		/// Replaces whatever is already in the slot, so a later hook for the same event type wins.
		/// An event value beyond the array length throws IndexOutOfRangeException.
		/// </summary>
		private static void HookLogLiteralizer(FactionEventType eventType, FactionLogLiteralizer literalizer)
		{
			var index = (int)eventType;
			LogLiteralizers[index] = literalizer;
		}

		/// <summary>
		/// The new() constraint lets the literalizer be created here. The key is localized before
		/// it is stored in Template.
		/// </summary>
		private static void HookLogLiteralizer<T>(FactionEventType eventType, string textTemplate)
			where T : FactionLogLiteralizer, new()
		{
			var literalizer = new T();
			literalizer.Template = Locale.L(textTemplate);

			var index = (int)eventType;
			LogLiteralizers[index] = literalizer;
		}

		#endregion



		/// <summary>
		/// 打开公会主界面
		/// </summary>
		/// <param name="listener"> 监听子界面事件的监听器 </param>
		public static void OpenFaction(UINodeEventListener listener = null)
		{
			// Members go straight to the facilities screen and non-members land on the join
			// screen. The optional listener is passed along in both cases.
			if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilities.Cmd(), listener);
			}
			else
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionJoin.Cmd(), listener);
			}
		}

		/// <summary>
		/// 打开公会查找
		/// </summary>
		/// <param name="alias"> 公会查询编号 </param>
		public static void OpenFactionFind(int alias)
		{
			// Looking up a faction by alias only applies to non-members. A member gets an error
			// message and no screen opens.
			if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
			{
				UIUtils.ShowSystemErrorMessage(FactionStrings.Invitation.AlreadyMemberOfFaction);
			}
			else
			{
                // The join command carries OpenOnFind set to true along with the alias that was
                // passed in.
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionJoin.Cmd { OpenOnFind = true, FindAlias = alias });
			}
		}

		/// <summary>
		/// 查看主将
		/// </summary>
		public static HeroIconViewData ViewMainHero(DataFactionPlayer player)
		{
			// Copies the member's main-hero appearance and star fields into a new view model.
			// isMain is always true here.
			var data = new HeroIconViewData();
			data.heroId = player.HeroId;
			data.faceId = player.FaceId;
			data.hairId = player.HairId;
			data.hairColorId = player.HairColor;
			data.vipLevel = player.VipLevel;
			data.isMain = true;
			data.upStar = player.MainHeroUpStars;

			return data;
		}

		/// <summary>
		/// Chooses which layout LiteralizeRecruitConditions builds.
		/// </summary>
		public enum ConditionsLiteralizationSituation
		{
			Join,
			Administration,
		}

		/// <summary>
		/// Single bits combine so that one GetNewIndicatorNum call can count several sources. The
		/// composite members simply OR single bits together. No member uses 1 &lt;&lt; 7.
		/// </summary>
		[Flags]
		public enum NewIndicatorBitmask
		{
			None = 0,
			Applicants = 0x001,
			Donation = 0x002,
			Tech = 0x004,
			Training = 0x008,
			Restaurant = 0x010,
			AllFacilities = Tech | Training | Restaurant,
			CrystalTransport = 1 << 5,                                 // 魔晶运输
			Gambling = 1 << 6,                                         // 行会博彩
			WarApplyRecordAchievement = 1 << 8,
			WarResrcPtSlot = 1 << 9,                                   // 战争资源点
            RoutineDungeon = 1 << 10,                                  // 固定副本
            ReinforcementHire = 1 << 11,                               // 援军雇佣
            AllActivities = CrystalTransport | Gambling | WarApplyRecordAchievement | RoutineDungeon | ReinforcementHire,
			/// <summary>
			/// Worked value: Applicants (1) + Restaurant (16) + AllActivities (32+64+256+1024+2048
			/// = 3424) + WarResrcPtSlot (512) gives 3953.
			/// </summary>
			MainTownMenu = Applicants | Restaurant | AllActivities | WarResrcPtSlot,
			InfoMenu = AllFacilities | AllActivities,
		}

		/// <summary>
		/// 公会加入条件
		/// </summary>
		/// <param name="situation"> 转译场景 </param>
		/// <param name="conditions"> 加入公会条件数据 </param>
		public static string LiteralizeRecruitConditions(ConditionsLiteralizationSituation situation, FactionRecruitConditions conditions)
		{
			// A null conditions object yields the localized unknown-conditions text instead of
			// throwing.
			if (conditions == null)
				return LiteralizeInvalidConditions();

			// A pooled builder may still hold earlier text, so Length is reset first. The builder
			// goes back to the pool only after ToString has produced the result.
			var builder = ObjectPool<StringBuilder>.Alloc();
			builder.Length = 0;

			// The Join layout is the level text, a newline, then the approval text. The
			// Administration layout is the prefix, the level text, then the approval text wrapped
			// in its own template, with no line break. A situation that matches neither branch
			// yields an empty string.
			if (situation == ConditionsLiteralizationSituation.Join)
			{
				if (conditions.DoesRestrictLevel)
				{
					// The level number is the single format argument of the localized level
					// template.
					builder.AppendFormat(Locale.L(ConditionsLevelTextTemplate), conditions.Level);
				}
				else
				{
					builder.Append(Locale.L(ConditionsLevelFreeText));
				}

				builder.AppendLine();

				var approvalText = conditions.RequiresManualApproval ? ConditionsManualText : ConditionsAutoText;
				builder.Append(Locale.L(approvalText));
			}
			else if (situation == ConditionsLiteralizationSituation.Administration)
			{
				builder.Append(Locale.L(ConditionsAdministrationPrefixText));

				if (conditions.DoesRestrictLevel)
				{
					builder.AppendFormat(Locale.L(ConditionsLevelTextTemplate), conditions.Level);
				}
				else
				{
					builder.Append(Locale.L(ConditionsLevelFreeText));
				}

				var approvalText = conditions.RequiresManualApproval ? ConditionsManualText : ConditionsAutoText;
				// The approval text is localized first and then passed as the only argument to the
				// localized administration approval template.
				builder.AppendFormat(Locale.L(ConditionsAdministrationApprovalTextTemplate), Locale.L(approvalText));
			}

			var result = builder.ToString();

			ObjectPool<StringBuilder>.Dealloc(builder);
			return result;
		}
		/// <summary>
		/// 检查行会名字长度
		/// </summary>
		public static bool CheckNameLength(string name)
		{
			// 检查敏感字符
			if (NameValidationTools.IsNameContainForbiddenChar(name))
			{
				// Forbidden characters are reported and rejected before the length is measured at
				// all.
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.containsensitiveword"));
				return false;
			}

			// The length comes from NameValidationTools, not string.Length, and both bounds are
			// inclusive. For example, with a minimum of 2 and a maximum of 8, lengths 2 and 8 pass
			// while 1 and 9 show the error and return false.
			var length = NameValidationTools.GetUnicodeLengthByConfig(name);

			if (length >= Config.factionconst.min_name_length
				&& length <= Config.factionconst.max_name_length)
			{
				return true;
			}
			else
			{
				var template = FactionStrings.CoreInfo.NameLength;

				var builder = ObjectPool<StringBuilder>.Alloc();
				builder.Length = 0;

				// The template receives the minimum and then the maximum as its two format
				// arguments.
				builder.AppendFormat(template, Config.factionconst.min_name_length, Config.factionconst.max_name_length);
				UIUtils.ShowSystemErrorMessage(builder.ToString());

				ObjectPool<StringBuilder>.Dealloc(builder);
				return false;
			}
		}

		/// <summary>
		/// 把公会成员打包为玩家信息
		/// </summary>
		/// <param name="role"> 玩家数据 </param>
		public static Client.PlayerInfo CreatePlayerInfoFromMember(DataFactionPlayer role)
		{
			// Maps member fields onto the new PlayerInfo one by one. Several source and target
			// names differ, such as TitileId to TitleId, HairId to HairStyle and FaceId to
			// FaceStyle.
			var playerInfo = new Client.PlayerInfo(role.PlayerId);
			playerInfo.Level = role.Level;
			playerInfo.CareerId = role.CareerId;
			playerInfo.Name = role.Name;
			playerInfo.TitleId = role.TitileId;
			playerInfo.VipLevel = role.VipLevel;
			playerInfo.HairStyle = role.HairId;
			playerInfo.HairColorID = role.HairColor;
			playerInfo.FaceStyle = role.FaceId;
			playerInfo.HeroId = role.HeroId;
			playerInfo.HeroUpStars = role.MainHeroUpStars;

			return playerInfo;
		}

		/// <summary>
		/// 判断目标标志是否存在
		/// </summary>
		private static bool CheckFlag(NewIndicatorBitmask mask, NewIndicatorBitmask flag)
		{
			// True when any bit of flag is also in mask, so a composite flag matches if it shares
			// even one bit.
			return (mask & flag) != 0;
		}

		/// <summary>
		/// 获取新事件数量
		/// </summary>
		/// <param name="mask"> 检查设施掩码 </param>
		public static int GetNewIndicatorNum(NewIndicatorBitmask mask)
		{
			// Non-members get 0 for every mask.
			if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
				return 0;

			var myFaction = Bean<LocalUserFactionMan>.Instance.MyFaction;
			var facilities = myFaction.Facilities;

			int num = 0;

			// Each selected bit adds its own count independently, and the result is their sum. For
			// example, MainTownMenu adds applicants, restaurant events, the activity counts and
			// the resource-slot badge.
			if (CheckFlag(mask, NewIndicatorBitmask.Applicants))
			{
				// Applicants count only for a member who is allowed to recruit.
				if (Bean<LocalUserFactionMan>.Instance.CanRecruitNewMember)
				{
					num += myFaction.Applicants.Count;
				}
			}

			if (CheckFlag(mask, NewIndicatorBitmask.Donation))
			{
				// Adds one badge when the player has neither donated today nor has a donation
				// level set for today. Unclaimed rewards are added either way. For example, not
				// having donated with 2 unclaimed rewards gives 3.
				if (!(Bean<LocalUserFactionMan>.Instance.HasDonatedToday
					|| Bean<LocalUserFactionMan>.Instance.MyDonationToday != FactionDonationLevel.None))
				{
					num += 1;
				}
				num += Bean<LocalUserFactionMan>.Instance.NumOfUnacquiredRewards;
			}

			if (CheckFlag(mask, NewIndicatorBitmask.Tech))
			{
				// Facility events count only while that facility is available.
				if (facilities.IsFacilityAvailable(facilities.Research))
				{
					num += facilities.Research.UnhandledEvents;
				}
			}

			if (CheckFlag(mask, NewIndicatorBitmask.Restaurant))
			{
				if (facilities.IsFacilityAvailable(facilities.Restaurant))
				{
					num += facilities.Restaurant.UnhandledEvents;
				}
			}

            if (CheckFlag(mask, NewIndicatorBitmask.CrystalTransport))
            {
                // Each activity contributes only after its module is unlocked.
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_CRYSTAL))
                {
                    num += Bean<CrystalTransportMan>.Instance.NumOfNewIndicator();
                }
            }

            if (CheckFlag(mask, NewIndicatorBitmask.Gambling))
            {
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_GAMBLING))
                {
                    num += Bean<FactionGamblingMan>.Instance.FactionGamblingHintCount();
                }
            }

            if (CheckFlag(mask, NewIndicatorBitmask.ReinforcementHire))
            {
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION_REINFORCEMENT))
                {
                    num += FactionReinforcementTools.GetNumOfNewIndicator();
                }
            }

			if (CheckFlag (mask, NewIndicatorBitmask.WarApplyRecordAchievement)) {
				if (Bean<ModuleMan>.Instance.IsModuleUnlocked (ModuleName.MODULE_FACTION_WAR)) {
					// The conditional operator binds after the ||, so the three checks are ORed
					// first. This entry adds at most 1, however many of them hold.
					num += Bean<FactionWarMan>.Instance.CanApplyFactionWar () || Bean<FactionWarMan>.Instance.HasNewBattleRecord
						|| Bean<FactionWarMan>.Instance.CanGetAchievementAward () ? 1 : 0;
				}
			}
            if (CheckFlag(mask, NewIndicatorBitmask.WarResrcPtSlot)) {
                // Requires the war module and an application for the current season. It then adds
                // 1 when a resource slot is available.
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR) && Bean<FactionWarMan>.Instance.AppliedCurSeason) {
                    num += Bean<FactionWarMan>.Instance.ResrcPtSlotAvailable ? 1 : 0;
                }
            }

            if (CheckFlag(mask, NewIndicatorBitmask.RoutineDungeon))
            {
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_ROUTINE_DUNGEON))
                {
                    num += Bean<FactionRoutineDungeonMan>.Instance.BadgeCount;
                }
            }

            return num;
		}

		/// <summary>
		/// 公会记录文本字面量化
		/// </summary>
		/// <param name="eventLog"> 公会事件记录 </param>
		public static string LiteralizeEventLog(DataFactionEventLog eventLog)
		{
			if (eventLog == null)
				return string.Empty;

			// An already interpreted log returns its stored Text without running the literalizer
			// again.
			if (eventLog.Interpreted)
				return eventLog.Text;

			// The literalizer writes into eventLog.Text, which is then returned. An event type
			// with a null slot returns an empty string and leaves the log untouched.
			var type = (int)eventLog.EventType;
			var literalizer = LogLiteralizers[type];

			if (literalizer == null)
				return string.Empty;

			literalizer.Literalize(eventLog);
			return eventLog.Text;
		}

		/// <summary>
		/// 公会等级字面量
		/// </summary>
		/// <param name="hierarchy"> 公会等级 </param>
		public static string LiteralizeHierarchy(FactionMemberHierarchy hierarchy)
		{
			// Any value outside the four listed ranks gives an empty string.
			switch (hierarchy)
			{
				case FactionMemberHierarchy.Regular: return FactionStrings.Hierarchy.Regular;
				case FactionMemberHierarchy.ViceMaster: return FactionStrings.Hierarchy.ViceMaster;
				case FactionMemberHierarchy.Courtesan: return FactionStrings.Hierarchy.Courtesan;
				case FactionMemberHierarchy.Master: return FactionStrings.Hierarchy.Master;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// 无效的加入条件
		/// </summary>
		private static string LiteralizeInvalidConditions()
		{
			return Locale.L(ConditionsUnknownText);
		}

        public static class RoutineDungeon
        {
            public static string FormBusinessHourText()
            {
                // The configured start and end times are formatted as hours and minutes. They fill
                // the business-hour template as its two arguments, start first.
                var conf = Config.factionroutinedungeonconst;
                var startHourMin = TimeUtil.FormatTimeSpanDetailByHM(conf.start_at.ToTimeSpan());
                var endHourMin = TimeUtil.FormatTimeSpanDetailByHM(conf.end_at.ToTimeSpan());

                var formatText = FactionRoutineDungeonStrings.BusinessHour;
                var retStr = string.Empty;

                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(formatText, startHourMin, endHourMin);
                retStr = sb.ToString();
                ObjectPool<StringBuilder>.Dealloc(sb);
                return retStr;
            }
        }
	}
}
