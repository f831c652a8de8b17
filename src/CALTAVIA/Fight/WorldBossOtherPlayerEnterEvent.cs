/*
 * Raised as WorldBossOtherPlayerEnter with the role info of the entering player; the field stays
 * writable.
 */
namespace CALTAVIA.Fight
{
	/// <summary>
    /// 其他玩家进入世界BOSS场景事件
    /// </summary>
	public class WorldBossOtherPlayerEnterEvent : Client.StageEvent
	{
        public FightRoleInfo roleInfo;
		public WorldBossOtherPlayerEnterEvent(FightRoleInfo info) : base(Metadata.StageEventType.WorldBossOtherPlayerEnter)
		{
            roleInfo = info;
        }
	}
}
