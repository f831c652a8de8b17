/*
 * Waiting lock that counts nested Lock calls and shows the base lock only after the first of them
 * has lasted delay seconds, as checked by Tick. Lock and Unlock do nothing unless the CmdWaiting
 * command config exists.
 */
using System;
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class UIDelayedWaitingLock : UIWaitingLock
    {
        private readonly float delay;

        private int lockCount;

        private float lockedTime;

        public UIDelayedWaitingLock(float delay, Reason reason) : base(reason, false, false)
        {
            this.delay = delay;
        }

        public override void Lock()
        {
            if (Bean<UIMan>.Instance.GetConfCmd(CmdID.CmdWaiting) != null)
            {
                if (++lockCount == 1) lockedTime = Time.time;
            }
        }

        public override void Unlock()
        {
            if (Bean<UIMan>.Instance.GetConfCmd(CmdID.CmdWaiting) != null)
            {
                lockCount = Math.Max(0, lockCount - 1);
                if (lockCount == 0) base.Unlock();
            }
        }

        public void Tick()
        {
            // With delay 0.5 and the first Lock at time 10, a tick at 10.3 does nothing, and the
            // first tick at or after 10.5 locks.
            if (!Locked && lockCount > 0 && lockedTime + delay <= Time.time)
            {
                base.Lock();
            }
        }

        public void Clear()
        {
            lockCount = 0;
        }
    }
}
