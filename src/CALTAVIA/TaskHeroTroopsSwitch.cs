/*
 * Saves a new hero troop and assist troop layout, optionally as a replacement of one hero by
 * another. The constructor copies both arrays into new lists, so later changes to the caller's
 * arrays do not reach the request. The reply handler reports success only when is_success equals
 * 1, and it echoes back the layout and replacement values the task sent.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroTroopsSwitch : NetworkCommitTask
    {
        private readonly bool replace;
        private readonly long replacedHero;
        private readonly long replaceHero;
        private readonly List<long> troop = null;
        private readonly List<long> assist = null;

        public TaskHeroTroopsSwitch(long[] argTroop, long[] argAssist, bool replace, long replacedHero, long replaceHero)
        {
            this.replace = replace;
            this.replacedHero = replacedHero;
            this.replaceHero = replaceHero;
            // Building a List from an array throws ArgumentNullException if that array is null.
            troop = new List<long>(argTroop);
            assist = new List<long>(argAssist);
        }

        protected override void RemoteTaskBegin()
        {
            var req = new HeroTroopsSwitch();
            req.replace = replace;
            req.replacedHero = replacedHero;
            req.replaceHero = replaceHero;
            req.hero_troops = troop;
            req.hero_assist_troops = assist;
            Send(req);
        }

        void OnHeroTroopsSwitch_Re(HeroTroopsSwitch_Re p)
        {
            var result = new Result()
            {
                success = p.is_success == 1,
                troop = troop,
                assist = assist,
                replace = replace,
                replacedHero = replacedHero,
                replaceHero = replaceHero
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public bool success;
            public List<long> troop;
            public List<long> assist;
            public bool replace;
            public long replacedHero;
            public long replaceHero;
        }
    }
}
