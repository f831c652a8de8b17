/*
 * Pooled RankingListChanged event carrying a ranking type and the player info tied to the change.
 * Create sets both fields on an instance from the static pool, and Dispose returns it through
 * Recycle. OnPreRecycle clears nothing, so playerInfo stays referenced until the next Create.
 */
using System;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// 排行榜数据变化事件
	/// </summary>
	public sealed class RankingListChangedEvent : Client.StageEvent, IPoolItem, IDisposable
	{
		private static readonly Pool<RankingListChangedEvent> _pool = new Pool<RankingListChangedEvent>( () => new RankingListChangedEvent() );

		public static RankingListChangedEvent Create(RankingType type, PlayerInfo info)
		{
			var event1 = _pool.Spawn();
            event1.rankingType = type;
            event1.playerInfo = info;
			return event1;
		}

        public RankingType rankingType;
        public PlayerInfo playerInfo;

		/// <summary>
		/// 回池前的清理
		/// </summary>
		public void OnPreRecycle() {}

		/// <summary>
		/// 释放对象放回池中（实现IDisposable接口所需方法）
		/// </summary>
		public void Dispose()
		{
			_pool.Recycle( this );
		}

		private RankingListChangedEvent() : base(Metadata.StageEventType.RankingListChanged) 
		{

		}
	}
}
