namespace CALTAVIA
{
	/// <summary>
	/// Base for timed local broadcasts; subclasses override Check and FormatString, and since Check
	/// returns false here, a notice with no override never enqueues anything.
	/// </summary>
	public class LocalNoticeBase
	{
		/// <summary>
		/// please check if the msg is valid. return true if valid.
		/// </summary>
		/// <returns><c>true</c>, if the conf is valid, <c>false</c> otherwise.</returns>
		/// <param name="conf">Conf.</param>
		protected virtual bool Check(ConfLocalRollMsgItem conf)
		{
			return false;
		}

		protected virtual string FormatString(ConfLocalRollMsgItem conf)
		{
			return Locale.L(conf.locale);
		}

		public void OnTrigger(int uid)
		{
			LocalRollMsgType type = LocalRollMsgType.None;
			ConfLocalRollMsgItem conf;
			// The uid is the one TimeMan handed back when LocalNoticeMan scheduled it, and it is
			// used to find which config item fired.
			if (Bean<LocalNoticeMan>.Instance.GetConfByTimeUid (uid, ref type, out conf)) 
			{
				if(Check(conf))
				{
					Bean<RollMessageMan>.Instance.EnqueueLocalRollMessage(conf.priority, (int)type,FormatString(conf),conf.rollmsg_echo,conf.chat_echo,conf.lifetime);
				}
			}
		}
	}
}
