/*
 * Static helpers for the dungeon screens: colouring the required fight power on a label,
 * navigating to the chapter that holds a dungeon, building a dungeon's reward list, summing and
 * checking spirit and stamina costs, gating a fight on fight power, picking random flop rewards,
 * and deciding whether a dungeon needs a reset. The class keeps no fields of its own. All state is
 * read from the Bean<...> managers (HeroMan, DungeonMan, RoleMan and others) and from the Config
 * tables. CheckDungeonEnter chains the entry gates in a fixed order: visibility, then cost, then
 * the daily-limit reset. Each fight-power Judge method runs its forbid check before its warning
 * check.
 */
#region Namespace

using System;
using CALTAVIA.Unity;

#endregion

namespace CALTAVIA.Game
{
	public static class DungeonTool
	{
		// 设置关卡战力对比Label的属性
		public static void SetReqFightPowerText(this UILabel fightPowerLabel, ConfDungeon conf)
		{
			// A missing config shows a dash instead of a number; otherwise the long overload below
			// picks the colour.
			if (conf == null)
				fightPowerLabel.SetTextEx("-");
			else
				fightPowerLabel.SetReqFightPowerText(conf.req_fight_power);
		}

		// 设置关卡战力对比Label的属性
		public static void SetReqFightPowerText(this UILabel fightPowerLabel, long reqFightPower)
		{
			// Example with recommend_fight_power_range_high 1.2, recommend_fight_power_range_low
			// 0.8 and reqFightPower 1000: a total above 1200 is green, below 800 dark red, and 800
			// to 1200 plain. A ratio of 0 or less, or a null dungeonconst, turns that colour off.
			long currentFightPower = Bean<HeroMan>.Instance.GetTotalFightPower();

			// 超过推荐值，显示绿色
			if (Config.dungeonconst != null &&
			    Config.dungeonconst.recommend_fight_power_range_high > 0 &&
			    currentFightPower > reqFightPower * Config.dungeonconst.recommend_fight_power_range_high)
				fightPowerLabel.SetTextEx(
					string.Format("[{0}]{1}[-]", "00FF00", reqFightPower.ToString()));
			// 低于起战值，显示暗红色
			else if (Config.dungeonconst != null &&
			         Config.dungeonconst.recommend_fight_power_range_low > 0 &&
			         currentFightPower < reqFightPower * Config.dungeonconst.recommend_fight_power_range_low)
				fightPowerLabel.SetTextEx(
					string.Format("[{0}]{1}[-]", "BF0A10", reqFightPower.ToString()));
			// 显示白色
			else
				fightPowerLabel.SetTextEx(reqFightPower.ToString());
		}

		public static void NavigateToChapter(int dungeonId, bool openDungeonDetail = false)
		{
			// A chapter id of 0 means the dungeon sits in no chapter; this is logged and nothing
			// opens.
			var chapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(dungeonId);
			if (chapterId == 0)
			{
				LogMan.Error("Bad dungeonId:{0}, can't find it in all chapters!", dungeonId);
				return;
			}

			// Steps back through preceding chapters until one can be opened. If the chain ends
			// first (previous id 0), it returns without opening anything or logging.
			while (!Bean<DungeonMan>.Instance.CanOpenChapter(chapterId))
			{
				var preChatpterId = Bean<DungeonMan>.Instance.GetPreChapterId(chapterId);
				if (preChatpterId != 0)
				{
					chapterId = preChatpterId;
				}
				else
				{
					return;
				}
			}

			var chapterConf = Config.Get<ConfDungeonChapter>(chapterId);
			if (chapterConf == null)
			{
				LogMan.Error("Bad chapterId:{0}!", chapterId);
				return;
			}

			// After stepping back to an earlier chapter, the dungeon is not in that chapter's
			// list, so the chapter's last dungeon is targeted instead.
			var index = ArrayExtension.IndexOfEx(chapterConf.dungeons, dungeonId);
			if (index == -1)
				dungeonId = chapterConf.dungeons.LastOrDefaultEx();
			// Shows or updates the dungeon list with an open action carrying the final chapterId
			// and dungeonId; openDungeonDetail is passed as OpenDungeon.
			Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIDungeonList.Cmd>(new GUIDungeonList.Cmd(),
				cmd => { cmd.action = new GUIDungeonList.CmdActionOpen { Smooth = true, ChapterId = chapterId, DungeonId = dungeonId, OpenDungeon = openDungeonDetail }; });
		}


