/*
 * Sends a team-dungeon flop choice and relays flop notifications to the OnFlopNotify delegate when
 * one is set.
 */
using System;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class BGTaskTeamDungeonFlop : BackgroundSingletonTask<BGTaskTeamDungeonFlop>
    {
        public Action<RoomTeamDungeonFlopNotify>          OnFlopNotify;

        public void SendFlop(int ind)
        {
            RoomTeamDungeonFlop flop = new RoomTeamDungeonFlop();
            // The index is cast to byte, so values outside 0 to 255 wrap; for example, 256 becomes
            // 0.
            flop.index = (byte)ind;
            SendIfOnline(flop);
        }

        public void SendExpression(int ind)
        {
        }
        private void OnRoomTeamDungeonFlopNotify(RoomTeamDungeonFlopNotify p)
        {
            if (OnFlopNotify != null) OnFlopNotify(p);
        }
    }
}
