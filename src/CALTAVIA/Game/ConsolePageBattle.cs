/*
 * Provides a debug console page for battles. OnGUI draws rows of fields and buttons, chosen by
 * game state, and each button forwards to a public static helper that acts on the host leader,
 * players or monsters. The page also collects per-character battle statistics. The constructor
 * hooks fight start and end, and _OnEnterBattle registers heroes, watches their FSMs and
 * subscribes to stage events. The event handlers then add damage, healing, control time, casts and
 * interruptions into the static battleStats dictionary keyed by character ID, but only while
 * isCollecting is true. SaveStatsToFile writes the rows out as CSV.
 */
using System.Collections.Generic;
using CALTAVIA.Fight;
using Client;
using Unique.StageUnits;
using Client.Character;
using CALTAVIA.Unity;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using global::Client.StageUnits;
using System.IO;
using System;
using global::Client.Character;
using System.Text;
using Metadata;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Each instance subscribes its own _OnEnterBattle and _OnExitBattle to UnityFightMan in the
	/// constructor, and its instance handlers are what feed the shared static statistics.
	/// </summary>
	public class ConsolePageBattle : ConsolePage
	{
		// Enter Battle
		int dungeonId;
		// Cast skill
		int _skillId;
		int _skillLevel;
		// PassiveSkill
		int passiveSkillID;
		// Buff
		int buffID;
		// SpawnMonster
		int monsterID;
		/// <summary>
		/// Spawn defaults place one monster 3 units in front of the leader. Because spawnRadius
		/// starts at 0, SpawnMonster puts every monster on exactly that point until a radius is
		/// entered.
		/// </summary>
		int monsterCount = 1;
		float spawnDistance = 3.0f;
		float spawnRadius;

		int heroID;

		// Hp
		int hp;

		/// <summary>
		/// Holds only the last request made through this page and is never read back from the
		/// heroes. Each _HidePartner call therefore just flips it and pushes the new value.
		/// </summary>
		bool _partnerHided;

		/// <summary>
		/// Maps each watched character FSM to its character ID so _OnStateChange can find the stats
		/// row. Its keys also mark which FSMs already carry the _OnStateChange handler, and the
		/// spawn paths check them before subscribing again. _OnExitBattle unhooks and clears it.
		/// </summary>
		Dictionary<CharacterFSM, int> fsmDictionary = new Dictionary<CharacterFSM, int>();
		/// <summary>
		/// Static and shared with the BattleStats duration getters. While it is false, every stat
		/// event handler returns at once and no running time is added to any duration.
		/// </summary>
		static bool isCollecting = false;
		/// <summary>
		/// showSkillStats adds per-skill rows under each character in the on-screen table.
		/// autoStats makes _FightRealStart switch collection on by itself.
		/// </summary>
		private bool showSkillStats = false;
		private bool autoStats = false;

		/// <summary>
		/// Statistics rows keyed by character ID, for heroes, substitute-leader NPCs and spawned
		/// monsters alike. They survive _ResetStats, which only zeroes them, but are dropped by
		/// _OnExitBattle.
		/// </summary>
		private static Dictionary<int, BattleStats> battleStats = new Dictionary<int, BattleStats>();
		/// <summary>
		/// One statistics row per character. The static fields form a session clock shared by every
		/// row, and the instance fields form this character's own clock, which runs only while it
		/// is in the fight and alive.
		/// </summary>
		private class BattleStats
		{
			/// <summary>
			/// Session clock: LastDuration banks the time of earlier collecting spans, and
			/// StartTime is the tick at which the current span began. _StopStats folds the running
			/// span into LastDuration.
			/// </summary>
			internal static float LastDuration;
			internal static float StartTime;

			public int ID;
			public string name;
			public float idleDuration;
			public float moveDuration;
			public float wildDuration;
			/// <summary>
			/// lastDuration banks this character's earlier spans and startTime marks the current
			/// one. stateTime is when its FSM entered its current state, used to time idle, move
			/// and controlled periods. inFight turns false while the unit is in DISAPPER, and dead
			/// stops its clock after death.
			/// </summary>
			internal float lastDuration;
			internal float startTime;
			internal float stateTime;
			internal bool inFight;
			internal bool dead;
			public long totalDamage;
			public long totalHeal;
			public long effectiveHeal;
			public long totalHurt;
			public int totalInterrupt;
			public float totalOutputControl;

			/// <summary>
			/// Banked time plus the running span while collecting. Example: LastDuration 10,
			/// StartTime 100, tick 105 while collecting gives 15; after _StopStats banks it, the
			/// value stays 15 until the next StartStats.
			/// </summary>
			public static float Duration { get { return LastDuration + (isCollecting ? Bean<UnityFightMan>.Instance.Core.GetTickTime() - StartTime : 0); } }
			/// <summary>
			/// Same sum per character, but the running span only counts while collecting, in the
			/// fight and not dead. Example: lastDuration 4 and startTime 50 at tick 58 gives 12;
			/// once dead it returns the banked 4 plus nothing, which is why death handlers bank
			/// first.
			/// </summary>
			public float duration { get { return lastDuration + (isCollecting && inFight && !dead ? Bean<UnityFightMan>.Instance.Core.GetTickTime() - startTime : 0); } }

			/// <summary>
			/// skills holds counters per skill ID and is filled lazily by the event handlers.
			/// skillIds is the ordered slot list that decides the CSV column groups, so a slot may
			/// have no skills entry yet.
			/// </summary>
			public readonly Dictionary<int, SkillStats> skills = new Dictionary<int, SkillStats>();
			public readonly List<int> skillIds = new List<int>();

			/// <summary>
			/// Zeroes every counter and restarts both clocks at the current tick. ID, name,
			/// skillIds, inFight and dead are kept, so CSV column groups stay aligned after a
			/// reset.
			/// </summary>
			public void Clear()
			{
                lastDuration = 0f;
                startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				idleDuration = 0f;
				moveDuration = 0f;
				wildDuration = 0f;
				totalDamage = 0;
				totalHeal = 0;
				effectiveHeal = 0;
				totalHurt = 0;
				totalInterrupt = 0;
				totalOutputControl = 0;
				skills.Clear();
			}
			/// <summary>
			/// Counters for one skill of one character. _OnDamage recomputes damageRatio as this
			/// skill's share of the owner's totalDamage.
			/// </summary>
			internal class SkillStats
			{
				public int skillID;
				//释放次数
				public int castTimes = 0;
				//伤害量
				public float totalDamage = 0f;
				//伤害占比
				public float damageRatio = 0f;
				//输控时间
				public float outputControl = 0f;
				//被打断次数
				public int interruptTimes = 0;
				//治疗量
				public long totalHeal = 0;
				//有效治疗量
				public long effectiveHeal = 0;
            
                /// <summary>
                /// Emits one seven-field CSV group with a leading comma so it can be appended
                /// straight after the character columns. The order (id, casts, damage, control,
                /// heal, effective heal, interrupts) follows the file header, and damageRatio is
                /// not written.
                /// </summary>
                public override string ToString()
                {
                    return string.Format(",{0},{1},{2},{3},{4},{5},{6}", skillID, castTimes, totalDamage, outputControl, totalHeal, effectiveHeal, interruptTimes);
                }
			}

            /// <summary>
            /// Writes the eleven character columns in header order: the session Duration, then this
            /// character's own duration and its totals. idleDuration and moveDuration appear only
            /// on screen, not in the file. One seven-field group follows per skillIds slot.
            /// </summary>
            public override string ToString()
            {
                char comma = ',';
                StringBuilder builder = new StringBuilder();
                builder.Append(this.ID);
                builder.Append(comma);
                builder.Append(this.name);
                builder.Append(comma);
                builder.Append(Duration);
                builder.Append(comma);
                builder.Append(this.duration);
                builder.Append(comma);
                builder.Append(this.totalDamage);
                builder.Append(comma);
				builder.Append(totalOutputControl);
                builder.Append(comma);
				builder.Append(wildDuration);
                builder.Append(comma);
                builder.Append(this.totalHeal);
                builder.Append(comma);
                builder.Append(this.effectiveHeal);
                builder.Append(comma);
				builder.Append(totalHurt);
                builder.Append(comma);
				builder.Append(totalInterrupt);
                for (int i = 0; i < skillIds.Count; i++)
                {
                    // Zero IDs are the placeholder slots of NPC rows, and skills with no recorded
                    // event have no entry. Both get empty fields.
                    if (skillIds[i] != 0 && skills.ContainsKey(skillIds[i]))
                    {
                        builder.Append(skills[skillIds[i]].ToString());
                    }
                    else
                    {
                        // Seven empty fields, one per SkillStats.ToString field, so later groups
                        // stay under their headers.
                        builder.Append(",,,,,,,");
                    }
                }
                return builder.ToString();
            }
        }

		/// <summary>
		/// Hooks fight start and end so statistics tracking is set up and torn down with each
		/// fight, even when this page is not being drawn.
		/// </summary>
		public ConsolePageBattle()
			:base("battle")
		{
			UnityFightMan man = Bean<UnityFightMan>.Instance;
			man.OnStartFight += _OnEnterBattle;
			man.OnEndFight += _OnExitBattle;
		}

		static bool IsInMainCity()
		{
			return Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity;
		}
		/// <summary>
		/// Battle, BattleResult and PeakArena all count here. Most static helpers return early when
		/// none of these states is current.
		/// </summary>
		static bool IsInBattleOrBattleResult()
		{
			return (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Battle)
				   || (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.BattleResult)
				   || Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.PeakArena;
		}

		/// <summary>
		/// Runs on every IMGUI pass, so each field's value is read back into its member every
		/// frame. Buttons fire their handlers during the pass in which they are clicked. Sections
		/// depend on the current game state.
		/// </summary>
		public override void OnGUI()
		{
			if (IsInMainCity())
			{
				using (new GUILayout.HorizontalScope())
				{
					if (Bean<DungeonMan>.Instance != null)
					{
						// The asterisk prefix shows that the skip-dungeon debug flag is currently
						// on.
						string tag = Bean<DungeonMan>.Instance.DEBUG_Finish_Dungeon_At_Once ? "*" : "";
						Button(tag + "跳过副本", () => { Bean<DungeonMan>.Instance.DEBUG_Finish_Dungeon_At_Once = !Bean<DungeonMan>.Instance.DEBUG_Finish_Dungeon_At_Once; });
					}

					dungeonId = IntField("Dungeon Id", dungeonId);

					Button("Go", _EnterBattle);
				}
			}
			else if (IsInBattleOrBattleResult())
			{
				using (new GUILayout.HorizontalScope("Box"))
				{
                    // Writes the toggle straight into a static flag on Hero every frame, so the
                    // flag always mirrors the checkbox.
                    Hero.AssistantRollWithAvatar = GUILayout.Toggle(Hero.AssistantRollWithAvatar, "伙伴跟随滚动");

					//WTF Mode
					StageUnitManager.Instance.GM_WTFMode = GUILayout.Toggle(StageUnitManager.Instance.GM_WTFMode, "WTF");

					//Full Rage
					Button("Max Rage", _MaxRage);

					//Finish Battle only for normal battle
					if (!StageManager.Instance.IsCoopBattle())
						Button("Finish Battle", _FinishBattle);

					//Suicide
					Button("Suicide", _Suicide);

					//Revive
					Button("Revive", _Revive);

					// ButcherMode
					bool isButcherMode = GUILayout.Toggle(StageUnitManager.Instance.GM_ButcherMode, "ButcherMode");
					// Called every frame with the toggle's value rather than only on change. The
					// mode therefore follows the checkbox continuously while in battle.
					SetButcherMode(isButcherMode);
				}

				using (new GUILayout.HorizontalScope("Box"))
				{
					// GetDesc appends On or Off, so these buttons show the current flag and flip
					// it when clicked.
					Button(GetDesc("玩家免伤", StageUnitManager.Instance.PlayerNotDamageable), _PlayerNotDamagable);

					Button(GetDesc("怪物免伤", StageUnitManager.Instance.MonsterNotDamageable), _MonsterNotDamagable);

					//Hide Partner
					Button("Hide/Show Partner", _HidePartner);

					//Set HP
					hp = IntField("Hp", hp);

					Button("Set HP", _SetMonsterHP);

					//Reset Eidolon Power
					Button("Reset Eidolon", _ResetEidolon);

					//Active Captain
					Button("Active Captain", _ActiveCaptain);
				}

			}

			// Coop boss battles get an extra row to cap the number of visible heroes, applied
			// through CoopBattleMan when Set is pressed.
			if (StageManager.Instance.IsCoopBossBattle())
			{
				using (new GUILayout.HorizontalScope("Box"))
				{
					coopBossBattleMaxViewHero = IntField("Max Heros", coopBossBattleMaxViewHero);
					Button("Set", _SetCoopBossMaxViewHero);
				}
			}

			using (new GUILayout.HorizontalScope("Box"))
			{
				this.mainHeroTimeScale = FloatField("MainHeroTimeScale", this.mainHeroTimeScale);
				this.Button("SetTimeScale", this._SetMainHeroTimeScale, 1f);
				// Shows whether fight recording is on; clicking toggles recording and realtime
				// mode together.
				Button(GetDesc("战斗验证", FightRecordMan.Instance.Recording), _FightValidation);
			}

			//Cast Skill
			using (new GUILayout.HorizontalScope("Box"))
			{
				_skillId = IntField("Skill Id", _skillId);

				_skillLevel = IntField("Level", _skillLevel);

				Button("Cast Skill", _CastSkill);

				// build buff
				buffID = IntField("    Buff Id", buffID);
				using (new GUILayout.HorizontalScope())
				{
					Button("Add", _AddBuff);
					Button("Disperse", _DisperseBuff);
				}
			}

			//Passive Skill
			using (new GUILayout.HorizontalScope("Box"))
			{
				passiveSkillID = IntField("PassiveSkill Id", passiveSkillID);
				using (new GUILayout.HorizontalScope())
				{
					Button("Add", _AddPassiveSkill);
					Button("Remove", _RemovePassiveSkill);
					Button("AddDestiny", () => SetDestinyPassiveSkill(true));
					Button("DelDestiny", () => SetDestinyPassiveSkill(false));
				}
			}

			//Spawn Monster
			using (new GUILayout.HorizontalScope("box"))
			{
				using (new GUILayout.HorizontalScope())
				{
					monsterID = IntField("Monster Id", monsterID);

					monsterCount = IntField("Count", monsterCount);
				}

				using (new GUILayout.HorizontalScope())
				{
					spawnDistance = FloatField("Distance", spawnDistance);

					spawnRadius = FloatField("Radius", spawnRadius);
				}

				Button("Spawn Monster", _SpawnMonster);
			}

			//Spawn Hero
			using (new GUILayout.HorizontalScope("box"))
			{
				using (new GUILayout.HorizontalScope())
				{
					heroID = IntField("Hero Id", heroID);
				}

				Button("Spawn Hero", _SpawnHero);
			}

			// Needs a host player because the row reads its current fight status; GetHostPlayer is
			// called again inside.
			if (PlayerManager.Instance.GetHostPlayer() != null && IsInBattleOrBattleResult())
			{
				using (new GUILayout.HorizontalScope("box"))
				{
					Color defaultColor = GUI.color;
					int curFightStatus = (int)PlayerManager.Instance.GetHostPlayer().GetFightStatus();
					// Draws one button per FightStatus value 0 to 2 and tints the active one
					// green; GUI.color is restored after the loop.
					for (int i = 0; i < 3; ++i)
					{
						GUI.color = i == curFightStatus ? Color.green : defaultColor;
						Button(((FightStatus)i).ToString(), () => SetFightStatus(i));
					}
					GUI.color = defaultColor;
					// The auto-cast buttons are green while the matching FightTest flag is on and
					// gray while off; clicking inverts the flag.
					using (new BackGroundColor(FightTest.autoCastUltraSkill ? Color.green : Color.gray))
					{
						Button("Cast UltiSkill", () => SetAutoCastUltiSkill(!FightTest.autoCastUltraSkill));
					}
					using (new BackGroundColor(FightTest.autoCastEidolon ? Color.green : Color.gray))
					{
						Button("Cast Eidolon", () => SetAutoCastEidolon(!FightTest.autoCastEidolon));
					}
				}
            }
            // battle stats
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope())
                {
                    // Acts only on an edge of the toggle: turning it on calls StartStats and
                    // turning it off calls _StopStats, so a checkbox that stays on does not
                    // restart the clocks.
                    bool begin = GUILayout.Toggle(isCollecting, "Battle Stats");
                    if (isCollecting != begin)
                    {
						if (begin)
						{
							StartStats();
						}
						else
						{
							_StopStats();
						}
                    }
					// Shows Continue while the game is paused and Pause otherwise, bound directly
					// to Game's methods.
					if (Singleton<Game>.Instance.IsPaused)
					{
						Button("Continue", Singleton<Game>.Instance.StopPause);
					}
					else
					{
						Button("Pause", Singleton<Game>.Instance.Pause);
					}

					Button("Reset Stats", _ResetStats);
					showSkillStats = GUILayout.Toggle(showSkillStats, "Show Skill");
					autoStats = GUILayout.Toggle(autoStats, "Auto Stats");
				}
            }

			// On-screen table of the live statistics. The duration column uses the running
			// per-character getter, so it advances while collecting.
			if (battleStats.Count > 0)
			{
				GUILayout.Label("ID\t名字\t\t时长\tIdle\tMove\t被强控\t伤害\t治疗\t有效治疗");

                foreach (var stat in battleStats)
                {
                    var state = stat.Value;
                    if (state == null) continue;
                    // Dead characters are drawn in red; the color is set back to white after their
                    // rows.
                    if (state.dead)
					    GUI.color = Color.red;
					// Names longer than 8 characters are cut to 8 so the tab-separated columns
					// stay roughly aligned. Durations use N2, two decimals.
					GUILayout.Label(string.Format("{0}\t{1,-10}\t{2:N2}\t{3:N2}\t{4:N2}\t{5:N2}\t{6}\t{7}\t{8}", state.ID, state.name.Length > 8 ? state.name.Substring(0, 8) : state.name, state.duration,
									state.idleDuration, state.moveDuration, state.wildDuration, state.totalDamage, state.totalHeal, state.effectiveHeal));
					if (this.showSkillStats && state.skills.Count > 0)
					{
						GUILayout.Label("\t\t\t技能\t次数\t伤害\t占比\t被打断\t治疗\t有效治疗");
						foreach (var item in state.skills)
						{
							var skillStat = item.Value;
							// damageRatio is a fraction, and P1 shows it as a percent with one
							// decimal, e.g. 0.25 as 25.0 %.
							GUILayout.Label(String.Format("\t\t\t{0}\t{1}\t{2}\t{3:P1}\t{4}\t{5}\t{6}", skillStat.skillID, skillStat.castTimes, skillStat.totalDamage, skillStat.damageRatio, skillStat.interruptTimes, skillStat.totalHeal, skillStat.effectiveHeal));
						}
					}
					if (state.dead)
					    GUI.color = Color.white;
				}
			}
		}

		/// <summary>
		/// Realtime always ends up equal to Recording, so both switch on and off together.
		/// </summary>
		void _FightValidation()
		{
			FightRecordMan.Instance.Recording = !FightRecordMan.Instance.Recording;
			FightRecordMan.Instance.Realtime = FightRecordMan.Instance.Recording;
		}

		string GetDesc(string title, bool v)
		{
			return string.Format("{0}:{1}", title, v ? "On" : "Off");
		}

		//Enter Battle
		void _EnterBattle()
		{
			EnterBattle(dungeonId);
		}
		//Finish Battle
		void _FinishBattle()
		{
            FinishBattle();
        }

		//Player Not Damagable
		void _PlayerNotDamagable()
		{
			// IsPlayerAttackable stores its argument directly into PlayerNotDamageable, so passing
			// the negated current value toggles player invulnerability.
			IsPlayerAttackable(!StageUnitManager.Instance.PlayerNotDamageable);
		}

		//Monster Not Damagable
		void _MonsterNotDamagable()
		{
			StageUnitManager.Instance.MonsterNotDamageable = !StageUnitManager.Instance.MonsterNotDamageable;
		}

		//Hide Partner
		void _HidePartner()
		{
			// Flips the local flag first, then hides or shows every non-leader hero to match it.
			_partnerHided = !_partnerHided;
			HidePartners(_partnerHided);
		}

		//Suicide
		void _Suicide()
		{
            Suicide();
		}

		void _Revive()
		{
			Revive();
		}

		//Set HP
		void _SetMonsterHP()
		{
			// Sets the typed value as absolute HP on every monster whose HP is not already zero.
			// Units that are not BattleStageUnit are skipped.
			if (!IsInBattleOrBattleResult())
				return;

			Dictionary<int, StageUnit> monsters = StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster);
			foreach (var kvp in monsters)
			{
				BattleStageUnit monster = kvp.Value as BattleStageUnit;
				if (monster == null)
					continue;

                if (!monster.Character.HPIsZero())
					monster.Character.SetHP(hp);
			}
		}

		//Max Rage
		void _MaxRage()
		{
			FullRage();
		}

		//Reset Eidolon Power
		void _ResetEidolon()
		{
            ResetEidolon();
        }

		/// <summary>
		/// Gives every hero of every player its configured captain skills, without any game-state
		/// check. An ID that has level-1 active skill data is created as an active skill; any other
		/// ID is created as a passive skill.
		/// </summary>
		public static void _ActiveCaptain()
		{
			using (var it = PlayerManager.Instance.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var current = it.Current;
					var player = current.Value;
					for (int index = 0; index < Player.HeroNum; index++)
					{
						var hero = player.GetHero(index);
						if (hero == null)
							continue;

						ConfHero hero_conf = hero.Data.Conf;
						if (hero_conf.captain_skills != null) {
							for (int idx = 0; idx < hero_conf.captain_skills.Length; idx++) {
								int skillId = hero_conf.captain_skills[idx].id;

								SkillData skillData = SkillDataManager.Instance.GetSkillData(skillId, 1);
								if (skillData != null) {
									hero.CreateSkill(skillId);
								} else {
									hero.CreatePassiveSkill(skillId);
								}
							}
						}
					}
				}
			}
		}

		//Cast Skill
		void _CastSkill()
		{
			CastSkill(_skillId, _skillLevel);
		}


		/// <summary>
		/// Changes only the host leader's time scale and does nothing when there is no leader.
		/// </summary>
		void _SetMainHeroTimeScale()
		{
			if (HeroManager.Instance.GetHostLeader() != null)
				HeroManager.Instance.GetHostLeader().SetTimeScale(this.mainHeroTimeScale);
		}
		void _SetCoopBossMaxViewHero()
		{
			Bean<CoopBattleMan>.Instance.SetCoopBossMaxViewHero(this.coopBossBattleMaxViewHero);
		}

		//Add PassiveSkill
		void _AddPassiveSkill()
		{
			AddPassiveSkill(passiveSkillID);
		}

		//Remove PassiveSkill
		void _RemovePassiveSkill()
		{
            RemovePassiveSkill(passiveSkillID);
        }


		/// <summary>
		/// Backing values for the coop hero cap and the leader time-scale fields drawn in OnGUI.
		/// </summary>
		int coopBossBattleMaxViewHero;
		float mainHeroTimeScale;

		//Add Buff To Hero
		void _AddBuff()
		{
			AddBuff(buffID);
		}

		//Remove Buff From Hero
		void _DisperseBuff()
		{
            RemoveBuff(buffID);
        }


		//Spawn Monster
		void _SpawnMonster()
		{
            SpawnMonster(monsterID, monsterCount, spawnDistance, spawnRadius);
        }

		//Spawn Hero
		void _SpawnHero()
		{
			if (!IsInBattleOrBattleResult())
				return;

			// Unknown hero IDs return silently with nothing spawned.
			ConfHero hero_conf = Config.Get<ConfHero>(heroID);
			if (hero_conf == null)
			{
				return;
			}
			var player = PlayerManager.Instance.GetHostPlayer();
			var leader_hero = HeroManager.Instance.GetHostLeader();
			// Starts 3 units in front of the leader, then moves 3 units in a random horizontal
			// direction. Yaw 0 adds +3 on Z, and yaw π/2 adds +3 on X.
			Vector3 default_pos = leader_hero.Forward.ToVector3() * 3 + leader_hero.Position;
			float random_yaw = UnityEngine.Random.value * Mathf.PI * 2;
			Vector3 spawn_pos = (Vector3.right * Mathf.Sin(random_yaw) + Vector3.forward * Mathf.Cos(random_yaw)) * 3 + default_pos;

			// The summoned hero belongs to the host player and appears at the computed point with
			// identity rotation.
			StageUnitManager.Instance.SummonHero(player, heroID, spawn_pos, FFRotation1.identity, 86400f, player.GetHero(1).ID, true, true);
		}

		/// <summary>
		/// Does nothing without a role. Otherwise it queues a debug enter-battle command, logs a
		/// warning and commits it, with RecvDungeonEnter as the completion callback.
		/// </summary>
		public static void EnterBattle(int dungeon_id)
		{
			if (Bean<UserMan>.Instance.HasRole())
			{
				var task = new TaskDebugCommand();
				task.QueueSendEnterBattle(dungeon_id);
				task.OnFinish(RecvDungeonEnter);
				LogMan.Warning("Debug进入战斗:{0}", dungeon_id);
				Bean<NetworkMan>.Instance.SyncCommit(task);
			}
		}
		/// <summary>
		/// Acts only on an accepted reply. It converts the dungeon, applies the returned item
		/// costs, forces the Standard play type, then runs the common dungeon entry.
		/// </summary>
		static void RecvDungeonEnter(NetworkTask t)
		{
			var task = t as TaskDebugCommand;
			if (task != null && task.IsAccpeted == true)
			{
				var re = task.enterbattle_re;
				var dungeon = NetDataUtil.ToDataDungeon(re.dungeon, re.skipable);
				var cost = re.cost;  //吃掉返回的 更新消耗的道具
				Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);
				dungeon.playType = DungeonPlayType.Standard;
				Bean<DungeonMan>.Instance.DoCommonDungeonEnter(dungeon);
			}
		}

		/// <summary>
		/// time is in milliseconds: 0 completes at once, and 2500 waits 2.5 seconds through
		/// TimeMan. The state and HasFinished checks run when the action fires, so a delayed call
		/// does nothing if the battle has already ended or been left.
		/// </summary>
		public static void FinishBattle(int time = 0)
		{
			var waitTime = time / 1000.0f;
			var act = new System.Action(() =>
			{
				if (IsInBattleOrBattleResult() && !StageManager.Instance.HasFinished)
				{
					StageManager.Instance.NotifyBattleComplete(true, true);
				}
			});

			if (time == 0)
				act();
			else
				Bean<TimeMan>.Instance.AddWaitTimeAction(waitTime, act, true);
		}

		/// <summary>
		/// Ignored outside battle states, so the per-frame call from OnGUI only writes the flag
		/// during a fight.
		/// </summary>
		public static void SetButcherMode(bool is_butcher_mode)
		{
			if (!IsInBattleOrBattleResult())
				return;
			StageUnitManager.Instance.GM_ButcherMode = is_butcher_mode;
		}

		public static void IsPlayerAttackable(bool is_attackable)
		{
			StageUnitManager.Instance.PlayerNotDamageable = is_attackable;
		}

		/// <summary>
		/// Skips empty slots, the leader and heroes that are off battle, and makes every other host
		/// hero disappear or appear.
		/// </summary>
		public static void HidePartners(bool is_hidden)
		{
			if (!IsInBattleOrBattleResult())
				return;
			HostPlayer hplayer = PlayerManager.Instance.GetHostPlayer();
			for (int i = 0; i < Player.HeroNum; i++)
			{
				Hero hero = hplayer.GetHero(i);
				if (hero == null || hero.IsLeader() || hero.IsOffBattle())
					continue;

				if (is_hidden)
					hero.Disappear();
				else
					hero.Appear();
			}
		}

		/// <summary>
		/// Takes the leader-hero stage unit at index 0; if none is found, nothing happens.
		/// </summary>
		public static void Suicide()
		{
			if (!IsInBattleOrBattleResult())
				return;
            HeroUnit hero = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeLeaderHero, 0) as HeroUnit;
            if (hero != null)
                hero.Suicide();
        }
		public static void Revive()
		{
			if (!IsInBattleOrBattleResult())
				return;
			PlayerManager.Instance.GetHostPlayer().Relive();
		}

		/// <summary>
		/// percent is a fraction of max HP: with HPMax 2000, 0.25 sets HP to 500. Monsters at zero
		/// HP are left untouched.
		/// </summary>
		public static void SetMonsterHp(float percent)
		{
			if (!IsInBattleOrBattleResult())
				return;
			
			Dictionary<int, StageUnit> monsters = StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster);
			foreach(var kvp in monsters)
			{
				BattleStageUnit monster = kvp.Value as BattleStageUnit;
				if (monster == null)
					continue;

                if (!monster.Character.HPIsZero())
					monster.Character.SetHP(monster.Character.GetHPMax()*percent);
			}
        }

		/// <summary>
		/// Adds Hero.MaxRage to every hero of every non-null player, enemies included.
		/// </summary>
		public static void FullRage()
		{
			if (!IsInBattleOrBattleResult())
				return;
				
			using (var it = PlayerManager.Instance.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    if (it.Current.Value != null)
                    {
                        it.Current.Value.ForEachHero(hero => hero.AddRage(Hero.MaxRage));
                    }
                }
            }
		}

		/// <summary>
		/// Refills the host player's eidolon power to Player.MaxEidolonPower.
		/// </summary>
		public static void ResetEidolon()
		{
			if (!IsInBattleOrBattleResult())
				return;
			HostPlayer host_player = PlayerManager.Instance.GetHostPlayer();
			host_player.SetEidolonPower(Player.MaxEidolonPower);
		}

		/// <summary>
		/// Targets the leader itself unless its behavior has a valid current enemy, in which case
		/// that enemy's character is used.
		/// </summary>
		public static void CastSkill(int id, int skill_level)
		{
			if (!IsInBattleOrBattleResult())
				return;

            Hero leader = HeroManager.Instance.GetHostLeader();
			var target = leader as Character;
			if (!leader.Behavior.CurrentEnemy.IsInvaild()) {
				target = ActionHelper.GetCharacter(leader.Behavior.CurrentEnemy);
			}
            ActionHelper.CastSkill(leader, id, true, target, skill_level);
		}

		/// <summary>
		/// Acts only while the leader is active. An ID with no passive skill data shows a message
		/// instead of creating anything.
		/// </summary>
		public static void AddPassiveSkill(int id)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Hero leader = HeroManager.Instance.GetHostLeader();
			if (leader.IsActive())
			{
				PassiveSkillData data = SkillDataManager.Instance.GetPassiveSkillData(id);
				if (data != null)
				{
					leader.GetSkillProcessor().CreatePassiveSkill(id);
				}
				else
				{
					//错误播报
					VirtualUIMan.Instance.ShowMessage(string.Format("Not fount passive skill:{0}", id));
				}
			}
		}

		/// <summary>
		/// Destroys the passive skill only if the leader has it; otherwise it shows a message.
		/// </summary>
		public static void RemovePassiveSkill(int id)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Hero leader = HeroManager.Instance.GetHostLeader();
			if (leader.IsActive())
			{
				SkillProcessor processor = leader.GetSkillProcessor();
				if (processor.HasPassiveSkill(id))
				{
					processor.DestroyPassiveSkill(id);
				}
				else
				{
					VirtualUIMan.Instance.ShowMessage(string.Format("Hero does not has a passive skill {0}", id));
				}
			}
		}

		/// <summary>
		/// Walks the leader's configured destiny passive list. Enabling creates each ID that has
		/// data, and disabling destroys each one the leader currently has; both log the skill name.
		/// A null list does nothing.
		/// </summary>
		public static void SetDestinyPassiveSkill(bool is_enable)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Hero leader = HeroManager.Instance.GetHostLeader();
			if (leader.IsActive())
			{
				DataHero hero_data = leader.Data;
				int[] skills = hero_data.Conf.destiny_passive_skills;
				if (skills == null)
					return;
				
				SkillProcessor processor = leader.GetSkillProcessor();
				foreach (int sid in skills)
				{
					if (is_enable)
					{
						PassiveSkillData skill = SkillDataManager.Instance.GetPassiveSkillData(sid);
						if (skill != null)
						{
							string str = string.Format("装上了宿命被动技 [{0}(id={1})] 啦~", skill.conf.Name, sid.ToString());
							LogMan.Info(str);
							leader.GetSkillProcessor().CreatePassiveSkill(sid);
						}
					}
					else
					{
						if (processor.HasPassiveSkill(sid))
						{
							ISkillData skill = processor.GetPassiveSkill(sid).Data;
							string str = string.Format("移除了宿命被动技 [{0}(id={1})] 啦~", Locale.L(skill.GetName()), sid.ToString());
							LogMan.Info(str);
							processor.DestroyPassiveSkill(sid);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The leader is passed as both target processor owner and buff source.
		/// </summary>
		public static void AddBuff(int id)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Hero leader = HeroManager.Instance.GetHostLeader();
			leader.GetBuffProcessor().AddBuff(leader, id);
		}
		public static void RemoveBuff(int id)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Hero leader = HeroManager.Instance.GetHostLeader();
			leader.GetBuffProcessor().DisperseBuff(id);
		}
		/// <summary>
		/// Checks the NPC template first. Each of the count monsters gets its own random direction
		/// at radius around a point distance ahead of the leader, and a count of zero or less
		/// spawns none.
		/// </summary>
		public static void SpawnMonster(int id, int count, float distance, float radius)
		{
			if (!IsInBattleOrBattleResult())
				return;

			Metadata.NPCTemplate conf = Config.Get<Metadata.NPCTemplate>(id);
			if (conf == null)
			{
				return;
			}

			Hero leader_hero = HeroManager.Instance.GetHostLeader();
			Vector3 default_pos = leader_hero.Forward.ToVector3() * distance + leader_hero.Position;

			for (int i = 0; i < count; i++)
			{
				float random_yaw = UnityEngine.Random.value * Mathf.PI * 2;
				Vector3 spawn_pos = (Vector3.right * Mathf.Sin(random_yaw) + Vector3.forward * Mathf.Cos(random_yaw)) * radius + default_pos;

				StageUnitManager.Instance.SummonMonster(id, spawn_pos, FFRotation1.identity, 86400f, 0, true);
			}
		}

		/// <summary>
		/// The integer is cast straight to FightStatus, matching the 0 to 2 loop in OnGUI.
		/// </summary>
		public static void SetFightStatus(int i)
		{
			PlayerManager.Instance.GetHostPlayer().SetFightStatus((FightStatus)i);
		}

		public static void SetAutoCastUltiSkill(bool state)
		{
			FightTest.autoCastUltraSkill = state;
		}
		public static void SetAutoCastEidolon(bool state)
		{
			FightTest.autoCastEidolon = state;
		}

		/// <summary>
		/// Restarts the session span and every row's span and state timer at the current tick, so
		/// time spent while not collecting is not counted. Totals are not reset.
		/// </summary>
		public static void StartStats()
		{
			BattleStats.StartTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			foreach (var state in battleStats)
			{
				if (state.Value == null)
					continue;
				state.Value.startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				state.Value.stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			}
            isCollecting = true;
        }
	    /// <summary>
	    /// Banks the durations before clearing isCollecting. The getters add the running span only
	    /// while collecting, so reversing the order would lose the current span.
	    /// </summary>
	    void _StopStats()
		{
			BattleStats.LastDuration = BattleStats.Duration;
			foreach (var state in battleStats)
			{
				if (state.Value == null)
					continue;
				state.Value.lastDuration = state.Value.duration;
			}
			isCollecting = false;
		}

		/// <summary>
		/// Zeroes the session clock and every row, and leaves the rows themselves and the
		/// collecting flag in place.
		/// </summary>
		void _ResetStats()
		{
			BattleStats.LastDuration = 0;
			foreach (var state in battleStats)
			{
				if (state.Value == null)
				    continue;
				state.Value.Clear();
			}
		}

		/// <summary>
		/// Resets the totals, then registers each hero already on stage. Heroes created by
		/// animation, without an FSM, or already watched are skipped. Avatars also register their
		/// player's substitute leader. Finally it subscribes to the stage events that _OnExitBattle
		/// later unsubscribes.
		/// </summary>
		void _OnEnterBattle()
		{
			_ResetStats();
			
			Dictionary<int, StageUnit> heros = StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeHero);
			foreach(var kvp in heros)
			{
				HeroUnit hero = kvp.Value as HeroUnit;
				if (hero == null || hero.hero == null)
					continue;

				if (!hero.CreatedByAnim && hero.hero.DebugGetFSM() != null && !fsmDictionary.ContainsKey(hero.hero.DebugGetFSM()))
				{
					if (!battleStats.ContainsKey(hero.hero.ID))
					{
						battleStats[hero.hero.ID] = _CreateBattleStats(hero.hero);
					}

					fsmDictionary[hero.hero.DebugGetFSM()] = hero.hero.ID;
					battleStats[hero.hero.ID].stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
					hero.hero.DebugGetFSM().OnStateChange += this._OnStateChange;
					if (hero.hero.IsAvatar())
						_AddSubstituteLeader(hero.hero.GetOwnerPlayer());
				}
			}

			StageManager.Instance.OnBattleComplete += this._OnBattleComplete;

			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HeroDead, _OnHeroDead);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.Damage, _OnDamage);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.Heal, _OnHeal);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.AddBuff, _OnAddBuff);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.CastSkill, _OnSkillCasted);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.PassiveSkillTriggered, _OnPassiveSkillTriggered);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightRealStart, _FightRealStart);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.ChangeSkill, _OnChangeSkill);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.SkillInterrupted, _OnSkillInterrupted);
		}

		/// <summary>
		/// Builds the fixed slot layout for a hero: ultimate, two active skills, three passives,
		/// then its normal attacks. The hero counts as in the fight unless its FSM is in DISAPPER.
		/// </summary>
		BattleStats _CreateBattleStats(Hero hero)
		{
			var state = new BattleStats() { ID = hero.ID, name = hero.Data.Name , inFight = hero.DebugGetFSM().CurrentStateType != CharacterFSMStateType.DISAPPER };
			state.skillIds.Add(hero.GetUltiSkill());
			state.skillIds.Add(hero.GetActiveSkill(0));
			state.skillIds.Add(hero.GetActiveSkill(1));
			state.skillIds.Add(hero.GetPassiveSkillInSkillList(0));
			state.skillIds.Add(hero.GetPassiveSkillInSkillList(1));
			state.skillIds.Add(hero.GetPassiveSkillInSkillList(2));
			state.skillIds.AddRange(hero.GetNormalAttackSkills());
			return state;
		}

		/// <summary>
		/// NPC rows use the same layout with zeros in the first three slots, which ToString writes
		/// as empty groups, and append their active skills at the end. They start in the fight,
		/// with their clock running from creation.
		/// </summary>
		BattleStats _CreateBattleStats(NPC npc)
		{
			var state = new BattleStats() { ID = npc.ID, name = npc.name, inFight = true, startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime() };
			state.skillIds.Add(0);
			state.skillIds.Add(0);
            state.skillIds.Add(0);
            state.skillIds.Add(npc.GetPassiveSkillInSkillList(0));
			state.skillIds.Add(npc.GetPassiveSkillInSkillList(1));
			state.skillIds.Add(npc.GetPassiveSkillInSkillList(2));
			state.skillIds.AddRange(npc.GetActiveSkills());
			return state;
		}

		/// <summary>
		/// Unhooks every watched FSM and clears both dictionaries, so statistics not yet saved are
		/// lost. It then removes the battle-complete handler and all stage event subscriptions.
		/// </summary>
		void _OnExitBattle()
		{
			foreach (var fsm in fsmDictionary)
			{
				if (fsm.Key != null)
					fsm.Key.OnStateChange -= this._OnStateChange;
			}
			fsmDictionary.Clear();
			battleStats.Clear();

			StageManager.Instance.OnBattleComplete -= this._OnBattleComplete;
			
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.HeroDead, _OnHeroDead);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.Damage, _OnDamage);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.Heal, _OnHeal);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.AddBuff, _OnAddBuff);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.CastSkill, _OnSkillCasted);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.PassiveSkillTriggered, _OnPassiveSkillTriggered);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightRealStart, _FightRealStart);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.ChangeSkill, _OnChangeSkill);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.SkillInterrupted, _OnSkillInterrupted);
		}

		/// <summary>
		/// Freezes all durations when the battle completes, without touching the totals.
		/// </summary>
		void _OnBattleComplete(bool arg1, bool arg2)
		{
			_StopStats();
		}

		/// <summary>
		/// With autoStats on, this turns collecting on directly rather than through StartStats, so
		/// BattleStats.StartTime keeps its earlier value. Rows in the fight get their span and
		/// state timers restarted.
		/// </summary>
		void _FightRealStart(StageEvent args)
		{
			if (autoStats)
				isCollecting = true;
			foreach (var state in battleStats)
			{
				if (state.Value == null || !state.Value.inFight)
					continue;
				state.Value.startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				state.Value.stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			}
		}

		/// <summary>
		/// Registers a hero that spawns mid-fight using the same filter as _OnEnterBattle. A new
		/// row's clock starts at the spawn tick.
		/// </summary>
		void _OnHeroSpawn(StageEvent args)
		{
			var unitEvent = args as HeroSpawnEvent;
			if (unitEvent == null || unitEvent.hero == null)
				return;
			HeroUnit hero = unitEvent.hero;

			if (!hero.CreatedByAnim && hero.hero.DebugGetFSM() != null && !fsmDictionary.ContainsKey(hero.hero.DebugGetFSM()))
			{
				if (!battleStats.ContainsKey(hero.hero.ID))
				{
					battleStats[hero.hero.ID] = _CreateBattleStats(hero.hero);
					battleStats[hero.hero.ID].startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				}
				fsmDictionary[hero.hero.DebugGetFSM()] = hero.hero.ID;
				battleStats[hero.hero.ID].stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				hero.hero.DebugGetFSM().OnStateChange += this._OnStateChange;
				if (hero.hero.IsAvatar())
					_AddSubstituteLeader(hero.hero.GetOwnerPlayer());
			}
		}

		/// <summary>
		/// Registers the player's substitute-leader NPC and hooks its FSM. It is skipped when the
		/// player or the NPC is null.
		/// </summary>
		void _AddSubstituteLeader(Player p)
		{
			if (p == null || p.SubstituteLeader == null)
				return;
			NPC npc = p.SubstituteLeader;
			if (!battleStats.ContainsKey(npc.ID))
			{
				battleStats[npc.ID] = _CreateBattleStats(npc);
				battleStats[npc.ID].startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			}
			fsmDictionary[npc.DebugGetFSM()] = npc.ID;
			battleStats[npc.ID].stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			npc.DebugGetFSM().OnStateChange += this._OnStateChange;
		}

		/// <summary>
		/// Banks the duration before setting dead, because the getter stops adding the running span
		/// once dead is true.
		/// </summary>
		void _OnHeroDead(StageEvent args)
		{
			var unitEvent = args as HeroDeadEvent;
			if (unitEvent == null)
				return;
			int heroId = unitEvent.HeroID;
			if (!battleStats.ContainsKey(heroId))
				return;
			battleStats[heroId].lastDuration = battleStats[heroId].duration;
			battleStats[heroId].dead = true;
		}

		/// <summary>
		/// Monsters follow the same filter as heroes and get a row built by the NPC overload; the
		/// row is keyed by the NPC's ID.
		/// </summary>
		void _OnMonsterSpawn(StageEvent args)
		{
			var unitEvent = args as MonsterSpawnEvent;
			if (unitEvent == null || unitEvent.monster == null)
				return;
			var monster = unitEvent.monster;

			if (!monster.CreatedByAnim && monster.npc.DebugGetFSM() != null && !fsmDictionary.ContainsKey(monster.npc.DebugGetFSM()))
			{
				if (!battleStats.ContainsKey(monster.npc.ID))
				{
					battleStats[monster.npc.ID] = _CreateBattleStats(monster.npc);
				}
				fsmDictionary[monster.npc.DebugGetFSM()] = monster.npc.ID;
				battleStats[monster.npc.ID].stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
				monster.npc.DebugGetFSM().OnStateChange += this._OnStateChange;
			}
		}

		void _OnMonsterDead(StageEvent args)
		{
			var unitEvent = args as MonsterDeadEvent;
			if (unitEvent == null)
				return;
			// Death events carry a monster type and ID, so the character ID is looked up to find
			// the row.
			int id = StageUnitManager.Instance.GetCharacterID(unitEvent.Info.MonsterType, unitEvent.Info.MonsterID);
			if (!battleStats.ContainsKey(id))
				return;
			battleStats[id].lastDuration = battleStats[id].duration;
			battleStats[id].dead = true;
		}

		/// <summary>
		/// Runs even when not collecting. Every newly seen skill ID from the three lists is
		/// appended to skillIds, which adds a CSV group after the fixed slots, and gets an empty
		/// counter entry.
		/// </summary>
		void _OnChangeSkill(StageEvent args)
		{
			var e = args as ChangeSkillEvent;
			if (e == null)
				return;
			if (!battleStats.ContainsKey(e.casterID))
				return;
			var stat = battleStats[e.casterID];
			if (e.attackSkills != null)
			{
				foreach (var skill in e.attackSkills)
				{
					if (!stat.skillIds.Contains(skill))
					{
						stat.skillIds.Add(skill);
						if (!stat.skills.ContainsKey(skill))
							stat.skills[skill] = new BattleStats.SkillStats { skillID = skill };
                    }
				}
			}
			if (e.skills != null)
			{
				foreach (var skill in e.skills)
				{
					if (!stat.skillIds.Contains(skill))
					{
						stat.skillIds.Add(skill);
						if (!stat.skills.ContainsKey(skill))
							stat.skills[skill] = new BattleStats.SkillStats { skillID = skill };
                    }
                }
			}
			if (e.passiveSkills != null)
			{
				foreach (var skill in e.passiveSkills)
				{
					if (!stat.skillIds.Contains(skill))
					{
						stat.skillIds.Add(skill);
						if (!stat.skills.ContainsKey(skill))
							stat.skills[skill] = new BattleStats.SkillStats { skillID = skill };
                    }
                }
			}
		}

		/// <summary>
		/// At this point fsm.CurrentStateType is still the state being left, so the time since
		/// stateTime is added to its bucket. Example: MOVE entered at tick 12.0 and left at 15.5
		/// adds 3.5 to moveDuration. CONTROLLED and FLY both count as controlled time.
		/// </summary>
		void _OnStateChange(CharacterFSM fsm, CharacterFSMState nextState)
		{
			if (!isCollecting)
				return;
			int id = fsmDictionary[fsm];
			if (!battleStats.ContainsKey(id))
				return;
			var state = battleStats[id];
			if (fsm.CurrentStateType == CharacterFSMStateType.IDLE)
			{
				state.idleDuration += (Bean<UnityFightMan>.Instance.Core.GetTickTime() - state.stateTime);
            }
			else if(fsm.CurrentStateType == CharacterFSMStateType.MOVE)
			{
                state.moveDuration += (Bean<UnityFightMan>.Instance.Core.GetTickTime() - state.stateTime);
            }
			else if (fsm.CurrentStateType == CharacterFSMStateType.CONTROLLED || fsm.CurrentStateType == CharacterFSMStateType.FLY)
			{
				state.wildDuration += (Bean<UnityFightMan>.Instance.Core.GetTickTime() - state.stateTime);
			}
			state.stateTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();

			//由于复活的时候 之前的统计小时了
			if (fsm.CurrentStateType == CharacterFSMStateType.DISAPPER && (nextState.StateType == CharacterFSMStateType.UNEXIST || nextState.StateType == CharacterFSMStateType.BORN))
			{
				state.inFight = true;
				state.startTime = Bean<UnityFightMan>.Instance.Core.GetTickTime();
			}

			// Entering DISAPPER banks the span and stops the clock until the unit comes back.
			if (nextState.StateType == CharacterFSMStateType.DISAPPER)
			{
				state.lastDuration = state.duration;
				state.inFight = false;
			}
		}

		/// <summary>
		/// Counts one interruption on the caster's total and on the skill, creating the skill entry
		/// with a count of 1 if needed.
		/// </summary>
		void _OnSkillInterrupted(StageEvent args)
		{
			if (!isCollecting)
				return;
			var e = args as SkillInterruptedEvent;
			if (e == null)
				return;
			if (!battleStats.ContainsKey(e.CasterID))
				return;
			var stat = battleStats[e.CasterID];
            stat.totalInterrupt++;
			if (stat.skills.ContainsKey(e.SkillID))
			{
				var skillStat = stat.skills[e.SkillID];
                skillStat.interruptTimes++;
            } else
			{
				stat.skills[e.SkillID] = new BattleStats.SkillStats { skillID = e.SkillID, interruptTimes = 1 };
            }
		}

		/// <summary>
		/// Ignores damage from shadows and from casters without a row. Summoned monsters also
		/// credit their master's total damage, and negative caster IDs also credit the row at the
		/// positive ID. Vampirism is counted as heal. Each hit updates the caster's per-skill
		/// damage and the receiver's totalHurt.
		/// </summary>
		void _OnDamage(StageEvent args)
		{
			if (!isCollecting)
				return;
            var e = args as DamageEvent;
            if (e == null || e.casterIsShadow) return;
			var damage = e.damage;
			if (!battleStats.ContainsKey(damage.CasterID))
				return;
			var stat = battleStats[damage.CasterID];
			var stageUnit = StageUnitManager.Instance.GetStageUnitByCharacterID(damage.CasterID);
			if (stageUnit != null)
			{
				if (stageUnit.type == UnitType.UnitTypeMonster)
				{
					var monster = stageUnit as SummonedMonster;
					if (monster != null)
					{
						if (battleStats.ContainsKey(monster.MasterID))
						{
							var masterStat = battleStats[monster.MasterID];
							masterStat.totalDamage += damage.Damage;
						}
					}
				}
			}
			if (damage.CasterID < 0 && battleStats.ContainsKey(-damage.CasterID))
            {
                var temp = battleStats[-damage.CasterID];
                temp.totalDamage += damage.Damage;
            }
			stat.totalDamage += damage.Damage;
            stat.totalHeal += damage.EffectiveVampirism;
            if (stat.skills.ContainsKey(damage.SkillID))
			{
				var skillStat = stat.skills[damage.SkillID];
                skillStat.totalDamage += damage.Damage;
			}
            else
			{
				stat.skills[damage.SkillID] = new BattleStats.SkillStats { skillID = damage.SkillID, totalDamage = damage.Damage };
			}
			// Ratios are recomputed for every skill on each hit. If the total is 1000 and a skill
			// has dealt 250, that skill shows 0.25.
			if (stat.totalDamage > 0)
			{
				foreach (var skill in stat.skills)
				{
					skill.Value.damageRatio = skill.Value.totalDamage / stat.totalDamage;
				}
			}
            if (battleStats.ContainsKey(damage.ReceiverID))
			{
				var targetStat = battleStats[damage.ReceiverID];
                targetStat.totalHurt += damage.Damage;
            }
        }

        /// <summary>
        /// Same crediting as damage, with summoned monsters' heals also added to their master.
        /// Heals with skill ID 0 count only in the totals, not per skill.
        /// </summary>
        void _OnHeal(StageEvent args)
		{
			if (!isCollecting)
				return;
			var e = args as HealEvent;
            if (e == null) return;
			var heal = e.heal;
			if (!battleStats.ContainsKey(heal.CasterID))
				return;
			var stat = battleStats[heal.CasterID];
			var stageUnit = StageUnitManager.Instance.GetStageUnitByCharacterID(heal.CasterID);
			if (stageUnit != null)
			{
				if (stageUnit.type == UnitType.UnitTypeMonster)
				{
					var monster = stageUnit as SummonedMonster;
					if (monster != null)
					{
						if (battleStats.ContainsKey(monster.MasterID))
						{
							var masterStat = battleStats[monster.MasterID];
							masterStat.totalHeal += heal.Heal;
							masterStat.effectiveHeal += heal.EffectiveHeal;
						}
					}
				}
			}
			stat.totalHeal += heal.Heal;
			stat.effectiveHeal += heal.EffectiveHeal;
			if (heal.SkillID != 0)
			{
				if (stat.skills.ContainsKey(heal.SkillID))
				{
					var skillStat = stat.skills[heal.SkillID];
					skillStat.totalHeal += heal.Heal;
					skillStat.effectiveHeal += heal.EffectiveHeal;
				}
				else
				{
					stat.skills[heal.SkillID] = new BattleStats.SkillStats { skillID = heal.SkillID, totalHeal = heal.Heal, effectiveHeal = heal.EffectiveHeal };
				}
			}
		}

		/// <summary>
		/// Only FREEZE, DIZZY and CONFUSION buffs add their TotalTime as control output. Any other
		/// buff adds 0, but it still creates a skill entry when it comes from a skill.
		/// </summary>
		void _OnAddBuff(StageEvent args)
		{
			if (!isCollecting)
				return;
			var e = args as BuffEvent;
            if (e == null) return;
			if (!battleStats.ContainsKey(e.casterID))
				return;
			float newOutput = 0;
			switch (e.buff.BuffData.conf.control_type)
			{
				case ControlType.FREEZE:
				case ControlType.DIZZY:
				case ControlType.CONFUSION:
					newOutput = e.buff.TotalTime;
					break;
				default:
					break;
			}
			var stat = battleStats[e.casterID];
            stat.totalOutputControl += newOutput;
			if (e.buff.Skill != null)
			{
				if (stat.skills.ContainsKey(e.buff.Skill.ID))
				{
					var skillStat = stat.skills[e.buff.Skill.ID];
                    skillStat.outputControl += newOutput;
				}
				else
				{
					stat.skills[e.buff.Skill.ID] = new BattleStats.SkillStats { skillID = e.buff.Skill.ID, outputControl = newOutput };
				}
			}
		}

		/// <summary>
		/// Counts one cast for the skill, creating its entry with castTimes 1 on first use.
		/// </summary>
		void _OnSkillCasted(StageEvent args)
		{
			if (!isCollecting)
				return;
			var e = args as CALTAVIA.Fight.CastSkillEvent;
			if (e == null)
				return;
            var skill = e.Skill;
			if (!battleStats.ContainsKey(e.CasterID))
				return;
			var stat = battleStats[e.CasterID];
			if (stat.skills.ContainsKey(skill.ID))
			{
				var skillStat = stat.skills[skill.ID];
				skillStat.castTimes++;
			}
			else
			{
				stat.skills[skill.ID] = new BattleStats.SkillStats { skillID = skill.ID, castTimes = 1 };
			}
		}

		/// <summary>
		/// Passive triggers increase the same castTimes counter as active casts.
		/// </summary>
		void _OnPassiveSkillTriggered(StageEvent args)
		{
			if (!isCollecting)
				return;
			var e = args as PassiveSkillEvent;
			if (e == null)
				return;
			var skill = e.Skill;
			if (!battleStats.ContainsKey(e.CasterID))
				return;
			var stat = battleStats[e.CasterID];
			if (stat.skills.ContainsKey(skill.ID))
			{
				var skillStat = stat.skills[skill.ID];
				skillStat.castTimes++;
			}
			else
			{
				stat.skills[skill.ID] = new BattleStats.SkillStats { skillID = skill.ID, castTimes = 1 };
			}
		}

		/// <summary>
		/// Names the file stats_ plus the current time as MM_dd HH_mm_ss plus the optional suffix,
		/// creates the folder if needed and overwrites any file of that name. It uses the system
		/// default encoding, writes a header line, then one row per non-null statistics entry.
		/// </summary>
		public static void SaveStatsToFile(string name = "")
		{
			string external_path = Path.Combine(AppConfig.path.ExternalFightStatsFolder, "stats_" + DateTime.Now.ToString("MM_dd HH_mm_ss") + name + ".csv");
			FileUtils.CreateParentDirectoryIfNeed(external_path);
			using (StreamWriter file = new StreamWriter(external_path, false, Encoding.Default))
			{
				file.WriteLine("id,名字,总时长,生存时长,总伤害,总输控时长,总被控时长,总治疗量,总有效治疗,总承受伤害,总被打断数,切换技ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,技能1ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,技能2ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,被动技1ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,被动技2ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,被动技3ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,普攻1ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,普攻2ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,普攻3ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,普攻4ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数,普攻5ID,释放次数,伤害,输控时长,治疗量,有效治疗量,被打断次数");
				foreach (var stat in battleStats)
				{
					var state = stat.Value;
                    if (state == null) continue;
					file.WriteLine(state.ToString());
                }
			}
		    LogMan.Info("数据统计保存成功:" + external_path);
        }
	}
}
