/*
 * Drives the in-battle HUD. It sets up and ticks the skill buttons, hero panels, boss and ally
 * life bars, timers, warnings and pop-ups. OnInit builds every sub-panel and subscribes to stage
 * events, and OnBeforeDestroy unsubscribes from the same events. OnShow caches the host player,
 * and _OnLateUpdate ticks each panel once per frame while that host and its avatar exist. Other
 * code sends requests as a Cmd: OnRefresh reads its Type, acts on it, then clears it. GetButton,
 * StartTutorialStep and DoTutorialStep let the tutorial find, prepare and press HUD controls by
 * alias.
 */
using System.Collections.Generic;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;
using Client.StageUnits;
using Client.Character;
using Metadata;
using Client;

namespace CALTAVIA.Game
{
	public class GUIFightMain : GUIWindow
	{

		public GameObject partnerArea;

		public Collider btnPause;

		// 摇杆区
		public BoxCollider joyStickArea;

		/// <summary>
		/// Overlays that fade in at low HP. _UpdateDyingGfx reads the alpha of the first entry as
		/// the fade's start, so the array needs at least one element.
		/// </summary>
		public UIWidget[] dyingGfx;

		public GameObject tipArea;

		public GUIFightSwitchHero heroSwitch;
		public GUIFightMainAutoFight autoFight;
		public GUIFightMainCombo combo;
		public GUIFightMainInfo fightInfoScript;
		public GUIFightMainMission mission;
		public GUIFightMainSkillWarning skillWarning;
		public GUIFightMainSkillButton[] skillButtons;

		public GUIFightMainHeroInfo[] heroInfos;

		public GUIFightMainNPCPositionPrompt npcPositionPrompt;

		// NPC/怪物通知
		public GUIFightMainNPCNotice monsterNotice;

		// 副本时间倒计时
		public GUIFightMainDungeonTime dungeonTimeCountdown;

		// 爬塔时间倒计时
		public GUIFightMainDungeonTime towerTimeCountdown;

		// BOSS信息
		public PrefabObject bossInfoObj;
		private GUIBossInfo bossInfo = null;

		//弱点破击
		public GUIFightMainWeaknessBreak weaknessBreak;

		//Buff
		public GUIFightMainBuffStatus buffStatus;

		//被动技能弹窗
		public GUIFightMainPopPassiveSkillInfo passiveSkillPop;
		/// <summary>
		/// Read once from the fight UI config when the type is first used, not on every show.
		/// </summary>
		public static float ShowTipTime = Config.fight.ui.showSkillTipTime;

		//文字显示
		public GUIFightMainShowWords showWords;

		//多人组队战斗统计
		public GUIFightMainMultiBattleStatistic mbStatistic;

		//弹窗，主要是钻石复活按钮，其他没有着落地方就塞这里了
		public GUIFightMainMessageBox messageBox;

		public GUIFightLeaderSkill leaderSkillTip;

		public GUIFightMainWarningTips warningTips;

		// 左侧面板，副本里面的文字水印
		public GameObject leftPanel;

		public GUIFightMainStarCondition starCondition;

		public GUIFightAccelerate accelerateArea;
		public GUIFightMainEidolon eidolonArea;

		public GUIFightMainSkillCombo skillCombo;

		public GUIFightMainEidolonCombo eidolonCombo;

		public PrefabObject friendLifeBar;
		private GUIBattleStageUnitInfo friendInfo = null;

		public GUIFightPetSkill petSkill;

		#region 组队战斗代码
		/// <summary>
		/// Per-player damage baseline and countdown for the co-op boss damage messages, keyed by
		/// roleId. Entries are added the first time a player is seen and cleared only in
		/// _DestroyCoopUI.
		/// </summary>
		private Dictionary<long, PlayerDamageCD> _PlayerDamageCDs = new Dictionary<long, PlayerDamageCD>();
		private class PlayerDamageCD
		{
			public long damage;
			public Counter timer = new Counter(0f);
		}

		private Unique.Counter _CoopBossBattleOverTimer = new Unique.Counter(0f);

		/// <summary>
		/// Called from OnInit. The handler subscribed here is removed again in _DestroyCoopUI, so
		/// the two must stay paired.
		/// </summary>
		void _InitCoopUI()
		{
			if(null != mbStatistic)mbStatistic.Init();
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.WorldBossOtherPlayerEnter, _OnNewPlayerEnter);
		}

		/// <summary>
		/// Does nothing outside co-op battles. The per-player damage messages run only in co-op
		/// boss battles.
		/// </summary>
		void _TickCoopUI(float deltaTime)
		{
			if (!StageManager.Instance.IsCoopBattle())
				return;

			if(null != mbStatistic)mbStatistic.Tick();

			if(StageManager.Instance.IsCoopBossBattle())
			{
				_TickCoopBossUI(deltaTime);
			}
		}

