/*
 * Tracks combat statistics for one fight: damage dealt, healing, damage taken ("Hurt") and damage
 * absorbed by summons ("Shield"). Figures are kept per player, per hero and per skill.
 * FightStatisticMan starts and stops listening to stage Damage and Heal events when fights start
 * and end. For each event it resolves the caster to a hero and its owning player, then pushes
 * StatisticItem values into a PlayerFightStatistic. That record nests pooled HeroFightStatistic
 * and SkillFightStatistic records, and each level's Dispose returns its children to their pools.
 * Read-side methods give damage-sorted lists, totals and validation data. DemoDice is separate: it
 * wraps a CharacterView and plays queued animator states one per Tick.
 */
using System.Collections.Generic;
using Client.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;
using UnityEngine;

namespace Client.Character
{
	public sealed class FightStatisticMan : Bean<FightStatisticMan>
	{
		/// <summary>
		/// Delegate.Combine appends to the existing delegates rather than replacing them. Start and
		/// end of a fight drive EnterBattle and ExitBattle, and dungeon validation drives
		/// CollectValidateData.
		/// </summary>
		public override void OnInit()
		{
			var man = Bean<UnityFightMan>.Instance;
			man.OnStartFight = (FFAction)System.Delegate.Combine(man.OnStartFight, new FFAction(EnterBattle));
			man = Bean<UnityFightMan>.Instance;
		    man.OnEndFight = (FFAction)System.Delegate.Combine(man.OnEndFight, new FFAction(ExitBattle));
		    DungeonValidateManager s = Singleton<DungeonValidateManager>.Instance;
			s.OnCollectValidateData = (FFAction)System.Delegate.Combine(s.OnCollectValidateData, new FFAction(CollectValidateData));
		}

