/*
 * Uses the same pooled pattern as the death event, with a smaller DisappearMonsterInfo. Create
 * fills Info on a spawned instance and Dispose recycles it. A reused instance keeps its old Info
 * only until the next Create overwrites it.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A monster left the stage: who it was and who hit it last. Pooled like the other stage
    /// events; Dispose hands it back.
    /// </summary>
    public sealed class MonsterDisappearEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<MonsterDisappearEvent> _pool = new Pool<MonsterDisappearEvent>(() => new MonsterDisappearEvent());

        public struct DisappearMonsterInfo
        {
            /// <summary>
            /// The : this() call zero-initialises the struct, so the constructor may assign its
            /// auto-properties.
            /// </summary>
            public DisappearMonsterInfo(Unique.StageUnits.UnitType monsterType, int monsterID, int npcTemplateID, int lastAttacker) : this()
            {
                MonsterType = monsterType;
                MonsterID = monsterID;
                NPCTemplateID = npcTemplateID;
                LastAttacker = lastAttacker;
            }

            public Unique.StageUnits.UnitType MonsterType { get; private set; }
            public int MonsterID { get; private set; }
            public int NPCTemplateID { get; private set; }
            public int LastAttacker { get; private set; }
        }

        public DisappearMonsterInfo Info { get; private set; }

        private MonsterDisappearEvent() : base(Metadata.StageEventType.MonsterDisappear)
        {
        }

        public static MonsterDisappearEvent Create(DisappearMonsterInfo info)
        {
            var e = _pool.Spawn();
            e.Info = info;
            return e;
        }

        /// <summary>
        /// Empty because Create always replaces the whole Info.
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
