/*
 * Saves a war troop layout for one battle position type. The constructor copies the hero list into
 * the task's own list, and RemoteTaskBegin sends the position type as a byte along with that list.
 * The reply handler returns both without reading the reply.
 */
using System.Collections.Generic;
using LANRAREL;
using NeedN = LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroWarTroopsSwitch : NetworkCommitTask
    {
        private readonly BattlePositionType battlePosType;
        private readonly List<int> hero_troops = new List<int>();

        public TaskHeroWarTroopsSwitch(BattlePositionType t, List<int> p)
        {
            battlePosType = t;
            hero_troops.Clear();
            hero_troops.AddRange(p);
        }

        protected override void RemoteTaskBegin()
        {
            var req = new NeedN.HeroWarTroopsSwitch();
            req.func_enum = (byte)battlePosType;
            req.hero_troops = hero_troops;
            Send(req);
        }

        void OnHeroWarTroopsSwitch_Re(NeedN.HeroWarTroopsSwitch_Re p)
        {
            Result result = new Result()
            {
                battlePosType = battlePosType,
                hero_troops = hero_troops
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public BattlePositionType battlePosType;
            public List<int> hero_troops;
        }
    }
}
