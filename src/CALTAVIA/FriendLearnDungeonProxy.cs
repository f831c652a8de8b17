/*
 * Starts a friend sparring battle through the standard flow, sending the opponent id and a server
 * id that defaults to the current server.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FriendLearnDungeonProxy : StandardDungeonProxy
    {
        public FriendLearnDungeonProxy() { playType = DungeonPlayType.FriendFight; }

		protected override MarshalData EnterRequest
		{
			get
			{
				int serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
				// param[0] overrides the server id only when it is a boxed int; any other value
				// keeps the current server.
				if (param != null && param.Length > 0 && param[0] is int)
				{
					serverId = (int)param[0];
				}
				return new GFriendLearnDungeonRequest
				{
					opponentId = opponentId,
                    serverId = serverId,
				};
			}
		}
    }
}
