/*
 * Sends the player wherever a config record, task step or in-game object points: either by opening
 * a UI module or by auto-walking the host leader to a stage unit. For UI targets, TryPathFinding
 * switches on the record's path type and may gate the jump on a module unlock. CanPathFinding and
 * FormatPathFindLockPrompt mirror that switch so callers can test availability and build a locked
 * message first. Walks store their goal in unitAutoFindTarget, and an NPC walk can also remember a
 * task id. When the host's move-complete event arrives, CheckAutoPathFindOver turns the leader
 * toward the unit, then opens the task dialogue or interacts with the unit, and clears the goal.
 * OnTaskStepOver advances the current step of a normal, cycle or test task, then either finishes
 * the task or loads the next step config.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using Client;
using CALTAVIA.Unity;
using Metadata;
using System;
using UnityEngine;
using Unique.StageUnits;
using Client.StageUnits;
using Client.Character;
using System.Collections.Generic;
using Unique;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Other code and the class's own methods reach the single instance through
	/// Bean&lt;UIPathFindingMan&gt;.Instance. The walk state in the fields below is shared by every
	/// auto-walk entry point and by the move-complete handler.
	/// </summary>
	public class UIPathFindingMan: Bean<UIPathFindingMan>
	{
		/// <summary>
		/// Raised through BroadCastAutoPathFindStartEvent when an NPC, gadget or wormhole walk
		/// begins. It can be null when nothing has subscribed.
		/// </summary>
		public FFAction OnAutoPathFindStart;
		
		/// <summary>
		/// Scratch list that the _Get* lookup helpers refill, clearing it first each time. It holds
		/// only the candidates for the most recent request, and the caller reads it straight after
		/// the lookup.
		/// </summary>
		private List<StageUnitMetadata> units = new List<StageUnitMetadata>();

		/// <summary>
		/// The metadata of the unit being walked to. A non-null value is what IsPathFinding reports
		/// as an active walk. It is reset to null when the arrival has been handled, when the unit
		/// is missing, or when the walk is stopped.
		/// </summary>
		private StageUnitMetadata unitAutoFindTarget = null;
		
		/// <summary>
		/// Task whose dialogue should open when the current NPC walk arrives. Zero means a plain
		/// interaction and no task. It is set only by SetNPCTaskFindID, by CheckAutoPathFindOver
		/// and by ClearAutoFindTarget.
		/// </summary>
		private int taskID = 0;

		/// <summary>
		/// Snapshot of unitAutoFindTarget taken when a positive task id was recorded. On arrival it
		/// is compared with the current target, and taskID is dropped if the target has been
		/// replaced since then.
		/// </summary>
		private StageUnitMetadata taskNPCTarget = null;
		
		/// <summary>
		/// Runs once when the manager starts up. Without the subscription below, walks would still
		/// move the leader, but no arrival logic (dialogue, interaction, UI unlock) would ever run.
		/// </summary>
		public override void OnInit()
		{
			//真正状态变更发生在玩家走动完成之后
			//监听玩家移动完成的事件
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.PlayerNotifyMoveComplete, CheckAutoPathFindOver);


		 	// Wires item-triggered body changes straight to the transformation manager, so a task
		 	// body-change raised by ItemMan calls PlayerTransformationMan.Transformation with no
		 	// step through this class.
		 	ItemMan itemMan_ = Bean<ItemMan>.Instance;
		 	itemMan_.OnTaskChangeBody += Bean<PlayerTransformationMan>.Instance.Transformation;
		}
		
		/// <summary>
		/// The null check lets a walk start safely when no listener is attached.
		/// </summary>
		public void BroadCastAutoPathFindStartEvent()
		{
			if (OnAutoPathFindStart != null)
				OnAutoPathFindStart();
		}

		/// <summary>
		/// Closes the path-find info panel before navigating. It passes checkModuleOpen as false,
		/// so the module-unlock gate inside TryPathFinding is skipped on this route.
		/// </summary>
		public void TryPathFindingFromGUIPathInfo(ConfPathFind conf)
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdPathFindInfo);
			TryPathFinding(conf, false, 0);
		}

		/// <summary>
		/// Handles only modules whose unlock rule is "VIP level or a task": no dungeon or
		/// role-level requirement, a positive VIP level and a positive task id. The task must
		/// already be accepted. When all of this holds it walks to that task's finish NPC and
		/// returns true; any other rule returns false so the caller can fall back to its own
		/// handling.
		/// </summary>
		public bool TryAutoPathUnLockModule(ModuleName module)
		{
			// The lookup result is null-checked on the next line, so a module with no access
			// record simply returns false.
			ConfAccess access = Config.Get_E<ModuleName, ConfAccess>(module, false);
			if(access != null
				&& access.unlock_condition != null
				&& access.unlock_condition.finish_dungeon_id==0
				&& access.unlock_condition.role_level==0
				&& access.unlock_condition.vip_level>0
				&& access.unlock_condition.finish_task_id>0
				&&Bean<TaskMan>.Instance.IsTaskAccepted(access.unlock_condition.finish_task_id))
			{
				// True is returned once the condition matches, even if TryModuleUsableTaskPathFind
				// then does nothing because the task's award is not yet claimable.
				TryModuleUsableTaskPathFind(access.unlock_condition.finish_task_id);
				return true;
			}

			return false;
		}

		//checkModuleOpen 如果想看到模块是否开启的信息，这边传true
		public void TryPathFinding(ConfPathFind conf, bool checkModuleOpen = false, int taskId = 0)
		{
			// A null record is ignored silently; nothing is shown and no walk starts.
			if(conf == null)
				return;
			
			// Most UI cases wrap their jump in CheckModuleOpenedAndThen. With checkModuleOpen
			// false the jump always runs, and with true a locked module shows its locked prompt
			// instead. A path type that has no case here does nothing.
			switch(conf.path_type)
			{
				case PathFindType.PATH_FIND_UI_EQUIP:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_MAINPACKAGE,()=>{
						JumpTool.JumpTo(ConfObtainWay.WayType.SHOW_ALL_EQUIPMENT,0,0);
					});
					break;
				case PathFindType.PATH_FIND_UI_TREASURE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_MAINPACKAGE,()=>{
						JumpTool.JumpTo(ConfObtainWay.WayType.SHOW_ALL_TREASURE,0,0);
					});
					break;
				case PathFindType.PATH_FIND_UI_DUNGEONLIST:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_DUNGEON,()=>{
						// A positive key is taken as a chapter id to jump into. Zero or a negative
						// key opens the general dungeon list.
						if (conf.key > 0) {
							DungeonTool.NavigateToChapter(conf.key, false);
						} else {
							DungeonTool.OpenDungeonList(false);
						}
					});
					break;
				// NPC records carry the stage id in key and the NPC template id in value. They
				// start a walk with no task, and checkModuleOpen is not consulted.
				case PathFindType.PATH_FIND_NPC:
					Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(conf.key, conf.value, false, 0);
					break;
				case PathFindType.PATH_FIND_UI_WORSHIP:
					TryNPCAutoPathFind(conf.key, conf.value, false, 0);
					break;
					
				case PathFindType.PATH_FIND_UI_DUNGEONLIST_HARD:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_HARD_DUNGEON,()=>{
						// Finds the newest hard-mode chapter, then the newest dungeon in that
						// chapter, and opens the dungeon list already positioned there.
						int chapterId = Bean<DungeonMan>.Instance.GetNewestDungeonChapterId(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
						int dungeonId = Bean<DungeonMan>.Instance.GetNewestDungeonId(chapterId);
						Bean<UIMan>.Instance.NavigateShow(new GUIDungeonList.Cmd() {
							action = new GUIDungeonList.CmdActionOpen {
								Smooth = true,
								ChapterId = chapterId,
								DungeonId = dungeonId
							}
						});
					});
					break;
				case PathFindType.PATH_FIND_UI_DUNGEONLIST_NIGHTMARE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NIGHTMARE_DUNGEON,()=>{
						// Same flow as the hard case, but using the nightmare chapter type and the
						// nightmare module for the gate.
						int chapterId = Bean<DungeonMan>.Instance.GetNewestDungeonChapterId(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
						int dungeonId = Bean<DungeonMan>.Instance.GetNewestDungeonId(chapterId);
						Bean<UIMan>.Instance.NavigateShow(new GUIDungeonList.Cmd() {
							action = new GUIDungeonList.CmdActionOpen {
								Smooth = true,
								ChapterId = chapterId,
								DungeonId = dungeonId
							}
						});
					});
					break;
				case PathFindType.PATH_FIND_UI_ARENA_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_ARENA, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_ARENA);
					});
					break;
				case PathFindType.PATH_FIND_UI_BOUNTY_MISSION_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_BOUNTYMISSION,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_BOUNTYMISSION);
					});
					break;
				case PathFindType.PATH_FIND_UI_HERO_LOTTERY_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HERO_CALL_UP,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HERO_CALL_UP);
					});
					break;
				case PathFindType.PATH_FIND_UI_TOWER_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TOWER,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TOWER);
					});
					break;
				case PathFindType.PATH_FIND_UI_HERO_LIST:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HERO,()=>{
						//只是打开了模块界面，但没有打开具体搜索英雄界面的事件
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HERO);
					});
					break;
					
				case PathFindType.PATH_FIND_UI_TREASURE_PLUNDER_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TREASURE_PLUNDER,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TREASURE_PLUNDER);
					});
					break;
				case PathFindType.PATH_FIND_UI_FARM_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_FARM, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_FARM);
					});
					break;
				case PathFindType.PATH_FIND_UI_CARD_EXCHANGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TRADE_CARD, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TRADE_CARD);
					});
					break;
				case PathFindType.PATH_FIND_UI_FACTION_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_FACTION, ()=>{
						//只是打开了模块界面，但没有打开具体公会副本界面的事件
						JumpTool.OpenModule(ModuleName.MODULE_NAME_FACTION);
					});
					break;
				case PathFindType.PATH_FIND_UI_SHOP_MAIN:
					// The key picks the shop; only keys 1, 2, 3, 6, 10, 17, 20 and 21 have a
					// branch. Here keys 20 and 21 both gate on and jump to the pet shop, and any
					// other key does nothing.
					if(conf.key == 1){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_MYSTERIOUS, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_MYSTERIOUS, 0, 0);
						});
					}else if(conf.key == 3){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_TOWER, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_TOWER, 0, 0);
						});
					}else if(conf.key == 2){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_ARENA, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_ARENA, 0, 0);
						});
					}else if(conf.key == 10){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_HERO_TRIAL, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_HERO_TRIAL, 0, 0);
						});
					}else if(conf.key == 6){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_ITEM, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_ITEM, 0, 0);
						});
					}else if(conf.key == 17){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_SUPERWEAPON, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_SUPER_WEAPON, 0, 0);
						});
					}else if(conf.key == 20){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_PET, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_PET, 0, 0);
						});
					}else if(conf.key == 21){
						CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_SHOP_PET, ()=>{
							JumpTool.JumpTo(ConfObtainWay.WayType.SHOP_PET, 0, 0);
						});
					}
					
					break;
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_FRIEND, ()=>{
						//只是打开了模块界面，但没有打开具体好友界面的事件
						JumpTool.OpenModule(ModuleName.MODULE_NAME_FRIEND);
					});
					break;
				case PathFindType.PATH_FIND_UI_TASK_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TASK, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TASK);
					});
					break;
				case PathFindType.PATH_FIND_UI_GEM_LOTTERY:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_GEM_LOTTERY, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_LOTTERY);
					});
					break;
				case PathFindType.PATH_FIND_UI_PET_LOTTERY:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_PET_LOTTERY, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_PET_LOTTERY);
					});
					break;
				case PathFindType.PATH_FIND_UI_CHARGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODUEL_NAME_CHARGE, ()=>{
						JumpTool.OpenModule(ModuleName.MODUEL_NAME_CHARGE);
					});
					break;
				case PathFindType.PATH_FIND_UI_TITLE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TITLE, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TITLE);
					});
					break;
				case PathFindType.PATH_FIND_UI_HERO_TRIAL:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HERO_TRIAL, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HERO_TRIAL);
					});
					break;
				case PathFindType.PATH_FIND_UI_GEM:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_GEM_PACKAGE, ()=>{
						// The gate tests the gem package module while the jump opens the gem
						// synthesis module, and CanPathFinding likewise checks the gem package
						// module.
						JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_SYNTH);
					});
					break;
				case PathFindType.PATH_FIND_UI_TEAM_DUNGEON:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TEAM_DUNGEON, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TEAM_DUNGEON);
					});
					break;
				case PathFindType.PATH_FIND_UI_TOP_ARENA_MAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TOP_ARENA, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TOP_ARENA);	
					});
					break;
				
				case PathFindType.PATH_FIND_UI_TEAM_RANDOM_DUNGEON:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON);
					});
					break;
				case PathFindType.PATH_FIND_UI_HERO_POTENTIAL:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HERO_POTENTIAL, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HERO_POTENTIAL);
					});
					break;
				case PathFindType.PATH_FIND_UI_STOCK_FUND:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_STOCK, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_STOCK);
					});
					break;
				case PathFindType.PATH_FIND_UI_PET:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_PET, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_PET);
					});
					break;
				case PathFindType.PATH_FIND_UI_SERVER_BATTLE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_SERVER_BATTLE, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_SERVER_BATTLE);
					});
					break;
				case PathFindType.PATH_FIND_UI_GALLERY:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_GALLERY, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_GALLERY);
					});
					break;
				case PathFindType.PATH_FIND_UI_AUGITE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_AUGITE, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_AUGITE);
					});
					break;
				case PathFindType.PATH_FIND_UI_EIDOLON:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_EIDOLON, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_EIDOLON);
					});
					break;
				case PathFindType.PATH_FIND_UI_DAILY_DUNGEON:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_DAILYDUNGEON, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_DAILYDUNGEON);
					});
					break;
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN_ADD_FRIEND:
					// Unlike the wrapped cases, this one always checks the friend module's unlock,
					// whatever checkModuleOpen says. It then opens the friend window on its
					// recommend page.
					if(Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND))
					     Bean<UIMan>.Instance.NavigateShow(new GUIFriendMain.CmdFriendMainRecommend());
					else
					     Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FRIEND);
					break;
				case PathFindType.PATH_FIND_UI_GEM_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_GEM_PACKAGE, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_PACKAGE);
					});
					break;
				case PathFindType.PATH_FIND_UI_MAIN_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_MAINPACKAGE, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_MAINPACKAGE);
					});
					break;
				case PathFindType.PATH_FIND_UI_EQUIPMENT_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT);
					});
					break;
				case PathFindType.PATH_FIND_UI_TREASURE_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE);
					});
					break;
				case PathFindType.PATH_FIND_UI_SUPERWEAPON_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_SUPER_WEAPON, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_SUPER_WEAPON);
					});
					break;
				case PathFindType.PATH_FIND_UI_PET_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_PET, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_PET);
					});
					break;
				case PathFindType.PATH_FIND_UI_HOMELAND_PACKAGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HOMELAND_PACKAGE, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HOMELAND_PACKAGE);
					});
					break;
				
				case PathFindType.PATH_FIND_UI_VIP:
					//直接打开VIP特权界面，界面里面只能显示VIP功能界面
					VipUITool.OpenVipPrevilegeView(Bean<VIPMan>.Instance.GetVIPLevel());
					break;
				case PathFindType.PATH_FIND_UI_ENDLESS_CHALLENGE:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_ENDLESS_CHALLENGE, () => {
						JumpTool.OpenModule(ModuleName.MODULE_NAME_ENDLESS_CHALLENGE);
					});
					break;
				case PathFindType.PATH_FIND_UI_TOURNAMENT_DUNGEON:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_TOURNAMENT, () => {
						JumpTool.OpenModule(ModuleName.MODULE_TOURNAMENT);
					});
					break;
				case PathFindType.PATH_FIND_UI_FACTION_ROUTINE_DUNGEON:
					//缺少判断试炼场是否开启的方法,直接跳转试炼场
					//先判断玩家有工会
					if(Bean<LocalUserFactionMan>.Instance.MyFaction != null){
						Bean<UIMan>.Instance.NavigateShow(new GUIFactionRoutineDungeon.Cmd());
					}else{
						CrystalTransportDialog.FactionNullNotice();
					}
					break;
				case PathFindType.PATH_FIND_UI_FACTION_RESTAURANT:
					// Opening depends on the faction restaurant facility being built (level above
					// 0). Otherwise a localized error is shown.
					if(Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Restaurant) > 0){
						Bean<UIMan>.Instance.NavigateShow(new GUIFactionFacilityRestaurant.Cmd(),null,true);
					}else{
						UIUtils.ShowSystemErrorMessage(Locale.L("ui.path.find.error.faction.restaurant"));
					}
					break;
				case PathFindType.PATH_FIND_UI_FACTION_CRYSTAL_TRANSPORT:
					//需求变更，仅判断活动开启和工会
				
					if(Bean<CrystalTransportMan>.Instance.IsActivityOpen())
					{
						if(Bean<LocalUserFactionMan>.Instance.MyFaction != null){
							Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdCrystalTransportGroup));
						}else{
							CrystalTransportDialog.FactionNullNotice();
						}
					}else{
						CrystalTransportDialog.NotOpenNotice();
					}
					break;
				case PathFindType.PATH_FIND_UI_TROOP:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_HERO_TROOP, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_HERO_TROOP);
					});
					break;
				case PathFindType.PATH_FIND_UI_DAILY_TASK:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_ACHIEVEMENT, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_ACHIEVEMENT);
					});
					break;
				case PathFindType.PATH_FIND_UI_ACHIEVEMENT:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_ACHIEVEMENT, ()=>{
						TaskUITool.OpenAchievementPageForGUIAchievement();
					});
					break;
				case PathFindType.PATH_FIND_UI_FORTUNE_SPIRIT:
					{
						// With a full package nothing happens here; any prompt is left to
						// CheckPackageIsFull. The error message appears only when OpenModule
						// returns false for the spirit-take activity.
						if(!ItemTool.CheckPackageIsFull())
						{
							if(!JumpTool.OpenModule(ModuleName.MODULE_NAME_FORTUNE, 0, ActivityType.ACTIVITY_SPIRIT_TAKE))
							{
								UIUtils.ShowSystemErrorMessage(Locale.L("ui.path.find.error.spirit.take"));
							}
						}
					}
					break;
				case PathFindType.PATH_FIND_UI_WORLD_BOSS:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_WORLD_BOSS,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_WORLD_BOSS);
					});
					break;
				case PathFindType.PATH_FIND_UI_CAPTAIN:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_CAPTAIN,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_CAPTAIN);
					});
					break;
				case PathFindType.PATH_FIND_UI_JOY_CARD:
					CheckModuleOpenedAndThen(checkModuleOpen,ModuleName.MODULE_NAME_JOYCARD_FORTUNE,()=>{
						// Like the lucky board, festival dungeon and draw-hero cases below, this
						// opens the module with an activity type, so the jump lands on that
						// activity's page.
						JumpTool.OpenModule(ModuleName.MODULE_NAME_JOYCARD_FORTUNE, 0, ActivityType.ACTIVITY_JOY_CARD);
					});
					break;
				case PathFindType.PATH_FIND_UI_FACTION_WAR:
					CheckModuleOpenedAndThen(checkModuleOpen,ModuleName.MODULE_FACTION_WAR,()=> {
						JumpTool.JumpToSystemFactionWar();
					});
					break;
				case PathFindType.PATH_FIND_UI_LUCKY_BOARD:
					CheckModuleOpenedAndThen(checkModuleOpen,ModuleName.MODULE_NAME_LUCKY_BOARD,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_LUCKY_BOARD, 0, ActivityType.ACTIVITY_CHESSBOARD);
					});
					break;
				case PathFindType.PATH_FIND_UI_FESTIVAL_DUNGEON:
					CheckModuleOpenedAndThen(checkModuleOpen,ModuleName.MODULE_NAME_TRIPLE_DUNGEON,()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_TRIPLE_DUNGEON, 0, ActivityType.ACTIVITY_TRIPLE_DUNGEON);
					});
					break;
				case PathFindType.PATH_FIND_UI_DRAW_HERO:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_DRAW_HERO, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_DRAW_HERO, 0, ActivityType.ACTIVITY_DRAW_HERO);
					});
					break;
				case PathFindType.PATH_FIND_UI_EQUIP_LOTTERY:
					CheckModuleOpenedAndThen(checkModuleOpen, ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY, ()=>{
						JumpTool.OpenModule(ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY);
					});
					break;
				//开始某关卡
				case PathFindType.PATH_FIND_UI_ENTER_DUNGEON_IMMEDIATELY:
					// Enters at once with play type TaskDungeon, passing conf.value as the id
					// argument. No unlock check is made.
					Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TaskDungeon,conf.value,0,0);
					break;
				case PathFindType.PATH_FIND_UI_NO_PATH:
					// conf.desc is treated as a locale key when present. An empty desc falls back
					// to the generic "no path" text.
					if(string.IsNullOrEmpty(conf.desc)) UIUtils.ShowSystemNormalMessage(Locale.L("ui.path.find.no.path"));
					else UIUtils.ShowSystemNormalMessage(Locale.L(conf.desc));
					break;
				case PathFindType.PATH_FIND_UI_CREATE_ROOM_DUNGEON:
					  // This is the only case that uses the taskId parameter; it asks to create a
					  // task multi-battle room for that task.
					  Bean<RoomMan>.Instance.CommitDuplicateRoomCreate(RoomType.TaskMultiBattle, taskId);
				break;
			}
		}
		
		//外界判断是否能跳转
		public bool CanPathFinding(ConfPathFind conf)
		{
			// A null record counts as not navigable.
			if(conf == null)
				return false;
			
			// Each case returns whether TryPathFinding would get through its gate for the same
			// record. Types with no case here, such as crystal transport or faction training, and
			// shop keys with no branch fall through to false.
			switch(conf.path_type)
			{
				case PathFindType.PATH_FIND_UI_EQUIP:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_MAINPACKAGE);
				case PathFindType.PATH_FIND_UI_TREASURE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_MAINPACKAGE);
				case PathFindType.PATH_FIND_UI_DUNGEONLIST:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DUNGEON);
				// NPC walks and worship always count as available; TryNPCAutoPathFind reports
				// problems only when it runs.
				case PathFindType.PATH_FIND_NPC:
				case PathFindType.PATH_FIND_UI_WORSHIP:
					return true;

				case PathFindType.PATH_FIND_UI_DUNGEONLIST_HARD:
					// Hard and nightmare availability comes from DungeonMan's chapter-type state,
					// not from a module-unlock lookup.
					return Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
				case PathFindType.PATH_FIND_UI_DUNGEONLIST_NIGHTMARE:
					return Bean<DungeonMan>.Instance.GetChapterTypeIsOpen(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
				case PathFindType.PATH_FIND_UI_ARENA_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ARENA);
				case PathFindType.PATH_FIND_UI_BOUNTY_MISSION_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_BOUNTYMISSION);
				case PathFindType.PATH_FIND_UI_HERO_LOTTERY_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_CALL_UP);
				case PathFindType.PATH_FIND_UI_TOWER_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOWER);
				case PathFindType.PATH_FIND_UI_HERO_LIST:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO);
				case PathFindType.PATH_FIND_UI_TREASURE_PLUNDER_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TREASURE_PLUNDER);
				case PathFindType.PATH_FIND_UI_FARM_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FARM);
				case PathFindType.PATH_FIND_UI_CARD_EXCHANGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TRADE_CARD);
				case PathFindType.PATH_FIND_UI_FACTION_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION);
				case PathFindType.PATH_FIND_UI_SHOP_MAIN:
					if(conf.key == 1){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_MYSTERIOUS);
					}else if(conf.key == 3){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_TOWER);
					}else if(conf.key == 2){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_ARENA);
					}else if(conf.key == 10){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_HERO_TRIAL);
					}else if(conf.key == 6){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_ITEM);
					}else if(conf.key == 17){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_SUPERWEAPON);
					}else if(conf.key == 20){
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SHOP_PET);
					}else if(conf.key == 21){// 征婚殿堂特殊处理
						return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_WEDDING);
					}
					break;
				
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND);
				case PathFindType.PATH_FIND_UI_TEAM_RANDOM_DUNGEON:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON);
				case PathFindType.PATH_FIND_UI_HERO_POTENTIAL:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_POTENTIAL);
				case PathFindType.PATH_FIND_UI_STOCK_FUND:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_STOCK);
				case PathFindType.PATH_FIND_UI_PET:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_PET);
				case PathFindType.PATH_FIND_UI_SERVER_BATTLE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_SERVER_BATTLE);
				case PathFindType.PATH_FIND_UI_GALLERY:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GALLERY);
				case PathFindType.PATH_FIND_UI_AUGITE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_AUGITE);
				
				case PathFindType.PATH_FIND_UI_TASK_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TASK);
				case PathFindType.PATH_FIND_UI_GEM_LOTTERY:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_LOTTERY);
				case PathFindType.PATH_FIND_UI_PET_LOTTERY:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_PET_LOTTERY);
				case PathFindType.PATH_FIND_UI_CHARGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODUEL_NAME_CHARGE);
				case PathFindType.PATH_FIND_UI_TITLE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TITLE);
				case PathFindType.PATH_FIND_UI_HERO_TRIAL:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_TRIAL);
				case PathFindType.PATH_FIND_UI_GEM:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_PACKAGE);
				case PathFindType.PATH_FIND_UI_TEAM_DUNGEON:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TEAM_DUNGEON);
				case PathFindType.PATH_FIND_UI_TOP_ARENA_MAIN:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TOP_ARENA);
				case PathFindType.PATH_FIND_UI_EIDOLON:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_EIDOLON);
				case PathFindType.PATH_FIND_UI_DAILY_DUNGEON:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DAILYDUNGEON);
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN_ADD_FRIEND:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FRIEND);
				case PathFindType.PATH_FIND_UI_GEM_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_PACKAGE);
				case PathFindType.PATH_FIND_UI_MAIN_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_MAINPACKAGE);
				case PathFindType.PATH_FIND_UI_EQUIPMENT_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT);
				case PathFindType.PATH_FIND_UI_TREASURE_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE);
				case PathFindType.PATH_FIND_UI_SUPERWEAPON_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_SUPER_WEAPON);
				case PathFindType.PATH_FIND_UI_PET_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_PET);
				case PathFindType.PATH_FIND_UI_HOMELAND_PACKAGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HOMELAND_PACKAGE);
				case PathFindType.PATH_FIND_UI_ENDLESS_CHALLENGE:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ENDLESS_CHALLENGE);
				case PathFindType.PATH_FIND_UI_TOURNAMENT_DUNGEON:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_TOURNAMENT);
					
				case PathFindType.PATH_FIND_UI_FACTION_ROUTINE_DUNGEON:
					// This uses IsDecentMemberOfFaction, which is a different test from the
					// MyFaction check TryPathFinding uses for the same type.
					if(Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction){
						return true;
					}
					return false;//工会副本
				case PathFindType.PATH_FIND_UI_FACTION_RESTAURANT:
					return Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Restaurant) > 0;

				case PathFindType.PATH_FIND_UI_TROOP:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_TROOP);
				case PathFindType.PATH_FIND_UI_DAILY_TASK:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT);
				case PathFindType.PATH_FIND_UI_ACHIEVEMENT:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT);
				// Always true, because the full-package check and the activity check are made only
				// when TryPathFinding runs.
				case PathFindType.PATH_FIND_UI_FORTUNE_SPIRIT:
					return true;
				case PathFindType.PATH_FIND_UI_VIP:
					return true;
				case PathFindType.PATH_FIND_UI_NO_PATH:
					return true;
				case PathFindType.PATH_FIND_UI_CREATE_ROOM_DUNGEON:
					return true;
				case PathFindType.PATH_FIND_UI_WORLD_BOSS:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_WORLD_BOSS);
				case PathFindType.PATH_FIND_UI_ENTER_DUNGEON_IMMEDIATELY:
					return true;
				case PathFindType.PATH_FIND_UI_EQUIP_LOTTERY:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY);
				case PathFindType.PATH_FIND_UI_CAPTAIN:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN);
				case PathFindType.PATH_FIND_UI_JOY_CARD:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_JOYCARD_FORTUNE);
				case PathFindType.PATH_FIND_UI_FACTION_WAR:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_FACTION_WAR);
				case PathFindType.PATH_FIND_UI_LUCKY_BOARD:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_LUCKY_BOARD);
				case PathFindType.PATH_FIND_UI_FESTIVAL_DUNGEON:
					return  Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TRIPLE_DUNGEON);
				case PathFindType.PATH_FIND_UI_DRAW_HERO:
					return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DRAW_HERO);
			}
			
			return false;
		}
		
		//外界格式化出因为未开放而不能跳转的文字提示
		public string FormatPathFindLockPrompt(ConfPathFind conf)
		{
			// Returns the text explaining why a record can't be followed. NPC and worship records,
			// VIP, immediate dungeon entry, shop keys with no branch and types with no case all
			// yield the empty string.
			if(conf == null)
				return "";
			
			switch(conf.path_type)
			{
				case PathFindType.PATH_FIND_UI_EQUIP:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_MAINPACKAGE, true);
				case PathFindType.PATH_FIND_UI_TREASURE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_MAINPACKAGE, true);
				case PathFindType.PATH_FIND_UI_DUNGEONLIST:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_DUNGEON, true);
				case PathFindType.PATH_FIND_NPC:
				case PathFindType.PATH_FIND_UI_WORSHIP:
					break;
					
				case PathFindType.PATH_FIND_UI_DUNGEONLIST_HARD:
					// The hard and nightmare prompts come from the module-unlock text for their
					// dungeon modules, although CanPathFinding tests chapter-type state for these
					// types.
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_HARD_DUNGEON, true);
				case PathFindType.PATH_FIND_UI_DUNGEONLIST_NIGHTMARE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NIGHTMARE_DUNGEON, true);
				case PathFindType.PATH_FIND_UI_ARENA_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_ARENA, true);
				case PathFindType.PATH_FIND_UI_BOUNTY_MISSION_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_BOUNTYMISSION, true);
				case PathFindType.PATH_FIND_UI_HERO_LOTTERY_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HERO_CALL_UP, true);
				case PathFindType.PATH_FIND_UI_TOWER_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TOWER, true);
				case PathFindType.PATH_FIND_UI_HERO_LIST:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HERO, true);
				case PathFindType.PATH_FIND_UI_TREASURE_PLUNDER_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TREASURE_PLUNDER, true);
				case PathFindType.PATH_FIND_UI_FARM_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_FARM, true);
				case PathFindType.PATH_FIND_UI_CARD_EXCHANGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TRADE_CARD, true);
				case PathFindType.PATH_FIND_UI_FACTION_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_FACTION, true);
				case PathFindType.PATH_FIND_UI_SHOP_MAIN:
					if(conf.key == 1){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_MYSTERIOUS, true);
					}else if(conf.key == 3){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_TOWER, true);
					}else if(conf.key == 2){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_ARENA, true);
					}else if(conf.key == 10){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_HERO_TRIAL, true);
					}else if(conf.key == 6){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_ITEM, true);
					}else if(conf.key == 17){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_SUPERWEAPON, true);
					}else if(conf.key == 20){
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_SHOP_PET, true);
					}else if(conf.key == 21){// 征婚殿堂特殊处理
						return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_WEDDING, true);						
					}
					break;
				
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_FRIEND, true);
				case PathFindType.PATH_FIND_UI_TEAM_RANDOM_DUNGEON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON, true);
				case PathFindType.PATH_FIND_UI_HERO_POTENTIAL:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HERO_POTENTIAL, true);
				case PathFindType.PATH_FIND_UI_STOCK_FUND:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_STOCK, true);
				case PathFindType.PATH_FIND_UI_PET:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_PET, true);
				case PathFindType.PATH_FIND_UI_SERVER_BATTLE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_SERVER_BATTLE, true);
				case PathFindType.PATH_FIND_UI_GALLERY:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_GALLERY, true);
				case PathFindType.PATH_FIND_UI_AUGITE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_AUGITE, true);
				
				case PathFindType.PATH_FIND_UI_TASK_MAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TASK, true);
				case PathFindType.PATH_FIND_UI_GEM_LOTTERY:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_GEM_LOTTERY, true);
				case PathFindType.PATH_FIND_UI_PET_LOTTERY:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_PET_LOTTERY, true);
				case PathFindType.PATH_FIND_UI_CHARGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODUEL_NAME_CHARGE, true);
				case PathFindType.PATH_FIND_UI_TITLE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TITLE, true);
				case PathFindType.PATH_FIND_UI_VIP:
					return "";
				case PathFindType.PATH_FIND_UI_HERO_TRIAL:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HERO_TRIAL, true);
				case PathFindType.PATH_FIND_UI_GEM:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_GEM_PACKAGE, true);
				case PathFindType.PATH_FIND_UI_TEAM_DUNGEON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TEAM_DUNGEON, true);
				case PathFindType.PATH_FIND_UI_EIDOLON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_EIDOLON, true);
				case PathFindType.PATH_FIND_UI_DAILY_DUNGEON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_DAILYDUNGEON, true);
				case PathFindType.PATH_FIND_UI_FRIEND_MAIN_ADD_FRIEND:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_FRIEND, true);
				case PathFindType.PATH_FIND_UI_GEM_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_GEM_PACKAGE, true);
				case PathFindType.PATH_FIND_UI_MAIN_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_MAINPACKAGE, true);
				case PathFindType.PATH_FIND_UI_EQUIPMENT_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_MAINPACKAGE_EQUIPMENT, true);
				case PathFindType.PATH_FIND_UI_TREASURE_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE, true);
				case PathFindType.PATH_FIND_UI_SUPERWEAPON_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_SUPER_WEAPON, true);
				case PathFindType.PATH_FIND_UI_PET_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_PET, true);
				case PathFindType.PATH_FIND_UI_HOMELAND_PACKAGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HOMELAND_PACKAGE, true);
				case PathFindType.PATH_FIND_UI_ENDLESS_CHALLENGE:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_ENDLESS_CHALLENGE, true);
				case PathFindType.PATH_FIND_UI_TOURNAMENT_DUNGEON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_TOURNAMENT, true);
				case PathFindType.PATH_FIND_UI_FACTION_ROUTINE_DUNGEON:
					// Faction-related types return fixed localized messages rather than a
					// module-unlock description.
					return Locale.L("ui.path.find.error.faction.routine.dungeon");
				case PathFindType.PATH_FIND_UI_FACTION_TRAINING:
					return Locale.L("ui.path.find.error.faction.training.ground");
				case PathFindType.PATH_FIND_UI_FACTION_RESTAURANT:
					return Locale.L("ui.path.find.error.faction.restaurant");
				
				case PathFindType.PATH_FIND_UI_TROOP:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_HERO_TROOP, true);
				case PathFindType.PATH_FIND_UI_DAILY_TASK:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_ACHIEVEMENT, true);
				case PathFindType.PATH_FIND_UI_ACHIEVEMENT:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_ACHIEVEMENT, true);
				case PathFindType.PATH_FIND_UI_FORTUNE_SPIRIT:
					return Locale.L("ui.path.find.error.spirit.take");
				case PathFindType.PATH_FIND_UI_WORLD_BOSS:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_WORLD_BOSS, true);
				case PathFindType.PATH_FIND_UI_CAPTAIN:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_CAPTAIN, true);
				case PathFindType.PATH_FIND_UI_JOY_CARD:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_JOYCARD_FORTUNE, true);
				case PathFindType.PATH_FIND_UI_FACTION_WAR:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_FACTION_WAR, true);
				case PathFindType.PATH_FIND_UI_LUCKY_BOARD:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_LUCKY_BOARD, true);
				case PathFindType.PATH_FIND_UI_FESTIVAL_DUNGEON:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_TRIPLE_DUNGEON, true);
				case PathFindType.PATH_FIND_UI_DRAW_HERO:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_DRAW_HERO, true);
				case PathFindType.PATH_FIND_UI_EQUIP_LOTTERY:
					return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY, true);
				case PathFindType.PATH_FIND_UI_ENTER_DUNGEON_IMMEDIATELY:
					return "";
			}
			
			return "";
		}
		
		/// <summary>
		/// Runs action when checking is off or the module is unlocked, and tolerates a null action.
		/// Otherwise it shows the module's locked prompt and skips the action.
		/// </summary>
		private void CheckModuleOpenedAndThen(bool checkModuleOpen, ModuleName module, System.Action action)
		{
			if(!checkModuleOpen || Bean<ModuleMan>.Instance.IsModuleUnlocked(module))
			{
				if(action != null)
					action();
			}
			else
			{
				Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(module);
			}
		}
				
		public bool IsPathFinding()
		{
			// True from the moment a walk stores its target until the arrival has been handled or
			// the walk is stopped.
			return unitAutoFindTarget != null;
		}
		
		/// <summary>
		/// Clears only the target. taskID and taskNPCTarget keep their values, unlike
		/// ClearAutoFindTarget.
		/// </summary>
		public void ClearTarget()
		{
			unitAutoFindTarget = null;
		}

		public int GetPathFindMayBeRelatedTaskID()
		{
			// Returns taskID as last set: zero when no task is tied to the walk, and reset after
			// arrival has opened the task dialogue.
			return taskID;
		}
	
		/// <summary>
		/// Resets all walk state. It does not stop the leader's movement;
		/// TryStopAutoPathFindIfGoing does that as well.
		/// </summary>
		public void ClearAutoFindTarget()
		{
			unitAutoFindTarget = null;
			taskID = 0;
			taskNPCTarget = null;
		}

		/// <summary>
		/// Acts only for an accepted normal task whose award can be claimed. It walks to the task's
		/// finish NPC with the task id, so arrival opens that task's dialogue. Any other status
		/// does nothing.
		/// </summary>
		public void TryModuleUsableTaskPathFind(int taskId)
		{
			var t = Bean<TaskMan>.Instance.GetAcceptedNormalTaskItem(taskId);
			if(t != null)
			{
				if(t.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(t.Conf.task_finish_npc_stage_id, t.Conf.task_finish_npc, false, taskId);
				}
			}
		}

		/// <summary>
		/// Must be called after unitAutoFindTarget holds the new target, because a positive id
		/// snapshots that target into taskNPCTarget for the arrival check. Zero or a negative id
		/// resets taskID but leaves the snapshot in place.
		/// </summary>
		public void SetNPCTaskFindID(int taskID)
		{
			if (taskID > 0) {
				this.taskID = taskID;
				taskNPCTarget = unitAutoFindTarget;
			} else {
				this.taskID = 0;
			}
		}

		/// <summary>
		/// The flow is: hide the task windows, collect the matching NPC placements from the stage
		/// config, pick one at random, record the task, and walk the leader to a random point in
		/// front of it. Arrival is then handled by CheckAutoPathFindOver.
		/// </summary>
		public void TryNPCAutoPathFind(int stage, int npcTemplateId, bool needLockUI = false, int task = 0)
		{
			LogMan.Log("UIPathFindingMan--TryNPCAutoPathFind -- task:" + task);
			// The task and achievement windows are closed first, so the player sees the walk.
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTask);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdAchievement);

			// Fills units with every normal-monster placement in the stage whose template id
			// equals npcTemplateId.
			_GetNPCsByNPCID(stage, npcTemplateId);
			// When no placement matches, the walk is abandoned with an on-screen error and a log
			// warning. For a task, the task dialogue is opened at once without an NPC, so the task
			// is not blocked.
			if (units.Count == 0)
			{
				UIUtils.ShowSystemErrorMessage("Cannot Find NPC(" + npcTemplateId + ")In Stage(" + stage + ")");
				LogMan.Warning("策划配置问题，任务{0}目标NPC未加载", npcTemplateId);
				if(task > 0) Singleton<DialogueMan>.Instance.TryShowTaskInteractiveProcess(task, null);
				return;
			}
			
			// If the stage places the same NPC template more than once, one of the placements is
			// chosen at random.
			unitAutoFindTarget = units[Rand.RandomInt(0, units.Count)];

			if(unitAutoFindTarget != null)
			{
                BroadCastAutoPathFindStartEvent();

				// This runs after the target is stored so that taskNPCTarget snapshots this very
				// target. For a positive task, arrival at this NPC then opens the task dialogue
				// instead of a plain interaction.
				SetNPCTaskFindID(task);
				Client.Character.PlayerManager.Instance.EnableControl(true, false, true);
				LogMan.Log("UIPathFindingMan--MoveToAndNotify--task:" + task);
				// The destination is a random point inside the NPC's chat area, facing it (see
				// _RandomUnitPosition). The stop distance is 0, so the leader walks to that point
				// itself.
				FFVector3 pos = _RandomUnitPosition(unitAutoFindTarget, stage);
				Singleton<HeroManager>.Instance.GetHostLeader().Behavior.MoveToAndNotify(stage, pos,0f);
				// When requested, tutorial UI is force-locked and the host controller is disabled.
				// Both are released in CheckAutoPathFindOver when the host arrives, or in
				// TryStopAutoPathFindIfGoing.
				if(needLockUI)
				{
					Bean<TutorialMan>.Instance.SetTutorialForceUILocked(true);
					Client.Character.HostPlayerController.SetEnable(false);
				}
			}
			else
			{
				LogMan.Log("UIPathFindingMan--unitAutoFindTarget == null -- task:" + task);
				if(task > 0) Singleton<DialogueMan>.Instance.TryShowTaskInteractiveProcess(task, null);
				SetNPCTaskFindID(0);
			}
		}

		/// <summary>
		/// Looks for the nearest talking-NPC unit with this template id and walks to it through the
		/// Character overload, which carries no task. If no unit or character is found, nothing
		/// happens.
		/// </summary>
		public void TryNPCAutoPathFind(int npcTemplateId)
		{		
			var unit = Singleton<StageUnitManager>.Instance.FingNearestUnitByTemplateId	(UnitType.UnitTypeTalkingNPC, npcTemplateId);
			TalkingNPCUnit npcUnit =(unit as TalkingNPCUnit);
			if(npcUnit!=null&&npcUnit.Character!=null)
			{
				TryNPCAutoPathFind(npcUnit.Character);
			}
		}
		/// <summary>
		/// 寻路到GADGET采集
		/// </summary>
		/// <param name="stage">Stage.</param>
		/// <param name="gadgetTemplateId">Gadget template identifier.</param>
		/// <param name="needLockUI">If set to <c>true</c> need lock user interface.</param>
		/// <param name="task">Task.</param>
		public void TryGadgetAutoPathFind(int stage, int gadgetTemplateId, bool needLockUI = false, int task = 0)
		{
			LogMan.Log("UIPathFindingMan--TryGadgetAutoPathFind -- task:" + task);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTask);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdAchievement);
			// Fills units with the stage's gadget placements whose gadget template id matches.
			_GetGadgetsByGadgetID(stage, gadgetTemplateId);
			if (units.Count == 0)
			{
				// Unlike the NPC version, an empty match gives no task-dialogue fallback; it only
				// reports the error and returns.
				UIUtils.ShowSystemErrorMessage("Cannot Find Gadget(" + gadgetTemplateId + ")In Stage(" + stage + ")");
				LogMan.Warning("策划配置问题，任务{0}目标NPC未加载", gadgetTemplateId);
				return;
			}
			
			// A random placement is chosen among duplicates, as in the NPC walk.
			unitAutoFindTarget = units[Rand.RandomInt(0, units.Count)];

			if(unitAutoFindTarget != null)
			{
				SetNPCTaskFindID(task);
				Client.Character.PlayerManager.Instance.EnableControl(true, false, true);
				LogMan.Log("UIPathFindingMan--MoveToAndNotify--task:" + task);
				if(needLockUI)
				{
					Bean<TutorialMan>.Instance.SetTutorialForceUILocked(true);
					Client.Character.HostPlayerController.SetEnable(false);
				}
				// Here the start event is raised after the optional UI lock, while the NPC walk
				// raises it before recording the task.
				BroadCastAutoPathFindStartEvent();
				// The stop distance defaults to the role constant. When the gadget template
				// exists, the gadget's own interact radius is used instead, reduced by 0.2 when
				// larger than that so the leader stops inside the radius: 1.5 gives 1.3, while
				// 0.15 stays 0.15.
				var testEffectiveDistance = CALTAVIA.Config.roleconst.auto_path_find_effective_distance;
				var gadgetTemp = CALTAVIA.Config.Get<Metadata.GadgetTemplate>(gadgetTemplateId);
				if (gadgetTemp != null)
				{
					testEffectiveDistance = gadgetTemp.interactRadius;
					if (testEffectiveDistance > 0.2f)
					{
						testEffectiveDistance -= 0.2f;
					}
				}
				// The leader heads for the gadget's exact position and stops at the computed
				// distance from it.
				Singleton<HeroManager>.Instance.GetHostLeader().Behavior.MoveToAndNotify(stage, unitAutoFindTarget.position, testEffectiveDistance);
			}
			else
			{
				LogMan.Log("UIPathFindingMan--unitAutoFindTarget == null -- task:" + task);
				SetNPCTaskFindID(0);
			}
		}

		/// <summary>
		/// Walks to a randomly chosen exit of one wormhole in the stage, picked by ordinal. No task
		/// id is recorded, and the move goes to the exit's own stage and position with stop
		/// distance 0.
		/// </summary>
		public void TryWormholeAutoPathFind(int stage, int wormholeOrdinal, bool needLockUI = false)
		{
			_GetWormholesByOrdinal(stage, wormholeOrdinal);
			// An ordinal that yields no wormhole leaves the call without any effect.
			if (units.Count == 0)
				return;
			
			unitAutoFindTarget = units[0];
			if (unitAutoFindTarget is WormholeUnitMetadata)
			{
				WormholeUnitMetadata wormholeUnitMetadata = unitAutoFindTarget as WormholeUnitMetadata;
				int n = 0;
				if (wormholeUnitMetadata.exits != null)
					n = wormholeUnitMetadata.exits.Count;
				// A wormhole with no exit list or an empty one has nowhere to send the leader, so
				// the method returns before moving.
				if (n <= 0)
					return;
				
				WormholeExit wormholeExit = wormholeUnitMetadata.exits[Rand.RandomInt(0, n)];
				if(needLockUI)
				{
					Bean<TutorialMan>.Instance.SetTutorialForceUILocked(true);
					Client.Character.HostPlayerController.SetEnable(false);
				}
				BroadCastAutoPathFindStartEvent();
				Singleton<HeroManager>.Instance.GetHostLeader().Behavior.MoveToAndNotify(wormholeExit.stageID, wormholeExit.position,0f);
			}
		}

		/// <summary>
		/// Routes a task step to the right walk. A faction-only step first asks a player without
		/// good faction standing to join. A collect step walks to a gadget, using npc_id as the
		/// gadget template id. Any other step walks to an NPC unless the step disables NPC walking.
		/// </summary>
		public void TryTaskStepPathFind(ConfTaskStep confStep, bool needLockUI = false, int task = 0)
		{
			if(confStep != null)
			{
				LogMan.Log("TryTaskStepPathFind--Begin--StepID:" + confStep.id + "  TaskId: " + task);
				// The yes/no dialog replaces the walk: "yes" opens the faction module and "no"
				// does nothing, and in neither case is the walk started afterwards.
				if(confStep.needJoinFaction == true && !Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction){
					string title = Locale.L("ui.path.find.error.faction.confirm.title");
					string txt = Locale.L("ui.path.find.error.faction.confirm.info");
					string yesText = Locale.L("ui.path.find.error.faction.confirm.yes");
					string noText = Locale.L("ui.path.find.error.faction.confirm.no");
					var listener = new UINodeEventListener
                    {
                        onNodeFinish = delegate(UINodeEvent o)
                        {
                            if (o.BoolenParam)
                            {
								JumpTool.OpenModule(ModuleName.MODULE_NAME_FACTION);
                            }
                        }
                    };

					DialogCreator.ShowYesNoMessage(title, txt, yesText, noText, listener);

					return;
				}

				if(confStep.step_type == TaskStepType.TASK_STEP_COLLECT)
				{
					TryGadgetAutoPathFind(confStep.stage_id, confStep.npc_id, needLockUI, task);
				}
				else
				{
					// A step can forbid NPC walking. Its disable_npc_find_desc is shown as a
					// localized message instead, and no walk starts.
					if(confStep.disable_npc_find)
					{
						UIUtils.ShowSystemNormalMessage(Locale.L(confStep.disable_npc_find_desc));
						return;
					}
					
					TryNPCAutoPathFind(confStep.stage_id, confStep.npc_id, needLockUI, task);
				}
			}
		}
		
		/// <summary>
		/// Stops the walk only if one is active: it clears all walk state and the leader's queued
		/// input, then gives control back. The tutorial UI lock is released whenever no tutorial is
		/// running, even if no walk was active.
		/// </summary>
		public void TryStopAutoPathFindIfGoing()
		{
			if(unitAutoFindTarget != null)
			{
				ClearAutoFindTarget();
				Singleton<HeroManager>.Instance.GetHostLeader().Behavior.ClearInput();
				HostPlayerController.SetEnable(true);
			}
			if (!Bean<TutorialMan>.Instance.HasTutorialsGoing())
                Bean<TutorialMan>.Instance.SetTutorialForceUILocked(false);
		}
		
		/// <summary>
		/// Walks to a live NPC character in the current stage. The task id is reset first, so
		/// arrival triggers a plain Interact and never a task dialogue.
		/// </summary>
		public void TryNPCAutoPathFind(Client.Character.Character tNPC)
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTask);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdAchievement);

			SetNPCTaskFindID(0);
			
			if (tNPC != null)
			{
				// The target is the metadata of the NPC's stage unit. CheckAutoPathFindOver later
				// uses its id to find the live unit again.
				unitAutoFindTarget = tNPC.stageUnit.MetaData;

                BroadCastAutoPathFindStartEvent();
                
				if(unitAutoFindTarget != null)
				{
					FFVector3 pos = _RandomNPCPosition(tNPC, StageManager.Instance.CurrentStageID);
					// The stop distance is the NPC's radius plus the chat distance. For example, a
					// radius of 0.5 and a chat distance of 2 stop the leader 2.5 from the random
					// point.
					Singleton<HeroManager>.Instance.GetHostLeader().Behavior.MoveToAndNotify(StageManager.Instance.CurrentStageID, pos, tNPC.Radius + Config.roleconst.npc_chat_effective_distance);
				}
			}
		}

		/// <summary>
		/// The gadget counterpart of the Character overload. It uses the current stage, the
		/// gadget's live position and the gadget's own auto-path distance, and carries no task.
		/// </summary>
		public void TryGadgetAutoPathFind(Gadget gadget)
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTask);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdAchievement);

			SetNPCTaskFindID(0);
			
			if (gadget != null)
			{
				unitAutoFindTarget = gadget.MetaData;

                BroadCastAutoPathFindStartEvent();
                
				if(unitAutoFindTarget != null)
					Singleton<HeroManager>.Instance.GetHostLeader().Behavior.MoveToAndNotify(StageManager.Instance.CurrentStageID,
                        gadget.GetPosition(), gadget.GetAutoPathEffectDistance());
			}
		}

		/// <summary>
		/// Called when a step of type stepType has been completed for taskId. Nothing happens
		/// unless the task's current step config has that type. Step indexes are 1-based, so the
		/// next config is stepIds[nowStepIndex - 1] and the task finishes once the index passes
		/// maxStepCount. The normal-task path and the test-task path below run independently for
		/// the same id.
		/// </summary>
		public void OnTaskStepOver(int taskId,TaskStepType stepType)
		{
			var task = Bean<TaskMan>.Instance.GetAcceptedNormalTaskItem(taskId);
			if(task != null)
			{
				// Cycle tasks keep their steps on the currently running sub-task, so all step
				// bookkeeping in this branch goes through nowSubCycleTaskData.
				if(task.taskType == TaskType.TASK_TYPE_CYCLE){
					DataTaskItem subDataTaskItem = task.cycleData.nowSubCycleTaskData;
					if(subDataTaskItem != null && subDataTaskItem.stepData.nowStepConf != null && subDataTaskItem.stepData.nowStepConf.step_type == stepType)
					{
						// A step either forces a body change to change_npc_id or, failing that,
						// ends any transformation. Both flags are read from the step just
						// finished.
						if(subDataTaskItem.stepData.nowStepConf.need_change) Bean<ItemMan>.Instance.ForceChange(subDataTaskItem.stepData.nowStepConf.change_npc_id, 0, task.TaskId);
						else if(subDataTaskItem.stepData.nowStepConf.need_dischange) Bean<PlayerTransformationMan>.Instance.StopTransformation();
						// Example: with maxStepCount 3, finishing step 2 makes the index 3 and
						// loads stepIds[2]. Finishing step 3 makes it 4, which is greater than 3,
						// so the sub-task completes.
						subDataTaskItem.stepData.nowStepIndex++;	
						// The tip is shown from nowStepConf while it still describes the step just
						// completed, before it is replaced below.
						TaskTool.TryShowTaskStepFinishTip(subDataTaskItem.stepData.nowStepConf);
						if(subDataTaskItem.stepData.nowStepIndex > subDataTaskItem.stepData.maxStepCount)
						{
							//任务完成
							Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.ClearTaskStep(subDataTaskItem.TaskId);
							// For a completed sub-task, its saved step progress is cleared and the
							// settings are saved before the finish is committed.
							Bean<SettingsMan>.Instance.SaveLocal();
							Bean<TaskMan>.Instance.BroadCastSubCycleTryToFinishEvent(task.TaskId);
							// The finish commit runs after a 0.3 second delay, following the
							// try-to-finish broadcast. The closure captures subDataTaskItem, so it
							// commits that sub-task's id even if the cycle moves on.
							Bean<TimeMan>.Instance.AddWaitTimeAction(0.3f, () => {
								Bean<TaskMan>.Instance.CommitTaskFinish(subDataTaskItem.TaskId, true);
							});
						 	
							
						}
						else
						{
							// The icon-fly animation is used only when the step has an item icon
							// and default_dark is set.
							bool useTaskIcon = !string.IsNullOrEmpty(subDataTaskItem.stepData.nowStepConf.item_icon) && subDataTaskItem.stepData.nowStepConf.default_dark;
							GUIMainTown mainTown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
							Vector3 startPos = Vector3.zero;
							Vector3 targetPos = Vector3.zero;

							bool mainTownGetStart = false;
							bool mainTownGetEnd = false;
							// Both screen positions are needed. If the main-town window is missing
							// or either lookup fails, the plain refresh path below is used
							// instead.
							if (mainTown != null)
							{
								mainTownGetStart = mainTown.GetProgressBarPos(out startPos);
								mainTownGetEnd = mainTown.GetTaskInfoItemPos(task.TaskId, out targetPos);
							}

							if (useTaskIcon && mainTownGetStart && mainTownGetEnd)
							{
								//启动UI动画
								var icon = subDataTaskItem.stepData.nowStepConf.item_icon;
								// The icon flies from the progress bar to this task's entry over 1
								// second.
								Bean<UIMan>.Instance.UpdateCmd<GUIMainTownTaskDynamicInfo.Cmd>(cmd => cmd.ShowTaskIconFly(icon, startPos, targetPos, 1f));

								//动画结束后刷新UI
								Bean<TimeMan>.Instance.AddWaitTimeAction(1f, () => {
									Bean<TaskMan>.Instance.BroadCastChangeEvent();
								});

								// Progress is saved locally under the new step index before the
								// next step's config is loaded.
								Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.AddTaskStep(subDataTaskItem.TaskId, subDataTaskItem.stepData.nowStepIndex);
                        		Bean<SettingsMan>.Instance.SaveLocal();
								subDataTaskItem.stepData.nowStepConf = Config.Get<ConfTaskStep>(subDataTaskItem.stepData.stepIds[subDataTaskItem.stepData.nowStepIndex - 1]);
                           		Bean<TaskMan>.Instance.GetData().OnRefreshGoingCycleTaskStep(task, subDataTaskItem);

							}
							else
							{
                        		// Without the animation, the same save, config load and refresh
                        		// happen, and the change is broadcast at once.
                        		Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.AddTaskStep(subDataTaskItem.TaskId, subDataTaskItem.stepData.nowStepIndex);
                        		Bean<SettingsMan>.Instance.SaveLocal();
								subDataTaskItem.stepData.nowStepConf = Config.Get<ConfTaskStep>(subDataTaskItem.stepData.stepIds[subDataTaskItem.stepData.nowStepIndex - 1]);
                           		Bean<TaskMan>.Instance.GetData().OnRefreshGoingCycleTaskStep(task, subDataTaskItem);
								Bean<TaskMan>.Instance.BroadCastChangeEvent();
							}
						}
					}
				}else{
					// In a normal multi-step task, the index is incremented and saved before the
					// transformation, the tip and the completion check.
					if(task.stepData.nowStepConf != null && task.stepData.nowStepConf.step_type == stepType)
					{
						task.stepData.nowStepIndex++;
						if(task.stepData.nowStepConf.need_change) Bean<ItemMan>.Instance.ForceChange(task.stepData.nowStepConf.change_npc_id, 0, task.TaskId);
						else if(task.stepData.nowStepConf.need_dischange) Bean<PlayerTransformationMan>.Instance.StopTransformation();
                        Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.AddTaskStep(task.TaskId, task.stepData.nowStepIndex);
                        Bean<SettingsMan>.Instance.SaveLocal();
						TaskTool.TryShowTaskStepFinishTip(task.stepData.nowStepConf);
						// For a normal task, completion is committed at once with no delay, unlike
						// the 0.3 second delay for cycle sub-tasks.
						if(task.stepData.nowStepIndex > task.stepData.maxStepCount)
						{
							//任务完成
							Bean<TaskMan>.Instance.CommitTaskFinish(taskId, true);
						}
						else
						{
							bool useTaskIcon = !string.IsNullOrEmpty(task.stepData.nowStepConf.item_icon) && task.stepData.nowStepConf.default_dark;
							GUIMainTown mainTown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
							Vector3 startPos = Vector3.zero;
							Vector3 targetPos = Vector3.zero;

							bool mainTownGetStart = false;
							bool mainTownGetEnd = false;
							if (mainTown != null)
							{
								mainTownGetStart = mainTown.GetProgressBarPos(out startPos);
								mainTownGetEnd = mainTown.GetTaskInfoItemPos(task.TaskId, out targetPos);
							}

							if (useTaskIcon && mainTownGetStart && mainTownGetEnd)
							{
								//启动UI动画
								var icon = task.stepData.nowStepConf.item_icon;
								Bean<UIMan>.Instance.UpdateCmd<GUIMainTownTaskDynamicInfo.Cmd>(cmd => cmd.ShowTaskIconFly(icon, startPos, targetPos, 1f));

								//动画结束后刷新UI
								Bean<TimeMan>.Instance.AddWaitTimeAction(1f, () => {
									Bean<TaskMan>.Instance.BroadCastChangeEvent();
								});

								Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.AddTaskStep(task.TaskId, task.stepData.nowStepIndex);
                        		Bean<SettingsMan>.Instance.SaveLocal();
								task.stepData.nowStepConf = Config.Get<ConfTaskStep>(task.stepData.stepIds[task.stepData.nowStepIndex - 1]);
								Bean<TaskMan>.Instance.GetData().OnRefreshGoingMultiStepTask(task);

							}
							else
							{
								Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.AddTaskStep(task.TaskId, task.stepData.nowStepIndex);
								Bean<SettingsMan>.Instance.SaveLocal();
								task.stepData.nowStepConf = Config.Get<ConfTaskStep>(task.stepData.stepIds[task.stepData.nowStepIndex - 1]);
								Bean<TaskMan>.Instance.GetData().OnRefreshGoingMultiStepTask(task);
								Bean<TaskMan>.Instance.BroadCastChangeEvent();
							}
							
						}
					}
				}
			}
			//试练场
			var testTask = Bean<TaskTestMan>.Instance.GetAcceptedTaskItem(taskId);
			// Test tasks follow the same step rules but store no step progress locally. They
			// finish through SimulateCommitTaskFinish and refresh through TaskTestMan, while the
			// change broadcast still goes through TaskMan.
			if(testTask != null)
			{
				if(testTask.stepData.nowStepConf != null && testTask.stepData.nowStepConf.step_type == stepType)
				{
					testTask.stepData.nowStepIndex++;
					if(testTask.stepData.nowStepConf.need_change) Bean<ItemMan>.Instance.ForceChange(testTask.stepData.nowStepConf.change_npc_id, 0, testTask.TaskId);
					else if(testTask.stepData.nowStepConf.need_dischange) Bean<PlayerTransformationMan>.Instance.StopTransformation();
					TaskTool.TryShowTaskStepFinishTip(testTask.stepData.nowStepConf);
					if(testTask.stepData.nowStepIndex > testTask.stepData.maxStepCount)
					{
						//任务完成
						Bean<TaskTestMan>.Instance.SimulateCommitTaskFinish(testTask);
					}
					else
					{
						bool useTaskIcon = !string.IsNullOrEmpty(testTask.stepData.nowStepConf.item_icon) && testTask.stepData.nowStepConf.default_dark;
						GUIMainTown mainTown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
						Vector3 startPos = Vector3.zero;
						Vector3 targetPos = Vector3.zero;

						bool mainTownGetStart = false;
						bool mainTownGetEnd = false;
						if (mainTown != null)
						{
							mainTownGetStart = mainTown.GetProgressBarPos(out startPos);
							mainTownGetEnd = mainTown.GetTaskInfoItemPos(testTask.TaskId, out targetPos);
						}

						if (useTaskIcon && mainTownGetStart && mainTownGetEnd)
						{
							//启动UI动画
							var icon = testTask.stepData.nowStepConf.item_icon;
							Bean<UIMan>.Instance.UpdateCmd<GUIMainTownTaskDynamicInfo.Cmd>(cmd => cmd.ShowTaskIconFly(icon, startPos, targetPos, 1f));

							//动画结束后刷新UI
							Bean<TimeMan>.Instance.AddWaitTimeAction(1f, () => {
								Bean<TaskMan>.Instance.BroadCastChangeEvent();
							});

							testTask.stepData.nowStepConf = Config.Get<ConfTaskStep>(testTask.stepData.stepIds[testTask.stepData.nowStepIndex - 1]);
							Bean<TaskTestMan>.Instance.OnRefreshGoingMultiStepTask(testTask);

						}
						else
						{
							testTask.stepData.nowStepConf = Config.Get<ConfTaskStep>(testTask.stepData.stepIds[testTask.stepData.nowStepIndex - 1]);
							Bean<TaskTestMan>.Instance.OnRefreshGoingMultiStepTask(testTask);
							Bean<TaskMan>.Instance.BroadCastChangeEvent();
						}
						
					}
				}
			}
		}
		
        private void CheckStepNPCChange(ConfTaskStep confStep)
        {

        }
		/// <summary>
		/// Runs on every player-move-complete event. The UI locks are released on each relevant
		/// arrival. When a target is set, the live unit is found from the target's metadata, the
		/// leader turns to face it, and the task dialogue opens or the unit is interacted with,
		/// after which the target is cleared.
		/// </summary>
		private void CheckAutoPathFindOver(StageEvent args)
		{
			// The filter applies only when the event is a PlayerNotifyMoveCompleteEvent and the
			// host avatar is known. In those cases, arrivals by other heroes return early.
			PlayerNotifyMoveCompleteEvent moveCompleteEvent = args as PlayerNotifyMoveCompleteEvent;
			
			//公会战支持NPC，其他玩家到达指定地方也会触发该事件，在这里筛选避免事件响应过多。
			if (moveCompleteEvent != null)
			{
				var hostPlayer = PlayerManager.Instance.GetHostPlayer();
				if (hostPlayer != null && hostPlayer.Avatar != null)
				{
					if (moveCompleteEvent.heroId != hostPlayer.Avatar.ID)
				 		return;
				}
			}
			
			string errString = "UIPathFindingMan--CheckAutoPathFindOver";
			// Releases the tutorial UI lock and the main-town jump block even when no walk target
			// is set. This is needed because locks from needLockUI stay on until the host arrives.
			Bean<TutorialMan>.Instance.SetTutorialForceUILocked(false);

			Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(false, "NoPath");
			
			// Without a target this arrival did not come from a walk started here, or the walk was
			// stopped, so nothing more is done.
			if (unitAutoFindTarget == null)
			{
				LogMan.Log(string.Format("{0} 1", errString));
				return;
			}
			HostPlayerController.SetEnable(true);
			
			UnitType stageUnitType = UnitType.UnitTypeNone;
			// Maps the metadata kind to the runtime unit kind: gadget placements are looked up as
			// gadgets, and normal-monster placements as talking NPCs. Other kinds stay
			// UnitTypeNone.
			switch (unitAutoFindTarget.type)
			{
				case StageUnitMetadataType.Gadget:
					stageUnitType = UnitType.UnitTypeGadget;
					break;
				case StageUnitMetadataType.NormalMonster:
					stageUnitType = UnitType.UnitTypeTalkingNPC;
					break;
			}
			
			// The live unit is looked up by the metadata id.
			TransformableStageUnit stageUnit = Singleton<StageUnitManager>.Instance.GetStageUnit(stageUnitType, unitAutoFindTarget.id) as TransformableStageUnit;
			
			if (stageUnit == null)
			{
				LogMan.Log(string.Format("{0} 2 taskId:{1}", errString, taskID));

				// If the unit isn't loaded, a task walk still opens its dialogue without an NPC.
				// The target is then cleared so the walk doesn't stay active.
				if(taskID > 0)
				{
					Singleton<DialogueMan>.Instance.TryShowTaskInteractiveProcess(taskID, null);
					SetNPCTaskFindID(0);
				}

				unitAutoFindTarget = null;
				
				return;
			}

			// Before any interaction, the leader turns toward the unit over 0.05.
			Singleton<HeroManager>.Instance.GetHostLeader().TweenRotationToTarget(stageUnit.GetPosition(), 0.05f, false);
			
			switch (stageUnit.type)
			{
				case UnitType.UnitTypeTalkingNPC:
				{
					TalkingNPCUnit npcUnit = stageUnit as TalkingNPCUnit;
					// taskID is kept only if the target has not been replaced since
					// SetNPCTaskFindID took its snapshot. For example, TryWormholeAutoPathFind
					// replaces the target without touching taskID.
					if(taskNPCTarget == null || taskNPCTarget != unitAutoFindTarget)
						taskID = 0; //为了规避追寻NPC的情况下，网络原因或处于其他原因体共享

					// With a task, the NPC turns to face the leader, the task dialogue opens bound
					// to that NPC, and the task id is cleared. Without one, the NPC's normal
					// interaction runs.
					if(taskID != 0)
					{
						LogMan.Log(string.Format("{0} 4 taskId:{1}", errString, taskID));
						npcUnit.talkingNPC.TweenRotationToTarget(Singleton<Client.Character.HeroManager>.Instance.GetHostLeader().GetActorPosition());
						Singleton<DialogueMan>.Instance.TryShowTaskInteractiveProcess(taskID, npcUnit.talkingNPC);
						SetNPCTaskFindID(0);
					}
					else
					{
						LogMan.Log(string.Format("{0} 5", errString));
						npcUnit.Interact(Singleton<Client.Character.HeroManager>.Instance.GetHostLeader());
					}
					
					break;
				}
				case UnitType.UnitTypeGadget:
					
					Gadget gadget = stageUnit as Gadget;
					
					LogMan.Log(string.Format("{0} 6", errString));

					// Gadgets are always interacted with directly; the task id does not apply to
					// them.
					gadget.Interact(Singleton<Client.Character.HeroManager>.Instance.GetHostLeader());
					
					break;
			}
			
			// Clearing the target last lets IsPathFinding report true through all the handling
			// above. taskNPCTarget is left as it was.
			unitAutoFindTarget = null;
		}
	
		//去stage中查找NPCs
		private void _GetNPCsByNPCID(int stage, int npcID)
		{
			// Clears the scratch list before every lookup, so stale candidates from an earlier
			// request are never picked. The stage config must exist; the template's normal-monster
			// list is read without a null check.
			units.Clear();
			StageTemplate stageTemplate = Config.Get<StageTemplate>(stage);
			List<StageUnitMetadata> unitsNormalMonster = stageTemplate.normalMonsterDatas;
			for (int i = 0; i < unitsNormalMonster.Count; i++)
			{
				// Only NormalMonsterMetadata entries are considered, and each one's
				// monsterTemplateID must equal npcID.
				NormalMonsterMetadata monsterMeta = unitsNormalMonster[i] as NormalMonsterMetadata;
				if (monsterMeta != null && monsterMeta.monsterTemplateID == npcID)
					units.Add(monsterMeta);
			}
		}
		
		private void _GetGadgetsByGadgetID(int stage, int gadgetID)
		{
			units.Clear();
			StageTemplate stageTemplate = Config.Get<StageTemplate>(stage);
			List<StageUnitMetadata> unitsGadget = stageTemplate.gadgets;
			for (int i = 0; i < unitsGadget.Count; i++)
			{
				// Only GadgetMetadata entries with a matching gadgetTemplateID are kept.
				GadgetMetadata gadgetMeta = unitsGadget[i] as GadgetMetadata;
				if (gadgetMeta != null && gadgetMeta.gadgetTemplateID == gadgetID)
					units.Add(gadgetMeta);
			}
		}

		//去stage中查找传送门
		private void _GetWormholesByOrdinal(int stage, int ordinal)
		{
			units.Clear();
			StageTemplate stageTemplate = Config.Get<StageTemplate>(stage);
			List<StageUnitMetadata> wormholes = stageTemplate.wormholeUnits;
			// The ordinal is passed to CollectionUtils.GetItemEx, and the result is kept only if
			// it is a WormholeUnitMetadata. units therefore ends with either zero or one entry.
			WormholeUnitMetadata ret = CollectionUtils.GetItemEx(wormholes, ordinal) as WormholeUnitMetadata;
			if (ret != null)
				units.Add(ret);
		}
		
		private FFVector3 _RandomNPCPosition(Client.Character.Character npc, int stageId)
		{
			// An NPC with no stage unit has no placement data, so its current position is used as
			// the destination.
			if (npc.stageUnit == null)
			{
				return npc.Position;
			}
			return _RandomUnitPosition(npc.stageUnit.MetaData, stageId);
		}

		/// <summary>
		/// Gives a talking NPC a random approach point inside a wedge in front of it, on the side
		/// facing the leader. Any other unit, or an NPC without a talking template, gets its exact
		/// placement position.
		/// </summary>
		private FFVector3 _RandomUnitPosition(StageUnitMetadata meta, int stageId)
		{
			if (meta is NormalMonsterMetadata)
			{
				NormalMonsterMetadata npc = meta as NormalMonsterMetadata;
				NPCTemplate npcTemplate = Config.Get<NPCTemplate>(npc.monsterTemplateID, false);
				if (npcTemplate != null && npcTemplate is TalkingNPCTemplate)
				{
					TalkingNPCTemplate talkingNpcTemplate = npcTemplate as TalkingNPCTemplate;
				
					FFVector3 heroPos = FFVector3.zero;

					Client.Character.Hero leader = Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
					// For an NPC in another stage, the reference point is the exit of the shortest
					// route's wormhole leg that leads into that stage, which is where the leader
					// will enter it. If no leg exits there, the point stays at zero.
					if (StageManager.Instance.CurrentStageID != stageId)
					{
						TempList<CityPathFindingMan.WormHoleData> wormholeDatas = Singleton<CityPathFindingMan>.Instance.GetShortestPath(StageManager.Instance.CurrentStageID, leader.Position, stageId, meta.position);
						for (int i = 0; i < wormholeDatas.Count; ++i)
						{
							if (wormholeDatas[i].exitStage == stageId)
							{
								heroPos = wormholeDatas[i].exitPostion;
								break;
							}
						}
					}
					else
					{
						heroPos = leader.Position;
					}
					
					//得到查询的Dir与朝向的夹角
					FFVector3 out1 = heroPos - meta.position;
					out1.y = 0;
					out1 = out1.normalized;

					// dirz is the NPC's facing from its placement orientation, and dirx is its
					// right direction flattened onto the ground.
					FFRotation1 r = FFRotation1.Euler(meta.orientation);
					FFVector3 dirz = r.ToVector3().normalized;
					FFVector3 dirx = r.Right.ToVector3().normalized;
					dirx.y = 0;
					dirx = dirx.normalized;

					// chat_effective_angle01 scales π, so 0.5 gives a half-width of about 1.571
					// radians (90 degrees) to each side of the facing.
					float randa = talkingNpcTemplate.chat_effective_angle01 * 3.1415926f;

					// The sign of the dot product with the right axis picks the side: a reference
					// point on the NPC's right gives a non-negative angle, and one on its left a
					// negative one.
					if (FFVector3.Dot(out1, dirx) >= 0)
					{
						randa = Singleton<FightRandomMan>.Instance.RandomSingle() * randa;
					}
					else
					{
						randa = Singleton<FightRandomMan>.Instance.RandomSingle() * -randa;
					}

					// The square root of the random value spreads points more evenly over the area
					// near the NPC. For example, a random value of 0.25 and a chat distance of 2
					// give a length of 0.5 × 2 = 1.0.
					float randlen = FFMathf.Sqrt(Singleton<FightRandomMan>.Instance.RandomSingle()) * Config.roleconst.npc_chat_effective_distance;
					// Rotates the length from the facing toward the chosen side. With length 1.0
					// and angle 0.785, the point is position + dirz × 0.707 + dirx × 0.707.
					return meta.position + dirz * randlen * (float)Math.Cos(randa) + dirx * randlen * (float)Math.Sin(randa);
				}
			}
			
			return meta.position;
		}
		
        /// <summary>
        /// Only forwards to DialogueMan's handler of the same name; this class keeps no state for
        /// it.
        /// </summary>
        public void OnLuHanPicOver()
        {
            Singleton<DialogueMan>.Instance.OnLuHanPicOver();
        }
	}
}
