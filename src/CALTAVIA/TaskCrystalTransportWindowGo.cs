/*
 * Sends a faction crystal transport sail request for a team, optionally marked immediate and
 * optionally with extra data. It finishes with the carrier converted to client data and the
 * updated sail count.
 */
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
    public class TaskCrystalTransportWindowGo : NetworkCommitTask
    {
        public readonly long teamID = 0;
        public readonly bool immediate = false;

        /// <summary>
        /// Holds the extraData passed to the constructor, which may be null.
        /// </summary>
        private LANRAREL.Common.Octets roleImage = null;


        public TaskCrystalTransportWindowGo(long inTeamID, bool inImmediate, LANRAREL.Common.Octets extraData)
        {
            this.teamID = inTeamID;
            this.immediate = inImmediate;

            this.roleImage = extraData;
        }

        protected override void RemoteTaskBegin()
        {
            FactionCrystalTransportSail req = new FactionCrystalTransportSail
            {
                teamid = this.teamID,
                immediate = this.immediate,
            };
            // When roleImage is null, the request's data field is left untouched.
            if (this.roleImage != null) req.data = this.roleImage;

            Send(req);
        }

        private void OnFactionCrystalTransportSail_Re(FactionCrystalTransportSail_Re p)
        {
            Result result = new Result
            {
                info = NetDataUtil.GFactionCrystalTransportCarrierToDataCrystalTransportCarrier(p.info),
                crystalTransportSailCount = p.faction_transport_sail_count
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public DataCrystalTransportCarrier info;
            public int crystalTransportSailCount;
        }
    }
}
