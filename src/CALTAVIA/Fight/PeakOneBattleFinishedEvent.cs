/*
 * Raised as PeakOneBattleFinished with a single win flag given at construction; the field stays
 * writable.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 乱天魔宫战斗结束事件 
    /// </summary>
    public class PeakOneBattleFinishedEvent : Client.StageEvent
    {
        public bool win;

        public PeakOneBattleFinishedEvent (bool win) : base(Metadata.StageEventType.PeakOneBattleFinished)
        {
            this.win = win;
        }
    }
}
