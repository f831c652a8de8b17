/*
 * Pooled MonsterDeactive event carrying one monster, laid out like the activation event. Create
 * fills it from the static pool, OnPreRecycle clears the monster reference, and Dispose hands it
 * back through Recycle.
 */
using System;
using Unique;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// 怪物死亡事件(物体表现)
	/// </summary>
	public sealed class MonsterDeactiveEvent : Client.StageEvent, IPoolItem, IDisposable
	{
		private static readonly Pool<MonsterDeactiveEvent> _pool = new Pool<MonsterDeactiveEvent>(() => new MonsterDeactiveEvent());

		public static MonsterDeactiveEvent Create(Client.StageUnits.Monster monster)
		{
			var event1 = _pool.Spawn();
            event1.monster = monster;
			return event1;
		}

        public Client.StageUnits.Monster monster;


        public void OnPreRecycle()
		{
            monster = null;
		}

		//释放对象放回池中（实现IDisposable接口所需方法）
		public void Dispose()
		{
			_pool.Recycle( this );
		}

        public override string ToString()
        {
            // This needs monster to be set and to have an NPC as its Character, because the as
            // cast gives null for any other character and the template id read then has no object.
            var npc = monster.Character as Client.Character.NPC;
            return base.ToString() + String.Format("MonsterID:{0},NPCTemplateID:{1}", monster.UnitId, npc.TemplateData.id);
        }

		private MonsterDeactiveEvent():base(Metadata.StageEventType.MonsterDeactive) 
		{
		}
	}
}
