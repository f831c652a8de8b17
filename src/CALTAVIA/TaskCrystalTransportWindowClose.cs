/*
 * Tells the server the crystal transport window is closing. On the reply, it clears the locally
 * cached carriers and then finishes with no result.
 */
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
    public class TaskCrystalTransportWindowClose : NetworkCommitTask
    {
        public TaskCrystalTransportWindowClose()
        {
        }

        protected override void RemoteTaskBegin()
        {
            FactionCrystalTransportWindowClose req = new FactionCrystalTransportWindowClose();
            Send(req);
        }

        private void OnFactionCrystalTransportWindowClose_Re(FactionCrystalTransportWindowClose_Re p)
        {
            // Cleared only after the server answers, so a rejected or dropped request leaves the
            // carriers in place.
            Singleton<DataRun>.Instance.crystalTransportData.carriers.Clear();
            SetFinishAccept(null);
        }
    }
}
