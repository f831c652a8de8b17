/*
 * Reports whether the host player is in combat, and gives false when PlayerManager has no host
 * player.
 */
using CALTAVIA;
using Unique;
using Metadata;

namespace Client
{
    public class ConditionHostPlayerInFighting : Condition<OnHostPlayerInFightingDescriptor>
    {
        protected override bool _CalculateImpl()
        {
            Client.Character.HostPlayer hostPlayer = Client.Character.PlayerManager.Instance.GetHostPlayer();

            if (hostPlayer == null)
            {
                return false;
            }
            else
            {
                return hostPlayer.IsFighting;
            }
        }

        protected override void _Stop()
        {

        }
    }
}
