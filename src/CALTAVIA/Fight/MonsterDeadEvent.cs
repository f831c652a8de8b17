/*
 * Wraps a DeadMonsterInfo in a pooled StageEvent of type MonsterDead. Create takes an instance
 * from the static pool and overwrites Info, so every value comes from the caller's struct. Dispose
 * recycles the instance, and the next Create may hand out the same object, so a holder must stop
 * using it after Dispose.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A monster died: who it was, who killed it and on which side it stood. Pooled like the other
    /// stage events; Dispose hands it back.
    /// </summary>
    public sealed class MonsterDeadEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<MonsterDeadEvent> _pool = new Pool<MonsterDeadEvent>(() => new MonsterDeadEvent());

        public struct DeadMonsterInfo
        {
            /// <summary>
            /// The : this() call zero-initialises the struct, so the constructor may assign its
            /// auto-properties.
            /// </summary>
            public DeadMonsterInfo(Unique.StageUnits.UnitType monsterType, int monsterID, int npcTemplateID, int killer, int groupID, EffectCampType camp, bool isSummoned, double hpMax) : this()
            {
                MonsterType = monsterType;
                MonsterID = monsterID;
                NPCTemplateID = npcTemplateID;
                Killer = killer;
                GroupID = groupID;
                Camp = camp;
                IsSummoned = isSummoned;
                HPMax = hpMax;
            }

            public Unique.StageUnits.UnitType MonsterType { get; private set; }
            public int MonsterID { get; private set; }
            public int NPCTemplateID { get; private set; }
            public int Killer { get; private set; }
            public int GroupID { get; private set; }
            public EffectCampType Camp { get; private set; }
            public bool IsSummoned { get; private set; }
            public double HPMax { get; private set; }

            // The same values under the names other callers use.
            public int Group { get { return GroupID; } }
            /// <summary>
            /// The cast truncates toward zero: an HPMax of 1500.9 gives 1500.
            /// </summary>
            public long MaxHp { get { return (long)HPMax; } }
        }

        public DeadMonsterInfo Info { get; private set; }

        private MonsterDeadEvent() : base(Metadata.StageEventType.MonsterDead)
        {
        }

        public static MonsterDeadEvent Create(DeadMonsterInfo info)
        {
            var e = _pool.Spawn();
            e.Info = info;
            return e;
        }

        /// <summary>
        /// Nothing to clear, because the next Create replaces Info whole.
        /// </summary>
        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
