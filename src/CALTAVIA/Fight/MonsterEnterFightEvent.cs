/*
 * Pooled MonsterEnterFight event whose payload is one FightMonsterInfo value holding the monster
 * type, the unit id and the NPC template id. Create takes an instance from the static pool and
 * stores the info, and Dispose returns it through Recycle. Because the info is a struct copied in
 * whole, each Create replaces every field at once and OnPreRecycle has nothing to clear.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 怪物进入战斗对象池
    /// </summary>
    public sealed class MonsterEnterFightEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<MonsterEnterFightEvent> _pool = new Pool<MonsterEnterFightEvent>(()=> new MonsterEnterFightEvent());

        /// <summary>
        /// 怪物进战类型和怪物进战id组成的结构体
        /// </summary>
        public struct FightMonsterInfo
        {
            /// <summary>
            /// The : this() call is needed so the struct counts as fully assigned before its
            /// auto-properties are set in the constructor.
            /// </summary>
            public FightMonsterInfo(Metadata.MonsterType type, int id, int npcTemplateID ) : this()
            {
                MonsterType = type;
                UnitId = id;
                NPCTemplateID = npcTemplateID;
            }

            /// <summary>
            /// 怪物进战类型
            /// </summary>
            public Metadata.MonsterType MonsterType { get; private set; }
            /// <summary>
            /// 怪物进战Unit对象的唯一ID
            /// </summary>
            public int UnitId { get; private set; }
            /// <summary>
            /// 怪物进战Unit对象的NPC模板ID
            /// </summary>
            public int NPCTemplateID { get; private  set; }
        }


        /// <summary>
        /// The private setter keeps the info fixed for listeners; only Create changes it.
        /// </summary>
        public FightMonsterInfo Info { get; private set; }


        private MonsterEnterFightEvent() : base(Metadata.StageEventType.MonsterEnterFight)
        {

        }

        public static MonsterEnterFightEvent Create(FightMonsterInfo info)
        {
            var event1 = _pool.Spawn();
            event1.Info = info;
            return event1;
        }

        /// <summary>
        /// 回池前的清理
        /// </summary>
        public void OnPreRecycle()
        {
        }

        /// <summary>
        /// 释放对象放回池中（实现IDisposable接口所需方法）
        /// </summary>
        public void Dispose()
        {
            _pool.Recycle( this );
        }

        public override string ToString()
        {
            return  base.ToString() + String.Format("MonsterID:{0},NPCTemplateID:{1}", Info.UnitId, Info.NPCTemplateID);
        }
    }
}
