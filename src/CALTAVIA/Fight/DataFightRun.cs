/*
 * Holds per-fight runtime data and, through DataUnitManager, carries boss HP across runs of a
 * faction routine dungeon. On entering such a dungeon, the saved boss HP values are pushed into a
 * table keyed by unit id. As each monster is added to the stage, its HP is overwritten from that
 * table, and a monster left at zero HP or below has rendering turned off. Before the battle
 * completes, living and dead bosses are collected and the damage dealt since the saved values is
 * summed. The list and the damage are handed to FactionRoutineDungeonMan, and then the table is
 * cleared, so it is only filled between dungeon enter and battle completion.
 */
using System.Collections.Generic;
using Client;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Per-fight state reached through the singleton: elapsed time, turn count, the fight init
    /// parameters and the stage data.
    /// </summary>
    public class DataFightRun : Singleton<DataFightRun>
    {
        public float time;
        public int turn;
        public FightCore.InitParam fightParam;

        /// <summary>
        /// Created with the fight data object and never replaced, because the field is readonly.
        /// </summary>
        public readonly DataStageSystemRun stage = new DataStageSystemRun();

        /// <summary>
        /// The field initializer reads DataUnitManager.Instance as soon as a DataFightRun is
        /// constructed.
        /// </summary>
        private readonly DataUnitManager units = DataUnitManager.Instance;
    }

    /// <summary>
    /// Stage timing, the current dungeon id and the current StageData, which starts as a fresh
    /// instance.
    /// </summary>
    public class DataStageSystemRun
    {
        public float stageTime;
        public float stageDeltaTime; 
        public int currentDungeonID; // 当前关卡ID

        public Client.Stages.StageData cur = new Client.Stages.StageData(); 
    }

    /// <summary>
    /// Owns the table of HP values that the server side applies to monsters. It hooks
    /// dungeon-enter, before-battle-complete and add-unit events in OnInit, which the constructor
    /// calls.
    /// </summary>
    public class DataUnitManager : Singleton<DataUnitManager> 
    {
        /// <summary>
        /// Sum of TotalHp over every boss entry saved by the last SavedFactionRoutine run, dead
        /// bosses included. It is reset to 0 before each sum.
        /// </summary>
        public long cacheFactionDungeonBossTotalHP;

        /// <summary>
        /// Runs only when a FactionRoutineDungeonMan exists. Bosses are collected first, then dead
        /// bosses are merged in. Damage is measured against the table values and it must run before
        /// Clear, because it reads serverNPCAttributes.
        /// </summary>
        void SavedFactionRoutine()
        {
            if (Bean<FactionRoutineDungeonMan>.Instance != null)
            {
                List<DataMonsterStatus> currentMonsters = new List<DataMonsterStatus>();
                // Only monster units whose DetailMonsterType is BOSS are kept. RemainingHp is the
                // live HP and TotalHp is the max HP.
                var stage = Unique.StageUnits.StageUnitManager.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeMonster);
                foreach (var kv in stage)
                {
                    var monster = kv.Value as Client.StageUnits.Monster;
                    if (monster == null)
                        continue;
                    if (monster.DetailMonsterType != Metadata.MonsterType.BOSS)
                        continue;

                    currentMonsters.Add(new DataMonsterStatus()
                    {
                        MonsterId = monster.UnitId,
                        RemainingHp = monster.npc.GetCurrentHP(),
                        TotalHp = (long)monster.npc.GetHPMax(),
                    });
                }

                // Dead bosses are matched by id against the living list. A match has its
                // RemainingHp forced to 0. A boss with no match is added with 0 remaining and its
                // HPMax as total, so killed bosses still count toward damage and the total.
                var deadBosses = Unique.StageUnits.StageUnitManager.Instance.GetDeadBoss();
                foreach (var bossInfo in deadBosses)
                {
                    bool exist = false;
                    for (int i = 0; i < currentMonsters.Count; i++)
                    {
                        if (currentMonsters[i].MonsterId == bossInfo.MonsterID)
                        {
                            currentMonsters[i].RemainingHp = 0;
                            exist = true;
                            break;
                        }
                    }
                    if (!exist)
                    {
                        currentMonsters.Add(new DataMonsterStatus()
                        {
                            MonsterId = bossInfo.MonsterID,
                            RemainingHp = 0,
                            TotalHp = (long)bossInfo.HPMax,
                        });
                    }
                }

                // For each entry, damage is the starting HP minus RemainingHp. The starting HP is
                // the table value when the id is in the table and TotalHp otherwise. Example: a
                // table value of 1000 and 600 remaining adds 400. With no table entry, a total of
                // 5000 and 3000 remaining adds 2000.
                long causedDamage = 0;
                for (int i = 0; i < currentMonsters.Count; i++)
                {
                    DataMonsterStatus monster = currentMonsters[i];

                    if (serverNPCAttributes.ContainsKey(monster.MonsterId))
                    {
                        long damge = serverNPCAttributes[monster.MonsterId].hp - monster.RemainingHp;
                        // When RemainingHp is at or above the table value (say 1200 against 1000),
                        // no damage is added and the entry is lowered to the table value. This
                        // edits the list element in place, since the entries are reference
                        // objects.
                        if (damge > 0)
                        {
                            causedDamage += damge;
                        } 
                        else
                        {
                            //damge <=0 代表怪在存档之后再出现, 我们需要改变当前的怪物HP
                            monster.RemainingHp = serverNPCAttributes[monster.MonsterId].hp;
                        }
                    }
                    else
                    {
                        // Monsters not in the table count only positive differences, so an entry
                        // at full HP adds nothing.
                        long damge = monster.TotalHp - monster.RemainingHp;
                        if (damge > 0)
                        {
                            causedDamage += damge;
                        }
                    }
                }
                // The boss total is built from the same list that is saved below, including dead
                // bosses that were added with their HPMax.
                cacheFactionDungeonBossTotalHP = 0;
                for (int i = 0; i < currentMonsters.Count; i++)
                {
                    DataMonsterStatus monster = currentMonsters[i];
                    cacheFactionDungeonBossTotalHP += monster.TotalHp;
                }

                // The saved list is what PushFactionRoutine reads back on the next dungeon enter.
                Bean<FactionRoutineDungeonMan>.Instance.SetSavedMonsters(currentMonsters);
                Bean<FactionRoutineDungeonMan>.Instance.CausedDamage = causedDamage;
            }
        }

        /// <summary>
        /// Copies each saved boss's RemainingHp into the table so that OnAddUnit can apply it when
        /// the boss spawns. Dead bosses are saved with 0, so they come back at 0.
        /// </summary>
        void PushFactionRoutine()
        {
            if (Bean<FactionRoutineDungeonMan>.Instance != null)
            {
                var savedData = Bean<FactionRoutineDungeonMan>.Instance.GetSavedMonsters();
                for (int i = 0; i < savedData.Count; i++)
                {
                    DataMonsterStatus mon = savedData[i];
                    PushServerNPCHP(mon.MonsterId, mon.RemainingHp);
                }
            }
        }

        /// <summary>
        /// Maps a monster UnitId to the HP that is applied on spawn. Entries are added or
        /// overwritten by PushServerNPCHP and emptied by Clear.
        /// </summary>
        private Dictionary<int, DataUnitClip> serverNPCAttributes = new Dictionary<int, DataUnitClip>();

        public DataUnitManager()
        {
            OnInit();
        }

        /// <summary>
        /// The dungeon and battle-complete handlers are attached only when a DungeonMan exists. The
        /// add-unit handler is attached in every case.
        /// </summary>
        public void OnInit()
        {
            if (Bean<DungeonMan>.Instance != null)
            {
                var dungeonMan = Bean<DungeonMan>.Instance;
                dungeonMan.OnDungeonEnter += OnDungeonEnter;

                var gameMan = Bean<GameStageManager>.Instance;
                gameMan.OnBeforeBattleComplete += OnBeforeBattleComplete;
            }

            // 添加怪
            var unitMan = Unique.StageUnits.StageUnitManager.Instance;
            unitMan.OnAddUnit += OnAddUnit;
        }

        /// <summary>
        /// Only Monster units that have a Character are handled. A returned HP of 0 or below turns
        /// rendering off, so a boss saved as dead stays invisible.
        /// </summary>
        void OnAddUnit(Unique.StageUnits.StageUnit unit)
        {
            if (unit is Client.StageUnits.Monster)
            {
                Client.StageUnits.Monster _info = unit as Client.StageUnits.Monster;
                if (_info.Character != null)
                {
                    Client.Character.Character c = _info.Character;

                    long hpLeft = SetServerNPCHP(_info.UnitId, c);
                    if (hpLeft <= 0)
                        c.Render = false;
                }
            }
        }

        /// <summary>
        /// Sets the character's HP from the table when the id is present. Either way it returns the
        /// character's current HP, so an id that is not in the table returns the HP it already had.
        /// </summary>
        long SetServerNPCHP(int characterId, Client.Character.Character character)
        {
            if (serverNPCAttributes.ContainsKey(characterId))
            {
                var svn = serverNPCAttributes[characterId];

                character.SetHP(svn.hp);
            }
            return character.GetCurrentHP();
        }

        /// <summary>
        /// Creates the entry on first use, so repeated pushes for one id keep a single entry
        /// holding the last value.
        /// </summary>
        public void PushServerNPCHP(int characterId, long value)
        {
            if (!serverNPCAttributes.ContainsKey(characterId))
            {
                serverNPCAttributes.Add(characterId, new DataUnitClip());
            }

            serverNPCAttributes[characterId].hp = value;
        }

        void Clear()
        {
            serverNPCAttributes.Clear();
        }

        /// <summary>
        /// The save must come before Clear, because it compares against the table values that Clear
        /// empties. The table is cleared after every battle, not only after faction routine ones.
        /// </summary>
        void OnBeforeBattleComplete(bool finish, bool win)
        {
            if (StageManager.Instance.GetPlayType() == DungeonPlayType.FactionRoutineDungeon)
            {
                SavedFactionRoutine();
            }
            Clear();
        }

        /// <summary>
        /// The table is filled only for faction routine dungeons. In other dungeons it stays empty
        /// and spawned monsters keep their own HP.
        /// </summary>
        void OnDungeonEnter(int stageId, DataDungeon dungeon)
        {
            if (dungeon.playType == DungeonPlayType.FactionRoutineDungeon)
                PushFactionRoutine();
        }
    }

    /// <summary>
    /// A single HP value for one table entry.
    /// </summary>
    public class DataUnitClip
    {
        public long hp;
    }
}