		/// <summary>
		/// Clears before subscribing so each fight counts from zero, even if the last fight left
		/// data behind.
		/// </summary>
		public void EnterBattle()
		{
			Clear();
			Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.Damage, _OnDamage);
			Singleton<StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.Heal, _OnHeal);
		}

		/// <summary>
		/// Statistics are discarded here too, so anything that reads fight results must do so
		/// before this handler runs on fight end.
		/// </summary>
		public void ExitBattle()
		{
			Clear();
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.Damage, _OnDamage);
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.Heal, _OnHeal);
		}

		/// <summary>
		/// Disposing each player record also returns its hero, skill and eidolon records to their
		/// pools, so entries must not be used after this. hasChange forces the next GetAllStatistic
		/// to rebuild.
		/// </summary>
		public void Clear()
		{
			foreach (var item in statistics)
			{
				item.Value.Dispose();
			}
			statistics.Clear();
			sortStatisticsList.Clear();
			hasChange = true;
		}

		/// <summary>
		/// Coop boss results arrive already totalled per player, because PushStatistic ignores coop
		/// boss battles. Dictionary.Add throws if roleId is already present, so each player can be
		/// pushed only once between Clears.
		/// </summary>
		public void PushCoopBossStatistic(PlayerId roleId, string roleName, StatisticItem item)
		{
			var p = PlayerFightStatistic.Create(roleId, roleName);
			statistics.Add(roleId, p);
			// Leaves exactly one hero entry, under uuid 0, holding the pushed item.
			p.heroFightStatistics.Clear();
			p.PushHeroStatistic(0, item);
			hasChange = true;
		}

		/// <summary>
		/// Creates the player record on first sight. Eidolon items go to the player's eidolon
		/// record, and all others go to the hero keyed by casterId.
		/// </summary>
		public void PushStatistic(PlayerId roleId, string roleName, long casterId, StatisticItem item, bool isEidolon = false)
		{
		    if (StageManager.Instance.IsCoopBossBattle()) return;
            // Zero values are dropped before any record is created, so a zero lifesteal item adds
            // no entries and does not mark the list changed.
            if (item.value == 0) return;
			PlayerFightStatistic playerStatistic;
			if (statistics.ContainsKey(roleId))
			{
				playerStatistic = statistics[roleId];
			}
			else
			{
				playerStatistic = PlayerFightStatistic.Create(roleId, roleName);
				statistics.Add(roleId, playerStatistic);
			}
			if (isEidolon)
				playerStatistic.PushEidolonStatistic(item);
			else
				playerStatistic.PushHeroStatistic(casterId, item);
			hasChange = true;
		}

	    /// <summary>
	    /// In coop battles only Damage items are filtered out here; Heal, Hurt and Shield still
	    /// pass through to PushStatistic.
	    /// </summary>
	    private void PushStatisticSelf(PlayerId roleId, string roleName, long casterId, StatisticItem item, bool isEidolon = false)
	    {
	        if (StageManager.Instance.IsCoopBattle() && (item.type == FightStatisticsType.Damage)) return;
	        PushStatistic(roleId, roleName, casterId, item, isEidolon);
	    }

		/// <summary>
		/// Only heals traced back to a hero, either directly or through a hero's summoned monster,
		/// are recorded. All other casters are ignored.
		/// </summary>
		private void _OnHeal(StageEvent args)
		{
			var healArgs = args as HealEvent;
			if (healArgs == null) return;
			var healInfo = healArgs.heal;
			var isEidolon = false;
			Hero hero = null;
			Player player = null;
			int skillID = healInfo.SkillID;
			// A negative caster ID is negated and looked up directly as a hero ID; non-negative
			// IDs go through the stage unit manager.
			if (healInfo.CasterID < 0)
			{
				hero = Singleton<HeroManager>.Instance.GetHero(-healInfo.CasterID);
				if (hero != null)
				{
					player = hero.GetOwnerPlayer();
					// The heal counts as eidolon healing when its skill equals the owning player's
					// currently equipped eidolon skill.
					isEidolon = healInfo.SkillID == player.GetEquipedEidolonSkillId();
				}
			}
			else
			{
				StageUnit casterUnit = Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(healArgs.heal.CasterID);
				if (casterUnit == null)
				{
				    return;
                }
				if (casterUnit.type == UnitType.UnitTypeHero)
				{
					var HeroUnit = casterUnit as HeroUnit;
					hero = HeroUnit.hero;
					player = hero.GetOwnerPlayer();
					isEidolon = healInfo.SkillID == player.GetEquipedEidolonSkillId();
				}
				else if (casterUnit.type == UnitType.UnitTypeMonster)
				{
					// A summoned monster's heal is credited to its master hero. The master ID is
					// negated when negative, matching the caster ID rule above.
					var monster = casterUnit as SummonedMonster;
					if (monster == null) return;
					if (monster.MasterID < 0)
						hero = Singleton<HeroManager>.Instance.GetHero(-monster.MasterID);
					else
						hero = Singleton<HeroManager>.Instance.GetHero(monster.MasterID);
					if (hero == null) return;
					player = hero.GetOwnerPlayer();
					isEidolon = monster.SummonedSkillId == player.GetEquipedEidolonSkillId();
					// Non-eidolon summon heals are filed under the summon skill instead of the
					// event's skill, so every effect of one summon lands in one skill entry.
					if (!isEidolon)
					{
						skillID = monster.SummonedSkillId;
					}
				}
			}

			if (hero == null) return;
			
				// Heal goes in as value and EffectiveHeal as realValue; real queries read the
				// latter.
				var healItem = StatisticItem.Create(FightStatisticsType.Heal, healInfo.Heal, healInfo.EffectiveHeal, skillID);
				PushStatisticSelf(player.PlayerID, player.Name, hero.Data.uuid, healItem, isEidolon);
		}
		
		/// <summary>
		/// Mirrors _OnHeal for the caster side, with extra null checks. It then records Hurt for a
		/// receiving hero, or Shield for a receiving summon, as a separate second step.
		/// </summary>
		private void _OnDamage(StageEvent args)
		{
			var damageArgs = args as DamageEvent;
			// Events flagged casterIsShadow are ignored entirely, including the receiver side.
			if (damageArgs == null || damageArgs.casterIsShadow) return;
			var damageInfo = damageArgs.damage;
			var isEidolon = false;
			Hero hero = null;
			Player player = null;
			var skillID = damageInfo.SkillID;
			if (damageInfo.CasterID < 0)
			{
				hero = Singleton<HeroManager>.Instance.GetHero(-damageInfo.CasterID);
				if (hero != null)
				{
					player = hero.GetOwnerPlayer();
					if (player != null)
						isEidolon = damageInfo.SkillID == player.GetEquipedEidolonSkillId();
				}
			}
			else
			{
				StageUnit casterUnit = Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(damageInfo.CasterID);
				if (casterUnit != null)
				{
					if (casterUnit.type == UnitType.UnitTypeHero)
					{
						var HeroUnit = casterUnit as HeroUnit;
						if (HeroUnit != null) hero = HeroUnit.hero;
						if (hero != null) player = hero.GetOwnerPlayer();
						if (player != null) isEidolon = damageInfo.SkillID == player.GetEquipedEidolonSkillId();
					}
					else if (casterUnit.type == UnitType.UnitTypeMonster)
					{
						var monster = casterUnit as SummonedMonster;
						if (monster != null)
						{
                            if (monster.MasterID < 0) hero = Singleton<HeroManager>.Instance.GetHero(-monster.MasterID);
                            else hero = Singleton<HeroManager>.Instance.GetHero(monster.MasterID);
							if (hero != null)
							{
								player = hero.GetOwnerPlayer();
								isEidolon = monster.SummonedSkillId == player.GetEquipedEidolonSkillId();
								if (!isEidolon)
								{
									skillID = monster.SummonedSkillId;
								}
							}
						}
					}
				}
			}

			if (hero != null)
			{
				var damageItem = StatisticItem.Create(FightStatisticsType.Damage, damageInfo.Damage, damageInfo.EffectiveDamage, skillID);
				// Lifesteal is stored as Heal under the same skill, with EffectiveVampirism as
				// both raw and effective value. Example: 120 damage with 30 lifesteal pushes
				// Damage 120 and Heal 30. With 0 lifesteal, PushStatistic drops the Heal item.
				var vampirismItem = StatisticItem.Create(FightStatisticsType.Heal, damageInfo.EffectiveVampirism, damageInfo.EffectiveVampirism, skillID);
			    if (player != null)
			    {
			        // In coop battles PushStatisticSelf discards the Damage item, but the
			        // lifesteal Heal item is still recorded.
			        PushStatisticSelf(player.PlayerID, player.Name, hero.Data.uuid, damageItem, isEidolon);
			        PushStatisticSelf(player.PlayerID, player.Name, hero.Data.uuid, vampirismItem, isEidolon);
			    }
            }

			// The receiver ID is used as a hero ID without negation, unlike the caster side.
			hero = Singleton<HeroManager>.Instance.GetHero(damageInfo.ReceiverID);
			if (hero != null)
			{
				player = hero.GetOwnerPlayer();
				// Hurt carries the attacker's skill ID, so on the receiving hero it is filed in
				// the skill map under that attacker skill rather than as a non-skill total.
				StatisticItem hurtItem = StatisticItem.Create(FightStatisticsType.Hurt, damageInfo.Damage, damageInfo.EffectiveDamage, damageInfo.SkillID);
				if (player != null) PushStatisticSelf(player.PlayerID, player.Name, hero.Data.uuid, hurtItem);
			}
			else
			{
				// Damage taken by a hero's summoned monster is recorded as Shield for the master
				// hero, filed under the summon's skill ID.
				var stageUnit = Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(damageInfo.ReceiverID);
				if (stageUnit == null) return;
				if (stageUnit.type == UnitType.UnitTypeMonster)
				{
					var monster = stageUnit as SummonedMonster;
					if (monster != null)
					{
						if (monster.MasterID < 0)
							hero = Singleton<HeroManager>.Instance.GetHero(-monster.MasterID);
						else
							hero = Singleton<HeroManager>.Instance.GetHero(monster.MasterID);
						if (hero == null) return;
						player = hero.GetOwnerPlayer();
						if (player != null)
						{
							isEidolon = monster.SummonedSkillId == player.GetEquipedEidolonSkillId();
							var shieldItem = StatisticItem.Create(FightStatisticsType.Shield, damageInfo.Damage, damageInfo.EffectiveDamage, monster.SummonedSkillId);
							PushStatisticSelf(player.PlayerID, player.Name, hero.Data.uuid, shieldItem, isEidolon);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates an empty record for an unknown player and keeps it, without setting hasChange.
		/// </summary>
		public PlayerFightStatistic GetPlayerStatistic(PlayerId roleId, string roleName)
		{
			if (!statistics.ContainsKey(roleId))
			{
				statistics.Add(roleId, PlayerFightStatistic.Create(roleId, roleName));
			}
			return statistics[roleId];
		}

	    /// <summary>
	    /// Returns 0 when either the player or the hero uuid has no record.
	    /// </summary>
	    public long GetStatistic(PlayerId roleId, long uuid, FightStatisticsType type)
	    {
            if (statistics.ContainsKey(roleId))
            {
	            return statistics[roleId].GetHeroStatistic(uuid, type);
	        }
	        return 0L;
	    }

		/// <summary>
		/// Returns false with the cached list when nothing changed since the last rebuild. The list
		/// instance is shared and is rewritten on the next rebuild, so callers should not keep it
		/// across changes.
		/// </summary>
		public bool GetAllStatistic(out List<PlayerFightStatistic> sortList)
		{
			if (!hasChange)
			{
				sortList = sortStatisticsList;
				return false;
			}
			sortStatisticsList.Clear();
			var iter = statistics.GetEnumerator();
			while (iter.MoveNext())
			{
				// Entries whose roleId is 0 or -1 are left out of the ranking, though they still
				// count in GetTotalStatistic.
				if (iter.Current.Key.roleId != 0 && iter.Current.Key.roleId != -1)
				{
					sortStatisticsList.Add(iter.Current.Value);
				}
			}
			// Sorts by total Damage, descending, because b is compared to a. Example: players with
			// 300 and 500 come out as 500, then 300.
			sortStatisticsList.Sort((a, b) =>
			{
				return b.GetStatistic(FightStatisticsType.Damage).CompareTo(a.GetStatistic(FightStatisticsType.Damage));
			});
			hasChange = false;
			sortList = sortStatisticsList;
			return true;
		}

        public void SetCoopBossTotalDamage(long damage)
		{
			coopBossTotalDamage = damage;
		}

        public void SetCoopBossSelfRank(int rank)
		{
			coopBossSelfRank = rank;
		}

		/// <summary>
		/// 获取自己的战斗统计
		/// </summary>
		/// <returns></returns>
		public PlayerFightStatistic GetSelfPlayerStatistic()
		{
		    // Goes through GetPlayerStatistic, so the host always gets a record, empty if it has
		    // none yet.
		    return GetPlayerStatistic(PlayerManager.Instance.GetHostPlayer().PlayerID, PlayerManager.Instance.GetHostPlayer().Name);
		}

        /// <summary>
        /// Returns the host's 1-based position among the first count damage-ranked entries.
        /// Example: count 3 with the host at index 1 returns 2. If the host is not in that range it
        /// falls back to coopBossSelfRank. Outside coop boss battles, or with no host, it returns
        /// 0.
        /// </summary>
        public int GetCoopBossSelfPlayerRank(FightStatisticsType type, int count)
		{
            if (PlayerManager.Instance.GetHostPlayer() == null)
            {
                return 0;
            }
            if (StageManager.Instance.IsCoopBossBattle())
			{

                List<PlayerFightStatistic> list = null;
                // The return value is ignored because the out list is valid whether or not it was
                // rebuilt.
                GetAllStatistic(out list);
                int client_count = FFMathf.Min(list.Count, count);
                for (int i = 0; i < client_count; i++)
                {
                    PlayerFightStatistic s = list[i];
                    if (s != null && s.RoldId == PlayerManager.Instance.GetHostPlayer().PlayerID)
                    {
                        return i + 1;
                    }
                }
                return coopBossSelfRank;
			}
            return 0;
		}

	    /// <summary>
	    /// Returns null when the host has no record for this hero uuid or the hero has no entry for
	    /// the skill.
	    /// </summary>
	    public SkillFightStatistic GetSelfHeroSkillStatistic(int skillId, long uuid)
	    {
	        var player = GetSelfPlayerStatistic();
            var heroStatistic = player.GetHeroStatistic(uuid);
            return heroStatistic != null ? heroStatistic.GetSkillStatistic(skillId) : null;
	    }

		/// <summary>
		/// During coop boss battles it returns the externally set total for every type. Otherwise
		/// it sums the type over every player record, eidolon values included.
		/// </summary>
		public long GetTotalStatistic(FightStatisticsType type)
		{
            if (StageManager.Instance.IsCoopBossBattle())
            {
                return coopBossTotalDamage;
            }

			var total = 0L;
			var iter = statistics.GetEnumerator();
			while (iter.MoveNext())
			{
				total += iter.Current.Value.GetStatistic(type);
			}
			return total;
		}

		/// <summary>
		/// Peak fights append a separate entry for the attacker. Other fights overwrite the shared
		/// validation Data with the host's figures.
		/// </summary>
		private void CollectValidateData()
		{
            if (StageManager.Instance.IsPeakFight())
            {
                CollectPeakArenaValidateData();
            }
		    else
		    {
                var data = Singleton<DungeonValidateManager>.Instance.Data;
                var selfPlayer = GetSelfPlayerStatistic();
                data.roleDamage = selfPlayer.GetStatistic(FightStatisticsType.Damage);
                data.roleHeal = selfPlayer.GetStatistic(FightStatisticsType.Heal);
                data.roleHurt = selfPlayer.GetStatistic(FightStatisticsType.Hurt);
                // enemyHurt reads the real values, so it is the sum of effective damage rather
                // than raw damage.
                data.enemyHurt = selfPlayer.GetStatistic(FightStatisticsType.Damage, true);

                var totalHP = 0L;
                var host = PlayerManager.Instance.GetHostPlayer();
                if (host != null)
                {
                    // roleHP is the sum of maximum HP over the host's HeroNum slots; empty slots
                    // add nothing.
                    for (int i = 0; i < Player.HeroNum; i++)
                    {
                        var hero = host.GetHero(i);
                        if (hero != null)
                        {
                            totalHP += (long)hero.GetHPMax();
                        }
                    }
                }
                data.roleHP = totalHP;
            }
		}

        /// <summary>
        /// Stats and HP come from the pvp attacker's player ID rather than the host. A new
        /// DungeonValidateData is appended on every call.
        /// </summary>
        private void CollectPeakArenaValidateData()
        {
            var datas = Singleton<DungeonValidateManager>.Instance.PeakDatas;
            var fightInfo = Singleton<DataRun>.Instance.pvp.attackerFightRoleInfo;
            var selfPlayer = GetPlayerStatistic(fightInfo.playerId, fightInfo.name);
            var data = new DungeonValidateData();
            if (selfPlayer != null)
            {
                data.roleDamage = selfPlayer.GetStatistic(FightStatisticsType.Damage);
                data.roleHeal = selfPlayer.GetStatistic(FightStatisticsType.Heal);
                data.roleHurt = selfPlayer.GetStatistic(FightStatisticsType.Hurt);
                data.enemyHurt = selfPlayer.GetStatistic(FightStatisticsType.Damage, true);

                var totalHP = 0L;
                var host = PlayerManager.Instance.GetPlayer(fightInfo.playerId);
                if (host != null)
                {
                    for (int i = 0; i < Player.HeroNum; i++)
                    {
                        var hero = host.GetHero(i);
                        if (hero != null)
                        {
                            totalHP += (long)hero.GetHPMax();
                        }
                    }
                }
                data.roleHP = totalHP;
            }
            datas.Add(data);
        }

        public long GetSelfDamage()
	    {
	        return GetSelfPlayerStatistic().GetStatistic(FightStatisticsType.Damage);
	    }

		/// <summary>
		/// Owns the pooled player records; only Clear disposes them.
		/// </summary>
		private Dictionary<PlayerId, PlayerFightStatistic> statistics = new Dictionary<PlayerId, PlayerFightStatistic>();
		/// <summary>
		/// Damage-sorted cache, rebuilt by GetAllStatistic only while hasChange is set.
		/// </summary>
		private List<PlayerFightStatistic> sortStatisticsList = new List<PlayerFightStatistic>();
		private List<StageUnit> tempList = new List<StageUnit>();
		/// <summary>
		/// Set by every push and by Clear; reset only after a rebuild.
		/// </summary>
		private bool hasChange = false;
		/// <summary>
		/// The coop boss total and rank are set from outside and are not reset by Clear.
		/// </summary>
		private long coopBossTotalDamage = 0;
		private int coopBossSelfRank = 0;
	}

    // 英雄的战斗统计
	public class HeroFightStatistic : IPoolItem, System.IDisposable
    {
        private long heroUuid;

        /// <summary>
        /// Totals for items whose skillId is 0, keyed by the statistic type as an int.
        /// </summary>
        private Dictionary<int, StatisticItem> nonSkillStatistics = new Dictionary<int, StatisticItem>();
        /// <summary>
        /// Per-skill records, keyed by skill ID; these are pooled and disposed along with this
        /// record.
        /// </summary>
        private Dictionary<int, SkillFightStatistic> skillStatistics = new Dictionary<int, SkillFightStatistic>();

        #region Create
        private static Pool<HeroFightStatistic> _Pool = new Pool<HeroFightStatistic>(() =>
        {
            return new HeroFightStatistic();
        });

        /// <summary>
        /// Both maps are cleared because a pooled instance may come back holding entries.
        /// </summary>
        public static HeroFightStatistic Create(long heroUuid)
        {
            HeroFightStatistic hfs = _Pool.Spawn();
            hfs.heroUuid = heroUuid;
            hfs.skillStatistics.Clear();
            hfs.nonSkillStatistics.Clear();
            return hfs;
        }
        #endregion

        /// <summary>
        /// A skillId of 0 marks a non-skill item; any other value goes to that skill's record.
        /// </summary>
        public void PushStatistic(StatisticItem item)
        {
            if (item.skillId != 0) //技能统计
            {
                int skillId = item.skillId;
                if (!skillStatistics.ContainsKey(skillId))
                {
                    skillStatistics.Add(skillId, SkillFightStatistic.Create(skillId));
                }
                skillStatistics[skillId].PushStatistic(item);
            }
            else //非技能统计
            {
                int typeInt = (int)item.type;
                if (!nonSkillStatistics.ContainsKey(typeInt))
                {
                    nonSkillStatistics.Add(typeInt, item);
                }
                else
                {
                    // StatisticItem is a struct, so the stored total is replaced rather than
                    // edited in place. Example: Damage 100/80 followed by 50/50 gives 150/130.
                    var v = nonSkillStatistics[typeInt].value + item.value;
                    var rv = nonSkillStatistics[typeInt].realValue + item.realValue;
                    nonSkillStatistics[typeInt] = StatisticItem.Create(item.type, v, rv, 0);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the skill has no record.
        /// </summary>
        public long GetSkillStatistic(int skillId, FightStatisticsType type)
        {
            if (skillStatistics.ContainsKey(skillId))
            {
                return skillStatistics[skillId].GetStatistic(type);
            }
            return 0;
        }

        /// <summary>
        /// 获取非技能统计信息
        /// </summary>
        /// <param name="type">统计类型</param>
        /// <param name="real">是否扣除护盾计算</param>
        /// <returns></returns>
        public long GetStatistic(FightStatisticsType type, bool real = false)
        {
            // Adds the non-skill entry for the type to the sum of that type across all skills.
            // Example: non-skill Damage 40 with skills at 100 and 60 gives 200. The real flag
            // selects realValue over value at every level.
            long value = 0;
            var statisticIte = nonSkillStatistics.GetEnumerator();
            while (statisticIte.MoveNext())
            {
                if (statisticIte.Current.Key == (int)type)
                {
                    value = real ? statisticIte.Current.Value.realValue : statisticIte.Current.Value.value;
                    break;
                }
            }

            var iter = skillStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                value += iter.Current.Value.GetStatistic(type, real);
            }
            return value;
        }

        /// <summary>
        /// Returns null, not an empty record, when the skill is unknown.
        /// </summary>
        public SkillFightStatistic GetSkillStatistic(int skillId)
        {
            if (skillStatistics.ContainsKey(skillId))
            {
                return skillStatistics[skillId];
            }
            return null;
        }

        #region Recycle
        /// <summary>
        /// Clears only the skill map; Create clears both maps on reuse.
        /// </summary>
        public void OnPreRecycle()
        {
            skillStatistics.Clear();
        }

        /// <summary>
        /// Child skill records go back to their pool before this instance is recycled. After this
        /// the object may be handed out again, so callers must drop it.
        /// </summary>
        public void Dispose()
        {
            nonSkillStatistics.Clear();
            var iter = skillStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.Dispose();
            }
            skillStatistics.Clear();
            _Pool.Recycle(this);
        }
        #endregion
    }

    // 玩家的战斗统计
	public class PlayerFightStatistic : IPoolItem, System.IDisposable
    {
        /// <summary>
        /// Identity set by Create; PushEidolonStatistic looks the player up by this ID.
        /// </summary>
        public PlayerId RoldId;
        public string RoleName = "";

        /// <summary>
        /// Created on first eidolon push and not pooled; Dispose disposes it and sets it to null.
        /// </summary>
        public EidolonFightStatistic eidolonFightStatistics;

        /// <summary>
        /// Keyed by hero uuid; uuid 0 is used for coop boss totals.
        /// </summary>
        public Dictionary<long, HeroFightStatistic> heroFightStatistics = new Dictionary<long, HeroFightStatistic>();

        #region Create
        private static Pool<PlayerFightStatistic> _Pool = new Pool<PlayerFightStatistic>(() =>
        {
            return new PlayerFightStatistic();
        });

        /// <summary>
        /// Sets only the identity. The hero map and eidolon field are emptied by Dispose before
        /// recycling.
        /// </summary>
        public static PlayerFightStatistic Create(PlayerId roleId, string roleName)
        {
            PlayerFightStatistic pfs = _Pool.Spawn();
            pfs.RoldId = roleId;
            pfs.RoleName = roleName;
            return pfs;
        }
        #endregion

        public void PushHeroStatistic(long uuid, StatisticItem item)
        {
            if (!heroFightStatistics.ContainsKey(uuid))
            {
                heroFightStatistics.Add(uuid, HeroFightStatistic.Create(uuid));
            }
            heroFightStatistics[uuid].PushStatistic(item);
        }

	    /// <summary>
	    /// The eidolon record takes the skill equipped at the first push. If the player cannot be
	    /// found, the item is dropped.
	    /// </summary>
	    public void PushEidolonStatistic(StatisticItem item)
        {
            if (eidolonFightStatistics == null)
            {
                Player player = PlayerManager.Instance.GetPlayer(RoldId);
                if (player == null) return;
                eidolonFightStatistics = new EidolonFightStatistic(player.GetEquipedEidolonSkillId());
            }
            eidolonFightStatistics.PushEidolonFightStatistic(item);
        }

	    /// <summary>
	    /// Returns 0 when the hero uuid has no record.
	    /// </summary>
	    public long GetHeroStatistic(long uuid, FightStatisticsType type)
	    {
            if (heroFightStatistics.ContainsKey(uuid))
            {
                return heroFightStatistics[uuid].GetStatistic(type);
            }
	        return 0L;
	    }

        public HeroFightStatistic GetHeroStatistic(long uuid)
        {
            if (heroFightStatistics.ContainsKey(uuid))
            {
                return heroFightStatistics[uuid];
            }
            return null;
        }

        /// <summary>
        /// Returns the largest single-hero value, or 0 when there are no heroes or none is
        /// positive.
        /// </summary>
        public long GetMaxStatistic(FightStatisticsType type)
        {
            long value = 0;
            var iter = heroFightStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                var newV = iter.Current.Value.GetStatistic(type);
                if (newV > value)
                {
                    value = newV;
                }
            }
            return value;
        }

        /// <summary>
        /// Sums over all heroes and adds the eidolon record when one exists.
        /// </summary>
        public long GetStatistic(FightStatisticsType type, bool real = false)
        {
            long value = 0;
            var iter = heroFightStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                value += iter.Current.Value.GetStatistic(type, real);
            }
            if (eidolonFightStatistics != null)
            {
                value += eidolonFightStatistics.GetStatistic(type, real);
            }

            return value;
        }

        /// <summary>
        /// Scores each hero by damage, heal and hurt weighted with configured ratios. Example:
        /// ratios 1, 0.5 and 0 with 1000 damage and 200 heal score 1100. Strict &gt; keeps the
        /// first hero found on ties. Returns 0 when no score is above 0.
        /// </summary>
        public long GetMVPHero()
        {
            float mvpValue = 0;
            long mvpUuid = 0L;
            var iter = heroFightStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                var fs = iter.Current.Value;
                var value = fs.GetStatistic(FightStatisticsType.Damage) * Config.fight.endEffect.mvpDamageRadio +
                            fs.GetStatistic(FightStatisticsType.Heal) * Config.fight.endEffect.mvpHealRadio +
                            fs.GetStatistic(FightStatisticsType.Hurt) * Config.fight.endEffect.mvpHurtRadio;
                if (value > mvpValue)
                {
                    mvpValue = value;
                    mvpUuid = iter.Current.Key;
                }
            }
            return mvpUuid;
        }

        #region Recycle
        public void OnPreRecycle()
        {
            heroFightStatistics.Clear();
        }

        /// <summary>
        /// Hero children are disposed first, then the eidolon record, then this instance is
        /// recycled.
        /// </summary>
        public void Dispose()
        {
            var iter = heroFightStatistics.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.Dispose();
            }
            heroFightStatistics.Clear();

            if (eidolonFightStatistics != null)
            {
                eidolonFightStatistics.Dispose();
                eidolonFightStatistics = null;
            }

            _Pool.Recycle(this);
        }
        #endregion
    }

    // 技能的战斗统计
	public class SkillFightStatistic : IPoolItem, System.IDisposable
    {
        public int skillId;
        /// <summary>
        /// One accumulated item per statistic type for this skill.
        /// </summary>
        private Dictionary<int, StatisticItem> items = new Dictionary<int, StatisticItem>();

        #region Create
        private static Pool<SkillFightStatistic> _Pool = new Pool<SkillFightStatistic>(() =>
        {
            return new SkillFightStatistic();
        });

        /// <summary>
        /// Clears items because a pooled instance may still hold earlier totals.
        /// </summary>
        public static SkillFightStatistic Create(int skillId)
        {
            SkillFightStatistic sfs = _Pool.Spawn();
            sfs.skillId = skillId;
            sfs.items.Clear();
            return sfs;
        }
        #endregion

        /// <summary>
        /// Adds raw and effective values into the existing total for the type. The first item of a
        /// type is stored as is.
        /// </summary>
        public void PushStatistic(StatisticItem item)
        {
            int typeInt = (int)item.type;
            if (!items.ContainsKey(typeInt))
            {
                items.Add(typeInt, item);
            }
            else
            {
                var v = items[typeInt].value + item.value;
                var rv = items[typeInt].realValue + item.realValue;
                items[typeInt] = StatisticItem.Create(item.type, v, rv, item.skillId);
            }
        }

        /// <summary>
        /// Returns 0 for a type never pushed to this skill.
        /// </summary>
        public long GetStatistic(FightStatisticsType type, bool real = false)
        {
            var typeInt = (int) type;
            if (real)  return items.ContainsKey(typeInt) ? items[typeInt].realValue : 0;
            return items.ContainsKey(typeInt) ? items[typeInt].value : 0;
        }

        #region Recycle
        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
            items.Clear();
            _Pool.Recycle(this);
        }
        #endregion
    }
	/// <summary>
	/// value is the raw amount and realValue the effective one, such as EffectiveDamage or
	/// EffectiveHeal; real queries sum realValue.
	/// </summary>
	public struct StatisticItem
	{
        public FightStatisticsType type;
        public int skillId;
        public long value;
        public long realValue;

        public static StatisticItem Create(FightStatisticsType type, long value, long realValue, int skillId)
        {
            return new StatisticItem(){ type = type, value = value, skillId = skillId, realValue = realValue};
        }
    }


	public class DemoDice
	{
		private CALTAVIA.Fight.CharacterView view;
		private bool isDestoryed;
	    /// <summary>
	    /// Animator states waiting to play, oldest first.
	    /// </summary>
	    private Queue<string> states = new Queue<string>();

		public DemoDice(string objectName, string modelPath, float scale, string defaultState)
		{
			CreateView(objectName);
			LoadModel(modelPath, scale, defaultState);
		}

		private void CreateView(string objectName)
		{
			view = new CALTAVIA.Fight.CharacterView(ResourceGameObjectTag.UI, objectName);
			view.UsePrefabPool = true;
		}

		/// <summary>
		/// Unloads any earlier model, loads the new one with a fixed -15 degree yaw and queues the
		/// default state, which then plays on a later Tick.
		/// </summary>
		private void LoadModel(string modelPath, float scale, string defaultState)
		{
			view.UnloadAll();
			var info  = new ModelInfo();
			info.Model  = modelPath;
			info.Scale = scale;
			info.Rotation = Quaternion.Euler(0, -15, 0);
			view.LoadModel(info);
			PlayAnim(defaultState);
		}

		/// <summary>
		/// Only the oldest state is tried. It is removed only when PlayAnimatorState returns true,
		/// so a refused state is retried every tick and holds back the states queued after it.
		/// </summary>
		public void Tick()
		{
		    if (states.Count > 0 && view != null && view.GetModel() != null)
		    {
		        var name = states.Peek();
		        if (view.GetModel().PlayAnimatorState(name))
		        {
		            states.Dequeue();
                }
		    }
        }

	    public void PlayAnim(string stateName)
	    {
	        states.Enqueue(stateName);
	    }

		public CharacterView View
		{
			get
			{
				return view;
			}
		}

		/// <summary>
		/// The flag makes repeated calls destroy the view only once.
		/// </summary>
		public void Destroy()
		{
			if (!isDestoryed)
			{
				isDestoryed = true;
				view.Destroy();
			}
		}
	}
}
