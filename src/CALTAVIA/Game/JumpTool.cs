/*
 * Decides whether a configured "obtain way" can be reached and then navigates the UI to it: a
 * shop, a system screen, a dungeon chapter, a daily dungeon, or a hero, equipment or treasure page
 * picked by the lowest stat in the troop. JumpToObtainWay reads a ConfObtainWay by id and hands
 * its type to JumpTo. JumpTo first calls CanJump, which sorts the type through three static lookup
 * tables (shop, daily play, module) that share one enum comparer, and only then switches on the
 * type. Types that no case handles go to LuaGameAPI. OpenModule is a second entry keyed by
 * ModuleName, with its own Lua fallback. The static ShowShop callback is the only shared mutable
 * state; JumpToShop invokes it after each shop navigation.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{

	//跳转工具
	public static class JumpTool
	{

		//跳转到商店页面回调方法
		public static FFAction<ConfShopConst.ShopType, int, bool> ShowShop ;

        /// <summary>
        /// Checks the jump for a config entry: id is passed to CanJump as the obtain-way id and
        /// param as the value, so for a DUNGEON type param is the dungeon id that gets checked.
        /// </summary>
        public static bool CanJumpToObtainWay(int id , int param = 0)
        {
            // The entry's type field selects the branch in CanJump.
            ConfObtainWay conf = Config.Get<ConfObtainWay>(id);
            return CanJump(conf.type, id,param);
        }
        /// <summary>
        /// Equality comparer for the way-type enum: two values are equal when their enum values
        /// match, and the hash is the underlying int. Every lookup table below is built with it.
        /// </summary>
        private class WayTypeComparer : IEqualityComparer<ConfObtainWay.WayType>
		{
			public bool Equals(ConfObtainWay.WayType x, ConfObtainWay.WayType y)
			{
				return x == y;
			}

			/// <summary>
			/// Casting to int gives distinct enum values distinct hashes.
			/// </summary>
			public int GetHashCode(ConfObtainWay.WayType obj)
			{
				return (int)(obj);
			}
		}

		/// <summary>
		/// One shared instance is passed to all three dictionaries.
		/// </summary>
		private static WayTypeComparer wayTypeComparer = new WayTypeComparer();
		/// <summary>
		/// Maps the five daily-dungeon way types to DailyPlayMan slots. CanJump and the
		/// DAILY_DUNGEON cases of JumpTo both index it, so a new daily type needs an entry here as
		/// well as a case there. These five keys also appear in the module table, but CanJump tests
		/// this table first, so their unlock result always comes from DailyPlayMan.
		/// </summary>
		public static Dictionary<ConfObtainWay.WayType, DailyPlayType> dicDailyPlayType = new Dictionary<ConfObtainWay.WayType, DailyPlayType>(wayTypeComparer){
			{ConfObtainWay.WayType.DAILY_DUNGEON_A, DailyPlayType.Daily1},
			{ConfObtainWay.WayType.DAILY_DUNGEON_B, DailyPlayType.Daily2},
			{ConfObtainWay.WayType.DAILY_DUNGEON_C, DailyPlayType.Daily3},
			{ConfObtainWay.WayType.DAILY_DUNGEON_D, DailyPlayType.Daily4},
			{ConfObtainWay.WayType.DAILY_DUNGEON_E, DailyPlayType.Daily5},
		};

		/// <summary>
		/// Way types that open a shop, used only by CanJump to pick the shop type whose
		/// availability is checked. JumpTo's switch repeats the same pairs (SHOP_SUPER_WEAPON goes
		/// to SHOP_TYPE_AWARD_3 in both places), so a change here must be matched there.
		/// </summary>
		private static Dictionary<ConfObtainWay.WayType, ConfShopConst.ShopType> dicWayTypeToShopType = new Dictionary<ConfObtainWay.WayType, ConfShopConst.ShopType>(wayTypeComparer) {
			{ConfObtainWay.WayType.SHOP_MYSTERIOUS, ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS},
			{ConfObtainWay.WayType.SHOP_TOWER, ConfShopConst.ShopType.SHOP_TYPE_TOWER},
			{ConfObtainWay.WayType.SHOP_ARENA, ConfShopConst.ShopType.SHOP_TYPE_ARENA},
			{ConfObtainWay.WayType.SHOP_HERO_TRIAL, ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL},
			{ConfObtainWay.WayType.SHOP_CROSS_SERVER_BATTLE, ConfShopConst.ShopType.SHOP_TYPE_CROSS_SERVER_BATTLE},
			{ConfObtainWay.WayType.SHOP_FACTION, ConfShopConst.ShopType.SHOP_TYPE_FACTION},
			{ConfObtainWay.WayType.SHOP_ITEM, ConfShopConst.ShopType.SHOP_TYPE_ITEM},
			{ConfObtainWay.WayType.SHOP_SUPER_WEAPON, ConfShopConst.ShopType.SHOP_TYPE_AWARD_3},
			{ConfObtainWay.WayType.SHOP_PET, ConfShopConst.ShopType.SHOP_TYPE_PET},
			{ConfObtainWay.WayType.SHOP_WEDDING, ConfShopConst.ShopType.SHOP_TYPE_WEDDING},
		};

		/// <summary>
		/// Way types whose availability is decided by ModuleMan's unlock state for the module. The
		/// table only gates CanJump: navigation happens in JumpTo's switch. Types listed here
		/// without a case there (FACTION_BOSS, AugiteTrial) pass the module check and then go to
		/// LuaGameAPI.JumpToEx. Several way types share a module, for example FACTION_WAR and
		/// XSERVER_FACTION_WAR, or TROOP_MIN_LEVEL_UP and ASSIST_MIN_LEVEL_UP.
		/// </summary>
		private static Dictionary<ConfObtainWay.WayType, ModuleName> dicWayTypeToModeleName = new Dictionary<ConfObtainWay.WayType, ModuleName>(wayTypeComparer) {
			{ConfObtainWay.WayType.FACTION_BOSS, ModuleName.MODUEL_NAME_FACTION_BOSS},
			{ConfObtainWay.WayType.FACTION_ROUTINE_DUNGEON,ModuleName.MODULE_FACTION_ROUTINE_DUNGEON},
			{ConfObtainWay.WayType.PLAYTOWER, ModuleName.MODULE_NAME_TOWER},
			{ConfObtainWay.WayType.HERO_TRIAL, ModuleName.MODULE_NAME_HERO_TRIAL},
			{ConfObtainWay.WayType.FACTION_DONATION ,ModuleName.MODULE_NAME_FACTION},
			{ConfObtainWay.WayType.FACTION_WAR ,ModuleName.MODULE_FACTION_WAR},
			{ConfObtainWay.WayType.XSERVER_FACTION_WAR, ModuleName.MODULE_FACTION_WAR},
			{ConfObtainWay.WayType.CRYSTAL_TRANPORT_GROUP, ModuleName.MODULE_FACTION_CRYSTAL},
			{ConfObtainWay.WayType.ARENA,ModuleName.MODULE_NAME_ARENA},
			{ConfObtainWay.WayType.HERO_CALL_UP,ModuleName.MODULE_NAME_HERO_CALL_UP},
			{ConfObtainWay.WayType.BOUNTY_MISSION,ModuleName.MODULE_NAME_BOUNTYMISSION},
			{ConfObtainWay.WayType.GEM_LOTTERY,ModuleName.MODULE_NAME_GEM_LOTTERY},
			{ConfObtainWay.WayType.GEM_LEVELUP,ModuleName.MODULE_NAME_GEM_LEVELUP},
			{ConfObtainWay.WayType.GEM_SYNTH,ModuleName.MODULE_NAME_GEM_SYNTH },
			{ConfObtainWay.WayType.SHOW_ALL_EQUIPMENT,ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT},
			{ConfObtainWay.WayType.SHOW_ALL_TREASURE,ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE},
			{ConfObtainWay.WayType.CAPTION,ModuleName.MODULE_NAME_CAPTAIN},
			{ConfObtainWay.WayType.EIDOLON,ModuleName.MODULE_NAME_EIDOLON},
			{ConfObtainWay.WayType.AWAKEN,ModuleName.MODULE_NAME_HERO_AWAKEN},
			{ConfObtainWay.WayType.EQUIPMENT_LOTTERY,ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY},
			{ConfObtainWay.WayType.TREASUREPLUNDER,ModuleName.MODULE_NAME_TREASURE_PLUNDER},
			{ConfObtainWay.WayType.FARM,ModuleName.MODULE_NAME_FARM},
			{ConfObtainWay.WayType.DAILY_DUNGEON_A,ModuleName.MODULE_NAME_DAILY_A},
			{ConfObtainWay.WayType.DAILY_DUNGEON_B,ModuleName.MODULE_NAME_DAILY_B},
			{ConfObtainWay.WayType.DAILY_DUNGEON_C,ModuleName.MODULE_NAME_DAILY_C},
			{ConfObtainWay.WayType.DAILY_DUNGEON_D,ModuleName.MODULE_NAME_DAILY_D},
			{ConfObtainWay.WayType.DAILY_DUNGEON_E,ModuleName.MODULE_NAME_DAILY_E},
			{ConfObtainWay.WayType.TROOP,ModuleName.MODULE_NAME_HERO_TROOP},
			{ConfObtainWay.WayType.TROOP_MIN_LEVEL_UP,ModuleName.MODULE_HERO_LEVELUP},
			{ConfObtainWay.WayType.ASSIST_MIN_LEVEL_UP,ModuleName.MODULE_HERO_LEVELUP},
			{ConfObtainWay.WayType.TROOP_MIN_SKILL_LEVEL_UP,ModuleName.MODULE_HERO_SKILL_LEVELUP},
			{ConfObtainWay.WayType.TROOP_MIN_EVOLVE,ModuleName.MODULE_HERO_EVOLVE},
			{ConfObtainWay.WayType.EQUIPMENT_FRAGMENT,ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT},
			{ConfObtainWay.WayType.TROOP_MIN_EQUIPMENT_LEVEL_STRENGTHEN,ModuleName.MODULE_EQUIP_STRENGTHEN},
			{ConfObtainWay.WayType.TROOP_MIN_EQUIPMENT_LEVEL_REFINE,ModuleName.MODULE_EQUIP_REFINE},
			{ConfObtainWay.WayType.TROOP_MIN_TREASURE_LEVEL_STRENGTHEN,ModuleName.MODULE_TREASURE_STRENGTHEN},
			{ConfObtainWay.WayType.TROOP_MIN_TREASURE_LEVEL_REFINE,ModuleName.MODULE_TREASURE_REFINE},
			{ConfObtainWay.WayType.FURNACE_DECOMPOSE, ModuleName.MODULE_NAME_FURNACE_DECOMPOSE},
			{ConfObtainWay.WayType.FURNACE_REBORN,ModuleName.MODULE_NAME_FURNACE_REBORN},
			{ConfObtainWay.WayType.Daily_Schedule,ModuleName.MODULE_NAME_ACHIEVEMENT},
			{ConfObtainWay.WayType.Achievement,ModuleName.MODULE_NAME_ACHIEVEMENT},
			{ConfObtainWay.WayType.TeamDungeon,ModuleName.MODULE_NAME_TEAM_DUNGEON},
			{ConfObtainWay.WayType.Charge,ModuleName.MODUEL_NAME_CHARGE},
			{ConfObtainWay.WayType.ENDLESS_CHALLENGE,ModuleName.MODULE_NAME_ENDLESS_CHALLENGE},
			{ConfObtainWay.WayType.TOP_ARENA,ModuleName.MODULE_NAME_TOP_ARENA},
            {ConfObtainWay.WayType.TEAM_RANDOM_DUNGEON,ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON},
            {ConfObtainWay.WayType.HERO_POTENTIAL,ModuleName.MODULE_NAME_HERO_POTENTIAL},
			{ConfObtainWay.WayType.Stock,ModuleName.MODULE_NAME_STOCK},
            {ConfObtainWay.WayType.PetLottery,ModuleName.MODULE_NAME_PET_LOTTERY},
            {ConfObtainWay.WayType.PetPanning,ModuleName.MODULE_NAME_PET},
            {ConfObtainWay.WayType.AugiteTrial,ModuleName.MODULE_NAME_AUGITE},
            { ConfObtainWay.WayType.FriendMain, ModuleName.MODULE_NAME_FRIEND },
        };
		//是否是商店类型的跳转界面
		private static bool IsShopTypeWay(ConfObtainWay.WayType type)
		{
			// Key membership is the whole test; the mapped value is read later by CanJump.
			return dicWayTypeToShopType.ContainsKey(type);
		}

		//是否是系统类型的跳转界面
		private static bool IsModuleTypeWay(ConfObtainWay.WayType type)
		{
			return dicWayTypeToModeleName.ContainsKey(type);
		}

		//是否是日常类型的跳转界面
		private static bool IsDailyPlayWay(ConfObtainWay.WayType type)
		{
			// The DAILY_DUNGEON_A..E keys are in this table and in the module table.
			return dicDailyPlayType.ContainsKey(type);
		}
		/// <summary>
		/// Tests in a fixed order, and the first match decides: DUNGEON, SHOW_HEROS, shop table,
		/// daily table, module table, then Lua. The order matters because a daily type would match
		/// the module table too. obtainWay is only used by the Lua fallback, while value is used by
		/// DUNGEON and by Lua.
		/// </summary>
		public static bool CanJump(ConfObtainWay.WayType type, int obtainWay = 0, int value = 0)
		{
			bool ret = false;
			// For DUNGEON, value is the dungeon id. JumpTo passes its param here, so when the id
			// comes only from conf.parameters[0] and param is 0, CanJumpToSystemDungeon(0) returns
			// true without any check.
			if (type == ConfObtainWay.WayType.DUNGEON)
			{
				ret = CanJumpToSystemDungeon(value);
			}
			else if (type == ConfObtainWay.WayType.SHOW_HEROS)
			{
                // Hero list needs no unlock check.
                ret = true;
			}
			else if (IsShopTypeWay(type))
			{
                // The shop must be both allowed to open and present in ShopMan.
                ret = CanJumpToSystemShop(dicWayTypeToShopType[type]);
			}
            else if(IsDailyPlayWay(type))
            {
                // The slot resolves through DailyPlayMan to a daily-play id, and that id's config
                // is what gets the unlock check.
                ConfDailyPlay confDailyPlay = Config.Get<ConfDailyPlay>(Bean<DailyPlayMan>.Instance.GetDailyPlayId(dicDailyPlayType[type]));
                ret = Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(confDailyPlay);
            }
            else if(IsModuleTypeWay(type))
            {
                // Membership in the module table means availability equals the module's unlock
                // state.
                ret = Bean<ModuleMan>.Instance.IsModuleUnlocked(dicWayTypeToModeleName[type]);
            }
			else
			{
				// Any other type, including ones JumpTo handles in its switch but no table lists,
				// is decided by LuaGameAPI.CanJumpEx.
				ret = LuaGameAPI.CanJumpEx(type, obtainWay, value);
			}
			return ret;
		}
		/// <summary>
		/// Dungeon id 0 means "the dungeon list in general" and is always allowed, even before the
		/// dungeon module unlocks.
		/// </summary>
		public static bool CanJumpToSystemDungeon(int id)
		{
			if (id == 0)
			{
				return true;
			}
			// Both conditions are computed before combining, so CanShow is called even when the
			// module is locked.
			var ret = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DUNGEON);
			var dungeonDatas = Bean<DungeonMan>.Instance.CanShow(id);
			return ret && dungeonDatas;
		}
		/// <summary>
		/// Opening needs ShopMan to allow the shop type and to have a shop registered under its int
		/// value.
		/// </summary>
		public static bool CanJumpToSystemShop(ConfShopConst.ShopType type)
		{
			var isvalid = Bean<ShopMan>.Instance.CanOpenShop(type);
			var isExist = Bean<ShopMan>.Instance.IsShopExist((int)type);
			return isvalid && isExist;
		}


		/// <summary>
		/// Entry point by config id; a missing entry makes the call a silent no-op.
		/// </summary>
		public static void JumpToObtainWay(int id)
		{
            ConfObtainWay conf = Config.Get<ConfObtainWay>(id);
			if (conf != null)
				JumpTo(conf.type, id);
		}

		/// <summary>
		/// Gates every jump on CanJump and shows a generic "system not open" message when it fails.
		/// Each handled case ends in return, so only types the switch does not handle reach the Lua
		/// fallback at the end.
		/// </summary>
		public static void JumpTo(ConfObtainWay.WayType type, int obtainWayId = 0, int param = 0)
		{
			// obtainWayId and param are forwarded unchanged, so a DUNGEON jump is gated on param,
			// not on the config's parameter.
			if (!CanJump(type, obtainWayId, param))
			{
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.not.open"));
                return;
			}

            // The config is only loaded for a nonzero id; with id 0, conf stays null and the Lua
            // fallback receives 0.
            ConfObtainWay conf = obtainWayId != 0 ? Config.Get<ConfObtainWay>(obtainWayId) : null;

			switch (type)
			{
				case ConfObtainWay.WayType.DUNGEON:
                    // Dungeon target priority: the config's first parameter, then param, then the
                    // plain list. Example: obtain way 5 with parameters[0] = 1203 and param = 40
                    // opens dungeon 1203. JumpToDungeonWithId itself falls back to the list when
                    // CanShow fails.
                    if(conf != null && conf.parameters[0] != 0)
                    {
                        JumpToDungeonWithId(conf.parameters[0]);
                    }
					else if (param != 0)
					{
						JumpToDungeonWithId(param);
					}
					else
					{
						JumpToDungeon();
					}
					return;
				case ConfObtainWay.WayType.SHOP_FACTION:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_FACTION);
					return;
				case ConfObtainWay.WayType.FACTION_DONATION:
					JumpToSystem(CmdID.CmdFactionDonation);
					return;
				case ConfObtainWay.WayType.FACTION_ROUTINE_DUNGEON:
					JumpToSystem(CmdID.CmdFactionRoutineDungeon);
					return;
				case ConfObtainWay.WayType.SHOP_MYSTERIOUS:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS);
					return;
				case ConfObtainWay.WayType.SHOP_TOWER:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_TOWER);
					return;
				case ConfObtainWay.WayType.SHOP_CROSS_SERVER_BATTLE:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_CROSS_SERVER_BATTLE);
					return;
				case ConfObtainWay.WayType.SHOP_ARENA:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_ARENA);
					return;
				case ConfObtainWay.WayType.SHOP_HERO_TRIAL:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL);
					return;
				case ConfObtainWay.WayType.SHOP_ITEM:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_ITEM);
					return;
				case ConfObtainWay.WayType.SHOP_PET:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_PET);
					return;
				case ConfObtainWay.WayType.SHOP_WEDDING:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_WEDDING);
					return;
				case ConfObtainWay.WayType.SHOP_SUPER_WEAPON:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_AWARD_3);
					return;
				case ConfObtainWay.WayType.CRYSTAL_TRANPORT_GROUP:
					// Two separate checks with their own notices: first the activity must be open,
					// then the player must belong to a faction.
					if (Bean<CrystalTransportMan>.Instance.IsActivityOpen())
					{
						if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
						{
							Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCrystalTransportGroup));
						}
						else
						{
							CrystalTransportDialog.FactionNullNotice();
						}
					}
					else
					{
						CrystalTransportDialog.NotOpenNotice();
					}
					return;
				// Cross-server war uses its own routine here; JumpToSystemFactionWar, which
				// chooses between the two, is not used.
				case ConfObtainWay.WayType.FACTION_WAR:
					JumpToSystemNormalFactionWar();
					return;
				case ConfObtainWay.WayType.XSERVER_FACTION_WAR:
					JumpToSystemXServerFactionWar();
					return;
				case ConfObtainWay.WayType.TOP_ARENA:
					JumpToSystemTopArena();
					return;
				case ConfObtainWay.WayType.HERO_TRIAL:
					JumpToSystem(CmdID.CmdHeroTrial);
					return;
				case ConfObtainWay.WayType.ENDLESS_CHALLENGE:
					JumpToSystem(CmdID.CmdEndlessChallengeMain);
					return;
				case ConfObtainWay.WayType.PLAYTOWER:
					JumpToSystem(CmdID.CmdTowerGroup);
					return;
				case ConfObtainWay.WayType.ARENA:
					// Opens the arena with a null argument to TrialTools.
					TrialTools.JumpToNormalArenaEnemyDatasExisted(null);
					return;
				case ConfObtainWay.WayType.HERO_CALL_UP:
					// The update callback is empty, so an existing lottery command is shown as it
					// is.
					Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIHeroLotteryMain.Cmd>(new GUIHeroLotteryMain.Cmd(),
						cmd => { }, null, true);
					return;
				case ConfObtainWay.WayType.BOUNTY_MISSION:
					JumpToSystem(CmdID.CmdTrialBountyMissionGroup);
					return;
				case ConfObtainWay.WayType.GEM_LOTTERY:
					Bean<UIMan>.Instance.NavigateShow(new GUICommonLottery3D.CmdGem {
						controllerType = LotteryMan.LotteryType.Gem,
						situation = UISceneModelSituation.GemLottery
					});
					return;
				case ConfObtainWay.WayType.GEM_LEVELUP:
					// Gem level-up and gem synth go through GemTool rather than a direct command.
					GemTool.OpenGrowAdviceGemStrength();
					return;

				case ConfObtainWay.WayType.GEM_SYNTH:
					GemTool.OpenGemCompose(null);
					return;

				case ConfObtainWay.WayType.FURNACE_DECOMPOSE:
					Bean<UIMan>.Instance.NavigateShow(new GUIFurnace.CmdFurnaceResolve());
					return;
				case ConfObtainWay.WayType.FURNACE_REBORN:
					Bean<UIMan>.Instance.NavigateShow(new GUIFurnace.CmdFurnaceReborn());
					return;

				case ConfObtainWay.WayType.SHOW_ALL_EQUIPMENT:
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT
					});
					return;
				case ConfObtainWay.WayType.SHOW_ALL_TREASURE:
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE
					});
					return;
				case ConfObtainWay.WayType.SHOW_HEROS:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroListFacade));
					return;
				case ConfObtainWay.WayType.CAPTION:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCaptain));
					return;
				case ConfObtainWay.WayType.EIDOLON:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdEidolon));
					return;
				case ConfObtainWay.WayType.AWAKEN:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroAwaken));
					return;
				case ConfObtainWay.WayType.TREASUREPLUNDER:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTreasurePlunderGroup), null, true);
					return;
                    
				case ConfObtainWay.WayType.FARM:
					// Farm opens the player's own area (true) without the transition animation.
					Bean<UIMan>.Instance.NavigateShow(new GUIFarmMain.CmdMyArea(true), skipAni : true);
					return;

				case ConfObtainWay.WayType.DAILY_DUNGEON_A:
				case ConfObtainWay.WayType.DAILY_DUNGEON_B:
				case ConfObtainWay.WayType.DAILY_DUNGEON_C:
				case ConfObtainWay.WayType.DAILY_DUNGEON_D:
				case ConfObtainWay.WayType.DAILY_DUNGEON_E:
					// The slot is resolved to a concrete daily-play id at jump time. An id of 0
					// ends the jump with no message.
					int id = Bean<DailyPlayMan>.Instance.GetDailyPlayId(dicDailyPlayType[type]);
					if (id != 0)
					{
						ConfDailyPlay confDailyPlay = Config.Get<ConfDailyPlay>(id);
						// Unlock is checked again on the resolved config, even though CanJump
						// already checked it.
						if (Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(confDailyPlay))
						{
							// When the daily play has a parent config, the parent's main screen is
							// navigated first and then the detail screen with
							// CmdDailyDungeonDetail. Otherwise only the detail screen opens, with
							// CmdDailyPlayDetail.
							if (Config.Get<ConfDailyPlay>(confDailyPlay.parent_id) != null)
							{
								Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonMain.Cmd(confDailyPlay.parent_id), skipAni : true);
								Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonDetail.Cmd(CmdID.CmdDailyDungeonDetail, id), skipAni: true);
							}
							else
							{
								Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonDetail.Cmd(CmdID.CmdDailyPlayDetail, id), skipAni : true);
							}
						}
					}
					return;
				case ConfObtainWay.WayType.TROOP:
					HeroTool.OpenHeroTroop();
					return;
                case ConfObtainWay.WayType.TROOP_MIN_LEVEL_UP:
                {
					// Picks the lowest-level troop hero, skipping null slots and the main hero.
					// Strict '>' keeps the earliest on ties: levels [main 50, 30, 20, 20] choose
					// index 2.
					var troopHeroes = Bean<HeroMan>.Instance.GetTroopCache(true);
					if (troopHeroes != null && troopHeroes.Count > 0)
					{
						int index = -1;
						int minLevel = int.MaxValue;
						for (int i = 0; i < troopHeroes.Count; i++)
						{
							if (troopHeroes[i] != null && !troopHeroes[i].IsMainHero)
							{
								if (minLevel > troopHeroes[i].level)
								{
									minLevel = troopHeroes[i].level;
									index = i;
								}
							}
						}
						// If every slot is null or the main hero, index stays -1; slot 0 is then
						// opened on the Info tab instead of LevelUp.
						if (index == -1)
						{
							index = 0;
							HeroTool.OpenHeroInfo(troopHeroes[index], GUIHeroInfo.HeroInfoTab.Info, GUIHeroInfo.HeroSequence.Troop, index, 0, true);
						}
						else
						{
							HeroTool.OpenHeroInfo(troopHeroes[index], GUIHeroInfo.HeroInfoTab.LevelUp, GUIHeroInfo.HeroSequence.Troop, index, 0, true);
						}
					}
					return;
                }
                case ConfObtainWay.WayType.ASSIST_MIN_LEVEL_UP:
                {
					HeroTool.OpenHeroAssist();
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_SKILL_LEVEL_UP:
                {
					// Finds the lowest nonzero skill-slot level across the troop and opens that
					// hero's Skill tab at that slot.
					var troopHeroes = Bean<HeroMan>.Instance.GetTroopCache(true);
					if (troopHeroes != null && troopHeroes.Count > 0)
					{
						int minHeroIndex = 0;
						int minSkillIndex = 0;
						// Only slot 0 of hero 0 seeds the minimum, and the scan starts at hero 1.
						// Example: hero0 slot0 = 5 and hero1 = [3, 0, 2]: the 0 is skipped, 3 then
						// 2 lower the minimum, so hero 1 slot 2 is chosen.
						int minLevel = troopHeroes[0].SkillSlotLevels[0];
						for (int heroIndex = 1; heroIndex < troopHeroes.Count; heroIndex++)
						{
							if (troopHeroes[heroIndex] != null)
							{
								var skillLevels = troopHeroes[heroIndex].SkillSlotLevels;
								for (int skillIndex = 0; skillIndex < skillLevels.Length; skillIndex++)
								{
									if (skillLevels[skillIndex] != 0)
									{
										if (minLevel > skillLevels[skillIndex])
										{
											minLevel = skillLevels[skillIndex];
											minHeroIndex = heroIndex;
											minSkillIndex = skillIndex;
										}
									}
								}
							}
						}
						// Here the fourth argument is the skill slot, whereas the level-up and
						// evolve cases pass the hero's troop index.
						HeroTool.OpenHeroInfo(troopHeroes[minHeroIndex], GUIHeroInfo.HeroInfoTab.Skill, GUIHeroInfo.HeroSequence.Troop, minSkillIndex, 0, true);
					}
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_EVOLVE:
                {
					// Lowest grade wins, seeded by hero 0, with ties keeping the earlier hero;
					// null slots after the first are skipped.
					var troopHeroes = Bean<HeroMan>.Instance.GetTroopCache(true);
					if (troopHeroes != null && troopHeroes.Count > 0)
					{
						int minIndex = 0;
						int minGrade = troopHeroes[0].grade;
						for (int i = 1; i < troopHeroes.Count; i++)
						{
							if (troopHeroes[i] != null)
							{
								if (minGrade > troopHeroes[i].grade)
								{
									minGrade = troopHeroes[i].grade;
									minIndex = i;
								}
							}
						}
						HeroTool.OpenHeroInfo(troopHeroes[minIndex], GUIHeroInfo.HeroInfoTab.Evolve, GUIHeroInfo.HeroSequence.Troop, minIndex, 0, true);
					}
					return;
                }
                case ConfObtainWay.WayType.EQUIPMENT_FRAGMENT:// get max qualification != 0 for others
		        {
                    // If EquipmentMan reports no unequipped pieces of higher qualification, the
                    // hero-trial shop opens. It opens through ShopTool, so JumpToShop's ShowShop
                    // callback does not fire.
                    var uneqipmentedOthers = Bean<EquipmentMan>.Instance.GetHigherQualicationUnequipmentedEquipments();
                    if (uneqipmentedOthers.Count == 0)
                    {
                        ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL);
                    }
                    else
                    {
					    // Otherwise opens the troop at the position GetMinEquipAttrHeroIndex
					    // returns, comparing equipment qualification. A result of -1 does nothing.
					    var index = GetMinEquipAttrHeroIndex(
						    (confEquip, value) => confEquip.EquipmentConf.qualification < value
					    );
					    if (index >= 0)
					    {
						    HeroTool.OpenHeroTroopWithIndex(index);
					    }
                    }
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_EQUIPMENT_LEVEL_STRENGTHEN: // get min StrengthenLevel for others
		        {
					// Same helper, comparing StrengthenLevel.
					var index = GetMinEquipAttrHeroIndex(
						(confEquip, value) => confEquip.StrengthenLevel < value
					);
					if (index >= 0)
					{
						HeroTool.OpenHeroTroopWithIndex(index);
					}
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_EQUIPMENT_LEVEL_REFINE:	// get min refineLevel for others
		        {
					// The troop equipment list holds item ids (long); the lowest refine level is
					// found by looking each one up. Ties keep the earlier id.
					var equips = Bean<EquipmentMan>.Instance.GetTroopEquipments();
					if (equips != null && equips.Count > 0)
					{
						int minRefind = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equips[0]).RefineLevel;
						long minId = equips[0];
						for (int i = 1; i < equips.Count; i++)
						{
							DataItemEquipment dataItemEquip = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equips[i]);
							if (minRefind > dataItemEquip.RefineLevel)
							{
								minRefind = dataItemEquip.RefineLevel;
								minId = equips[i];
							}
						}
						// The refine screen receives the id, not the data item.
						EquipmentTool.OpenEquipmentRefine(minId);// view refine
					}
					else
					{
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.not.find.equip"));
                    }
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_TREASURE_LEVEL_STRENGTHEN: // get min StrengthenLevel for others
		        {
					// Same minimum scan over troop treasure ids, by strengthen level; an empty or
					// null list shows the "no treasure" message instead.
					var treasures = Bean<TreasureMan>.Instance.GetTroopTreasures(false);
					if (treasures != null && treasures.Count > 0)
					{
						int minStrengthenLevel = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasures[0]).StrengthenLevel;
						long minId = treasures[0];
						for (int i = 1; i < treasures.Count; i++)
						{
							DataItemTreasure dataItemEquip = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasures[i]);
							if (minStrengthenLevel > dataItemEquip.StrengthenLevel)
							{
								minStrengthenLevel = dataItemEquip.StrengthenLevel;
								minId = treasures[i];
							}
						}
						// The chosen id is looked up again so the strengthen screen receives the
						// data item.
						TreasureTool.OpenTreasureStrengthen(Bean<TreasureMan>.Instance.GetDataItemTreasure(minId));// view strengthen
					}
					else
					{
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.not.find.treasure"));
                    }
					return;
                }
                case ConfObtainWay.WayType.TROOP_MIN_TREASURE_LEVEL_REFINE:	// get min refineLevel for others
		        {
					// Same scan by refine level.
					var treasures = Bean<TreasureMan>.Instance.GetTroopTreasures(false);
					if (treasures != null && treasures.Count > 0)
					{
						int minRefine = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasures[0]).RefineLevel;
						long minId = treasures[0];
						for (int i = 1; i < treasures.Count; i++)
						{
							DataItemTreasure dataItemEquip = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasures[i]);
							if (minRefine > dataItemEquip.RefineLevel)
							{
								minRefine = dataItemEquip.RefineLevel;
								minId = treasures[i];
							}
						}
						TreasureTool.OpenTreasureRefine(Bean<TreasureMan>.Instance.GetDataItemTreasure(minId));// view refine
					}
					else
					{
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.not.find.treasure"));
                    }
					return;
                }
                // Daily_Schedule and Achievement share a module in the table but open differently:
                // this one goes through the unlock-checked module path to OpenModule's achievement
                // case.
                case ConfObtainWay.WayType.Daily_Schedule:
					OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT);
					return;
				// Achievement opens a specific page through TaskUITool.
				case ConfObtainWay.WayType.Achievement:
					TaskUITool.OpenAchievementPageForGUIAchievement();
					return;
				case ConfObtainWay.WayType.TeamDungeon:
					OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_TEAM_DUNGEON);
					return;
				case ConfObtainWay.WayType.Charge:
					OpenModuleIfModuleUnlocked(ModuleName.MODUEL_NAME_CHARGE);
					return;
					
				case ConfObtainWay.WayType.EQUIPMENT_LOTTERY:
					OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY);
					return;
                case ConfObtainWay.WayType.TEAM_RANDOM_DUNGEON:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON);
                    return;
                    
                case ConfObtainWay.WayType.HERO_POTENTIAL:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_HERO_POTENTIAL);
                    return;
                    
                case ConfObtainWay.WayType.Stock:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_STOCK);
                    return;
                case ConfObtainWay.WayType.PetLottery:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_PET_LOTTERY);
                    return;
                case ConfObtainWay.WayType.PetPanning:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_PET);
                    return;
                case ConfObtainWay.WayType.FriendMain:
                    OpenModuleIfModuleUnlocked(ModuleName.MODULE_NAME_FRIEND);
                    return;
            }

			//兼容LuaEx
			if(!LuaGameAPI.JumpToEx(type, conf == null ? 0 : conf.id , param))
            LogMan.Warning("有未实现的jump枚举~!~!");
        }

        //跳转到副本系统
        public static void JumpToDungeon()
		{
			DungeonTool.OpenDungeonList();
		}

		//跳转到副本系统某个具体id，目前用在任务系统，参数的id代表的是某个任务(id)的跳转信息 or 某个副本(id).
		public static void JumpToDungeonWithId(int id, bool openDungeonDetail = false)
		{
			// Id 0 and ids DungeonMan cannot show both fall back to the dungeon list. Otherwise
			// the chapter for the id opens, with the detail view only when openDungeonDetail is
			// true.
			if (id == 0)
			{
				JumpToDungeon();
			}
			else if (Bean<DungeonMan>.Instance.CanShow(id))
			{
				DungeonTool.NavigateToChapter(id, openDungeonDetail);
			}
			else
			{
				JumpToDungeon();
			}
		}
		/// <summary>
		/// Like JumpToDungeonWithId, but builds the dungeon command itself: the chapter id is
		/// derived from the dungeon id and an open action is attached in the initializer.
		/// </summary>
		public static void JumpToDungeonWithIdDirectly(int id)
		{
			if (id == 0)
			{
				JumpToDungeon();
				return;
			}

			if (Bean<DungeonMan>.Instance.CanShow(id) )
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIDungeon.Cmd()
				 {
					 action = new GUIDungeon.CmdActionOpen()
					 {
						 ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(id),
						 DungeonId = id
					 }
				 });
			}
			else
			{
				JumpToDungeon();
			}
        }
        
        /// <summary>
        /// Opens the dungeon with an action that carries the cost that led here. The action is
        /// assigned inside the update callback, and the chapter id is computed when that callback
        /// runs.
        /// </summary>
        public static void JumpToDungeonForObtainItem(int id, ConfCost confCost)
        {
            if (id == 0)
            {
			    JumpToDungeon();
			    return;
            }
			if (Bean<DungeonMan>.Instance.CanShow(id))
            {
                Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIDungeon.Cmd(), (cmd) =>{
                     cmd.action = new GUIDungeon.CmdActionOpenFromCost()
                     {
                        ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(id),
                        DungeonId = id , 
                        Cost = confCost
                     };
                });
			} else {
			    JumpToDungeon();
			}
        }

        /// <summary>
        /// Same flow as the cost overload, carrying an item config in the action.
        /// </summary>
        public static void JumpToDungeonForObtainItem(int id, ConfItem confItem)
        {
            if (id == 0)
            {
			    JumpToDungeon();
			    return;
            }
			if (Bean<DungeonMan>.Instance.CanShow(id))
            {
                Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIDungeon.Cmd(), (cmd) =>{
                     cmd.action = new GUIDungeon.CmdActionOpenFromItem()
                     {
                        ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(id),
                        DungeonId = id , 
                        Item = confItem
                     };
                });
			} else {
			    JumpToDungeon();
			}
        }

        /// <summary>
        /// Same flow again; here the action carries a hero id.
        /// </summary>
        public static void JumpToDungeonForObtainItem(int id, int heroId)
        {
            if (id == 0)
            {
			    JumpToDungeon();
			    return;
            }
			if (Bean<DungeonMan>.Instance.CanShow(id))
            {
                Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIDungeon.Cmd(), (cmd) =>{
                     cmd.action = new GUIDungeon.CmdActionOpenFromHero()
                     {
                        ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(id),
                        DungeonId = id , 
                        HeroId = heroId
                     };
                });
			} else {
			    JumpToDungeon();
			}
        }

        /// <summary>
        /// Sets the shop type and page tab through the update callback, so an open shop screen is
        /// retargeted. Any ShowShop subscriber is then notified with the same type and page and
        /// true.
        /// </summary>
        public static void JumpToShop(ConfShopConst.ShopType type, int page=0)
		{
			Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIShopNew.Cmd(), cmd => {
				cmd.shopType = type;
				cmd.pageTab = page;
			});
			// The callback is optional; with no subscriber only the navigation happens.
			if (ShowShop != null)
			{
				ShowShop(type, page, true);
			}
		}

		/// <summary>
		/// Opens a screen that needs no arguments, skipping the animation unless told otherwise.
		/// </summary>
		public static void JumpToSystem(CmdID cmdId, bool skipAni = true)
		{
			Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(cmdId), skipAni: skipAni);
		}
		/// <summary>
		/// Normal faction war when FactionWarMan allows entry, otherwise the cross-server route.
		/// </summary>
		public static void JumpToSystemFactionWar()
		{
			if (Bean<FactionWarMan>.Instance.CanEnterNormalWar)
				JumpToSystemNormalFactionWar();
			else
				JumpToSystemXServerFactionWar();
		}

		public static void JumpToSystemNormalFactionWar()
		{
			var cont = new FactionWarCabinContent();
			cont.Open();
		}

		public static void JumpToSystemXServerFactionWar()
		{
			// The war area opens only when all three hold: the current time is inside the war
			// period, the faction applied this season, and the current round is not cross-server.
			// In every other case the enrollment screen opens.
			if (  Bean<FactionWarMan>.Instance.WarDatePeriod.Within(Bean<TimeMan>.Instance.Now)
				&& Bean<FactionWarMan>.Instance.AppliedCurSeason
				&& !Bean<FactionWarMan>.Instance.Round.isForCrossServer)
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarArea.Cmd());
			else
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarEnroll.Cmd(true));
        }

		public static void JumpToSystemTopArena()
		{
			Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdTopArenaStack));
		}

        /// <summary>
        /// Returns the position in the troop-hero list of the hero whose kept equipment value is
        /// smallest, or -1. For each hero, the value starts at int.MaxValue and is replaced by an
        /// item's StrengthenLevel whenever comparer(item, current value) is true. With the
        /// strengthen comparer, levels [10, 4, 7] keep 4.
        /// </summary>
        private static int GetMinEquipAttrHeroIndex(Func<DataItemEquipment, int, bool> comparer)
        {
	        // A null list leaves the result at -1.
	        var troopHeroes = Singleton<DataRun>.Instance.heroes.GetTroopHeroes(false);
	        var minIndex = -1;
	        if (troopHeroes != null)
	        {
		        int minLevel = int.MaxValue;
		        for (int heroId = 0; heroId < troopHeroes.Count; heroId++)
		        {
			        // The troop slot index used to fetch equipment is separate from the loop
			        // position heroId, which is what gets returned.
			        var index = Bean<HeroMan>.Instance.GetTroopHeroIndex(troopHeroes[heroId]);
			        var equipments = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(index);
			        // A hero with no equipment keeps int.MaxValue and can never beat the starting
			        // minimum, so a troop with no equipment at all returns -1.
			        int maxStrength = int.MaxValue;
			        for (int equipIndex = 0; equipIndex < equipments.Count; equipIndex++)
			        {
				        var confQualification = Bean<EquipmentMan>.Instance.GetDataItemEquipment(equipments[equipIndex]);
				        if (confQualification != null)
				        {
					        // Whichever comparer is passed, the stored value is StrengthenLevel,
					        // and that stored value is what the next comparer call receives.
					        if (comparer(confQualification, maxStrength))
					        {
						        maxStrength = confQualification.StrengthenLevel;
					        }
				        }
				        else
				        {
					        // A piece with no data item pins this hero's value to 0, although
					        // later pieces may still change it.
					        maxStrength = 0;
				        }
			        }
			        // Strict '<' keeps the earlier hero on ties. Example: hero values 4 and 6
			        // select position 0.
			        if (maxStrength < minLevel)
			        {
				        minLevel = maxStrength;
				        minIndex = heroId;
			        }
		        }
	        }

	        return minIndex;
        }


		/// <summary>
		/// 如果当前模块已经解锁，就立刻打开当前系统
		/// </summary>
		/// <param name="module">Module.</param>
		public static bool OpenModuleIfModuleUnlocked(ModuleName module, int id=0)
		{
			// The result of OpenModule is passed through, so a module can be unlocked and still
			// return false.
			if (  Bean<ModuleMan>.Instance.IsModuleUnlocked(module))
			{
				return OpenModule(module, id);
			}
			else
			{
				//正常来说，这里是逻辑错误，但是大部分调用，都不是很在意，所以，先让它提示下玩家吧：
				Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(module);
				return false;
			}
		}

		//打开某个主城模块，比如：主城菜单下，打开某个二级菜单：模块主城菜单下的某个具体子模块，模块本应该是"新手引导"
		public static bool OpenModule(ModuleName module, int id=0, ActivityType type=ActivityType.NONE)
		{
			// Cleared on every call before the switch, including calls that end in Lua or return
			// false.
			Bean<TutorialMan>.Instance.ForbidMenuGroupAnyWhereClick = false;
			switch (module)
			{
				//-------------------------------------
				//主城菜单下的二级菜单的几个入口菜单处理:跳转到菜单，并在菜单界面打开某个二级菜单
				//-------------------------------------
				case ModuleName.MODULE_NAME_HERO_MENU://武将m模块
				case ModuleName.MODULE_NAME_MAINPACKAGE_MENU://背包模块
				case ModuleName.MODULE_NAME_FURNACE://熔炉模块
				case ModuleName.MODULE_NAME_OTHERS://其他模块
				case ModuleName.MODULE_NAME_MAINHERO_MENU://主模块
				case ModuleName.MODULE_NAME_CALL_UP_MENU://召唤模块
                case ModuleName.MODULE_NAME_LIMITED_ACTIVITY_MENU://限时模块
                case ModuleName.MODULE_NAME_AUGITE_MENU:
					// Menu-group modules can only be shown inside a menu already active on screen.
					// The main town menu is tried before the homeland menu, and with neither
					// active the call returns false.
					if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTownMenu))
					{
					Bean<UIMan>.Instance.UpdateCmd<GUIMainTownMenu.Cmd>(cmd => cmd.ShowSubMenu(module));
						return true;
					}
					else if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdHomeLandMain))
					{
					Bean<UIMan>.Instance.UpdateCmd<GUIHomeLandMenu.Cmd>(cmd => cmd.ShowSubMenu(module));
						return true;
					}
				// Neither menu is active, so nothing opens.
				return false;
				//-----------------------------
				// 新手引导、可以跳转到主城的几个模块
				//--------------------------------
				case ModuleName.MODULE_NAME_CAPTAIN://队长
					CaptainUITool.OpenCaptainPage();
					return true;
				case ModuleName.MODULE_NAME_HERO_POTENTIAL://将魂
					Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdHeroPotentialGroup));
					return true;
				case ModuleName.MODULE_NAME_TASK://每日任务
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTask));
					return true;
				case ModuleName.MODULE_NAME_HERO://武将
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroListFacade));
					return true;
				case ModuleName.MODULE_NAME_HERO_TROOP:
					HeroTool.OpenHeroTroop();
					return true;
				case ModuleName.MODULE_NAME_DUNGEON:
					DungeonTool.OpenDungeonList();
					return true;
				case ModuleName.MODULE_NAME_HERO_CALL_UP://猎魂
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroLotteryFacade));
					return true;
				case ModuleName.MODULE_NAME_TOP_RANKING_LIST://一骑讨排行榜
					TopRankingListTool.GoTheFirstRankingList();
					return true;
				case ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT://装备
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT
					});
					return true;
				case ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE://宝物
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE
					});
					return true;

				case ModuleName.MODULE_NAME_MAINPACKAGE:
					// Opens the first bag page, in the order the config dictionary yields its
					// values, whose indicator is set and whose module is unlocked.
					var binds = Config.ReadFullDict<ConfBagShow>();
					foreach(var conf in binds.Values)
                    {
                        // Both the item indicator and the page module's unlock state must hold.
                        if( ItemTool.GetConfBagShowIndicator(conf) && Bean<ModuleMan>.Instance.IsModuleUnlocked(conf.bag_module))	// find first
                        {
					        Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						        pageModuleName = conf.bag_module,
						        autoSelectFromMainEntry = true
					        });
							return true;
                        }
                    }
					// With no matching page, the package opens on the general package module.
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = module,
						autoSelectFromMainEntry = true
					});
					return true;
				case ModuleName.MODULE_NAME_HOMELAND_PACKAGE:
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = module,
						autoSelectFromMainEntry = true
					});
					return true;
				case ModuleName.MODULE_NAME_HERO_TRIAL://试练
					// The trial must be open today; otherwise an error is shown and false
					// returned.
					if (!Bean<HeroTrialMan>.Instance.IsDailyPlayOpenninig())
					{
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.herotrial.not.open"));
                        return false;
					}
					JumpToSystem(CmdID.CmdHeroTrialStack);
					return true;
				case ModuleName.MODULE_NAME_ACHIEVEMENT:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdAchievement));
					return true;
				case ModuleName.MODULE_NAME_SHOP://商店的几个入口
                    Bean<UIMan>.Instance.NavigateShow(new GUIShopEntrance.Cmd());
					return true;
				case ModuleName.MODULE_SHOP_HERO_TRIAL:
					JumpToShop(ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL);
					return true;
				case ModuleName.MODULE_NAME_ARENA://竞技场
					TrialTools.JumpToNormalArenaEnemyDatasExisted(null);
					return true;
				case ModuleName.MODULE_NAME_FURNACE_DECOMPOSE:
					Bean<UIMan>.Instance.NavigateShow(new GUIFurnace.CmdFurnaceResolve());
					return true;
				case ModuleName.MODULE_NAME_FURNACE_REBORN:
					Bean<UIMan>.Instance.NavigateShow(new GUIFurnace.CmdFurnaceReborn());
					return true;
				case ModuleName.MODULE_NAME_TEAM_DUNGEON:
					// Clears the remembered team-dungeon room id before the create screen opens.
					Bean<TeamDungeonMan>.Instance.roomingTeamDungeonId = 0;
					Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonMain.CmdCreate());
					return true;
				case ModuleName.MODULE_NAME_BOUNTYMISSION://悬赏令
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTrialBountyMissionGroup), null, true);
					return true;
				case ModuleName.MODULE_NAME_TOWER://镇妖塔
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTowerGroup), null, true);
					return true;
				case ModuleName.MODULE_NAME_MAIL://邮件
					Bean<UIMan>.Instance.NavigateShow(new GUIMainMailAnnounce.Cmd() );
					return true;
				case ModuleName.MODULE_NAME_FRIEND://好友
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdFriend));
					return true;
				case ModuleName.MODULE_NAME_DAILYPLAY://日常封印
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdDailyPlayGroup));
					return true;
				case ModuleName.MODULE_NAME_DAILYDUNGEON:	//获取某个日常玩法
					// id selects the daily dungeon passed to the main screen.
					Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonMain.Cmd(id));
                    return true;
				case ModuleName.MODULE_NAME_EIDOLON://神将化形
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdEidolon));
                    return true;
				case ModuleName.MODULE_NAME_FACTION://军团
					FactionUITool.OpenFaction();
                    return true;
				case ModuleName.MODULE_NAME_HERO_AWAKEN://武将觉醒与升星
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdHeroAwakenGroup));
                    return true;
				case ModuleName.MODULE_NAME_FARM://田地
					Bean<UIMan>.Instance.NavigateShow(new GUIFarmMain.CmdMyArea(true), skipAni : true);
                    return true;
				case ModuleName.MODUEL_NAME_HERO_SHIFT://武将更衣
					Bean<UIMan>.Instance.NavigateShow(new GUIHeroShiftMain.Cmd());
                    return true;
				case ModuleName.MODUEL_NAME_CHARGE_FIRST://首充
					VipUITool.OpenChargeFirst();
                    return true;
				case ModuleName.MODUEL_NAME_CHARGE_MONTH_CARD://月卡
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdChargeMonthCard));
                    return true;
				case ModuleName.MODUEL_NAME_CHARGE://充值
					VipUITool.OpenVIPChargeView();
                    return true;
				case ModuleName.MODUEL_NAME_CHARGE_GIFT_BAG://礼包
					VipUITool.OpenChargeGiftbagDetailMain(Bean<ChargeMan>.Instance.RecommendGiftbag);
					return true;

				case ModuleName.MODULE_NAME_GEM_PACKAGE:
					Bean<UIMan>.Instance.NavigateShow(new GUIMainPackage.Cmd {
						pageModuleName = ModuleName.MODULE_NAME_GEM_PACKAGE
					});
                    return true;
				case ModuleName.MODULE_NAME_GEM_LOTTERY:
					Bean<UIMan>.Instance.NavigateShow(new GUICommonLottery3D.CmdGem {
							controllerType = LotteryMan.LotteryType.Gem,
							situation = UISceneModelSituation.GemLottery
						} );
					return true;
				case ModuleName.MODULE_NAME_TREASURE_PLUNDER:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTreasurePlunderGroup), null, true);
					return true;
				case ModuleName.MODULE_NAME_GEM_SYNTH:
					Bean<UIMan>.Instance.NavigateShow(new GUIComposeAndTransformMain.Cmd());
					return true;
				case ModuleName.MODULE_NAME_TITLE:
					TitleUITool.OpenTitlePage();
					return true;
				case ModuleName.MODULE_NAME_TRADE_CARD:
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCardMain), null, true);
					return true;
				case ModuleName.MODULE_NAME_SYS_COMMINGSOON:
					Bean<UIMan>.Instance.NavigateShow(new GUISysComingSoon.Cmd());
					return true;

				case ModuleName.MODULE_NAME_ENDLESS_CHALLENGE:	// 无尽挑战
					Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdEndlessChallengeGroup), null, false);
					return true;

				case ModuleName.MODULE_TOURNAMENT:		//诛神战，如果英雄战未开，打开诛神战，如果英雄战开了，打开报名界面
					// If the top-tournament module is masked, the tournament group opens, except
					// when data is synced and no current season exists, which shows an error and
					// returns false. Unsynced data still navigates. Otherwise the entry group
					// opens.
					if(Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_TOP_TOURNAMENT))//诛神战已开
					{
						//赛季未开启时提示
						if(Bean<TournamentMan>.Instance.Synced && Bean<TournamentMan>.Instance.GetCurrentSeason() == null)
						{
							UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.season.notopen"));
							return false;
						}
						Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTournamentGroup));
					}
					else	//英雄战
					{
						Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdTournamentEntryMainGroup));
					}
					return true;

				case ModuleName.MODULE_NAME_HERO_FASHION:		//武将时装
					HeroTool.OpenHeroFashion(GUIHeroFashion.OpenArgs.Default);
					return true;

				case ModuleName.MODULE_NAME_WORLD_BOSS:			//跨服活动
					Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdWorldBossGroup));
					return true;

				case ModuleName.MODULE_NAME_TOP_ARENA:			//巅峰竞技
					Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdTopArenaStack));
					return true;

				case ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY:	//装备熔炉
					Bean<UIMan>.Instance.NavigateShow(new GUICommonLottery3D.CmdEquipment
					{
						controllerType = LotteryMan.LotteryType.Equipment,
						situation = UISceneModelSituation.EquipmentLottery
					});
					return true;
				case ModuleName.MODULE_NAME_PET_LOTTERY:
					Bean<UIMan>.Instance.NavigateShow(new GUICommonLottery3D.CmdPet
					{
						controllerType = LotteryMan.LotteryType.Pet,
						situation = UISceneModelSituation.PetLottery
					});
					return true;
				case ModuleName.MODULE_NAME_GROW_ADVICE:
					Bean<UIMan>.Instance.NavigateShow(new GUIGrowAdvice.Cmd());
					return true;
				case ModuleName.MODULE_NAME_DAILY_A:
				case ModuleName.MODULE_NAME_DAILY_B:
				case ModuleName.MODULE_NAME_DAILY_C:
				case ModuleName.MODULE_NAME_DAILY_D:
				case ModuleName.MODULE_NAME_DAILY_E:
					// Unlike JumpTo, which resolves a slot through DailyPlayMan, id is used
					// directly as the daily-play config id.
					ConfDailyPlay confDailyPlay = Config.Get<ConfDailyPlay>(id);
					if (Bean<DailyPlayMan>.Instance.IsDailyPlayUnlocked(confDailyPlay))
					{
						// Same two-step navigation as in JumpTo: parent main screen then detail,
						// or detail alone when there is no parent config.
						if (Config.Get<ConfDailyPlay>(confDailyPlay.parent_id) != null )
						{
							Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonMain.Cmd(confDailyPlay.parent_id), skipAni: true);
							Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonDetail.Cmd(CmdID.CmdDailyDungeonDetail, id), skipAni : true);
						}
						else
						{
							Bean<UIMan>.Instance.NavigateShow(new GUIDailyDungeonDetail.Cmd(CmdID.CmdDailyPlayDetail, id), skipAni : true);
						}
						return true;
					}
					// A locked daily play returns false without showing a message.
					return false;

				case ModuleName.MODULE_NAME_GEM_EXCHANGE:		// 神石转换
					GemTool.OpenGemExchange(null);
					return true;

                case ModuleName.MODULE_NAME_STOCK:				// 资产变动
                    Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdStockMain));
                    return true;

                case ModuleName.MODULE_NAME_PET:
                    Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdPetMain));
                    return true;

                case ModuleName.MODULE_NAME_GALLERY:
                    Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdGalleryMain));
                    return true;

                case ModuleName.MODULE_NAME_FORTUNE_QUESTIONNAIRE:
                    // Linear scan for the first questionnaire whose activity_id equals id; the url
                    // stays empty if none matches.
                    var questionnaires = Config.ReadFullDict<ConfFortuneQuestionnaire>().Values.GetEnumerator();
                    string url = string.Empty;
                    while (questionnaires.MoveNext())
                    {
                        if (questionnaires.Current.activity_id == id)
                        {
                            url = questionnaires.Current.URL;
                            break;
                        }
                    }
                    // Nothing opens when no match was found, yet the call still returns true.
                    if (!string.IsNullOrEmpty(url))
                    {
                        // The url is a format template: placeholder {0} receives the role id and
                        // {1} the current server id.
                        string url2 = string.Format(url, Bean<RoleMan>.Instance.RoleId,Bean<ServerMan>.Instance.GetCurrentServerId());
                        Application.OpenURL(url2);
                    }
                    return true;
                case ModuleName.MODULE_NAME_NPC_BATTLE:
                    // Enters the task dungeon only for a positive id; true is returned either way.
                    if (id > 0) Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TaskDungeon, id);
                    return true;
                case ModuleName.MODULE_NAME_GOOGLE_ACHIVEMENT:
                    Bean<SDKMan>.Instance.ShowGoogleAchivement();
                    return true;
                   
                case ModuleName.MODULE_NAME_FACEBOOK://Facebook
                    // Opens the configured main-town url only when it is non-empty; returns true
                    // in both cases.
                    if (!string.IsNullOrEmpty(AppConfig.functionswitchconst.maintown_facebook_url))
                    {
                        Application.OpenURL(AppConfig.functionswitchconst.maintown_facebook_url);
                    }
                    return true;

				case ModuleName.MODULE_NAME_WEB_NAVIGATION:
					// On Android or iPhone with the matching open-internal flag false, the start
					// url goes to VirtualUIMan. Every other platform, or a flag set to true, falls
					// through to the SDK web view.
					if(PlatformInfo.Platform == Platform.Android)
					{
						if(!Config.webnavigatorconst.android_open_internal)
						{
							Singleton<VirtualUIMan>.Instance.OpenUrl(Config.webnavigatorconst.start_url);
							return true;
						}
					}
					else if(PlatformInfo.Platform == Platform.iPhone)
					{
						if(!Config.webnavigatorconst.ios_open_internal)
						{
							Singleton<VirtualUIMan>.Instance.OpenUrl(Config.webnavigatorconst.start_url);
							return true;
						}
					}
					// Reached by non-mobile platforms and by mobile ones whose flag routes
					// internally.
					Singleton<VirtualSDKMan>.Instance.OpenWeb();
					return true;
            }

            // Every module without a case here is handed to Lua, and Lua's result becomes the
            // return value.
            return Bean<LuaMan>.Instance.ShowModule(module, type, id);
		}


	} // end JumpTool

} // end namespace CALTAVIA.Game
