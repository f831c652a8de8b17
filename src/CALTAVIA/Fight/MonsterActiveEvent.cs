/*
 * Pooled MonsterActive event that holds one monster. Create fills it from the static pool,
 * OnPreRecycle drops the monster reference, and Dispose returns the event through Recycle.
 */
using System;
using Unique;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// 怪物激活事件
	/// </summary>
	public sealed class MonsterActiveEvent : Client.StageEvent, IPoolItem, IDisposable
	{
		private static readonly Pool<MonsterActiveEvent> _pool = new Pool<MonsterActiveEvent>(() => new MonsterActiveEvent());

		public static MonsterActiveEvent Create(Client.StageUnits.Monster monster)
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
            // This works only while monster is set and its Character is an NPC, since the as cast
            // gives null otherwise and reading the template id needs a value.
            var npc = monster.Character as Client.Character.NPC;
            return base.ToString() + String.Format("MonsterID:{0},NPCTemplateID:{1}", monster.UnitId, npc.TemplateData.id);
        }

		private MonsterActiveEvent():base(Metadata.StageEventType.MonsterActive) 
		{
		}
	}
}
