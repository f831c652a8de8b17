/*
 * Builds a fort detail from a fort-detail message: its brief is converted into a
 * DataFactionWarOccupiedResrcPtBrief, and the role info is kept as received.
 */
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataFactionWarResrcPtDetail
    {
        public DataFactionWarOccupiedResrcPtBrief occupiedResrcPtBrief;
        public GRoleInfo roleInfo;

        public DataFactionWarResrcPtDetail(MarshalData marshalData)
        {
            GFactionBattleDataNotifyFortDetail detail = (marshalData as GFactionBattleDataNotifyFortDetail);

            occupiedResrcPtBrief = new DataFactionWarOccupiedResrcPtBrief(detail.briefInfo);
            roleInfo = detail.roleInfo;
        }
    }
}
