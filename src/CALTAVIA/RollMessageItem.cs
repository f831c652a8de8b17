/*
 * Represents one scrolling message, built either from a chat message or from a role-event
 * broadcast, and decides when it expires. Messages of type 0 never time out through the real-time
 * or delay checks. Other messages time out once their own lifetime has passed or the time since
 * sending exceeds the configured limit. AnnouncementCompare orders system announcements by
 * priority, then by send time.
 */
using UnityEngine;
using System;
using LANRAREL.Realm;
using LitJson;

namespace CALTAVIA
{
	//滚动通知数据
	public class RollMessageItem
	{
		public int confId;
		public int type;
		public int priority;
		public string content;
		public long sendTime;
		public int lifetime; //存活时间

		const int SystemAnnouncementType = 0;

		public RollMessageItem(GChatMessage netdata, int lifetime)
		{
			type = netdata.messageType;
			content = netdata.messageContent;
			sendTime = netdata.messageSendTime;
			priority = netdata.messagePriority;
			confId = netdata.id;
			this.lifetime = lifetime;
		}

		/// <summary>
		/// Priority comes from the broadcast config, while the type and text are supplied by the
		/// caller.
		/// </summary>
		public RollMessageItem(RollAnnouncementNotify notify, int msgType, ConfRoleEventBroadcastMessage conf, string content, int lifetime)
		{
			this.confId = notify.confId;
			this.type = msgType;
			this.content = content;
			this.sendTime = notify.messageSendTime;
			this.priority = conf.priority;
			this.lifetime = lifetime;
		}

		//是否实时过期
		public bool IsRealTimeOut()
		{
			if (this.type != SystemAnnouncementType
			 && (IsLifetimeEnd() || Bean<TimeMan>.Instance.Now - sendTime > Config.Get<ConfRollMessageConst>().realTimeOut))
				return true;

			return false;
		}

		//是否延迟过期
		public bool IsDelayTimeOut()
		{
			if (this.type != SystemAnnouncementType
			 && (IsLifetimeEnd() || Bean<TimeMan>.Instance.Now - sendTime > Config.Get<ConfRollMessageConst>().delayTimeOut))
				return true;

			return false;
		}

		//是否生命周期结束
		public bool IsLifetimeEnd()
		{
			// A lifetime of 0 or less means no lifetime limit. Example: with sendTime 1000 and
			// lifetime 60, at time 1061 the elapsed 61 exceeds 60 and the message ends; at 1060 it
			// does not.
			if(lifetime > 0)
				return lifetime < Bean<TimeMan>.Instance.Now - sendTime;

			return false;
		}

		private RollMessageItem()
		{
		}

		//只提供给系公告类型的比较
		public class AnnouncementCompare : IComparable
		{
			public int priority;	//优先度	小的优先
			public long sendTime;	//发送时间	小的优先

			public int CompareTo(object other)
			{
				AnnouncementCompare comp = other as AnnouncementCompare;
				if (comp != null)
				{
					// Lower priority sorts first, with ties broken by earlier send time; this item
					// sorts after any object that is not an AnnouncementCompare.
					if (comp.priority != this.priority)
						return this.priority.CompareTo(comp.priority);
					else
						return this.sendTime.CompareTo(comp.sendTime);
				}

				return 1;
			}
		}

	}

}
