/*
 * Drives the crystal-transport plunder battle. Entry asks the server to fight the carrier named by
 * opponentId. When entry is handled, one more rob attempt is counted in the shared run data. When
 * the battle ends, its win flag is stored in CrystalTransportMan.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class CrystalTransportDungeonProxy : DungeonProxy
    {
        public CrystalTransportDungeonProxy()                               
            : base(DungeonPlayType.CrystalTransport)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_PLUNDER_WIN);
        }

        protected override MarshalData EnterRequest
        {
            get
            {
                int serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
                if (param != null && param.Length > 0 && param[0] is int)
                {
                    serverId = (int)param[0];
                }

                return new GFactionCrystalTransportDungeonRequest
                {
                    carrierId = opponentId,
                };
            }
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // The explore-enter callback is invoked only when something has subscribed, because
            // calling a null delegate would throw.
            if (Bean<DungeonMan>.Instance.OnCrystalExploreDungeonEnter != null) Bean<DungeonMan>.Instance.OnCrystalExploreDungeonEnter();
            DataCrystalTransportRun crystalTransportData = DataRun.Instance.crystalTransportData;
            // The rob counter lives in the shared DataRun singleton, so each call of this hook
            // adds one attempt before the battle starts.
            ++crystalTransportData.crystalTransportRobCount;
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // endRob takes the result's Win flag, so code reading CrystalTransportMan can see
            // whether this rob succeeded.
            Bean<CrystalTransportMan>.Instance.endRob = r.Win;
        }
    }
}
