/*
 * Each card-friend exchange notification first raises the local card-friend-exchanged task
 * objective by one, even when the notification is null. A non-null notification is then forwarded
 * to OnFriendExchangeNotify if a listener is set.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class BGTaskCardFriendExchangedNotify : BackgroundSingletonTask<BGTaskCardFriendExchangedNotify>
	{
		public FFAction<CardFriendExchangeNotify> OnFriendExchangeNotify;

		void OnCardFriendExchangeNotify(CardFriendExchangeNotify notify)
		{
			Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CARD_FRIEND_EXCHANGED_NUM, 0, 1);//每日换卡局内重新计算

			if (OnFriendExchangeNotify != null && notify != null)
			{
				OnFriendExchangeNotify(notify);
			}
		}
	}
}
