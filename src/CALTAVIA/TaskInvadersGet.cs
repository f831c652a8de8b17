/*
 * Fetches the current invaders and the faction hire count from the server with an empty request
 * and passes both into a Result.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskInvadersGet : NetworkCommitTask
    {
        public class Result
        {
            public int faction_hire_count;
            public List<GInvader> invaders;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new InvadersGet();

            Send(p, true, false);
        }

        private void OnInvadersGet_Re(InvadersGet_Re p)
        {
            var result = new Result {invaders = p.invaders, faction_hire_count = p.faction_hire_count};
            base.SetFinishAccept(result);
        }
    }
}
