/*
 * Pooled PlayerNotifyMoveComplete event carrying one id. Create fills it from the static pool and
 * Dispose returns it through Recycle, with nothing cleared in between.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// 角色已经到达定位置
	/// </summary>
	public sealed class PlayerNotifyMoveCompleteEvent : Client.StageEvent, IPoolItem, IDisposable
	{
		private static readonly Pool<PlayerNotifyMoveCompleteEvent> _pool = new Pool<PlayerNotifyMoveCompleteEvent>(() => new PlayerNotifyMoveCompleteEvent() );

		private PlayerNotifyMoveCompleteEvent() : base(Metadata.StageEventType.PlayerNotifyMoveComplete)
		{
		}

		public static PlayerNotifyMoveCompleteEvent Create(int npcId)
		{
			var event1 = _pool.Spawn();
            // The npcId argument is stored in the field named heroId; both names refer to the same
            // value.
            event1.heroId = npcId;
			return event1;
		}

        //! 当前创建的NPC的unit_id
        public int heroId;

        //空的回池前的清理
		public void OnPreRecycle() {}

		//释放对象放回池中（实现IDisposable接口所需方法）
		public void Dispose()
		{
			_pool.Recycle( this );
		}
	}
}
