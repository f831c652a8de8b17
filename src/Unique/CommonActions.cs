/*
 * Stage-scripting actions, each an ActionBase tied to its own descriptor type and ActionType,
 * which a behaviour manager starts and then ticks. Most do their work in _OnStart and complete at
 * once. SpawnMonster and SpawnStageUnit complete on their second tick and ChangeSceneRenderParam
 * on its first; ShowWarningTips waits on the fight countdown. SpawnStageUnitByGroup spawns one
 * unit per tick outside town, then marks some of the spawned enemies as firepower-transfer
 * targets. All of them reach game state through singletons such as StageManager, PlayerManager,
 * StageUnitManager and FightRandomMan.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System;
using System.Collections.Generic;
using Metadata;
using Unique.AIEngine;
using Unique.StageUnits;
using Client;
using Client.Character;
using Client.Simulator;
using Client.StageUnits;

namespace Unique
{
	public class ControlVisible : ActionBase<ControlVisibleDescriptor>
	{
		public override ActionType type { get { return ActionType.ControlVisible; } }

		protected override void _OnStart()
		{
			var desc = _descriptor;
			_owner.Visible = desc.visible;
			_Complete();
		}

		protected override void _PrepareRecycle() { }
	}

	public class IncreaseCountdown : ActionBase<IncreaseCountdownDescriptor>
	{
		public override ActionType type { get { return ActionType.IncreaseCountdown; } }

		protected override void _OnStart()
		{
			Singleton<FightCoreMan>.Instance.IncreaseCountdown(_descriptor.time);
			_Complete();
		}

		protected override void _Tick(float deltaTime) { }

		protected override void _PrepareRecycle() { }
	}

	public class IncreaseWave : ActionBase<IncreaseWaveDescriptor>
	{
		public override ActionType type { get { return ActionType.IncreaseWave; } }

		protected override void _OnStart()
		{
			var desc = _descriptor;
			FightWaveIncreaseEvent stageEvent = new FightWaveIncreaseEvent(desc.increment, desc.desc);
			Singleton<StageEventManager>.Instance.FireEvent(stageEvent, StageEventManager.Usage.Immediate);
			_Complete();
		}

		protected override void _Tick(float deltaTime) { }

		protected override void _PrepareRecycle() { }
	}

	public class ShowWarningTips : ActionBase<ShowWarningTipsDescriptor>
	{
		/// <summary>
		/// Countdown value at which the warning is hidden. For example, with a countdown of 120 and
		/// warningTipsTime 3 this is 117, and the tip hides once the countdown falls below 117.
		/// </summary>
		private float endTime = 0;

		public override ActionType type { get { return ActionType.ShowWarningTips; } }

		protected override void _OnStart()
		{
			Singleton<FightUIManager>.Instance.ShowWarning(_descriptor.warningMessage);
			if (Bean<UnityFightMan>.Instance != null)
			{
				endTime = Bean<UnityFightMan>.Instance.Core.GetCountdown() - Config.fight.ui.warningTipsTime;
			}
			else
			{
				// Without a UnityFightMan there is no countdown to wait on, so the action
				// completes immediately and HideWarning is not called.
				_Complete();
			}
		}

		protected override void _Tick(float deltaTime)
		{
			// Hides the warning and completes on the first tick where the live countdown has
			// dropped below endTime.
			if (endTime > Bean<UnityFightMan>.Instance.Core.GetCountdown())
			{
				Singleton<FightUIManager>.Instance.HideWarning();
				_Complete();
			}
		}

		protected override void _PrepareRecycle() { }
	}

	public class SpawnHero : ActionBase<SpawnHeroDescriptor>
	{
		public override ActionType type { get { return ActionType.SpawnHero; } }

		protected override void _OnStart()
		{
			HostPlayer host = PlayerManager.Instance.GetHostPlayer();
			// With no host player the action completes without spawning anything.
			if (host == null)
			{
				_Complete();
				return;
			}

			DataHero heroData = null;
			// When current fight role info exists, the hero comes from its cached list at the
			// descriptor index, and stays null if that list is missing or too short. Otherwise it
			// comes from HeroMan's attack-position troop.
			if (host.info.currentFightRoleInfo != null)
			{
				List<DataHero> troop = host.info.currentFightRoleInfo.cacheDataHeros;
				if (troop != null && troop.Count > _descriptor.index)
				{
					heroData = troop[_descriptor.index];
				}
			}
			else
			{
				heroData = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(BattlePositionType.Attack, _descriptor.index);
			}

			Hero hero = host.AddTroopHero(heroData, _descriptor.position, FFRotation1.Euler(_descriptor.rotation), false, false);
			if (hero == null)
			{
				_Complete();
				return;
			}

			HeroUnit unit = Singleton<StageUnitManager>.Instance.AddHeroUnit(hero.ID, false);
			// If the host is not enabled, the newly registered hero unit starts with its AI
			// switched off.
			if (!host.IsEnabled()) unit.SetAIActive(false);

			_Complete();
		}

		protected override void _PrepareRecycle() { }
	}

	public class SpawnMonster : ActionBase<SpawnMonsterDescriptor>
	{
		/// <summary>
		/// Delays completion: the first _Tick only clears this flag and the second one completes
		/// the action.
		/// </summary>
		private bool _justStarted = true;

		public override ActionType type { get { return ActionType.SpawnMonster; } }

		protected override void _OnStart()
		{
			// Starts one below the next NPC id so that the pre-increment inside the loop hands out
			// consecutive ids. For example, a next id of 50 and a count of 3 gives ids 50, 51 and
			// 52.
			int monsterId = Singleton<SimulatorImpl>.Instance.GetNextNPCID() - 1;

			for (int i = 0; i < _descriptor.count; ++i)
			{
				++monsterId;
				// Each monster gets its own position from the area, which is random when
				// randomPosition is set.
				FFVector3 pos = Singleton<StageUnitManager>.Instance.GetPositionInArea(_descriptor.areaId, _descriptor.randomPosition);

				Hero leader = Singleton<HeroManager>.Instance.GetHostLeader();
				FFVector3 rot = _descriptor.rotation;
				// Faces the host leader when requested and a leader exists; otherwise the
				// descriptor's fixed rotation is used.
				if (_descriptor.rotatedToLeader && leader != null)
				{
					rot = FFQuaternion.LookRotation((leader.Position - pos).normalized).ToEuler();
				}

				// The template and group come from stage metadata looked up by metaId. If the
				// lookup yields no NormalMonsterMetadata, no monster is created, but monsterId
				// still advances.
				if (_descriptor.useMetadata)
				{
					var stageMetadata = StageManager.Instance.CurrentStageTemplate;
					var m = new ObjectMeta { metaType = StageUnitMetadataType.NormalMonster, id = _descriptor.metaId };
					var meta = stageMetadata.GetStageUnitMetadata(m) as NormalMonsterMetadata;
					if (meta != null)
					{
						Singleton<SimulatorImpl>.Instance.CreateMonster(monsterId, meta.monsterTemplateID,
							meta.group, pos, rot, _descriptor.visible, meta);

						// 设置lootData
						var lootData = Singleton<LootManager>.Instance.GetLootData(meta.id);
						// The loot data is stored under the metadata id and re-registered with the
						// runtime monsterId, so loot is linked to the monster actually spawned.
						if (lootData != null)
						{
							var newLootData = new LootData(lootData.uuid, lootData.stageID, monsterId, lootData.monsterTemplateId,
								lootData.rage, lootData.bonus);
							Singleton<LootManager>.Instance.SetClientLootData(newLootData);
						}
					}
				}
				else
				{
					Singleton<SimulatorImpl>.Instance.CreateMonster(monsterId, _descriptor.templateId,
						_descriptor.group, pos, rot, _descriptor.visible, null);
				}
			}
		}

		protected override void _Tick(float deltaTime)
		{
			if (!_justStarted)
				_Complete();

			_justStarted = false;
		}

		protected override void _PrepareRecycle() { }
	}

	public class SpawnStageUnit : ActionBase<SpawnStageUnitDescriptor>
	{
		private bool _justStarted = true;

		public override ActionType type { get { return ActionType.SpawnStageUnit; } }

		protected override void _OnStart()
		{
			// The owner must be a StageProxy for the spawn to run.
			var stage = _owner as StageProxy;
			stage.SpawnStageUnit(_descriptor.metaList, _descriptor.visible);
		}

		protected override void _Tick(float deltaTime)
		{
			if (!_justStarted)
				_Complete();

			_justStarted = false;
		}

		protected override void _PrepareRecycle() { }
	}

	public class SpawnStageUnitByGroup : ActionBase<SpawnStageUnitByGroupDescriptor>
	{
		public override ActionType type { get { return ActionType.SpawnStageUnitByGroup; } }
		/// <summary>
		/// Stage units still to spawn, consumed from the end of the list.
		/// </summary>
		private List<StageUnitMetadata> _spawnList;
		/// <summary>
		/// Enemy monsters gathered from the spawns; these are the candidates for firepower-transfer
		/// marking.
		/// </summary>
		private List<Monster> _spawnedMonsters;

		protected override void _OnStart()
		{
			var stage = _owner as StageProxy;

			var configs = _descriptor.configs;
			// Missing or empty configs, or an owner that is not a StageProxy, log an error and
			// interrupt the action.
			if (configs == null || configs.Length == 0 || stage == null)
			{
				LogMan.Error("SpawnStageUnitByGroup配置错误！aiid = {0}", _owner.AITemplateID);
				_Interrupt();
				return;
			}

			//按权重随机一组刷出来
			int length = configs.Length;
			float weightSum = 0;
			for (var i = 0; i < length; i++)
			{
				weightSum += configs[i].weight;
			}

			// Picks a group by cumulative normalised weight. With weights 1 and 3 and a random
			// value of 0.5, the cumulative values are 0.25 and then 1.0, so index 1 is chosen. If
			// no cumulative value exceeds the random value, index 0 is used.
			float randomValue = Singleton<FightRandomMan>.Instance.RandomSingle();
			float currentValue = 0;
			var randomIndex = 0;
			for (; randomIndex < length; randomIndex++)
			{
				float needAddValue = configs[randomIndex].weight / weightSum;
				currentValue += needAddValue;
				if (randomValue < currentValue)
				{
					break;
				}
			}

			if (randomIndex == length)
			{
				randomIndex = 0;
			}

			_spawnList = stage.GetNeedSpawnStageUnit(configs[randomIndex].group);
			_spawnedMonsters = new List<Monster>();

			var host = PlayerManager.Instance.GetHostPlayer();
			// In town, every unit spawns right now in reverse list order and the action completes
			// within Start. Birth-point units are not collected here, and the firepower marking in
			// _Tick does not happen.
			if (host != null && host.Avatar != null && host.Avatar.IsInTown)
			{
				while (_spawnList.Count > 0)
				{
					var unit = stage.SpawnStageUnit(_spawnList[_spawnList.Count - 1], _descriptor.visible);
					if (unit is Monster)
					{
						var monster = unit as Monster;
						if (monster.IsEnemy())
						{
							_spawnedMonsters.Add(monster);
						}
					}
					_spawnList.RemoveAt(_spawnList.Count - 1);
				}

				_Complete();
			}
		}

		protected override void _Tick(float deltaTime)
		{
			// Outside town, each tick spawns one unit from the end of the list and gathers enemy
			// monsters from plain monsters, birth points and group birth points. The tick after
			// the list empties marks targets and completes.
			if (_spawnList != null && _spawnList.Count != 0)
			{
				var stage = _owner as StageProxy;
				var unit = stage.SpawnStageUnit(_spawnList[_spawnList.Count - 1], _descriptor.visible);

				if (unit is Monster)
				{
					var monster = unit as Monster;
					if (monster.IsEnemy())
					{
						_spawnedMonsters.Add(monster);
					}
				}
				else if (unit is MonsterBirthPointUnit)
				{
					var birthPointUnit = unit as MonsterBirthPointUnit;
					if (birthPointUnit.birthPoint != null)
					{
						AddMonsterFromBirthPoint(birthPointUnit.birthPoint);
					}
				}
				else if (unit is MonsterGroupBirthPointUnit)
				{
					var groupBirthPointUnit = unit as MonsterGroupBirthPointUnit;
					if (groupBirthPointUnit.groupBirthPoint != null)
					{
						var birthPoints = groupBirthPointUnit.groupBirthPoint.birthPoints;
						if (birthPoints != null)
						{
							for (var i = 0; i < birthPoints.Length; i++)
							{
								var birthPoint = birthPoints[i];
								if (birthPoint != null)
								{
									AddMonsterFromBirthPoint(birthPoint);
								}
							}
						}
					}
				}

				_spawnList.RemoveAt(_spawnList.Count - 1);
			}
			else
			{
				_SetTransferFirepowerTarget(_spawnedMonsters);
				_Complete();
			}
		}

		/// <summary>
		/// 设置显示转移火力的怪物
		/// </summary>
		private void _SetTransferFirepowerTarget(List<Monster> monsters)
		{
			if (monsters.Count == 0) return;

			var dungeonID = StageManager.Instance.CurrentDungeonID;
			if (dungeonID <= 0) return;

			ConfDungeon conf = Config.Get<ConfDungeon>(dungeonID);
			if (conf == null) return;

			var maxSize = conf.transfer_firepower_max_size;
			if (maxSize == 0) return;

			var rate = conf.transfer_firepower_rate;
			// Chosen so that the chance of at least one hit across maxSize tries equals rate,
			// because 1-(1-realRate)^maxSize = rate. For example, rate 0.5 with maxSize 2 gives a
			// realRate of about 0.293.
			var realRate = 1.0f - FFMathf.Pow(1.0f - rate, 1.0f / maxSize);
			for (var i = 0; i < maxSize; i++)
			{
				if (monsters.Count == 0) return;

				var p = Singleton<FightRandomMan>.Instance.RandomSingleRange(0.0f, 1.0f);
				if (p <= realRate)
				{
					// Each hit marks a random remaining monster and removes it from the passed
					// list, so no monster is marked twice and at most maxSize are marked.
					var index = Singleton<FightRandomMan>.Instance.RandomIntRange(0, monsters.Count);
					var monster = monsters[index];
					monster.Character.SetTransferFirepowerTarget(true);
					monsters.RemoveAt(index);
				}
			}
		}

		private void AddMonsterFromBirthPoint(MonsterBirthPoint birthPoint)
		{
			var birthWeights = birthPoint.monster_weights;
			if (birthWeights != null)
			{
				for (var j = 0; j < birthWeights.Length; j++)
				{
					var birthWeight = birthWeights[j];
					// Looks up each monster id currently recorded for the birth point and keeps
					// those that resolve to enemy monsters.
					for (var k = 0; k < birthWeight.currentIds.Count; k++)
					{
						var id = birthWeight.currentIds[k];
						var monster = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeMonster, id) as Monster;
						if (monster != null && monster.IsEnemy())
						{
							_spawnedMonsters.Add(monster);
						}
					}
				}
			}
		}

		protected override void _PrepareRecycle() { }
	}

	public class ChangeCameraState : ActionBase<ChangeCameraStateDescriptor>
	{
		public override ActionType type { get { return ActionType.ChangeCameraState; } }

		protected override void _OnStart()
		{
			var desc = _descriptor;
			var host = PlayerManager.Instance.GetHostPlayer();
			host.CurrentCameraState = desc.state;
			_Complete();
		}

		protected override void _PrepareRecycle() { }
	}

	public class ChangeSceneRenderParam : ActionBase<ChangeSceneRenderParamDescriptor>
	{
		public override ActionType type { get { return ActionType.ChangeSceneRenderParam; } }

		protected override void _OnStart()
		{
			// Light data is applied at start; completion waits for the next tick.
			Singleton<FightSceneManager>.Instance.SetCurSceneLightData(_descriptor.index, 0);
		}

		protected override void _Tick(float deltaTime)
		{
			_Complete();
		}

		protected override void _PrepareRecycle() { }
	}

	public class FinishBattle : ActionBase<FinishBattleDescriptor>
	{
		public override ActionType type { get { return ActionType.FinishBattle; } }

		protected override void _OnStart()
		{
			// The HasFinished check keeps a repeated FinishBattle from notifying twice; the fail
			// flag is inverted into the success argument.
			if (!StageManager.Instance.HasFinished)
				StageManager.Instance.NotifyBattleComplete(true, !_descriptor.fail);
			_Complete();
		}

		protected override void _PrepareRecycle() { }
	}
}