		public static void OpenDungeonList(bool skipAnimation = false)
		{
			// Opens at the chapter DungeonMan reports as last opened, without setting a DungeonId.
			Bean<UIMan>.Instance.NavigateShow(new GUIDungeonList.Cmd
			{
				action = new GUIDungeonList.CmdActionOpen
				{
					Smooth = true,
					ChapterId = Bean<DungeonMan>.Instance.GetLastOpenedChapterId()
				}
			}, skipAnimation: skipAnimation);
		}

		/// <summary>
		/// Heroes and items are listed one entry per drop in GetDungeonTotalAwards; every other
		/// type is summed per type.
		/// </summary>
		public static bool CheckBonusTypeIsItem(EGoodsType type)
		{
			return type == EGoodsType.GOODS_HERO || type == EGoodsType.GOODS_ITEM;
		}

		/// <summary>
		/// Builds the display list: base money first, then base exp, then each display drop in
		/// config order. Non-item types merge through cachedAwards, so a base money of 100 plus a
		/// money drop of 50 gives one money entry of 150, while two drops of the same item stay two
		/// entries. An unknown id gives an empty list.
		/// </summary>
		public static TempList<DataAward> GetDungeonTotalAwards(int id)
		{
			var cachedAwards = TempDictionary<EGoodsType, DataAward>.Alloc(EGoodsTypeEqualityComparer.Instance);

			var totalAwards = TempList<DataAward>.Alloc();

			var conf = Config.Get<ConfDungeon>(id);
			if (conf == null)
			{
				LogMan.Error("GetDungeonTotalAwards called but id {0} is invalid!", id);
				return totalAwards;
			}

			var baseMoney = DungeonMan.GetDungeonBaseMoney(id);
			if (baseMoney > 0)
			{
				var moneyAward = new DataAward(EGoodsType.GOODS_MONEY, baseMoney);
				cachedAwards.Add(EGoodsType.GOODS_MONEY, moneyAward);
				totalAwards.Add(moneyAward);
			}

			var baseExp = DungeonMan.GetDungeonBaseExp(id);
			if (baseExp > 0)
			{
				var expAward = new DataAward(EGoodsType.GOODS_EXP, baseExp);
				cachedAwards.Add(EGoodsType.GOODS_EXP, expAward);
				totalAwards.Add(expAward);
			}

			for (var i = 0; i < conf.display_drop_items.Length; i++)
			{
				var bonus = conf.display_drop_items[i];

				// 物品则直接放进列表
				if (CheckBonusTypeIsItem(bonus.bonus_type))
				{
					totalAwards.Add(new DataAward(bonus));
					continue;
				}

				// 火魂之类的则需要累计相同类型的奖励
				if (!cachedAwards.ContainsKey(bonus.bonus_type))
				{
					// The first award of a type goes into both the cache and the list, so counts
					// added later through the cache land on this list entry.
					var newAward = new DataAward(bonus.bonus_type, bonus.bonus_count);
					cachedAwards.Add(bonus.bonus_type, newAward);
					totalAwards.Add(newAward);
				}
				else
				{
					var oldAward = cachedAwards[bonus.bonus_type];
					// Adds onto the entry that is already in totalAwards; no new list entry is
					// made.
					oldAward.num += bonus.bonus_count;
				}
			}

			// Only the lookup dictionary is released here; the list is returned to the caller.
			cachedAwards.Dispose();
			return totalAwards;
		}

		/// <summary>
		/// Sums every spirit-type cost entry, e.g. entries of 6 and 4 give 10. Returns 0 when the
		/// config or its cost array is missing, or when no entry is spirit.
		/// </summary>
		public static int GetDungeonCostSpiritValue(int dungeonId)
		{
			var conf = Config.Get<ConfDungeon>(dungeonId, false);
			if (conf == null || conf.dungeonCosts == null)
				return 0;
			var totalValue = 0;
			for (int i = 0; i < conf.dungeonCosts.Length; i++)
			{
				if (conf.dungeonCosts[i].cost_type == EGoodsType.GOODS_SPIRIT)
					totalValue += conf.dungeonCosts[i].cost_count;
			}
			return totalValue;
		}