		void _DestroyCoopUI()
		{
			_PlayerDamageCDs.Clear();
			if(null != mbStatistic)mbStatistic.Destroy();
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.WorldBossOtherPlayerEnter, _OnNewPlayerEnter);
		}

		/// <summary>
		/// Announces a joining player with the localized enter tip, shown for 1 second in the same
		/// two colors as the damage messages.
		/// </summary>
		void _OnNewPlayerEnter(StageEvent e)
		{
			var pe = e as WorldBossOtherPlayerEnterEvent;
			if (pe != null)
			{
				var info = pe.roleInfo;
				_ShowWords(Locale.L(Config.factionbossconst.new_player_enter_tip, info.name), 1f, new Color(1f, 0.8f, 0f, 1f), new Color(1f, 1f, 0.5f, 1f));
			}
		}

		/// <summary>
		/// For each player other than the host, periodically shows how much damage that player
		/// dealt since the last message. When a player is first seen, their countdown gets a random
		/// span between zero and the configured cooldown, and their current damage becomes the
		/// baseline. Example: baseline 1000, current 1500 once the timer is exceeded, so the
		/// message shows 500, the baseline becomes 1500, and the timer is redefined to the full
		/// cooldown.
		/// </summary>
		void _TickCoopBossPlayerDamage(float deltaTime)
		{
			var it = Client.Character.PlayerManager.Instance.GetEnumerator();
			while(it.MoveNext())
			{
				var p = it.Current.Value;
				if(p == Client.Character.PlayerManager.Instance.GetHostPlayer())
					continue;

				var fs = Bean<FightStatisticMan>.Instance.GetPlayerStatistic(p.PlayerID, p.Name);
				long id = p.PlayerID.roleId;
				if(!_PlayerDamageCDs.ContainsKey(id))
				{
					_PlayerDamageCDs.Add(id, new PlayerDamageCD());
					_PlayerDamageCDs[id].timer.Redefine(Random.Range(0f, Config.factionbossconst.player_damage_show_cd));
					_PlayerDamageCDs[id].damage = fs.GetStatistic(FightStatisticsType.Damage, false);
				}

				_PlayerDamageCDs[id].timer.Increase(deltaTime);
				if(_PlayerDamageCDs[id].timer.IsExceed())
				{
					long damageDiff = fs.GetStatistic(FightStatisticsType.Damage, false) - _PlayerDamageCDs[id].damage;
					// With no new damage, nothing is shown and the timer is not redefined, so the
					// check repeats on every later tick until damage rises.
					if(damageDiff > 0)
					{
						_ShowWords(Locale.L(Config.factionbossconst.player_damage_tip, fs.RoleName, damageDiff), 1f, new Color(1f, 0.8f, 0f, 1f), new Color(1f, 1f, 0.5f, 1f));
						_PlayerDamageCDs[id].damage = fs.GetStatistic(FightStatisticsType.Damage, false);
						_PlayerDamageCDs[id].timer.Redefine(Config.factionbossconst.player_damage_show_cd);
					}
				}
			}
		}

		void _TickCoopBossUI(float deltaTime)
		{
			_TickCoopBossPlayerDamage(deltaTime);
		}

		/// <summary>
		/// 现在BOSS战已经没有显示血条
		/// </summary>
		public bool IsShowBossInfo
		{
			get
			{
				return bossInfo != null && bossInfo.gameObject.activeInHierarchy;
			}
		}
		#endregion

		/// <summary>
		/// The order matters: sub-panels are initialized before CheckTutorialThings, because that
		/// call toggles their visibility.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();

			UIEventUtils.OnClick(btnPause, OnClick_Pause);
			Bean<AppMan>.Instance.ApplicationFocus += OnAppFocus;

			// Button index i is bound to VirtualJoystickKey i, so the array order in the prefab
			// must match the enum order.
			for (int i = 0; i < skillButtons.Length; ++i)
			{
				skillButtons[i].Init((VirtualJoystickKey) i, tipArea);
			}

			for (int i = 0; i < heroInfos.Length; ++i)
			{
				heroInfos[i].Init(tipArea, true);
			}

			// Starts the low-HP fade timer already exceeded, so no fade runs until HP first
			// crosses the threshold.
			_fadeDyingGfxTimer.Exceed();

			autoFight.Init();

			skillWarning.Init();

			fightInfoScript.Init();

			// 爬塔
			mission.Init();

			// combo技能
			combo.Init();

			// NPC 位置提示
			npcPositionPrompt.Init();

			monsterNotice.Init();

			buffStatus.Init();

			if (petSkill != null)
				petSkill.Init(Client.Character.PlayerManager.Instance.GetHostPlayerId());
			// 副本倒计时
			if(StageManager.Instance.IsTower())
			{
				_dungeonTimeScript = towerTimeCountdown;
				dungeonTimeCountdown.SetActiveEx(false);
				_isShowTargetInfo = false;
			}
			else
			{
				_dungeonTimeScript = dungeonTimeCountdown;
				towerTimeCountdown.SetActiveEx(false);

				// 是否允许显示战斗目标
				_isShowTargetInfo = true;
			}
			_dungeonTimeScript.Init();

			// 需求：三人房间的时候不显示第二个第三个英雄
			if(StageManager.Instance.IsTripleRoomFight()) 
			{
				partnerArea.SetActiveEx(false);
			} 
			else
			{
				partnerArea.SetActiveEx(true);
			}

			// 战斗单位信息
			if(null != bossInfoObj)
			{
				bossInfoObj.Init();
				bossInfo = bossInfoObj.GetGoComponent<GUIBossInfo>();
				if(null != bossInfo)
				{
					bossInfo.Init();
					bossInfo.SetTarget(null);
				}
			}
			if (null != friendLifeBar)
			{
				friendLifeBar.Init();
				friendInfo = friendLifeBar.GetGoComponent<GUIBattleStageUnitInfo>();
				if (null != friendInfo)
				{
					friendInfo.Init(null);
				}
			}

			// 常驻被动技能
			if(null != passiveSkillPop)
			{
				passiveSkillPop.gameObject.SetActiveEx(false);
			}

			// 文字
			if(showWords != null)
				showWords.gameObject.SetActiveEx(false);

			// 弱点攻击
			weaknessBreak.Init();

			// 即时对话框
			if(null != messageBox)
			{
				messageBox.Init();
			}

			// 初始化多人战斗ui
			_InitCoopUI();

			// 初始化主将技
			if(leaderSkillTip != null)
			{
				leaderSkillTip.gameObject.SetActiveEx(false);
			}

			// 初始化五星条件
			if(starCondition != null)
				starCondition.Init();

			if(warningTips != null)
				warningTips.Init();

			// 初始化化简加速开关
			if(accelerateArea != null)
				accelerateArea.Init();

			// 初始化化英雄魂显示
			if(eidolonArea != null)
				eidolonArea.Init();

			// 初始化技能combo显示
			if(skillCombo != null)
				skillCombo.Init(combo.gameObject);

			// 初始化英雄魂效果显示
			if(eidolonCombo != null)
				eidolonCombo.Init();

			// 战斗开始后检查教程内容
			CheckTutorialThings();

			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HostPlayerAddPassiveSkill, this._OnHostPlayerAddPassiveSkill);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightRealStart, this._OnBattleStart);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.Damage, OnMonsterDamage);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, OnMonsterSpawn);

			// Also reruns the hero panel and switch-button check when the fight core starts a
			// fight.
			Singleton<FightCoreMan>.Instance.OnStartFight += TestHeroInfoNeedHide;

			// Resets the left panel hide counter, so hides counted before this window was built
			// don't block ShowLeftPanel.
			Cmd cmd = GetCmd<Cmd>();
			if (cmd != null)
			{
				cmd.LeftPanelHideCount = 0;
			}
		}

		/// <summary>
		/// Undoes OnInit's subscriptions, both event handlers and the focus callback, and destroys
		/// the sub-panels that were initialized. The co-op handler is removed last, in
		/// _DestroyCoopUI.
		/// </summary>
		protected override void OnBeforeDestroy()
		{
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.HostPlayerAddPassiveSkill, this._OnHostPlayerAddPassiveSkill);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightRealStart, this._OnBattleStart);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.Damage, OnMonsterDamage);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, OnMonsterSpawn);

			Singleton<FightCoreMan>.Instance.OnStartFight -= TestHeroInfoNeedHide;
			Bean<AppMan>.Instance.ApplicationFocus -= OnAppFocus;

			skillWarning.Destroy();
			fightInfoScript.Destroy();
			mission.Destroy();
			combo.Destroy();
			npcPositionPrompt.Destroy();
			monsterNotice.Destroy();
			buffStatus.Destroy();
			if(null != bossInfo)
			{
				bossInfo.Destroy();
			}

			if(_dungeonTimeScript != null)
				_dungeonTimeScript.Destroy();

			weaknessBreak.Destroy();

			if(eidolonArea != null)
				eidolonArea.Destroy();

			if(skillCombo != null)
				skillCombo.Destroy();

			if(eidolonCombo != null)
				eidolonCombo.Destroy();

			if (petSkill != null)
				petSkill.Destroy();

			_DestroyCoopUI();
		}

		/// <summary>
		/// Refreshes the cached host on every show, then binds each hero panel to its slot. Passing
		/// null to _SetTarget hides the boss panel until a new boss target is picked.
		/// </summary>
		protected override void OnShow()
		{
			_host = PlayerManager.Instance.GetHostPlayer();

			for (int i = 0; i < heroInfos.Length; ++i)
			{
				heroInfos[i].SetHeroIndex(_host, i);
			}

			_SetTarget(null);

			// 设置摇杆
			var widgetArea = joyStickArea.GetComponent<UIWidget>();
			// The widget is updated before its rectangle is handed to the joystick as the input
			// area, so the area is read from its current layout.
			if (widgetArea != null)
			{
				widgetArea.Update();
				VirtualJoystick.SetAxisRegion(widgetArea);
			}

			// A ratio of 0 in PVP means no HP value below zero exists to turn on the low-HP
			// overlay.
			if(StageManager.Instance.IsPVP())
				_lowHPRatio = 0f;
			else
				_lowHPRatio = Config.fight.hero.lowHPRatio;

			Bean<UIMan>.Instance.NavigateShow(new GUISkillUIEffect.Cmd());
			UIPreloader.ShowTemporaryCmdid(CmdID.CmdJoyStick);

			// 显示NPC指引
			npcPositionPrompt.SetActiveEx(true);
		}

		private void _UpdateAutoFightBtn()
		{
			autoFight.UpdateAutoFightStatus();
		}

		/// <summary>
		/// Removes the joystick input area and the joystick window, and forgets the current target
		/// so the next damage event can pick a boss again. The accelerate area is destroyed here,
		/// on hide; OnBeforeDestroy does not touch it.
		/// </summary>
		protected override void OnHide()
		{
			VirtualJoystick.SetAxisRegion(null);
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdJoyStick);
			
			if(null != accelerateArea) accelerateArea.Destroy();

			_targetID.Clear();
		}

		/// <summary>
		/// Handles the one request type set on the Cmd, then resets it to None, so each request
		/// runs only once per refresh.
		/// </summary>
		protected override void OnRefresh()
		{
			Cmd cmd = GetCmd<Cmd>();
			switch (cmd.Type)
			{
			case Cmd.EventType.HideHeroIcon:
				TemporarySetHeroIconShow(false);
				break;
			case Cmd.EventType.ShowHeroIcon:
				TemporarySetHeroIconShow(true);
				break;
			case Cmd.EventType.UpdateAutoFightBtn:
				_UpdateAutoFightBtn();
				break;
			case Cmd.EventType.HideEnemyNode:
				_isShowTargetInfo = false;
				break;
			case Cmd.EventType.ShowEnemyNode:
				_isShowTargetInfo = true;
				break;
			case Cmd.EventType.ShowNPCPositionPrompt:
				npcPositionPrompt.SetActiveEx(true);
				break;
			case Cmd.EventType.HideNPCPositionPrompt:
				npcPositionPrompt.SetActiveEx(false);
				break;
			case Cmd.EventType.ShowWords:
				_ShowWords(cmd.Words, cmd.WordTime, cmd.WordColorTop, cmd.WordColorBottom);
				break;
			case Cmd.EventType.ShowMessageBox:
				_ShowMessageBox(cmd.MessageBoxTitle, cmd.MessageBoxContent, cmd.MessageBoxButton1, 
					cmd.MessageBoxWithCountdown, cmd.MessageBoxDisappearTime, cmd.MessageBoxOnCountdownOver,
					cmd.MessageBoxWithCost, cmd.MessageBoxGoodsType, cmd.MessageBoxGoodsNum,
					cmd.MessageBoxOnConfirm, cmd.MessageBoxOnClose);
				break;
			case Cmd.EventType.ShowWarning:
				if(warningTips != null)
					warningTips.Show(cmd.WarningMessage);
				break;
			case Cmd.EventType.HideWarning:
				if(warningTips != null)
					warningTips.Hide();
				break;
			case Cmd.EventType.ShowMissionArea:
				mission.SetActiveEx(true);
				break;
			case Cmd.EventType.HideMissionArea:
				mission.SetActiveEx(false);
				break;
			// Shows the panel only when every earlier HideLeftPanel has been matched by a
			// ShowLeftPanel (see Cmd.ShowLeftPanel).
			case Cmd.EventType.ShowLeftPanel:
				if (cmd.LeftPanelHideCount == 0)
					leftPanel.SetActiveEx(true);
				break;
			case Cmd.EventType.HideLeftPanel:
				leftPanel.SetActiveEx(false);
				break;
			}
			cmd.Clear();
		}

		public override void OnClickLockBack()
		{
			OnClick_Pause();
		}

		/// <summary>
		/// Opens the pause window only while the game FSM is in the Battle state and no cutscene
		/// animation is playing.
		/// </summary>
		private void OnClick_Pause()
		{
			if (Singleton<Game>.Instance.GetFSMState() != GameFSMStateType.Battle)
				return;

			if(StageManager.Instance.IsInCutSceneAnim)
				return ;

			Bean<UIMan>.Instance.NavigateShow(new GUIFightPause.Cmd());
		}

		/// <summary>
		/// app失去焦点的时候（按home到桌面），主动暂停
		/// </summary>
		/// <param name="pause"></param>
		private void OnAppFocus(bool pause)
		{
			// 组队战斗不能暂停
			if(!StageManager.Instance.IsCoopBattle())
			{
				OnClick_Pause();
			}
		}

		/// <summary>
		/// Stops when there is no host or host avatar yet, because the target and low-HP updates
		/// read the host directly.
		/// </summary>
		protected override void _OnLateUpdate()
		{
			if(_host == null || _host.Avatar == null)
				return ;

			float dt = Time.deltaTime;

			// 更新换人菜单
			if(heroSwitch != null)
				heroSwitch.Tick();

			// 更新位置敌人信息并改变隐藏战斗单位信息状态
			_UpdateTarget();

			// 更新BOSS战斗信息
			if(null != bossInfo)
			{
				bossInfo.Tick(dt);
			}
			if(null != friendInfo)
			{
				friendInfo.Tick();
			}

			// 更新濒死GFX
			_UpdateDyingGfx(dt);

			fightInfoScript.Tick();

			// 爬塔
			mission.Tick();

			skillWarning.Tick();

			for (int i = 0; i < skillButtons.Length; ++i)
			{
				skillButtons[i].Tick();
			}

			// Hero panels aren't ticked in triple-room fights, matching the partner area being
			// hidden in OnInit.
			if(StageManager.Instance.IsTripleRoomFight() == false)
			{
				for (int i = 0; i < heroInfos.Length; ++i)
				{
					heroInfos[i].Tick(dt);
				}
			}

			combo.Tick(dt);

			npcPositionPrompt.Tick();

			monsterNotice.Tick(dt);

			_dungeonTimeScript.Tick(dt);

			weaknessBreak.Tick();

			autoFight.Tick(dt);

			buffStatus.Tick();

			// 因为不受timeScale影响, 使用未经timeScale处理的dt进行心跳
			if(null != messageBox)
				messageBox.Tick(dt / Time.timeScale);

			if(null != passiveSkillPop)passiveSkillPop.Tick(dt);

			if(showWords != null)
				showWords.Tick(dt);

			if(null != leaderSkillTip)
			{
				leaderSkillTip.Tick(dt);
			}

			if(starCondition != null)
				starCondition.Tick(dt);

			if(null != eidolonArea)
				eidolonArea.Tick();

			if(null != skillCombo)
				skillCombo.Tick(dt);

			if(null != eidolonCombo)
				eidolonCombo.Tick(dt);

			if (null != petSkill)
				petSkill.Tick(dt);

			_TickCoopUI(dt);
		}
		/// <summary>
		/// Follows the current leader's effective enemy. It skips targets that are missing, at zero
		/// HP, or not valid enemies for the Good camp. When the enemy changed, or the boss panel
		/// was hidden, it switches the boss panel to that enemy, but only if the enemy is a BOSS
		/// NPC. Any other enemy leaves the previous target in place.
		/// </summary>
		private void _UpdateTarget()
		{
			if(_host.CurrentLeader == null || _host.CurrentLeader.Behavior == null)
				return ;

			var effectiveEnemyID = _host.CurrentLeader.Behavior.GetEffectiveEnemy();
			var target = ActionHelper.GetCharacter(effectiveEnemyID);
			if(target == null || target.HPIsZero() || (EffectData.IsTarget(EffectTargetType.Enemy, EffectCampType.Good, target.Camp) == false))
				return ;

			if(!effectiveEnemyID.Equals(_targetID) || (bossInfo != null && !bossInfo.gameObject.activeInHierarchy))
			{
				var npc = target as NPC;
				if(npc == null || npc.HPIsZero())
					return ;

				// 只有BOSS需要显示*敌方*头上的血条
				if(npc.TemplateData.monsterType == MonsterType.BOSS)
				{
					_targetID.Assign(effectiveEnemyID);
					_SetTarget(npc);
				}
			}
		}

		/// <summary>
		/// Picks a boss target from damage events when no target is held yet. _targetID counts as
		/// held when its type is not 0 and its id is not -1.
		/// </summary>
		private void OnMonsterDamage(StageEvent e)
		{
			// 优先显示拥有最高优先级怪的血条
			if(_targetID.type != 0 && _targetID.id != -1)
				return ;

			DamageEvent de = e as DamageEvent;
			if(de != null)
			{
				Unique.StageUnits.StageUnit unit = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetStageUnitByCharacterID(de.damage.ReceiverID);
				if (unit != null && unit is Client.StageUnits.Monster)
				{
					Client.StageUnits.Monster monster = unit as Client.StageUnits.Monster;
					if (monster.DetailMonsterType == MonsterType.BOSS)
					{
						_targetID.Assign(monster.ObjectData);
						_SetTarget(monster.npc);
					}
					else if (monster.DetailMonsterType == MonsterType.GuardAlly)
					{
						_isShowTargetInfo = false;
						if (friendInfo != null && !friendInfo.gameObject.activeSelf)
						{
							friendInfo.gameObject.SetActive(true);
							if (monster.Character != null)
							{
								friendInfo.Init(monster);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the damage path, a spawning guard ally always reactivates the friend bar and
		/// rebinds it. This lets a newly spawned ally replace the one shown before.
		/// </summary>
		private void OnMonsterSpawn(StageEvent e)
		{
			MonsterSpawnEvent se = e as MonsterSpawnEvent;
			if (se != null && se.monster != null)
			{
				if (se.monster.DetailMonsterType == MonsterType.GuardAlly)
				{
					_isShowTargetInfo = false;
					if (friendInfo != null)
					{
						friendInfo.gameObject.SetActive(true);
						if (se.monster.Character != null)
						{
							friendInfo.Init(se.monster);
						}
					}
				}
			}
		}

		/// <summary>
		/// Tracks a low-HP state with hysteresis-free edges. The overlay turns on when HP is below
		/// _lowHPRatio and not zero. It turns off when HP is above the ratio or at zero. Each
		/// switch captures the current alpha and restarts the 1-second fade timer, then alpha lerps
		/// toward 1 or 0. Example: turning on from alpha 0.4, halfway through the fade gives 0.4 +
		/// 0.5 × 0.6 = 0.7. If a switch happens mid-fade, the new fade starts from wherever the old
		/// one stopped.
		/// </summary>
		private void _UpdateDyingGfx(float deltaTime)
		{
			// 基于百分比的剩余血量显示效果

			if(_dyingGfxVisible && ((_host.Avatar.GetCurrentHP() > _lowHPRatio) || _host.Avatar.HPIsZero()))
			{
				_dyingGfxVisible = false;
				_srcDyingGfxAlpha = dyingGfx[0].alpha;
				_fadeDyingGfxTimer.Reset();
			}
			else if(!_dyingGfxVisible && ((_host.Avatar.GetCurrentHP() < _lowHPRatio) && !_host.Avatar.HPIsZero()))
			{
				_dyingGfxVisible = true;
				_srcDyingGfxAlpha = dyingGfx[0].alpha;
				_fadeDyingGfxTimer.Reset();
			}

			if(_fadeDyingGfxTimer.IsNotExceed())
			{
				_fadeDyingGfxTimer.Increase(deltaTime);
				var gfxAlpha = Mathf.Lerp(_srcDyingGfxAlpha, _dyingGfxVisible?1: 0, _fadeDyingGfxTimer.CurrentNormalized);
				for(int i = 0; i < dyingGfx.Length; i++)
				{
					dyingGfx[i].alpha = gfxAlpha;
				}
			}
		}

		/// <summary>
		/// The boss panel is visible only with a non-null target while target info is allowed. The
		/// buff status follows the same target, and both are updated only when a boss panel exists.
		/// </summary>
		private void _SetTarget(NPC target)
		{
			if(bossInfo != null)
			{
				bossInfo.gameObject.SetActive((target != null) && _isShowTargetInfo);
				if(target != null && _isShowTargetInfo)
				{
					bossInfo.SetTarget(target);
					buffStatus.SetTarget(target);
				}
			}
		}

		/// <summary>
		/// Runs only if the game reports being in battle. When the leader has an eidolon skill and
		/// that module is unlocked, the eidolon tutorial is queued 1.25 seconds later.
		/// </summary>
		private void _OnBattleStart(StageEvent e)
		{
			if(Singleton<Game>.Instance.IsInBattle())
			{
				// 显示主将技冷却
				if(leaderSkillTip != null)
				{
					leaderSkillTip.Show(Singleton<HeroManager>.Instance.GetHostLeader());
				}

				//展现附灵技提示
				var leader = Singleton<HeroManager>.Instance.GetHostLeader();
				var eiditalSkill = leader.GetEidolonSkill();
				if(eiditalSkill > 0 && Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_EIDOLON)) {
					Bean<TimeMan>.Instance.AddWaitTimeAction(1.25f, () =>
						                                         {
							Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_BATTLE_EIDOLON);
						});
				}

				//英雄切换检查
				var host = PlayerManager.Instance.GetHostPlayer();
				// Counts filled hero slots. The switch-hero tutorial is queued as soon as a fourth
				// hero is found, and the break ensures it is queued once.
				var num = 0;
				for(var i = 0 ; i < Player.HeroNum ; i ++){
					if(host.GetHero(i) != null){
						num += 1;
					}
					if(num > 3){
						Bean<TimeMan>.Instance.AddWaitTimeAction(1.25f,()=>{
							Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_BATTLE_CAN_SWITCH_HERO);
						});
						break;
					}
				}
			}
		}

		//
		//常驻被动指针显示
		//
		void _OnHostPlayerAddPassiveSkill(StageEvent e)
		{
			var x = e as HostPlayerAddPassiveSkillEvent;
			if (x == null || null == passiveSkillPop) return;

			passiveSkillPop.Init(x.passiveSkillID);
		}

		private void _ShowWords(string words, float time, Color top, Color bottom)
		{
			if(showWords != null)
			{
				showWords.Show(words, time, top, bottom);
			}
		}

		/// <summary>
		/// Forwards to the message box if one is assigned. Otherwise the request is dropped.
		/// </summary>
		private void _ShowMessageBox(string title, string content, 
			string button1, bool withCountdown = false, long disappearTime = 0, System.Action onCountdownOver = null,
		bool withCost = false, EGoodsType goodsType = EGoodsType.GOODS_CASH, int goodNum = 0,
		System.Action onConfirm = null, System.Action onClose = null)
		{
			if(null != messageBox) messageBox.Show(title, content, button1, 
				withCountdown, disappearTime, onCountdownOver,
				withCost, goodsType, goodNum,
				onConfirm, onClose);
		}

		#region  教程相关

		/// <summary>
		/// Maps tutorial aliases to the HUD object the tutorial highlights, and returns null for
		/// unknown aliases. Skill button slots: 0 is normal attack, 1 is the specialty/interrupt
		/// skill, 3 is roll, 4 is eidolon. Hero panel slots 0–2 are the avatar and the two
		/// partners.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{

			if(buttonAlias == "ClickCommonAttack") {
				return skillButtons[0].btn.gameObject;
			} else if(buttonAlias == "ClickCommonSkill") {
				return skillButtons[1].btn.gameObject;
			} else if(buttonAlias == "ClickSelfSwitchSkill" || 
				buttonAlias == "SeeRageStop" || 
				buttonAlias  == "SeeRageFlying" || 
				buttonAlias == "ExplainEidolonSkill1"/*缺少爆氣按鈕應對*/) {
				return heroInfos[0].btn.gameObject;
			} else if(buttonAlias == "ClickFirstPartnerSwitchSkill") {
				return heroInfos[1].btn.gameObject;
			} else if(buttonAlias == "ClickSecondPartnerSwitchSkill") {
				return heroInfos[2].btn.gameObject;
			} else if(buttonAlias == "SeeInterruptSkill") {
				return skillWarning.gameObject;
			} else if(buttonAlias == "ClickInterruptSkill") {
				return skillButtons[1].btn.gameObject;
			} else if(buttonAlias == "ClickWeaknessPoint") {
				return weaknessBreak.GetActiveWeaknessPoint();
			} else if (buttonAlias == "ChangePartner" || buttonAlias == "ShowChangePartner") {
				return heroSwitch.btnSwitchPartner.gameObject;
			} else if (buttonAlias == "ClickAutoFight") {
				return autoFight.btnSwitchManualAuto.gameObject;
			} else if (buttonAlias == "ClickRollSkill") {
				return skillButtons[3].btn.gameObject;
			} else if (buttonAlias == "ClickEidolonSkill" || buttonAlias == "ExplainEidolonSkill2") {
				return skillButtons[4].btn.gameObject;
			}

			return null;
		}

		/// <summary>
		/// Prepares game state so the highlighted control can actually be used. It reveals icons,
		/// refills rage or eidolon power, or cancels the current skill and resets the target
		/// skill's cooldown, then ticks the button so its cooldown display matches.
		/// </summary>
		public override void StartTutorialStep(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickCommonAttack") {
				SetCommonAttackIconShow(true);
				skillButtons[0].CopyBtnForTutorial();
			} else if(buttonAlias == "ClickCommonSkill") {
				SetActivePassiveSkillsIconShow(true);
			} else if(buttonAlias == "ClickInterruptSkill") {
				var hero = _host.Avatar;
				var skillID = hero.GetActiveSkill(ActiveSkillIndex.Specialty);
				_ResetSkill(hero, skillID);
				//这是技能 CD读秒
				skillButtons[1].Tick();
			} else if(buttonAlias == "ClickSelfSwitchSkill") {
				_host.Avatar.SetRage(Hero.MaxRage);
				heroInfos[0].SetVisible(true);
				heroInfos[0].Tick(0);
			} else if(buttonAlias == "ClickFirstPartnerSwitchSkill") {
				var hero = _host.GetHero(HeroIndex.Second);
				if(hero != null)
					hero.SetRage(Hero.MaxRage);
			} else if(buttonAlias == "ClickSecondPartnerSwitchSkill") {
				SetHeroAIActive(HeroIndex.Third, true);
				var hero = _host.GetHero(HeroIndex.Third);
				if(hero != null)
					hero.SetRage(Hero.MaxRage);
			} else if(buttonAlias == "ClickRollSkill") {
				SetActiveRollSkillIconShow(true);
				var hero = _host.Avatar;
				var skillID = hero.GetRollSkill();
				_ResetSkill(hero, skillID);
				skillButtons[3].Tick();
			} else if(buttonAlias == "ShowPartner") {
				SetHeroAndIcon(HeroIndex.Second, true);
				SetHeroAndIcon(HeroIndex.Third, true);
			} else if(buttonAlias == "ChangePartner" || buttonAlias == "ShowChangePartner") {
				SetHeroSwitchBtnShow(true, true);
			} else if(buttonAlias == "ClickAutoFight") {
				autoFight.SetActiveEx(true);
				accelerateArea.SetActiveEx(true);
			} else if(buttonAlias == "ShowPartner1") {
				SetHeroAndIcon(HeroIndex.Second, true);
			} else if(buttonAlias == "ShowPartner2") {
				// The third hero is shown but its AI is switched off for this step. The
				// ClickSecondPartnerSwitchSkill step turns it back on.
				SetHeroAndIcon(HeroIndex.Third, true);
				SetHeroAIActive(HeroIndex.Third, false);
			} else if(buttonAlias == "ClickEidolonSkill") {
				_host.SetEidolonPower(Player.MaxEidolonPower);
				SetEidolonSkillIconShow(true);
			}
		}

		/// <summary>
		/// Does nothing if that hero slot is empty.
		/// </summary>
		private void SetHeroAIActive(HeroIndex index, bool active)
		{
			var hero = _host.GetHero(index);
			if(hero == null)
				return ;

			hero.stageUnit.SetAIActive(active);
		}

		/// <summary>
		/// Showing a hero first moves it to its team position, then makes it appear. The hero panel
		/// at the same slot index is toggled, and its widgets are refreshed only when shown.
		/// </summary>
		private void SetHeroAndIcon(HeroIndex index, bool show)
		{
			var hero = _host.GetHero(index);
			if(hero == null)
				return ;

			if(show) {
				hero.Position = hero.GetPositionInTeam(true);
				hero.Appear();
			} else {
				hero.Disappear();
			}
			heroInfos[(int)index].SetVisible(show);

			if(show)
				_ForceUpdateWidget(heroInfos[(int)index].gameObject);
		}

		/// <summary>
		/// Interrupts any running skill and resets the hero FSM before clearing the cooldown, so
		/// the skill can be cast immediately. A skill ID the hero doesn't have leaves cooldowns
		/// untouched.
		/// </summary>
		private void _ResetSkill(Hero hero, int skillID)
		{
			var ski = hero.GetEffectingSkill();
			if(ski != null)
				ski.Interrupt();
			hero.ResetFSM();
			var skill = hero.GetSkill(skillID);
			if(skill != null)
				skill.ResetCoolTime();
		}

		/// <summary>
		/// Performs the tutorial action for the alias, as if the player had pressed the control
		/// prepared by StartTutorialStep. Unknown aliases do nothing.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickCommonAttack") {
				_host.Avatar.Behavior.StartNormalAttack();
			} else if(buttonAlias == "ClickCommonSkill") {
				skillButtons[1].CastSkill(true);
			} else if(buttonAlias == "ClickInterruptSkill") {
				skillButtons[1].CastSkill(true);
			} else if(buttonAlias == "ClickSelfSwitchSkill") {
				heroInfos[0].CastUltiSkill();
			} else if(buttonAlias == "ClickFirstPartnerSwitchSkill") {
				heroInfos[1].CastUltiSkill();
			} else if(buttonAlias == "ClickSecondPartnerSwitchSkill") {
				heroInfos[2].CastUltiSkill();
			} else if(buttonAlias == "ChangePartner") {
				heroSwitch.SwitchPartner();
			} else if(buttonAlias == "ClickEidolonSkill") {
				skillButtons[4].CastSkill(true);
			} else if(buttonAlias == "ClickAutoFight") {
				autoFight.Click_SwitchManualAuto();
			} else if (buttonAlias == "ClickRollSkill") {
				skillButtons[3].CastSkill(true);
			}
		}

		/// <summary>
		/// In the newbie dungeons detected by _HideUI, the skill icons, auto-fight and accelerate
		/// controls start hidden. Auto-fight is also hidden when the tutorial asks for it, unless
		/// tutorials are disabled in config.
		/// </summary>
		private void CheckTutorialThings() {
			var needHideUI = _HideUI();
			var isDisableTutorial = Config.tutorialconst.disable_tutorial;

			SetCommonAttackIconShow(!needHideUI);
			SetActivePassiveSkillsIconShow(!needHideUI);
			SetActiveRollSkillIconShow(!needHideUI);
			SetEidolonSkillIconShow(!needHideUI);

			// 隐藏战斗设置和加速开关
			bool bHideAutoFight = needHideUI || (!isDisableTutorial && Bean<TutorialMan>.Instance.NeedHideAutoFightOnShow());
			if (bHideAutoFight)
			{
				autoFight.SetActiveEx(false);
				accelerateArea.SetActiveEx(false);
			}
			TestHeroInfoNeedHide();
			TestEidolonNeedHide();
		}
		
		/// <summary>
		/// Hides the eidolon button in the configured eidolon tutorial dungeon until that dungeon
		/// has been finished.
		/// </summary>
		private void TestEidolonNeedHide(){
			var dungeonID = StageManager.Instance.CurrentDungeonID;
			if(dungeonID == Config.tutorialconst.fake_eidolon_dungeon_id && !Bean<DungeonMan>.Instance.IsFinished(dungeonID)){
				SetEidolonSkillIconShow(false);
			}
		}

		/// <summary>
		/// Re-reads the host, because it also runs from OnStartFight. In the newbie dungeons, the
		/// avatar panel and both partners are hidden. Otherwise, the configured tutorial dungeons
		/// hide the second or third partner until they are finished. heroSwitch is then rebound to
		/// the host, and its button is shown only outside the newbie dungeons.
		/// </summary>
		private void TestHeroInfoNeedHide() {
			_host = PlayerManager.Instance.GetHostPlayer();

			var dungeonID = StageManager.Instance.CurrentDungeonID;

			var needHideUI = _HideUI();
			if(needHideUI) {
				heroInfos[0].SetVisible(false);
				SetHeroAndIcon(HeroIndex.Second, false);
				SetHeroAndIcon(HeroIndex.Third, false);
			} else {
				if(dungeonID == Config.tutorialconst.fake_kate_dungeon_id && !Bean<DungeonMan>.Instance.IsFinished(dungeonID)) {
					SetHeroAndIcon(HeroIndex.Second, false);
				} else if(dungeonID == Config.tutorialconst.fake_eit_dungeon_id && !Bean<DungeonMan>.Instance.IsFinished(dungeonID)) {
					SetHeroAndIcon(HeroIndex.Third, false);
				}
			}

			heroSwitch.Init(_host);
			SetHeroSwitchBtnShow(!needHideUI);
		}

		/// <summary>
		/// True for the long-process fake dungeon and the first short-process newbie dungeon, as
		/// judged by the role-creation config.
		/// </summary>
		private bool _HideUI() {
			int dungeonID = StageManager.Instance.CurrentDungeonID;
			return Config.rolecreateprocess.IsLongProcessFakeDungeon(dungeonID) || Config.rolecreateprocess.IsShortProcessNewBieDungeon1(dungeonID);
		}

		public void SetCommonAttackIconShow(bool bShow) {
			skillButtons[0].SetVisible(bShow);
			_ForceUpdateWidget(skillButtons[0].gameObject);
		}

		/// <summary>
		/// Slots 1, 2 and 5 are toggled together. Unlike the other setters, this one doesn't force
		/// a widget refresh.
		/// </summary>
		public void SetActivePassiveSkillsIconShow(bool bShow) {
			skillButtons[1].SetVisible(bShow);
			skillButtons[2].SetVisible(bShow);
			skillButtons[5].SetVisible(bShow);
		}

		public void SetActiveRollSkillIconShow(bool bShow) {
			skillButtons[3].SetVisible(bShow);
			_ForceUpdateWidget(skillButtons[3].gameObject);
		}

		/// <summary>
		/// Loops over HeroIndex.MaxNum, so heroInfos needs at least that many entries.
		/// </summary>
		public void TemporarySetHeroIconShow(bool bShow)
		{
			for (int i = 0; i < (int)HeroIndex.MaxNum; ++i)
			{
				heroInfos[i].TemporarySetVisible(bShow);
			}
		}

		public void SetHeroSwitchBtnShow(bool bShow, bool forceVisible = false) {
			heroSwitch.SetVisible(bShow, forceVisible);
			_ForceUpdateWidget(heroSwitch.gameObject);
		}

		public void SetEidolonSkillIconShow(bool bShow) {
			skillButtons[4].SetVisible(bShow);
			_ForceUpdateWidget(skillButtons[4].gameObject);
		}

		/// <summary>
		/// Includes inactive children, so widgets being revealed refresh their layout right away. A
		/// null object is ignored.
		/// </summary>
		private void _ForceUpdateWidget(GameObject go)
		{
			if(go == null)
				return ;

			var widgets = go.GetComponentsInChildren<UIWidget>(true);
			for(int i=0; i<widgets.Length; i++)
				widgets[i].Update();
		}
		#endregion  教程相关

		private GameObjectPool _namePools;
		private HostPlayer _host;
		private float _lowHPRatio;
		private float _srcDyingGfxAlpha;
		private const int _TutorialCommonSkillIndex = 1;
		private const int _TutorialInterruptSkillIndex = 1;
		/// <summary>
		/// Identifies the unit shown in the boss panel. OnHide clears it, and OnMonsterDamage and
		/// _UpdateTarget assign it.
		/// </summary>
		private ObjectData _targetID = new ObjectData();

		/// <summary>
		/// One-second span for the low-HP overlay fade. OnInit sets it to exceeded.
		/// </summary>
		private Unique.Counter _fadeDyingGfxTimer = new Unique.Counter(1f);
		private bool _dyingGfxVisible = false;
		/// <summary>
		/// Gates the boss panel in _SetTarget. It is turned off on tower stages, by HideEnemyNode,
		/// and when a guard ally appears. It is turned back on by ShowEnemyNode.
		/// </summary>
		private bool _isShowTargetInfo = true;

		// 副本倒计时所属的脚本: 副本叫做 dungeon time count down，在爬塔上调用这个方法时名称语义不变, 换一个名字不妨碍教程调用，特殊化
		private GUIFightMainDungeonTime _dungeonTimeScript = null;
		/// <summary>
		/// A request for this window. Each method sets Type and the data for that request,
		/// OnRefresh handles it and then calls Clear. Only the most recent call before a refresh
		/// takes effect, except for LeftPanelHideCount, which accumulates.
		/// </summary>
		public class Cmd : CmdBase
		{
			public enum EventType
			{
				None,
				ShowProgress,
				ShowHintText,
				UpdateAutoFightBtn,
				HideEnemyNode,
				ShowEnemyNode,
				ShowNPCPositionPrompt,
				HideNPCPositionPrompt,
				ShowHeroIcon,
				HideHeroIcon,
				ShowWords,
				ShowMessageBox,
				ShowWarning,
				HideWarning,
				ShowMissionArea,
				HideMissionArea,
				ShowLeftPanel,
				HideLeftPanel,
				ShowPetSkill,
				HidePetSkill,
			}

			public EventType Type { get; private set; }

			///////////////////////////////////////////////////////////
			// show progress
			public int Progress { get; private set; }
			
			///////////////////////////////////////////////////////////
			public int HeroID { get; private set; }

			///////////////////////////////////////////////////////////
			public bool IsShow { get; private set; }

			public string Words { get; private set; }// 剧情文字
			public float WordTime { get; private set; }
			public Color WordColorTop { get; private set; }
			public Color WordColorBottom { get; private set; }

			public string MessageBoxTitle { get; private set; }
			public string MessageBoxContent { get; private set;}
			public string MessageBoxButton1 { get; private set; }
			public System.Action MessageBoxOnConfirm { get; private set; }
			public System.Action MessageBoxOnClose { get; private set; }

			public bool MessageBoxWithCost { get; private set; }
			public EGoodsType MessageBoxGoodsType { get; private set; }
			public int MessageBoxGoodsNum { get; private set; }

			public bool MessageBoxWithCountdown { get; private set; }
			public long MessageBoxDisappearTime { get; private set; }
			public System.Action MessageBoxOnCountdownOver { get; private set; }

			public string WarningMessage { get; private set; }

			public int LeftPanelHideCount { get; set; }

			public Cmd() : base(CmdID.CmdFightMain)
			{
			}

			public void UpdateAutoFightBtn()
			{
				Type = EventType.UpdateAutoFightBtn;
			}

			public void ShowFightProgress(int p)
			{
				Type = EventType.ShowProgress;
				IsShow = true;
				Progress = p;
			}

			/// <summary>
			/// Uses the ShowProgress type with IsShow false, so progress show and hide share one
			/// request type.
			/// </summary>
			public void HideFightProgress()
			{
				Type = EventType.ShowProgress;
				IsShow = false;
			}

			public void HideEnemyNode()
			{
				Type = EventType.HideEnemyNode;
			}

			public void ShowEnemyNode()
			{
				Type = EventType.ShowEnemyNode;
			}

			public void ShowNPCPositionPrompt()
			{
				Type = EventType.ShowNPCPositionPrompt;
			}

			public void HideNPCPositionPrompt()
			{
				Type = EventType.HideNPCPositionPrompt;
			}

			public void ShowHeroIcon()
			{
				Type = EventType.ShowHeroIcon;
			}

			public void HideHeroIcon()
			{
				Type = EventType.HideHeroIcon;
			}

			public void ShowWords(string words, float time, Color top, Color bottom)
			{
				Type = EventType.ShowWords;
				Words = words;
				WordTime = time;
				WordColorTop = top;
				WordColorBottom = bottom;
			}

			/// <summary>
			/// 弹窗
			/// </summary>
			/// <param name="title"></param>
			/// <param name="content"></param>
			/// <param name="button1"></param>
			/// <param name="onConfirm"></param>
			/// <param name="onClose"></param>
			public void ShowMessageBox(string title, string content,
			                           string button1 = null,
			                           bool withCountdown = false, long disappearTime = 0L, System.Action onCountdownOver = null,
			                           bool withCost = false, EGoodsType goodsType = EGoodsType.GOODS_CASH, int goodNum = 0,
			                           System.Action onConfirm = null, System.Action onClose = null)
			{
				Type = EventType.ShowMessageBox;
				MessageBoxTitle = title;
				MessageBoxContent = content;
				// A null or empty button label falls back to the localized common confirm text.
				MessageBoxButton1 = string.IsNullOrEmpty(button1) ? Locale.L("ui.common.button.sure") : button1;
				MessageBoxOnConfirm = onConfirm;
				MessageBoxOnClose = onClose;


				MessageBoxWithCost = withCost;
				MessageBoxGoodsType = goodsType;
				MessageBoxGoodsNum = goodNum;

				MessageBoxWithCountdown = withCountdown;
				MessageBoxDisappearTime = disappearTime;
				MessageBoxOnCountdownOver = onCountdownOver;
			}

			public void ShowWarning(string msg)
			{
				WarningMessage = msg;
				Type = EventType.ShowWarning;
			}

			public void HideWarning()
			{
				Type = EventType.HideWarning;
			}

			public void ShowMissionArea()
			{
				Type = EventType.ShowMissionArea;
			}

			public void HideMissionArea()
			{
				Type = EventType.HideMissionArea;
			}

			/// <summary>
			/// Decrements the hide counter and clamps it at zero. Example: after two HideLeftPanel
			/// calls the count is 2, the first show makes it 1 and the panel stays hidden, and the
			/// second makes it 0 and the panel shows. A show at 0 stays at 0.
			/// </summary>
			public void ShowLeftPanel()
			{
				Type = EventType.ShowLeftPanel;
				LeftPanelHideCount = Mathf.Max(--LeftPanelHideCount, 0);
			}

			public void HideLeftPanel()
			{
				Type = EventType.HideLeftPanel;
				++LeftPanelHideCount;
			}

			public void Clear()
			{
				Type = EventType.None;
			}
		}

		/// <summary>
		/// Chat request configured for battle: it names the battle full-chat and simple-chat
		/// windows and uses the battle style.
		/// </summary>
		public class CmdPublicChatSimple: GUIPublicChatSimple.Cmd
		{
			public override CmdID FullChatCmdID
			{
				get{return CmdID.CmdPublicChatBattle;}
			}
			public override CmdID SimpleChatCmdID
			{
				get{return CmdID.CmdBattlePublicChatSimple;}
			}

			/// <summary>
			/// Closing the full battle chat navigates back to a new simple battle chat.
			/// </summary>
			System.Action _FullChatCloseAction = ()=>Bean<UIMan>.Instance.NavigateShow(new GUIFightMain.CmdPublicChatSimple(), null, false);
			public override System.Action FullChatCloseAction {
				get { return _FullChatCloseAction; }
			}

			public CmdPublicChatSimple() : base(CmdID.CmdBattlePublicChatSimple) 
			{
				WindowStyle = GUIPublicChatSimple.Style.Battle;
			}
		}
	}

}
