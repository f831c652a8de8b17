/*
 * Rolls the faction crystal transport bingo for a chosen color. It finishes with the landed
 * position, the rolled color, the color list, the updated roll count and the costs. The
 * constructor stores the color enum as an int, and the request is sent with debug_position set to
 * -1.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
    public class TaskCrystalTransportBingoRoll : NetworkCommitTask
    {
        /// <summary>
        /// The int value of the RaffleColorType passed to the constructor, fixed once the task is
        /// built.
        /// </summary>
        public readonly int roll_color = 0;
        private LANRAREL.Common.Octets roleImage = null;

        public TaskCrystalTransportBingoRoll(RaffleColorType rollColor, LANRAREL.Common.Octets extraData)
        {
            this.roll_color = (int)rollColor;
            this.roleImage = null;
        }

        protected override void RemoteTaskBegin()
        {
            FactionCrystalTransportBingoRoll req = new FactionCrystalTransportBingoRoll
            {
                roll_color = this.roll_color,
                debug_position = -1,
            };
            if (this.roleImage != null) req.data = this.roleImage;

            Send(req);
        }

        private void OnFactionCrystalTransportBingoRoll_Re(FactionCrystalTransportBingoRoll_Re p)
        {
            // The result mirrors the reply field for field. colors and costs are the reply's own
            // lists, not copies.
            Result result = new Result
            {
                position = p.position,

                rolled_color = p.rolled_color,
                colors = p.colors,

                faction_transport_bingo_roll_count = p.faction_transport_bingo_roll_count,
                costs = p.costs,
            };
            SetFinishAccept(result);
        }


        public class Result
        {
            public int position = 0;

            public int rolled_color = 0;
            /// <summary>
            /// Stays null until filled from the reply.
            /// </summary>
            public System.Collections.Generic.List<int> colors = null;

            public int faction_transport_bingo_roll_count = 0;
            public System.Collections.Generic.List<GCostOrBonusResult> costs = null;
        }
    }
}