		/// <summary>
		/// Same summation as the spirit version, over the stamina-type cost entries.
		/// </summary>
		public static int GetDungeonCostStaminaValue(int dungeonId)
		{
			var conf = Config.Get<ConfDungeon>(dungeonId, false);
			if (conf == null || conf.dungeonCosts == null)
				return 0;
			var totalValue = 0;
			for (int i = 0; i < conf.dungeonCosts.Length; i++)
			{
				if (conf.dungeonCosts[i].cost_type == EGoodsType.GOODS_STAMINA)
					totalValue += conf.dungeonCosts[i].cost_count;
			}
			return totalValue;
		}
		// 检查关卡消耗
		public static bool CheckDungeonCostIsEnough(int dungeonId, bool prompt = true, int multiplicator = 1)
		{
			var conf = Config.Get<ConfDungeon>(dungeonId);
			if (conf == null)
				return false;
			// prompt and multiplicator are passed through unchanged; an unknown dungeon id counts
			// as not enough.
			return CostOrConditionCheckTool.CheckCostAndCondition(conf.dungeonCosts, prompt, multiplicator);
		}

		/// <summary>
		/// Only spirit and stamina are compared with RoleMan; any other cost type returns true.
		/// When short and prompt is set, ShopTool.AddSpirit or AddStamina is called before false is
		/// returned.
		/// </summary>
		public static bool CheckCostIsEnough(ConfCost cost, bool prompt)
		{
			switch (cost.cost_type)
			{
				case EGoodsType.GOODS_SPIRIT:
					if (Bean<RoleMan>.Instance.GetSpirit() < cost.cost_count)
					{
						if (prompt)
							ShopTool.AddSpirit(false);
						return false;
					}
					break;
				case EGoodsType.GOODS_STAMINA:
					if (Bean<RoleMan>.Instance.GetStamina() < cost.cost_count)
					{
						if (prompt)
							ShopTool.AddStamina(false);
						return false;
					}
					break;
			}
			return true;
		}

