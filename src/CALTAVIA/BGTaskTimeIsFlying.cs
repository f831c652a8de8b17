/*
 * Takes the t value from each TimeIsFlying packet and hands only that long to OnRecvTimeIsFlying
 * subscribers, if there are any.
 */
using System;
namespace CALTAVIA
{
    public class BGTaskTimeIsFlying : BackgroundSingletonTask<BGTaskTimeIsFlying>
    {
        public Action<long> OnRecvTimeIsFlying;

        void OnTimeIsFlying(LANRAREL.Realm.TimeIsFlying p)
        {
            if (OnRecvTimeIsFlying != null)
            {
                OnRecvTimeIsFlying(p.t);
            }
        }
    }
}
