using Unique;

namespace CALTAVIA.Fight
{
	/// <summary>
    /// 派出搭档玩家通知事件
    /// </summary>
	public class SwithPartnerEvnet : Client.StageEvent
	{
        /// <summary>
        /// The ID of the partner player who was sent out. It is readonly after construction.
        /// </summary>
        public readonly PlayerId PlayerRoleID;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="playerID">玩家的ID</param>
        public SwithPartnerEvnet(PlayerId playerID ) : base(Metadata.StageEventType.SwitchPartner)
		{
            PlayerRoleID = playerID;
        }

        /*实例结束*/
    }
}
