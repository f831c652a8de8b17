
namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家生命改变事件
    /// </summary>
    public class ChangeHPEvent : Client.StageEvent
    {
        /// <summary>
        /// 实体ID
        /// </summary>
        public readonly int receiverID;

        /// <summary>
        /// 改变的生命值大小
        /// </summary>
        public readonly long changeValue;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="receiverID">实体ID</param>
        /// <param name="changeValue">改变的生命值大小</param>
        public ChangeHPEvent(int receiverID, long changeValue) : base(Metadata.StageEventType.ChangeHP)
        {
            this.receiverID = receiverID;
            // Stored as given. Nothing here restricts the sign or range of the change.
            this.changeValue = changeValue;
        }

    }

}
