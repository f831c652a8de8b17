/*
 * Enters the mono-show mode of the caster's host for the effect's duration, keeping the lock from
 * BeginMonoShow and handing it back to EndMonoShow at finish.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 其它角色，除释放技能的角色外进入蒙版
    /// </summary>
    public class PauseStageExceptCasterEffect : Effect
    {
        TickableLock tickableLock;
        /// <summary>
        /// Drops the lock so a recycled instance holds no stale one.
        /// </summary>
        public override void OnPreRecycle()
        {
            tickableLock = null;
            base.OnPreRecycle();
        }

        public override void OnStateStart()
        {
            tickableLock = StageUnitHelper.GetHostCaster(_caster).BeginMonoShow();
        }

        public override void OnStateFinish(bool interrupt)
        {
            StageUnitHelper.GetHostCaster(_caster).EndMonoShow(tickableLock);
        }
    }
}
