/*
 * Payload-free event built with new each time; raising it as HostPlayerFirstMove is the whole
 * message.
 */
using UnityEngine;

using Metadata;
using Client;
using Unique;

namespace CALTAVIA.Fight
{
	public class HostPlayerFirstMoveEvent : Client.StageEvent
	{
        /// <summary>
        /// 玩家第一次移动事件实例
        /// </summary>
		public HostPlayerFirstMoveEvent() : base(Metadata.StageEventType.HostPlayerFirstMove)
		{
		}
	}
}
