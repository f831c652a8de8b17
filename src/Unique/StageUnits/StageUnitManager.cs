/*
 * Keeps the stage's live units in one table keyed by unit type and then unit id, and drives them
 * each frame. Units go in through AddUnit, which initialises them, runs callbacks, stores them and
 * fires spawn events. They leave through the destroy methods, which fire dispose or disappear
 * events first. Tick guards against re-entry, advances block timers in town, ticks a snapshot of
 * all units, and then runs the gadget, camera-area and debug-flag passes. Dead monsters and bosses
 * are recorded until the stage is cleared. The block counter, the temporary-hide flag and the
 * damage flags are also applied to units added later.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System;
using System.Collections.Generic;
using System.Linq;
using Client;
using Client.Character;
using UnityEngine;
using Client.StageUnits;
using Metadata;
using Unique.Collections;

namespace Unique.StageUnits
{
	/// <summary>
	/// Serves as the single point for adding, finding, ticking and removing stage units. SetCore
	/// must be called before any Add or Summon method, because every unit constructor is given the
	/// stored core.
	/// </summary>
	public class StageUnitManager : Singleton<StageUnitManager>, ITickable, IDisposable, IObjectDataFinder, IActorFinder
	{
		/// <summary>
		/// 屠夫模式，靠近怪物则自杀
		/// </summary>
		public bool GM_ButcherMode = false;

		/// <summary>
		/// 工作人员模式，加怒
		/// </summary>
		public bool GM_WTFMode = false;

		/// <summary>
		/// 进入场景立刻杀死所有非友方敌人
		/// </summary>
		public bool EnemyMustDie = false;

		#region moved out
		/// <summary>
		/// Position of the host leader's unit on the first town tick after SetupHeroUnit. It is
		/// compared against later positions to detect the first move.
		/// </summary>
		private FFVector3 _hostPlayerInitPosition;
		private bool _hasRecordPlayerPosition = false;
		/// <summary>
		/// Set once HostPlayerFirstMoveEvent has fired, and reset by SetupHeroUnit so the event can
		/// fire again for the next setup.
		/// </summary>
		private bool _hostPlayerFirstMove = false;
		/// <summary>
		/// Reference count of active block requests. SetBlockOtherPlayerEnable raises and lowers
		/// it, it never goes below zero, and blocking is active while it is above zero.
		/// </summary>
		private int _isBlockOtherPlayer = 0;
		/// <summary>
		/// Distance from the host leader within which newly added nearby hero units are hidden. It
		/// keeps its last value when a request passes a radius of zero.
		/// </summary>
		private float _blockRadius = 0f;
		/// <summary>
		/// Countdown for timed block requests. When it runs out in town, one block reference is
		/// released.
		/// </summary>
		private Counter _blockTimer = new Counter(0f);
		private bool _hideAllUnitTemporial = false;
		private bool _playerNotDamageable = false;
		private bool _monsterNotDamageable = false;

		/// <summary>
		/// Unit ids of heroes hidden by blocking, kept so they can be shown again when the count
		/// drops to zero or ReleaseBlock runs.
		/// </summary>
		private List<int> _blockIds = new List<int>();

		/// <summary>
		/// 当前场景是否为城镇
		/// </summary>
		public bool IsInTown = true;

		/// <summary>
		/// True between HideAllUnitTemporial and ShowAllUnitAfterTemporialHide. _AddStageUnit reads
		/// the same flag to hide units that arrive during that window.
		/// </summary>
		public bool AllUnitHided
		{
			get { return _hideAllUnitTemporial; }
		}

		/// <summary>
		/// Setting this pushes the flag onto every hero unit already stored. Units added later
		/// receive it in _AfterNew. Setting the same value again does nothing.
		/// </summary>
		public bool PlayerNotDamageable
		{
			get { return _playerNotDamageable; }
			set
			{
				// Skips the container walk when nothing changed.
				if (_playerNotDamageable == value)
					return;

				_playerNotDamageable = value;
				SetBattleUnitDamageable(UnitType.UnitTypeHero, value);
			}
		}

		/// <summary>
		/// Setting this updates both the monster and the talking NPC containers. Of the monsters
		/// and NPCs added later, _AfterNew gives the flag only to Monster units.
		/// </summary>
		public bool MonsterNotDamageable
		{
			get { return _monsterNotDamageable; }
			set
			{
				if (_monsterNotDamageable == value)
					return;

				_monsterNotDamageable = value;
				SetBattleUnitDamageable(UnitType.UnitTypeMonster, value);
				SetBattleUnitDamageable(UnitType.UnitTypeTalkingNPC, value);
			}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public StageUnitManager()
		{
		}

		/// <summary>
		/// 析构函数
		/// </summary>
		public void Dispose()
		{
			// Only empties the table. Units are not destroyed here, so DestroyAllStageUnit is the
			// call that also tears them down.
			units.Clear();
		}

		/// <summary>
		/// 是否有某种类中的某个 Unit
		/// </summary>
		/// <param name="type">Unit 的种类</param>
		/// <param name="unitID">Unit 的 ID</param>
		/// <returns> 是否</returns>
		public bool HasStageUnit(UnitType type, int unitID)
		{
			// The leader hero counts as always present, whether or not a container exists.
			// GetStageUnit resolves it through HeroManager instead of the table.
			if (type == UnitType.UnitTypeLeaderHero)
				return true;
			else if (HasStageUnits(type))
			{
				// The unit id is looked up only inside this type's dictionary, so the same id may
				// exist under different types.
				return units[(int)type].ContainsKey(unitID);
			}

			return false;
		}

		/// <summary>
		/// 是否有某个种类的 Unit 集合
		/// </summary>
		/// <param name="type">Unit 的种类</param>
		/// <returns> 是否</returns>
		public bool HasStageUnits(UnitType type)
		{
			if (type == UnitType.UnitTypeLeaderHero)
				return true;
			
			// True as soon as a container exists for the type, even if that container is now
			// empty.
			return units.ContainsKey((int)type);
		}

		/// <summary>
		/// 获取主角可控英雄
		/// </summary>
		/// <returns> Unit </returns>
		public StageUnit GetHostPlayerHeroUnit()
		{
			// Returns null when there is no host leader. Otherwise it returns whatever stage unit
			// that hero currently holds.
			Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();
			if (hero != null)
			{
				return hero.stageUnit;
			}
			return null;
		}

		/// <summary>
		/// 获取某种类中的某个 Unit
		/// </summary>
		/// <param name="id">Unit 的唯一标识符</param>
		/// <returns> Unit </returns>
		public StageUnit GetStageUnit(ObjectData id)
		{
			// Splits the ObjectData into its type and id and uses the same lookup rules as the
			// typed overload.
			return GetStageUnit(id.type, id.id);
		}

		public string GetStageUnitInfo(ObjectData id)
		{
			StageUnit unit = GetStageUnit(id.type, id.id);
			if(unit == null)
			{
				// Used when the unit is no longer on the stage, so the text carries only the
				// ObjectData.
				return string.Format("{0}(场景上当前没有该单位)", id);
			}
			else
			{
				// Produces the name, then the template id, then the ObjectData in brackets.
				return string.Format("{0}{1}[{2}]", unit.GetName(), unit.GetTemplateID(), id);
			}
		}

		/// <summary>
		/// 获取某种类中的某个 Unit
		/// </summary>
		/// <param name="type">Unit 的种类</param>
		/// <param name="unitID">Unit 的 ID</param>
		/// <returns> Unit </returns>
		public StageUnit GetStageUnit(UnitType type, int unitID)
		{
			// The leader ignores unitID and always resolves to the host's current leader.
			if (type == UnitType.UnitTypeLeaderHero)
				return GetHostPlayerHeroUnit();
			// Partner ids are positions, not stored keys. They count the host's heroes that are
			// not null, not the leader and not at zero HP, starting from 1. With slots [leader,
			// dead hero, A, B], A is partner 1 and B is partner 2. If no match is found, the
			// search falls through to the normal table lookup.
			if (type == UnitType.UnitTypePartnerHero)
			{
				HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
				if (hostPlayer != null)
				{
					int serialID = 0;
					for (int i = 0; i < Player.HeroNum; i++)
					{
						Hero hero = hostPlayer.GetHero(i);
						if (hero == null || hero.IsLeader() || hero.HPIsZero())
						{
							continue;
						}
						serialID++;
						if (serialID == unitID)
						{
							return hero.stageUnit;
						}
					}
				}
			}
			// The check comes first because _GetStageUnit indexes the dictionaries directly, and a
			// missing key would throw.
			if (this.HasStageUnit(type, unitID))
			{
				return _GetStageUnit(type, unitID);
			}
				
			return null;
		}

		/// <summary>
		/// Implements IActorFinder by returning the stage unit itself. The result is null when the
		/// unit is not on stage.
		/// </summary>
		public IActor GetActor(ObjectData data)
		{
			return GetStageUnit(data.type, data.id);
		}
		
		public ITransformObject GetSimpleTransformObject(ObjectData data)
		{
			// A safe cast, so a unit that is not an ITransformObject yields null just like a
			// missing unit.
			return GetStageUnit(data.type, data.id) as ITransformObject;
		}
		
		/// <summary>
		/// Fills the caller's ObjectData in place by decoding the character's id. It returns false
		/// only for null arguments, whether or not the unit exists.
		/// </summary>
		public bool GetObjectData(Client.Character.Character character, ObjectData data)
		{
			if (character == null || data == null)
			{
				return false;
			}
			
			GetObjectDataByCharacterID(character.ID, ref data);
			
			return true;
		}

		/// <summary>
		/// Character ids encode both unit type and role id. UnitTypeHelper splits them before the
		/// normal lookup runs.
		/// </summary>
		public StageUnit GetStageUnitByCharacterID(int characterID)
		{
			UnitType type;
			int roleID;
			UnitTypeHelper.DecodeInstanceId(characterID, out type, out roleID);
			return GetStageUnit(type, roleID);
		}

		public void GetObjectDataByCharacterID(int characterID, ref ObjectData id)
		{
			// Writes straight into the fields of the passed ObjectData.
			UnitTypeHelper.DecodeInstanceId(characterID, out id.type, out id.id);
		}

		/// <summary>
		/// The reverse of DecodeInstanceId, giving the character id for a type and unit id pair.
		/// </summary>
		public int GetCharacterID(UnitType type, int id)
		{
			return UnitTypeHelper.EncodeInstanceId(type, id);
		}

		public int GetCharacterID(ObjectData id)
		{
			return GetCharacterID(id.type, id.id);
		}

		/// <summary>
		/// Summoned monsters take ids from _GetNextSummonID, which are always 5000 or above. That
		/// range is what _IsSummonedMonster and the dead-monster queries use to tell them apart.
		/// </summary>
		public SummonedMonster SummonMonster(int npcTemplateID, FFVector3 position, FFRotation1 rotation, float lifeTime, int masterID, bool spawnVisible, bool spawnWithBorn = true, Action<SummonedMonster> onSpawned = null, int skillId = 0, bool offBattleWithMaster = false)
		{
			var monster = new SummonedMonster(core, npcTemplateID, position, rotation, lifeTime, masterID, spawnVisible,skillId,offBattleWithMaster);
			monster.SpawnWithBornAction = spawnWithBorn;
			// onSpawned runs as the beforeAddUnit callback. The monster is initialised at that
			// point, but it is not yet in the table and its spawn event has not fired.
			AddUnit(_GetNextSummonID(), monster, unit => {
				if(onSpawned != null)
				{
					onSpawned.Invoke(monster);
				}
			});
			return monster;
		}

		public SummonedHero SummonHero(Player player, int heroID, FFVector3 position, FFRotation1 rotation, float lifeTime, int masterID, bool spawnVisible, bool spawnWithBorn = true, System.Action<SummonedHero> onSpawned = null, int skillId = 0)
		{
			// Scans the player's existing summoned heroes first. A second summon from the same
			// master and the same non-zero skill id returns null and creates nothing.
			using (TempList<Hero> heroes = player.GetSummonHeroes())
			{
				for (int i = 0; i < heroes.Count; i++)
				{
					SummonedHero unit = heroes[i].stageUnit as SummonedHero;
					//是由同一个技能召唤的同一个召唤师召唤物，则前者忽略掉
					if (unit != null && unit.MasterID == masterID && unit.SummonedSkillId == skillId && skillId != 0)
					{
						return null;
					}
				}
			}
			// The fake hero is registered with the player before the stage unit exists. A null
			// result here means nothing is added.
			var hero = player.CreateSummonedHero(Bean<HeroMan>.Instance.CreateFakeHero(heroID));
			if (hero == null)
				return null;

			var summonedHero = new SummonedHero(core, hero, position, rotation, lifeTime, masterID, skillId);
			UnitType _;
			int roleID;
			// The unit id is the role part of the new hero's encoded character id, not a summon id
			// from _GetNextSummonID.
			UnitTypeHelper.DecodeInstanceId(hero.ID, out _, out roleID);
			AddUnit(roleID, summonedHero, unit => {
				if(onSpawned != null)
				{
					onSpawned.Invoke(summonedHero);
				}
			});
			return summonedHero;
		}

		/// <summary>
		/// Records a monster's death once per unit id and fires MonsterDeadEvent immediately.
		/// Bosses also go into deadBoss.
		/// </summary>
		public void MonsterDead(Monster monster)
		{
			if (monster != null)
			{
				// The info is captured from the npc before any removal, including the last
				// attacker, group, camp, summoned flag and max HP.
				var deadInfo = new MonsterDeadEvent.DeadMonsterInfo(monster.type, monster.UnitId, monster.npc.TemplateData.id, monster.npc.GetLastAttacker(), monster.groupId, monster.Character.Camp, monster is SummonedMonster, monster.npc.GetHPMax());
				// A second call for the same unit id does not fire MonsterDeadEvent again. The
				// boss check below still runs.
				if (!deadMonster.ContainsKey(deadInfo.MonsterID))
				{
					deadMonster[deadInfo.MonsterID] = deadInfo;
					using (var evt = MonsterDeadEvent.Create(deadInfo))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
				}

				if (monster.npc.IsBoss())
				{
					// HashSet.Add returns false for an info the set already holds, so
					// BossDeadEvent fires only for a boss not yet recorded.
					if (deadBoss.Add(deadInfo))
					{
						Singleton<StageEventManager>.Instance.FireEvent(new CALTAVIA.Fight.BossDeadEvent(), StageEventManager.Usage.Immediate);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when nothing has died yet. Otherwise it returns an array, possibly empty,
		/// of the non-summoned dead monster ids with that template. Ids of 5000 and above are
		/// skipped.
		/// </summary>
		public int[] GetDeadMonster(int npcTemplateID)
		{
			if (deadMonster.Count == 0)
			{
				return null;
			}
			var list = new List<int>();
			using (var it = deadMonster.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var id = it.Current.Key;
					if (!_IsSummonedMonster(id))
					{
						var info = it.Current.Value;
						if (info.NPCTemplateID == npcTemplateID)
						{
							list.Add(info.MonsterID);
						}
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Records are removed again when a monster with the same id is added, so this reports only
		/// ids that have not respawned.
		/// </summary>
		public bool IsDeadMonster(int monsterID)
		{
			if (deadMonster.Count == 0)
			{
				return false;
			}

			return deadMonster.ContainsKey(monsterID);
		}

		/// <summary>
		/// Calls action on the characters of each listed type in order. A false return stops the
		/// whole walk, including any types not reached yet.
		/// </summary>
		public void IterateCharacter(UnitType[] unitTypes, Func<Client.Character.Character, bool> action)
		{
			if (action == null || unitTypes == null)
			{
				return;
			}

			// The leader is passed to action separately only when UnitTypeHero is missing from the
			// list.
			bool isInstanceDungeon = _HasUnitTypeHero(unitTypes);

			foreach (var unitType in unitTypes)
			{
				// After the leader callback, the loop still looks for a stored LeaderHero
				// container.
				if (unitType == UnitType.UnitTypeLeaderHero && !isInstanceDungeon)
				{
					if (!action(Singleton<HeroManager>.Instance.GetHostLeader()))
					{
						break;
					}
				}

				Dictionary<int, StageUnit> container;
				var type = (int)unitType;
				if (units.ContainsKey(type))
				{
					container = units[type];
					if (!_IterateContainer(container, action))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// A linear scan. It reports whether UnitTypeHero appears anywhere in the list.
		/// </summary>
		private bool _HasUnitTypeHero(UnitType[] unitTypes)
		{
			foreach (var unitType in unitTypes)
			{
				if (unitType == UnitType.UnitTypeHero)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Creates a HeroUnit for every hero of every known player. Heroes of players that are not
		/// enabled get their AI switched off. The recommended player is then added, and first-move
		/// tracking is reset so the next town tick records a fresh start position.
		/// </summary>
		public void SetupHeroUnit()
		{
			var playerTable = PlayerManager.Instance.GetEnumerator();
			while (playerTable.MoveNext())
			{
				// These hero units are added without selectable or block handling, unlike the ones
				// from AddHeroUnits.
				playerTable.Current.Value.ForEachHero(hero => {
					var heroUnit = Singleton<StageUnitManager>.Instance.AddHeroUnit(hero.ID);
					// 对已经是结束状态的玩家单机的右ai
					if (!playerTable.Current.Value.IsEnabled())
						heroUnit.SetAIActive(false);
				});
			}
			SetupRecommendPlayer();
			_hostPlayerFirstMove = false;
			_hasRecordPlayerPosition = false;
		}

		private void SetupRecommendPlayer()
		{
			// Runs at most once per dungeon. It stops when there is no recommendation or when
			// recommend_player_spawn is already set.
			var dungeon = Singleton<DataRun>.Instance.dungeons.curDungeon;
			if (dungeon == null || dungeon.recommend_player == null || dungeon.recommend_player_spawn)
				return;

			var roleID = dungeon.recommend_player.roleid;
			var playerID = new PlayerId(roleID, dungeon.recommend_player.serverId);
			// The spawn flag is set only when the player is absent. A recommended player who is
			// already in the session is not recreated.
			if (!PlayerManager.Instance.HasPlayer(playerID))
			{
				dungeon.recommend_player_spawn = true;

				FightRoleCreater.CreateRecommendHero(FightRoleInfo.CreateOthersRoleInfo(dungeon.recommend_player, false));

				var player = PlayerManager.Instance.GetPlayer(playerID);
				// The friend birth position is applied to the player before AddHeroUnits, so the
				// new hero units are created with that player already placed.
				CALTAVIA.Fight.StageManager.Instance.CurrentStage.SetFriendBirthPosition(player);
				StageUnitManager.Instance.AddHeroUnits(player);
			}
		}

		/// <summary>
		/// 隐藏全部Unit，用途梳妆台拍照模式
		/// </summary>
		public void HideAllUnitTemporial()
		{
			// Set before the loops so that units added while they run, or afterwards, are also
			// hidden by _AddStageUnit.
			_hideAllUnitTemporial = true;
			using (var it = units.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var unitDict = it.Current;
					using (var it2 = unitDict.Value.GetEnumerator())
					{
						while (it2.MoveNext())
						{
							var unit = it2.Current.Value;
							unit.HideTemporial();
						}
					}
				}
			}
		}

		/// <summary>
		/// 显示全部Unit.用途：梳妆台拍照模式退出
		/// </summary>
		public void ShowAllUnitAfterTemporialHide()
		{
			// Clearing the flag stops later additions from being hidden. The loop then restores
			// every stored unit.
			_hideAllUnitTemporial = false;
			using (var it = units.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var unitDict = it.Current;
					using (var it2 = unitDict.Value.GetEnumerator())
					{
						while (it2.MoveNext())
						{
							var unit = it2.Current.Value;
							unit.ShowAfterTemporialHide();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false only when action returns false. A unit that is not a BattleStageUnit ends
		/// the scan of this container, and the method still returns true, so the caller moves on to
		/// the next type.
		/// </summary>
		private bool _IterateContainer(Dictionary<int, StageUnit> dict, Func<Client.Character.Character, bool> action)
		{
			using (var it = dict.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var unit = it.Current.Value as BattleStageUnit;
					if (unit == null)
					{
						break;
					}

					if (!action(unit.Character))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// 从配置创建一个StageUnit
		/// </summary>
		/// <param name="unitId">Unit.</param>
		/// <param name="unit">StageUnit对象</param>
		public StageUnit CreateRawStageUnit(int unitId, StageUnit unit)
		{
			// Only initialises the unit. Nothing is stored, no callback runs and no spawn event
			// fires.
			unit.Initialse(unitId);
			return unit;
		}

		/// <summary>
		/// AddUnit that hands the unit back as its own type.
		/// </summary>
		public T AddUnit<T>(int unitId, T unit, Action<StageUnit> beforeAddUnit = null) where T : StageUnit
		{
			// The cast selects the non-generic overload and avoids calling itself again. The
			// original typed reference is then returned.
			AddUnit(unitId, (StageUnit)unit, beforeAddUnit);
			return unit;
		}

		/// <summary>
		/// 从配置创建一个StageUnit
		/// </summary>
		/// <param name="unitId">Unit.</param>
		/// <param name="unit">StageUnit对象</param>
		public StageUnit AddUnit(int unitId, StageUnit unit, Action<StageUnit> beforeAddUnit = null)
		{
			// Call order is Initialse, then beforeAddUnit, then OnAddUnit, then insertion.
			// Insertion fires the spawn events, so callbacks see an initialised unit that is not
			// yet findable.
			unit.Initialse(unitId);

			if(beforeAddUnit != null)
				beforeAddUnit(unit);

			if (OnAddUnit != null)
				OnAddUnit(unit);

			AddStageUnit(unit);
			// A monster added under an id that died earlier is no longer counted as dead.
			if (unit.type == UnitType.UnitTypeMonster)
			{
				RemoveDeadMonster(unitId);
			}
			return unit;
		}

		/// <summary>
		/// Does nothing when the id has no record.
		/// </summary>
		public void RemoveDeadMonster(int unitId)
		{
			if (deadMonster.ContainsKey(unitId))
			{
				deadMonster.Remove(unitId);
			}
		}

		/// <summary>
		/// 释放其他玩家阻挡
		/// </summary>
		public void ReleaseBlock()
		{
			// Zeroes the count regardless of how many requests are pending. It then shows the
			// hidden heroes that still exist and are active.
			_isBlockOtherPlayer = 0;
			for (int i = 0; i < _blockIds.Count; ++i)
			{
				var id = _blockIds[i];
				var unit = GetStageUnit(UnitType.UnitTypeHero, id) as HeroUnit;
				if (unit != null && unit.Character != null && unit.Character.IsActive())
				{
					unit.Visible = true;
				}
			}

			_blockIds.Clear();
		}

		/// <summary>
		/// 设置是否隐藏其周围的玩家(小队成员+陪玩)
		/// </summary>
		/// <param name="isBlock">If set to <c>true</c> is block.</param>
		/// <param name="radius">Radius.</param>
		/// <param name="counter">Counter.</param>
		public void SetBlockOtherPlayerEnable(bool isBlock, float radius = 0f, float counter = 0f)
		{
			//近距离阻挡单机, 包括小队成员和陪玩
			if (isBlock)
				_isBlockOtherPlayer += 1;
			else
			{
				_isBlockOtherPlayer -= 1;
				// Extra disable calls, including those from the timer, cannot push the count below
				// zero.
				_isBlockOtherPlayer = Math.Max(0, _isBlockOtherPlayer);
			}

			if (_isBlockOtherPlayer > 0)
			{
				// A radius of zero keeps the previous value, so a timed request without a radius
				// reuses the last one.
				this._blockRadius = radius > 1e-06f ? radius : _blockRadius;

				if (!counter.IsZero())
				{
					//如果正在倒计时技能时又开启阻挡倒计时，本次记录不算
					if (_blockTimer.IsNotExceed())
						_isBlockOtherPlayer -= 1;
					
					// The timer is redefined with its remaining time plus the new amount. With 2
					// seconds left and counter 3, it is redefined with 5.
					_blockTimer.Redefine(_blockTimer.Remain + counter);
				}
			}
			else
			{
				// Once the count reaches zero, hidden heroes that are still active become visible
				// again, and the list is emptied.
				for (int i = 0; i < _blockIds.Count; ++i)
				{
					var id = _blockIds[i];
					var unit = GetStageUnit(UnitType.UnitTypeHero, id) as HeroUnit;
					if (unit != null && unit.Character != null && unit.Character.IsActive())
					{
						unit.Visible = true;
					}
				}

				_blockIds.Clear();
			}
		}

		/// <summary>
		/// 记录玩家HeroUnit,需要有先后顺序
		/// </summary>
		/// <param name="player"></param>
		public void AddHeroUnits(Player player)
		{
			if (player == null)
				return;

			for (int i = 0; i < Player.HeroNum; ++i)
			{
				//玩家的英雄可能是空的
				if (player.GetHero(i) != null)
				{
					// Passes true for isAroundPlayer, so a hero spawned within _blockRadius of the
					// host is hidden while blocking is active.
					var unit = Singleton<StageUnitManager>.Instance.AddHeroUnit(player.GetHero(i).ID, true, true);
					// 对已经是结束状态的玩家单机的右ai
					if (!player.IsEnabled())
						unit.SetAIActive(false);
				}
			}
		}

		public PetUnit AddPetUnit(BattleStageUnit master, int petId, int star, string name, bool selectable)
		{
			UnitType _;
			int id;
			// The pet's unit id is the role part of the next pet id from PetManager.
			UnitTypeHelper.DecodeInstanceId(PetManager.Instance.GetNextPetID(), out _, out id);

			var unit = new PetUnit(core, master, selectable, petId, star, name);
			AddUnit(id, unit);
			return unit;
		}

		/// <summary>
		/// add hero unit
		/// </summary>
		/// <param name="heroID"></param>
		/// <param name="selectable">是否可被玩家控制</param>
		/// <returns></returns>
		public HeroUnit AddHeroUnit(int heroID, bool selectable = false, bool isAroundPlayer = false)
		{
			UnitType _;
			int id;
			UnitTypeHelper.DecodeInstanceId(heroID, out _, out id);

			var unit = new HeroUnit(core, selectable);
			AddUnit(id, unit);
			// Blocking is checked after AddUnit, so the position read in _BlockOtherPlayers comes
			// from the initialised unit.
			if (isAroundPlayer)
				_BlockOtherPlayers(unit);
			return unit;
		}

		/// <summary>
		/// true 动画创建
		/// </summary>
		/// <param name="heroID"></param>
		/// <returns></returns>
		public HeroUnit AddHeroUnitByAnim(int heroID)
		{
			UnitType _;
			int id;
			UnitTypeHelper.DecodeInstanceId(heroID, out _, out id);

			var unit = new HeroUnit(core, false);
			unit.InAnim = true;
			unit.CreatedByAnim = true;
			AddUnit(id, unit);
			return unit;
		}

		private void AddStageUnit(StageUnit unit)
		{
			// The single path into the table used by AddUnit.
			_AddStageUnit(unit);
		}

		/// <summary>
		/// 移除某个 Unit
		/// </summary>
		/// <param name="unit">要移除的 Unit</param>
		public void DestroyStageUnit(StageUnit unit)
		{
			if (unit == null)
				return;

			UnitType type = unit.type;
			int unitID = unit.UnitId;

			if (this.HasStageUnit(type, unitID))
			{
				_DestroyStageUnit(unit);
			}
		}
		/// <summary>
		/// Destroys every unit in the group. Monsters go through Suicide instead of direct removal,
		/// and the other units are destroyed right away.
		/// </summary>
		public void DestroyStageUnitByGroup(int group)
		{
			// Works on a snapshot, because destroying units changes the dictionaries being read.
			using (var list = _GetAllStageUnits())
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].groupId == group)
					{
						var monster = list[i] as Monster;
						if (monster != null)
						{
							monster.Suicide();
						}
						else
						{
							DestroyStageUnit(list[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// 移除某个种类中的 Unit
		/// </summary>
		/// <param name="type">Unit 的种类</param>
		public void DestroyStageUnit(UnitType type)
		{
			if (this.HasStageUnits(type))
			{
				Dictionary<int, StageUnit> container = this.units[(int)type];
				using (var it = container.GetEnumerator())
				{
					while (it.MoveNext())
					{
						var pair = it.Current;
						StageUnit unit = pair.Value;
						_DestroyStageUnitHelper(unit);
					}
				}
			}
			// Removing a key that is missing has no effect, so this is harmless when no container
			// existed.
			this.units.Remove((int)type);
		}

		/// <summary>
		/// 释放全部Unit
		/// </summary>
		public void DestroyAllStageUnit()
		{
			using (var it = this.units.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var pair = it.Current;
					using (var it2 = pair.Value.GetEnumerator())
					{
						while (it2.MoveNext())
						{
							var unit = it2.Current.Value;
							//召唤物已经被放入animunit ，不做操作
							if (!unit.CreatedByAnim)
								_DestroyStageUnitHelper(unit);
						}

					}
				}
			}
			this.units.Clear();
			deadMonster.Clear();
			deadBoss.Clear();
			nextSummonId = 1;
		}

		/// <summary>
		/// 驱动每帧更新
		/// </summary>
		/// <param name="deltaTime"> 前后两帧的运行毫秒数 </param>
		public void Tick(float deltaTime)
		{
			if (ticking)
			{
				return;
			}

			if (IsInTown)
			{
				_CountBlockTimer(deltaTime);
				_CheckHostPlayerFirstMove();
			}

			AreaUnit.BeforeTickAreaUnit(deltaTime);

			ticking = true;
			// Units are ticked from a snapshot, so ones added or removed during the loop do not
			// disturb enumeration. Units added in this frame wait until the next Tick.
			using (var units = _GetAllStageUnits())
			{
				for (int i = 0; i < units.Count; i++)
				{
					units[i].Tick(deltaTime);
				}
			}
			// Cleared before the later passes, so those passes run outside the re-entry guard.
			ticking = false;

			if (EnemyMustDie)
				_KillEnemysHideAllys();

			CameraAreaUnit.TickHighestPriorityCameraAreaUnit();

			_CheckInteractiveGadget();

			// While on, every enemy monster alive within 5 units of the host leader (squared
			// distance below 25) is killed with SuicideForButchMode on each tick.
			if (GM_ButcherMode)
			{
				var heroLeader = HeroManager.Instance.GetHostLeader();
				if (HasStageUnits(UnitType.UnitTypeMonster))
				{
					var monsters = GetStageUnits(UnitType.UnitTypeMonster);
					using (var it = monsters.GetEnumerator())
					{
						while (it.MoveNext())
						{
							var monsterUnit = it.Current.Value as Monster;
							if (CALTAVIA.Fight.EffectData.IsEnemy(heroLeader.Camp, monsterUnit.Character.Camp))
							{
								if ((heroLeader.Position - monsterUnit.GetPosition()).sqrMagnitude < 5 * 5 && !monsterUnit.Character.HPIsZero())
								{
									monsterUnit.SuicideForButchMode();
								}
							}
						}
					}
				}
			}
			// While on, every tick gives each of the host player's heroes Hero.MaxRage more rage.
			if (GM_WTFMode)
			{
				var hostPlayer = PlayerManager.Instance.GetHostPlayer();
				hostPlayer.ForEachHero(hero => hero.AddRage(Hero.MaxRage));
			}
		}

		/// <summary>
		/// 根据种类获取 Unit 组
		/// </summary>
		/// <param name="type">Unit 种类</param>
		/// <returns> Dictionary </returns>
		public Dictionary<int, StageUnit> GetStageUnits(UnitType type)
		{
			if (this.units.ContainsKey((int)type))
			{
				return this.units[(int)type];
			}
			return this.emptyUnits;
		}

		/// <summary>
		/// Returns a pooled list of talking NPCs in the given group. The callers here release such
		/// lists with using.
		/// </summary>
		public TempList<StageUnit> GetTalkingNPCByGroup(int group)
		{
			var list = TempList<StageUnit>.Alloc();
			var stageUnits = GetStageUnits(UnitType.UnitTypeTalkingNPC);
			using (var it = stageUnits.GetEnumerator())
			{
				while (it.MoveNext())
				{
					if (it.Current.Value.groupId == group)
					{
						list.Add(it.Current.Value);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Collects the ids of recorded dead monsters of any camp, summoned ones included, whose
		/// Group matches.
		/// </summary>
		public TempList<int> GetDeadMonsterIds(int group)
		{
			var result = TempList<int>.Alloc();
			using (var it = deadMonster.GetEnumerator())
			{
				while (it.MoveNext())
				{
					if (it.Current.Value.Group == group)
					{
						result.Add(it.Current.Key);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Hands out the live set, not a copy. DestroyAllStageUnit clears the same instance.
		/// </summary>
		public HashSet<MonsterDeadEvent.DeadMonsterInfo> GetDeadBoss()
		{
			return deadBoss;
		}

		/// <summary>
		/// Counts recorded deaths except those in the Good and VaseNPC camps.
		/// </summary>
		public int GetDeadMonsterCount()
		{
			int deadMonsterCount = 0;
			using (var it = deadMonster.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var deadMonsterInfo = it.Current.Value;
					if (deadMonsterInfo.Camp != EffectCampType.Good && deadMonsterInfo.Camp != EffectCampType.VaseNPC)
					{
						deadMonsterCount++;
					}
				}
			}
			return deadMonsterCount;
		}

		/// <summary>
		/// Starts from 1, so an empty or missing container returns 1. For monsters, summon ids from
		/// 5000 upward are ignored, so only placed monsters set the maximum.
		/// </summary>
		public int GetMaxUnitID(UnitType type)
		{
			int maxID = 1;

			using (var it = GetStageUnits(type).GetEnumerator())
			{
				while (it.MoveNext())
				{
					if (it.Current.Key > maxID)
					{
						if (type == UnitType.UnitTypeMonster && _IsSummonedMonster(it.Current.Key))
						{
							continue;
						}
						maxID = it.Current.Key;
					}
				}
			}

			return maxID;
		}

		/// <summary>
		/// Returns the live table itself, so changes made through it affect the manager.
		/// </summary>
		public SortedTable<int, Dictionary<int, StageUnit>> GetAllStageUnits()
		{
			return this.units;
		}

		/// <summary>
		/// 获取距离最此时最近的某种Unit
		/// </summary>
		/// <param name="unitType"></param>
		/// <returns></returns>
		public BattleStageUnit GetNearestUnit(UnitType unitType, float limitDistance)
		{
			if (HasStageUnits(unitType))
			{
				var hero = Singleton<HeroManager>.Instance.GetHostLeader();
				BattleStageUnit minTargetUnit = null;
				var minDistance = limitDistance;
				
				var container = GetStageUnits(unitType).GetEnumerator();
				try
				{
					while (container.MoveNext())
					{
						var currentUnit = container.Current.Value as BattleStageUnit;
						if (currentUnit != null && currentUnit.Visible)
						{
							FFVector3 currentDis = (hero.Position - currentUnit.GetPosition());

							// Height is zeroed, so only horizontal separation counts.
							currentDis.y = 0;
							var currentDistance = currentDis.magnitude;
							if (currentDistance < minDistance + currentUnit.Radius)
							{
								minDistance = currentDistance;
								minTargetUnit = currentUnit;
							}
						}
					}
				}
				finally
				{
					// The enumerator is disposed in finally, so an exception during the scan still
					// releases it.
					container.Dispose();
				}
				return minTargetUnit;
			}
			return null;
		}
        public bool IsRemoved(UnitType type, int id)
        {
            return true;
        }

		/// <summary>
		/// Returns a pooled list of living summoned monsters. Master ids are compared by absolute
		/// value, and skillID 0 matches any skill.
		/// </summary>
		public TempList<Monster> GetSummonedMonsters(int masterID,int skillID = 0)
		{
			var list = TempList<Monster>.Alloc();
			var stageUnits = GetStageUnits(UnitType.UnitTypeMonster);
			using (var it = stageUnits.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var unit = it.Current.Value as SummonedMonster;
					if (unit != null && !unit.Character.HPIsZero())
					{
						if (Math.Abs(unit.MasterID) == Math.Abs(masterID) && (skillID == 0 || unit.SummonedSkillId == skillID))
						{
							list.Add(unit);
						}
					}
				}
			}
			return list;
		}

		#endregion

		/// <summary>
		/// Maps each unit type, as an int, to that type's units by unit id. The containers are
		/// created on the first add of each type.
		/// </summary>
		private readonly SortedTable<int, Dictionary<int, StageUnit>> units = new SortedTable<int, Dictionary<int, StageUnit>>();
		/// <summary>
		/// Invoked for every unit in AddUnit after beforeAddUnit and before the unit is stored.
		/// </summary>
		public FFAction<StageUnit> OnAddUnit;
		/// <summary>
		/// Dead-monster records keyed by unit id. MonsterDead fills them, adding a monster with
		/// that id removes them, and DestroyAllStageUnit clears them.
		/// </summary>
		private readonly Dictionary<int, MonsterDeadEvent.DeadMonsterInfo> deadMonster = new Dictionary<int, MonsterDeadEvent.DeadMonsterInfo>();
		/// <summary>
		/// Boss deaths recorded for this stage. GetDeadBoss exposes them and DestroyAllStageUnit
		/// clears them.
		/// </summary>
		private readonly HashSet<MonsterDeadEvent.DeadMonsterInfo> deadBoss = new HashSet<MonsterDeadEvent.DeadMonsterInfo>();

		/// <summary>
		/// 用于空转返回问题
		/// </summary>
		private readonly Dictionary<int, StageUnit> emptyUnits = new Dictionary<int, StageUnit>();

		/// <summary>
		/// Passed into every unit constructor. SetCore must set it before any Add or Summon method
		/// is used.
		/// </summary>
		private FightCore core;
		private bool ticking = false;

		/// <summary>
		/// Counter behind _GetNextSummonID, incremented after each use.
		/// </summary>
		private int nextSummonId = 1;

		/// <summary>
		/// Cleared and refilled on every tick by _CheckInteractiveGadget. It stays empty when no
		/// interactive gadget is within range.
		/// </summary>
		private ObjectData _gadgetToInteract = new ObjectData();

		public ObjectData GadgetToInteract
		{
			get { return _gadgetToInteract; }
		}

		public bool IsTicking
		{
			get { return ticking; }
		}

		public void SetCore(FightCore core)
		{
			this.core = core;
		}

		/// <summary>
		/// True only for monsters whose unit id lies in the summon range of 5000 and above.
		/// </summary>
		public bool IsSummonedMonster(ObjectData objectData)
		{
			if (objectData.type == UnitType.UnitTypeMonster && _IsSummonedMonster(objectData.id))
			return true;
			return false;
		}

		/// <summary>
		/// Same test as the ObjectData overload, after splitting the character id into type and
		/// unit id.
		/// </summary>
		public bool IsSummonedMonster(int characterID)
		{
			UnitType type;
			int id;
			UnitTypeHelper.DecodeInstanceId(characterID, out type, out id);
			if (type == UnitType.UnitTypeMonster && _IsSummonedMonster(id))
				return true;
			return false;
		}

		/// <summary>
		/// Returns the metadata of the nearest unit with this template, or null when none is
		/// reachable or there is no host unit.
		/// </summary>
		public Metadata.StageUnitMetadata FindNearestUnitMetadataByTemplateId(UnitType type, int templateId)
		{
			var unit = FingNearestUnitByTemplateId(type, templateId);

			if (unit != null)
				return unit.MetaData;
			return null;
		}

		public StageUnit FingNearestUnitByTemplateId(UnitType type, int templateId)
		{
			List<StageUnit> unitList = FindUnitByTemplateId(type, templateId);
			return FindNearestUnit(unitList);
		}

		/// <summary>
		/// Returns a new list, possibly empty, of every unit of the type whose template id matches.
		/// </summary>
		public List<StageUnit> FindUnitByTemplateId(UnitType type, int templateId)
		{
			var container = GetStageUnits(type);
			var it = container.GetEnumerator();

			var unitList = new List<StageUnit>();
			while (it.MoveNext())
			{
				var unit = it.Current.Value;
				if (unit.GetTemplateID() == templateId)
				{
					unitList.Add(unit);
				}
			}
			return unitList;
		}

		/// <summary>
		/// Measures distance along the navigation path from each unit to the host leader's unit,
		/// not in a straight line. It returns null when the leader's unit is not a HeroUnit.
		/// </summary>
		public StageUnit FindNearestUnit(List<StageUnit> list)
		{
			HeroUnit heroUnit = GetHostPlayerHeroUnit() as HeroUnit;
			if (heroUnit == null)
				return null;

			StageUnit targetUnit = null;
			FFVector3 sourcePosition = heroUnit.GetPosition();
			var minDistance = float.MaxValue;
			//遍历在玩家周围生成的的怪物，找到距离最近且有效的一个
			for (int i = 0; i < list.Count; i++)
			{
				// Entries that are not TransformableStageUnit have no position and are skipped.
				TransformableStageUnit transformUnit = list[i] as TransformableStageUnit;
				if(transformUnit != null)
				{
					FFVector3 currentPosition = transformUnit.GetPosition();
					float currentDistance = Singleton<CALTAVIA.FFFight.NavigationMan>.Instance.GetPathDistance(currentPosition, sourcePosition);
					if (minDistance > currentDistance)
					{
						targetUnit = transformUnit;
						minDistance = currentDistance;
					}
				}
			}
			return targetUnit;
		}

		/// <summary>
		/// Returns the area's configured position, or a random point in its shape when random is
		/// true. A missing area or metadata gives FFVector3.zero.
		/// </summary>
		public FFVector3 GetPositionInArea(int areaId, bool random)
		{
			var unit = _GetStageUnit(UnitType.UnitTypeArea, areaId);
			var areaUnit = unit as AreaUnit;
			if (areaUnit != null)
			{
				var metadata = areaUnit.MetaData as Metadata.AreaUnitMetadata;
				if (metadata != null)
				{
					if (random)
					{
						return GetRandomPositionInArea (metadata.shape);
					}
					return metadata.position;
				}
			}
			return FFVector3.zero;
		}

		/// <summary>
		/// Draws a point from the shape with FightRandomMan. The 3D shapes place the point on their
		/// bottom face, the 2D shapes return a point with no height, and other shapes use
		/// DefaultPosition.
		/// </summary>
		public FFVector3 GetRandomPositionInArea(Metadata.ShapeMetadata shape)
		{
			if (shape is Metadata.CubeMetadata)
			{
				var cube = (Metadata.CubeMetadata)shape;
				FFVector3 localPosition;
				// y is set to minus half the height, so the point lies on the cube's bottom face
				// before rotation by cube.dir.
				localPosition.y = -cube.halfSize.y;
				localPosition.x = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(-cube.halfSize.x, cube.halfSize.x);
				localPosition.z = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(-cube.halfSize.z, cube.halfSize.z);
				return cube.center + FFRotation1.LookAt(cube.dir) * localPosition;
			}
			else if (shape is Metadata.CylinderMetadata)
			{
				var cylinder = (Metadata.CylinderMetadata)shape;
				var angle = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle() * Mathf.PI * 2f;
				// Taking the square root of a uniform value spreads points evenly over the disc
				// area rather than bunching them at the centre.
				var distance = FFMathf.Sqrt(Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle()) * cylinder.radius;
				FFVector3 localPosition;
				localPosition.y = -cylinder.height/2;
				localPosition.x = distance * FFMathf.Cos(angle);
				localPosition.z = distance * FFMathf.Sin(angle);
				return cylinder.center + FFRotation1.LookAt(cylinder.dir) * localPosition;
			}
			else if (shape is Metadata.Circle2DMetadata)
			{
				var circle2D = (Metadata.Circle2DMetadata)shape;
                var angle = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle() * Mathf.PI * 2f;
                var distance = FFMathf.Sqrt(Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle()) * circle2D.radius;
				FFVector2 localPosition2D;
				localPosition2D.x = distance * FFMathf.Cos(angle);
				localPosition2D.y = distance * FFMathf.Sin(angle);
				// The 2D circle ignores direction. The offset is added to the centre before it
				// becomes a 3D point without height.
				return (circle2D.center + localPosition2D).ToVector3WithoutHeight();
			}
			else if (shape is Metadata.Rectangle2DMetadata)
			{
				var rectangle2D = (Metadata.Rectangle2DMetadata)shape;
				FFVector2 localPosition2D;
				localPosition2D.x = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(-rectangle2D.halfSize.x, rectangle2D.halfSize.x);
				localPosition2D.y = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(-rectangle2D.halfSize.y, rectangle2D.halfSize.y);
				return (rectangle2D.center + FFRotation1.LookAt(rectangle2D.dir) * localPosition2D).ToVector3WithoutHeight();
			}
			else if (shape is Metadata.Sector2DMetadata)
			{
				var sector2D = (Metadata.Sector2DMetadata)shape;
                // The angle spans only angle_0_1 of a full turn. A value of 0.25 gives angles from
                // 0 to about 1.57 radians before rotation by dir.
                var angle = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle() * Mathf.PI * 2f * sector2D.angle_0_1;
                var distance = FFMathf.Sqrt(Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle()) * sector2D.radius;
				FFVector2 localPosition2D;
				localPosition2D.x = distance * FFMathf.Cos(angle);
				localPosition2D.y = distance * FFMathf.Sin(angle);
				return (sector2D.center + FFRotation1.LookAt(sector2D.dir) * localPosition2D).ToVector3WithoutHeight();
			}

			return shape.DefaultPosition();
		}

		/// <summary>
		/// Builds a list from the pick data. The picker is included when isSelf is set, and each
		/// pick item adds the leader, all units of a type, or the listed unit ids.
		/// </summary>
		public List<StageUnit> PickStageUnits(Metadata.AIPickData pickData, StageUnit picker = null)
		{
			var result = new List<StageUnit>();
			//自身
			if (pickData != null)
			{
				if (pickData.isSelf && picker != null)
				{
					result.Add(picker);
				}

				//其他单位
				if (pickData.pickItems != null)
				{
					for (int i = 0; i < pickData.pickItems.Length; i++)
					{
						var pickItem = pickData.pickItems[i];
						if (pickItem.unitType == UnitType.UnitTypeLeaderHero)
						{
							// The leader item always adds the host leader's unit through the
							// special lookup, even if that unit is null.
							result.Add(GetStageUnit(UnitType.UnitTypeLeaderHero, 0));
						}
						else if (pickItem.isAll)
						{
							if (pickItem.unitType == UnitType.UnitTypePartnerHero)
							{
								// Partner ids start at 1, matching the serial numbering in
								// GetStageUnit.
								for (int j = 1; j < Player.HeroNum; j++)
								{
									result.Add(GetStageUnit(UnitType.UnitTypePartnerHero, j));
								}
							}
							else
							{
								var unitDictionary = GetStageUnits(pickItem.unitType);
								using (var it = unitDictionary.GetEnumerator())
								{
									while (it.MoveNext())
									{
										if (picker != null)
										{
											if (picker is BattleStageUnit && it.Current.Value is BattleStageUnit)
											{
												var pickerBattle = picker as BattleStageUnit;
												var current = it.Current.Value as BattleStageUnit;
												if (EffectData.IsTarget(pickItem.targetTypes, current.Character.Camp, pickerBattle.Character.Camp))
												{
													result.Add(it.Current.Value);
													continue;
												}
											}
										}
										result.Add(it.Current.Value);
									}
								}
							}
						}
						else if (pickItem.unitIds != null)
						{
							for (int j = 0; j < pickItem.unitIds.Length; j++)
							{
								// Ids that resolve to no unit are skipped.
								var unit = GetStageUnit(pickItem.unitType, pickItem.unitIds[j]);

								if (unit != null)
								{
									if (picker != null)
									{
										if (picker is BattleStageUnit && unit is BattleStageUnit)
										{
											var pickerBattle = picker as BattleStageUnit;
											var current = unit as BattleStageUnit;
											if (EffectData.IsTarget(pickItem.targetTypes, current.Character.Camp, pickerBattle.Character.Camp))
											{
												result.Add(unit);
												continue;
											}
										}
									}
									result.Add(unit);
								}
							}
						}
					}
				}
			}
			return result;
		}

		private void _CountBlockTimer(float deltaTime)
		{
			// Runs only while the timer is still counting, so after it expires each block releases
			// exactly one reference.
			if (this._blockTimer.IsNotExceed())
			{
				this._blockTimer.Increase(deltaTime);
				if (_blockTimer.IsExceed())
				{
					// Expiry releases one reference. Blocked heroes reappear only when this brings
					// the count to zero.
					SetBlockOtherPlayerEnable(false);
				}
			}
		}

		private void _CheckHostPlayerFirstMove()
		{
			// Does nothing once the event has fired. The first pass records the start position,
			// and later passes fire the event once the leader has moved more than 0.1 from it.
			if (!_hostPlayerFirstMove)
			{
				if (Singleton<HeroManager>.Instance.GetHostLeader() == null)
					return;

				var heroUnit = GetHostPlayerHeroUnit() as HeroUnit;
				if (heroUnit != null)
				{
					var position = heroUnit.GetPosition();
					if (!_hasRecordPlayerPosition)
					{
						this._hostPlayerInitPosition = position;
						this._hasRecordPlayerPosition = true;
					}
					//没做过Raycast，此处应该不需要剔除y轴坐标
					else if (FFVector3.Distance(_hostPlayerInitPosition, position) > 0.1f)
					{
						_hostPlayerFirstMove = true;
						Singleton<StageEventManager>.Instance.FireEvent(new HostPlayerFirstMoveEvent(), StageEventManager.Usage.Immediate);
					}
				}
			}
		}

		/// <summary>
		/// Runs every tick. It updates gadget audio by distance, handles task activation in town,
		/// and keeps the nearest interactive gadget inside its own interact radius as
		/// GadgetToInteract.
		/// </summary>
		private void _CheckInteractiveGadget()
		{
			if (Singleton<HeroManager>.Instance.GetHostLeader() == null)
				return;

			// Cleared first, so when no gadget qualifies the target reads as empty.
			_gadgetToInteract.Clear();
			
			var gadgets = GetStageUnits(UnitType.UnitTypeGadget);
			using (var it = gadgets.GetEnumerator())
			{
				float minDistance = float.MaxValue;
				while (it.MoveNext())
				{
					var gadgetUnit = it.Current.Value as Gadget;
					if (gadgetUnit != null)
					{
						var heroPosition = Singleton<HeroManager>.Instance.GetHostLeader().Position;
						var distance = (heroPosition - gadgetUnit.GetPosition()).magnitude;
						
						gadgetUnit.UpdateAudio(distance);

						if (IsInTown)
						{
							int classId, stateId, taskId;
							// In town, a gadget that TaskMan marks as needed is invoked for that
							// task. A gadget that is invoked but no longer needed is reset.
							if (Bean<TaskMan>.Instance != null && Bean<TaskMan>.Instance.CheckGadgetNeedActive(gadgetUnit.TemplateData.id, out classId, out stateId, out taskId))
							{
								gadgetUnit.TaskInvoke(taskId, classId);
							}
							else if (gadgetUnit.IsTaskInvoke())
							{
								gadgetUnit.ResetTask();
							}
						}
						
						if (gadgetUnit.IsInteractive)
						{
							// Must be inside both this gadget's interact radius and closer than
							// any gadget accepted so far.
							if (distance < gadgetUnit.GetInteractRadius() && distance < minDistance)
							{
								_gadgetToInteract.Assign(gadgetUnit.GetObjectData());
								minDistance = distance;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies manager-wide state to a freshly stored unit and fires its spawn event. Monsters
		/// get the town flag, the damage flag and possibly a wider view. Heroes get the player
		/// damage flag.
		/// </summary>
		private void _AfterNew(StageUnit newUnit)
		{
			if (newUnit is BattleStageUnit)
			{
				var monster = newUnit as Monster;
				if (monster != null)
				{
					if (monster.Character != null)
					{
						monster.Character.IsInTown = IsInTown;
						monster.Character.StageNotDamagable = MonsterNotDamageable;
						
						var stageTemplate = CALTAVIA.Fight.StageManager.Instance.CurrentStageTemplate;
						// Covers the LimitedSurvival and Mow play modes. Together with triple-room
						// fights, these widen monster view settings so that monsters always see
						// heroes.
						bool playModeFit = stageTemplate != null && (stageTemplate.playMode == Metadata.StagePlayMode.LimitedSurvival || stageTemplate.playMode == Metadata.StagePlayMode.Mow);
						if (CALTAVIA.Fight.StageManager.Instance.IsTripleRoomFight() || playModeFit)
						{
							// 3v3 & 限时生存的怪物永远看到英雄
							var characterData = monster.Character.GetCharacterData();
							if (characterData != null)
							{
								characterData.ViewFieldRadius.Redefine(100, 1f, 0);
								characterData.ViewFieldDegree.Redefine(1, 1f, 0);
							}
						}
					}
					using (var evt = MonsterSpawnEvent.Create(monster))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
				}
				
				var heroUnit = newUnit as HeroUnit;
				if (heroUnit != null)
				{
					if (heroUnit.Character != null)
					{
						heroUnit.Character.StageNotDamagable = PlayerNotDamageable;
					}
					using (var evt = HeroSpawnEvent.Create(heroUnit))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
				}
				
				var petUnit = newUnit as PetUnit;
				if (petUnit != null)
				{
					using (var evt = PetSpawnEvent.Create(petUnit))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
				}
			}
			
			if (newUnit is WormholeUnit)
			{
				Singleton<StageEventManager>.Instance.FireEvent(new CALTAVIA.Fight.WormholeUnitCreateEvent(newUnit), StageEventManager.Usage.Immediate);
			}
		}
		///< summary>
		///< 加入一个 Unit
		///</summary>
		private void _AddStageUnit(StageUnit newUnit)
		{
			UnitType type = newUnit.type;
			int unitID = newUnit.UnitId;

			Dictionary<int, StageUnit> container;
			if (!this.HasStageUnits(type))
			{
				container = new Dictionary<int, StageUnit>();
				this.units.Add((int)type, container);
			}
			else
			{
				container = this.units[(int)type];
			}

			if (!container.ContainsKey(unitID))
			{
				container.Add(unitID, newUnit);
			}
			else
			{
				//角色使用已有通过反射修正（例如变性），此处直接补丁
				if (type == UnitType.UnitTypeHero)
				{
					StageUnit existRole = GetStageUnit(type, unitID);
					// The old hero goes through DestroyStageUnit, which fires its dispose event.
					// The recursive call then finds the slot free and returns, so _AfterNew runs
					// only once.
					if (existRole != null)
						DestroyStageUnit(existRole);

					_AddStageUnit(newUnit);
					return;
				}
                CALTAVIA.LogMan.Crash("type = {0}, key = {1}, name = {2}, An element with the same key already exists in the dictionary!", type, unitID, container[unitID].GetName());
			}
			
			this._AfterNew(newUnit);
			
			// Keeps the temporary hide consistent for units that arrive while all units are
			// hidden.
			if (_hideAllUnitTemporial)
			{
				newUnit.HideTemporial();
			}
		}

		///< summary>
		///< 移除一个 Unit
		///</summary>
		private void _DestroyStageUnit(StageUnit unit, Action<StageUnit> onRemoved = null)
		{
			if (unit.type == UnitType.UnitTypeHero)
			{
				var heroUnit = unit as HeroUnit;
				if (heroUnit != null)
				{
					using (var evt = HeroDisposeEvent.Create(heroUnit.hero.ID))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
	            }
	        }
			// The entry is removed before Destroy runs, so lookups made during destruction no
			// longer find this unit.
			units[(int)unit.type].Remove(unit.UnitId);

			if (unit is Monster)
			{
				var monster = unit as Monster;
				if (monster.npc != null && monster.npc.TemplateData != null)
				{
					// The info is built while npc data is still available, because
					// _DestroyStageUnitHelper destroys the unit before the event fires.
					var info = new MonsterDisappearEvent.DisappearMonsterInfo(monster.type, monster.UnitId, monster.npc.TemplateData.id, monster.npc.GetLastAttacker());
					_DestroyStageUnitHelper(unit, onRemoved);
					using (var evt = MonsterDisappearEvent.Create(info))
					{
						Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
					}
					return;
				}
			}
			if (unit is PetUnit)
			{
				var pet = unit as PetUnit;
				using (var evt = PetDeadEvent.Create(pet))
				{
					Singleton<StageEventManager>.Instance.FireEvent(evt, StageEventManager.Usage.Immediate);
				}
			}
			_DestroyStageUnitHelper(unit, onRemoved);
		}

		/// <summary>
		/// Runs onRemoved, fires WormholeUnitDestroyEvent for wormholes, and then calls Destroy. It
		/// does not touch the table.
		/// </summary>
		private void _DestroyStageUnitHelper(StageUnit unit, Action<StageUnit> onRemoved = null)
		{
			if(onRemoved != null)
			{
				onRemoved(unit);
			}

			if (unit is WormholeUnit)
			{
				Singleton<StageEventManager>.Instance.FireEvent(new CALTAVIA.Fight.WormholeUnitDestroyEvent(unit), StageEventManager.Usage.Immediate);
			}
			unit.Destroy();
		}

		private StageUnit _GetStageUnit(UnitType type, int unitID)
		{
			// Indexes directly and throws on a missing type or id. Callers check HasStageUnit
			// first.
			return units[(int)type][unitID];
		}

		/// <summary>
		/// Used each tick while EnemyMustDie is set. Living enemy monsters and heroes of the host
		/// leader's camp are killed and hidden, and allied monsters are hidden. Heroes of other
		/// players are hidden outside triple-room fights. Both kinds of monster birth point are
		/// then destroyed.
		/// </summary>
		private void _KillEnemysHideAllys()
		{
			// Defaults to the Good camp when there is no host leader.
			var hostCamp = EffectCampType.Good;
			var hostLider = HeroManager.Instance.GetHostLeader();
			if (hostLider != null)
				hostCamp = hostLider.Camp;

			var monsterContainer = GetStageUnits(UnitType.UnitTypeMonster);
			if (monsterContainer != null)
			{
				using (var it = monsterContainer.GetEnumerator())
				{
					while (it.MoveNext())
					{
						var unit = it.Current.Value as Monster;
						if (unit != null && unit.Character != null && !unit.Character.IsDead() && !unit.Character.IsDisapper())
						{
							var charCamp = unit.Character.Camp;
							if (EffectData.IsEnemy(hostCamp, charCamp))
							{
								unit.Suicide();
								unit.Visible = false;
							}
							else
								unit.Visible = false;
						}
					}
				}
			}
			monsterContainer = GetStageUnits(UnitType.UnitTypeHero);
			if (monsterContainer != null)
			{

				using (var it = GetStageUnits(UnitType.UnitTypeHero).GetEnumerator())
				{
					while (it.MoveNext())
					{
						var unit = it.Current.Value as HeroUnit;
						if (unit != null && unit.Character != null && !unit.Character.IsDead() && !unit.Character.IsDisapper())
						{
							var charCamp = unit.Character.Camp;
							if (EffectData.IsEnemy(hostCamp, charCamp))
							{
								unit.Suicide();
								unit.Visible = false;
							}
							else if (unit.hero.GetOwnerPlayer() != PlayerManager.Instance.GetHostPlayer() && !CALTAVIA.Fight.StageManager.Instance.IsTripleRoomFight())
								unit.Visible = false;
						}
					}
				}
			}

			// Removes the birth point units through the type-wide destroy, so no per-unit events
			// fire for them.
			DestroyStageUnit(UnitType.UnitTypeMonsterBirthPoint);
			DestroyStageUnit(UnitType.UnitTypeMonsterGroupBirthPoint);
		}

		private int _GetNextSummonID()
		{
			// nextSummonId starts at 1 and goes up after each use, so ids run 5001, 5002 and so on
			// until DestroyAllStageUnit resets it.
			return 5000 + (nextSummonId++);
		}

		private bool _IsSummonedMonster(int id)
		{
			// Ids of 5000 and above count as summoned. This boundary must match the base used in
			// _GetNextSummonID.
			return id >= 5000;
		}

		private void _BlockOtherPlayers(HeroUnit unit)
		{
			// Blocking applies only while at least one block reference is active.
			if (!(this._isBlockOtherPlayer > 0))
				return;

			var hostUnit = GetHostPlayerHeroUnit() as HeroUnit;
			if (hostUnit != null)
			{
				var hostPosition = hostUnit.GetPosition();
				var currentPosition = unit.GetPosition();

				// The comparison uses full 3D distance, including height, against _blockRadius.
				if (FFVector3.Distance(hostPosition, currentPosition) <= this._blockRadius)
				{
					unit.Visible = false;

					_blockIds.Add(unit.UnitId);
				}
			}
		}

		/// <summary>
		/// Copies every stored unit into a pooled list so callers can add or remove units while
		/// walking it. Callers release it with using.
		/// </summary>
		private TempList<StageUnit> _GetAllStageUnits()
		{
			var result = TempList<StageUnit>.Alloc();

			using(var it = units.GetEnumerator())
			{
				while (it.MoveNext())
				{
					using (var it2 = it.Current.Value.GetEnumerator())
					{
						while (it2.MoveNext())
						{
							result.Add(it2.Current.Value);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Sets the stage damage flag on each battle unit of the type that has a character. Units
		/// of other kinds in the container are skipped.
		/// </summary>
		private void SetBattleUnitDamageable(UnitType type, bool notdamageable)
		{
			var monsterContainer = GetStageUnits(type);
			
			using (var it = monsterContainer.GetEnumerator())
			{
				while (it.MoveNext())
				{
					var unit = it.Current.Value as BattleStageUnit;
					if (unit != null && unit.Character != null)
						unit.Character.StageNotDamagable = notdamageable;
				}
			}
		}

	}
}
