/*
 * Runs a crystal-transport revenge battle through the standard dungeon flow, sending opponentId as
 * the record id of the transport to avenge.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class CrystalTransportRevengeDungeonProxy : StandardDungeonProxy
    {
        public CrystalTransportRevengeDungeonProxy() { playType = DungeonPlayType.CrystalTransportRevenge; }

		protected override MarshalData EnterRequest
		{
			get
			{
				return new GFactionCrystalTransportRevenge
				{
                    recordId = opponentId
				};
			}
		}
    }
}