		// 进入指引成长界面
		public static void SwtichGrowAdvice(object sender, EventArgs eventArgs)
		{
			// 判断模块是否已解锁
			if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GROW_ADVICE))
			{
				// 无community界面，强制隐藏关卡主界面
				Bean<UIMan>.Instance.NavigateShow(new GUIGrowAdvice.Cmd(),
					new UINodeEventListener
					{
						onNodeShow = (e) => { Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDungeonMain, null, true); }
					}, true);
			}
			// 否则弹出解锁条件的TIP
			else
				Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_GROW_ADVICE);
		}

		public static bool JudgeFightPowerPVE(ConfDungeon conf)
		{
			// A null config fails. Otherwise only the PVE forbid ratio is checked, with no warning
			// step.
			if (conf == null) return false;
			return JudgeFightPowerPVE(conf.req_fight_power);
		}

		public static bool JudgeFightPowerPVE(long reqFightPower)
		{
			// As in the other wrappers, a missing dungeonvalidateconst lets the check pass.
			if (Config.dungeonvalidateconst == null) return true;
			return JudgeFightPowerForbid(reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_PVE);
		}

		public static bool JudgeFightPowerPVE(ConfDungeon conf, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (conf == null) return false;
			return JudgeFightPowerPVE(conf.req_fight_power, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerPVE(long reqFightPower, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (Config.dungeonvalidateconst == null) return true;
			// The forbid check runs first and && stops there, so at most one dialog appears:
			// either the blocking message or the warning prompt.
			return JudgeFightPowerForbid(reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_PVE)
			       && JudgeFightPowerWarning(reqFightPower, Config.dungeonvalidateconst.warning_fightpower_ratio_PVE, discardAction, ignoreAction);
		}

		// 这个是给Lua使用的
		public static bool JudgeFightPowerPVE(long fightPower, long reqFightPower, LuaInterface.LuaFunction discardAction, LuaInterface.LuaFunction ignoreAction)
		{
			if (Config.dungeonvalidateconst == null) return true;
			// Uses the fightPower given by the Lua caller rather than HeroMan's total.
			return JudgeFightPower(fightPower, reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_PVE, Config.dungeonvalidateconst.warning_fightpower_ratio_PVE, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerPVP(ConfDungeon conf, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (conf == null) return false;
			return JudgeFightPowerPVP(conf.req_fight_power, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerPVP(long reqFightPower, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (Config.dungeonvalidateconst == null) return true;
			// Same two-step gate as the PVE overload, using the PVP ratios.
			return JudgeFightPowerForbid(reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_PVP)
			       && JudgeFightPowerWarning(reqFightPower, Config.dungeonvalidateconst.warning_fightpower_ratio_PVP, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerMut(ConfDungeon conf, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (conf == null) return false;
			return JudgeFightPowerMut(conf.req_fight_power, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerMut(long reqFightPower, EventHandler discardAction, EventHandler ignoreAction)
		{
			if (Config.dungeonvalidateconst == null) return true;
			// Same two-step gate, using the Mut ratios.
			return JudgeFightPowerForbid(reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_Mut)
			       && JudgeFightPowerWarning(reqFightPower, Config.dungeonvalidateconst.warning_fightpower_ratio_Mut, discardAction, ignoreAction);
		}

		public static bool JudgeFightPowerThreeMut(long fightPower, long reqFightPower, LuaInterface.LuaFunction discardAction, LuaInterface.LuaFunction ignoreAction)
		{
			if (Config.dungeonvalidateconst == null) return true;
			// Routes to JudgeStrippedFightPower, which uses the triple-dungeon text keys.
			return JudgeStrippedFightPower(fightPower, reqFightPower, Config.dungeonvalidateconst.forbid_fightpower_ratio_ThreeMut, Config.dungeonvalidateconst.warning_fightpower_ratio_ThreeMut, discardAction, ignoreAction);
		}

		/// <summary>
		/// Example: reqFightPower 10000 with forbidRatio 0.5 blocks any total under 5000, and the
		/// message shows 5000. A ratio of 0 or less disables the check.
		/// </summary>
		public static bool JudgeFightPowerForbid(long reqFightPower, float forbidRatio)
		{
			var fightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
			if (forbidRatio > 0 && fightPower < reqFightPower * forbidRatio)
			{
				DialogCreator.ShowYesMessage(Locale.L("ui.dungoen.fightpower.forbid.desc", (long)(reqFightPower * forbidRatio)), Locale.L("ui.dungeon.fightpower.forbid.back"));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false while the prompt is up. The prompt carries discardAction and ignoreAction,
		/// so any follow-up runs through them.
		/// </summary>
		public static bool JudgeFightPowerWarning(long reqFightPower, float warningRatio, EventHandler discardAction, EventHandler ignoreAction)
		{
			var fightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
			if (warningRatio > 0 && fightPower < reqFightPower * warningRatio)
			{
				GUIDialogPrompt.ShowPrompt(Locale.L("ui.dungoen.fightpower.low.title"), Locale.L("ui.dungoen.fightpower.low.desc", (long)(reqFightPower * warningRatio)), Locale.L("ui.dungeon.fightpower.low.buy"), Locale.L("ui.dungeon.fightpower.low.fight"), discardAction, ignoreAction);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Forbid and warning in one call, with the total read from HeroMan. With reqFightPower
		/// 10000, forbid 0.5 and warning 0.8: a total of 4000 gets the blocking message, 6000 gets
		/// the warning prompt, and 9000 passes.
		/// </summary>
		public static bool JudgeFightPower(long reqFightPower, float forbidRatio, float warningRatio, EventHandler discardAction, EventHandler ignoreAction)
		{
			var fightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
			if (forbidRatio > 0 && fightPower < reqFightPower * forbidRatio)
			{
				DialogCreator.ShowYesMessage(Locale.L("ui.dungoen.fightpower.forbid.desc", (long)(reqFightPower * forbidRatio)), Locale.L("ui.dungeon.fightpower.forbid.back"));
				return false;
			}
			if (warningRatio > 0 && fightPower < reqFightPower * warningRatio)
			{
				GUIDialogPrompt.ShowPrompt(Locale.L("ui.dungoen.fightpower.low.title"), Locale.L("ui.dungoen.fightpower.low.desc", (long)(reqFightPower * warningRatio)), Locale.L("ui.dungeon.fightpower.low.buy"), Locale.L("ui.dungeon.fightpower.low.fight"), discardAction, ignoreAction);
				return false;
			}
			return true;
		}

		// 给Lua使用的静态函数
		public static bool JudgeFightPower(long fightPower, long reqFightPower, float forbidRatio, float warningRatio, LuaInterface.LuaFunction discardAction, LuaInterface.LuaFunction ignoreAction)
		{
			// fightPower comes from the Lua caller. The Lua functions are wrapped as EventHandlers
			// that call them with no arguments.
			if (forbidRatio > 0 && fightPower < reqFightPower * forbidRatio)
			{
				DialogCreator.ShowYesMessage(Locale.L("ui.dungoen.fightpower.forbid.desc", (long)(reqFightPower * forbidRatio)), Locale.L("ui.dungeon.fightpower.forbid.back"));
				return false;
			}
			if (warningRatio > 0 && fightPower < reqFightPower * warningRatio)
			{
				GUIDialogPrompt.ShowPrompt(Locale.L("ui.dungoen.fightpower.low.title"), Locale.L("ui.dungoen.fightpower.low.desc", (long)(reqFightPower * warningRatio)), Locale.L("ui.dungeon.fightpower.low.buy"), Locale.L("ui.dungeon.fightpower.low.fight"),
					(sender, args) => discardAction.Call(),
					(sender, args) => ignoreAction.Call());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same checks as the Lua JudgeFightPower. Only the forbid text key and the prompt title
		/// key differ.
		/// </summary>
		private static bool JudgeStrippedFightPower(long fightPower, long reqFightPower, float forbidRatio, float warningRatio, LuaInterface.LuaFunction discardAction, LuaInterface.LuaFunction ignoreAction)
		{
			if (forbidRatio > 0 && fightPower < reqFightPower * forbidRatio)
			{
				DialogCreator.ShowYesMessage(Locale.L("ui.triple.dungoen.fightpower.forbid.desc", (long)(reqFightPower * forbidRatio)), Locale.L("ui.dungeon.fightpower.forbid.back"));
				return false;
			}
			if (warningRatio > 0 && fightPower < reqFightPower * warningRatio)
			{
				GUIDialogPrompt.ShowPrompt(Locale.L("ui.triple.dungoen.fightpower.low.title"), Locale.L("ui.dungoen.fightpower.low.desc", (long)(reqFightPower * warningRatio)), Locale.L("ui.dungeon.fightpower.low.buy"), Locale.L("ui.dungeon.fightpower.low.fight"),
					(sender, args) => discardAction.Call(),
					(sender, args) => ignoreAction.Call());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Picks a level tier, then a weighted unit in that tier, then one award of that drop at
		/// random. Returns null when a step finds nothing.
		/// </summary>
		public static ConfBonus GetFlopBonus()
		{
			var flopAwards = GetFlopAwards();
			return flopAwards != null && flopAwards.awards != null && flopAwards.awards.Length != 0
				? flopAwards.awards[Rand.RandomInt(0, flopAwards.awards.Length - 1)].bonus
				: null;
		}

		/// <summary>
		/// Same as GetFlopBonus, but over the team dungeon tier table.
		/// </summary>
		public static ConfBonus GetTeamDungeonFlopBonus()
		{
			var flopAwards = GetTeamDungeonFlopAwards();
			return flopAwards != null && flopAwards.awards != null && flopAwards.awards.Length != 0
				? flopAwards.awards[Rand.RandomInt(0, flopAwards.awards.Length - 1)].bonus
				: null;
		}

		private static ConfRandomDropAward GetFlopAwards()
		{
			var flopawards = Config.flopawards;
			if (flopawards == null || flopawards.Length == 0)
			{
				LogMan.Warning("ConfRandomDropAward is null");
				return null;
			}
			var len = flopawards.Length;
			// Takes the first tier, in array order, whose level is not below the role level. With
			// tiers 20, 40, 60, level 35 selects the 40 tier. A level above every tier falls back
			// to the last entry.
			foreach (var unitArr in flopawards)
				if (!(Bean<RoleMan>.Instance.GetLevel() > unitArr.level))
				{
					return GetFlopAwards(unitArr.units);
				}
			return GetFlopAwards(flopawards[len - 1].units);
		}

		private static ConfRandomDropAward GetTeamDungeonFlopAwards()
		{
			var flopawards = Config.teamdungeonflopawards;
			if (flopawards == null || flopawards.Length == 0)
			{
				LogMan.Warning("ConfRandomDropAward is null");
				return null;
			}
			var len = flopawards.Length;
			// Same tier selection as GetFlopAwards.
			foreach (var unitArr in flopawards)
				if (!(Bean<RoleMan>.Instance.GetLevel() > unitArr.level))
				{
					return GetFlopAwards(unitArr.units);
				}
			return GetFlopAwards(flopawards[len - 1].units);
		}

		private static ConfRandomDropAward GetFlopAwards(System.Collections.Generic.IEnumerable<ConfFlopAwardUnit> units)
		{
			// Weighted by each unit's weight; the chosen unit's award id is then looked up as a
			// ConfRandomDropAward.
			var rand = Rand.RandomSelectByWeight(units, unit => unit.weight);
			return rand == null ? null : Config.Get<ConfRandomDropAward>(rand.award);
		}

		/// <summary>
		/// Gates run in order and each one stops the rest: CanShow with its message, the cost check
		/// with prompts, then the reset check. A true from CheckDungeonNeedReset means a message or
		/// dialog was shown instead of entering.
		/// </summary>
		public static bool CheckDungeonEnter(ConfDungeon conf, Action onResetSuccess = null)
		{
			if (conf == null)
				return false;
			string prompt;
			if (!Bean<DungeonMan>.Instance.CanShow(conf.id, out prompt))
			{
				UIUtils.ShowSystemNormalMessage(prompt, null);
				return false;
			}
			// 消耗检测
			if (!CheckDungeonCostIsEnough(conf.id, true))
				return false;
			if (CheckDungeonNeedReset(conf, onResetSuccess))
				return false;
			return true;
		}

		// 检查是否需要重置
		public static bool CheckDungeonNeedReset(ConfDungeon conf, Action onResetSuccess = null)
		{
			// A reset is needed only when count_limit is positive and today's challenge count has
			// reached it; a count_limit of 0 never needs one.
			if (conf != null
			    && conf.count_limit > 0
			    && Bean<DungeonMan>.Instance.GetTotayChallengeCount(conf.id) >= conf.count_limit)
			{
				// 达到当日重置上限
				if (Bean<DungeonMan>.Instance.GetTodayResetCount(conf.id) >= Bean<DungeonMan>.Instance.GetMaxResetCount())
				{
					// 飘字：今日重置次数已达上限
					UIUtils.ShowSystemNormalMessage(Locale.L("ui.dungeon.reset.challengecount.forbidden"), null);
				}
				else if (Bean<DungeonMan>.Instance.GetLeftResetCount(conf.id) == 0)
				{
					// No resets are left for this dungeon, so the VIP privilege check runs with a
					// text naming the VIP level that grants more resets.
					CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.DUNGEON_EXTRA_RESET_COUNT,
						Locale.L("ui.dungeon.reset.challengecount.vip.insufficient",
							Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.DUNGEON_EXTRA_RESET_COUNT, 0)),
						Locale.L("ui.dungeon.reset.challengecount.forbidden"));
				}
				else
				{
					//询问是否消耗宝石重置
					var dungeonId = conf.id;
					// The nth reset of the day uses the nth entry of reset_dungeon_costs; the
					// first reset reads index 0.
					var cost = Config.dungeonconst.reset_dungeon_costs[Bean<DungeonMan>.Instance.GetTodayResetCount(dungeonId)];


					{
						// The cost is checked again when the dialog is confirmed, and only then is
						// the reset committed, with onResetSuccess handed to DungeonMan.
						DialogConsumeCost.QuickShow(Locale.L("ui.dungeon.reset.challengecount.content", Bean<DungeonMan>.Instance.GetLeftResetCount(dungeonId)), cost, (sender, args) =>
						{
							if (CostOrConditionCheckTool.CheckCostAndCondition(cost, true))
								Bean<DungeonMan>.Instance.CommitResetDungeon(dungeonId, onResetSuccess);
						});
					}
				}

				// Every branch only informs or asks, and all of them return true so that the
				// caller does not enter.
				return true;
			}
			return false;
		}
	}
}
