/*
 * Treats the host player as dead when PlayerManager has no host player, and otherwise uses IsDead.
 */
using Metadata;
using Client.Character;

namespace Client
{
    // 主角死亡监控
    public class ConditionHostPlayerDead : Unique.Condition<ConditionHostPlayerDeadDescriptor>
    {
        protected override bool _CalculateImpl()
        {
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (hostPlayer == null)
            {
                return true;
            }
            else
            {
                return hostPlayer.IsDead();
            }
        }

        protected override void _Stop()
        {
        }
    }
}
