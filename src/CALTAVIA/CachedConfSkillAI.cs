/*
 * Pools ConfSkillAI objects. Create builds the shared pool on first use, takes an item, resets it
 * to defaults and then sets its skill ID and priority; Dispose hands the item back to the pool.
 */
using System;
using Unique;

namespace CALTAVIA
{
	public class CachedConfSkillAI: ConfSkillAI, IPoolItem, IDisposable
	{
		static Pool<CachedConfSkillAI> _pool;
		
		public static CachedConfSkillAI Create(int skillID, int priority)
		{
			if(_pool == null) _pool = new Pool<CachedConfSkillAI>(()=>new CachedConfSkillAI());
			var item = _pool.Spawn();
			item._Init();
			item.skill_id = skillID;
			item.priority = priority;
			return item;
		}

		/// <summary>
		/// Resets the fields a previous use may have changed, so a recycled item starts like a new
		/// one; the priority set here is overwritten by Create.
		/// </summary>
		void _Init()
		{
			skill_id = 0;
			type = SkillAIType.Normal;
			hp_lower_limit = 0f;
			hp_upper_limit = 1f;
			priority = 1;
			weight = 1;
		}
		
		public void OnPreRecycle()
		{
		}

		public override void Dispose()
		{
			if(_pool != null) _pool.Recycle(this);
		}
	}
}
