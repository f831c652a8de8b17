/*
 * Decides for each registered stage tickable whether it runs, and calls OnPauseTick or
 * OnResumeTick when that decision changes. A unit stops when the pause policy pauses its kind
 * (Anim for units in animation, Stage for the rest), while a lock is active and the unit is not
 * exempt, or while its freeze timer is above zero. Locks come from LockBegin and LockEnd, and
 * freezes come from Freeze and run down in Tick. Any change to these, or to the pause policy,
 * triggers a re-evaluation.
 */
using System;
using System.Collections.Generic;
using Unique;
using Unique.Collections;
using UnityEngine;

namespace CALTAVIA.Fight
{
    //这个类的作用是,专用于管理统一的管理Stage时停的
    //StagePausePolicy.Instance.Pause(StagePausePolicy.Type.Stage, StagePausePolicy.Reason.FightAnimation); 之类的写法是通过读写结构判断暂停与否
    //但是此类完全是通过接口来完成暂停与否判断
    //此类是通过判断RegisterTickable以及UnregisterTickable中的IStageTickable对象就可以判断Stage的暂停与否
    //时停的主要采用freezeTime时间来控制
    public class TickableMan : Singleton<TickableMan>
    {
        /// <summary>
        /// isTicking caches the last decision so that callbacks fire only on changes. freezeTime is
        /// the freeze time still remaining.
        /// </summary>
        public class TickableState
        {
            public bool isTicking;
            public float freezeTime;
        }

        /// <summary>
        /// New units start as ticking. If the stage is not freely tickable, they are evaluated at
        /// once so they receive OnPauseTick. Registering null or the same unit twice fails the
        /// assertions.
        /// </summary>
        public void RegisterTickable(IStageTickable unit)
        {
            Global.Assert(unit != null);
            Global.Assert(!tickables.ContainsKey(unit));

            TickableState ts = ObjectPool<TickableState>.Alloc();
            ts.isTicking = true;
            tickables.Add(unit, ts);

            if (!IsStageTickable)
                UpdateTickable(unit, ts);
        }

        /// <summary>
        /// Returns the state to the pool. Unknown units are ignored.
        /// </summary>
        public void UnregisterTickable(IStageTickable unit)
        {
            if (tickables.ContainsKey(unit))
            {
                ObjectPool<TickableState>.Dealloc(tickables[unit]);
                tickables.Remove(unit);
            }

            lockExcepts.Remove(unit);
        }

        public readonly Dictionary<IStageTickable, TickableState> tickables = new Dictionary<IStageTickable, TickableState>();

        /// <summary>
        /// True only when there is no active lock, Stage is unpaused and stage time is not locked.
        /// FightCore uses this to decide whether StageManager advances.
        /// </summary>
        public bool IsStageTickable
        {
            get
            {
                return (locks.Count == 0 && StagePausePolicy.Instance.IsTicking(StagePausePolicy.Type.Stage) && !lockStageTime);
            }
        }

        /// <summary>
        /// Example: with only Stage paused, a unit in animation keeps ticking as long as Anim is
        /// unpaused. During a lock, an exempt unit still ticks, but a frozen exempt unit does not.
        /// </summary>
        public bool WillTick(IStageTickable unit)
        {
            if (!unit.InAnim && !StagePausePolicy.Instance.IsTicking(StagePausePolicy.Type.Stage))
                return false;
            else if (unit.InAnim && !StagePausePolicy.Instance.IsTicking(StagePausePolicy.Type.Anim))
                return false;
            else if (locks.Count != 0 && !lockExcepts.Contains(unit))
                return false;
            else if (tickables.ContainsKey(unit) && tickables[unit].freezeTime > 0.0f)
                return false;

            return true;
        }

        public void UnlockStageTime()
        {
            lockStageTime = false;
        }

        /// <summary>
        /// Affects only IsStageTickable and so whether the stage advances; the per-unit decision in
        /// WillTick does not read it.
        /// </summary>
        public void LockStageTime()
        {
            lockStageTime = true;
        }

        /// <summary>
        /// Freeze time drains only while Stage is unpaused and the unit is not held by a lock, so a
        /// freeze is not used up during a pause. Animation state is not considered here.
        /// </summary>
        private bool WillCountdownFreeze(IStageTickable unit)
        {
            if (!StagePausePolicy.Instance.IsTicking(StagePausePolicy.Type.Stage))
                return false;
            else if (locks.Count != 0 && !lockExcepts.Contains(unit))
                return false;

            return true;
        }

        private readonly List<TickableLock> locks = new List<TickableLock>();
        /// <summary>
        /// Union of the exception sets of all active locks.
        /// </summary>
        private readonly HashSet<IStageTickable> lockExcepts = new HashSet<IStageTickable>();
        // 时停时自己不能被锁住的
        private bool lockStageTime = false;

        /// <summary>
        /// Re-evaluates every registered unit, so all non-exempt units pause at once. The returned
        /// handle is needed for LockEnd and LockAddExcept.
        /// </summary>
        public TickableLock LockBegin()
        {
            TickableLock l = new TickableLock();
            locks.Add(l);
            UpdateTickables();
            return l;
        }

        /// <summary>
        /// Does nothing for unregistered or null units, for repeats, or for a lock that has ended.
        /// </summary>
        public void LockAddExcept(TickableLock tickableLock, IStageTickable unit)
        {
            if (unit == null || !tickables.ContainsKey(unit))
                return;
            if (tickableLock.except.Contains(unit))
                return;

            if (!locks.Contains(tickableLock))
            {
                LogMan.Warning("无法排除指定unit，因为指定的锁不存在");
                return;
            }

            tickableLock.except.Add(unit);
            lockExcepts.Add(unit);

            UpdateTickable(unit, tickables[unit]);
        }

        /// <summary>
        /// The exception union is rebuilt from the remaining locks, so a unit exempted only by this
        /// lock loses its exemption.
        /// </summary>
        public void LockEnd(TickableLock tickableLock)
        {
            if (!locks.Contains(tickableLock))
            {
                LogMan.Warning("无法解锁，因为指定的锁不存在");
                return;
            }

            locks.Remove(tickableLock);
            RebuildExceptList();
            UpdateTickables();
        }

        /// <summary>
        /// Keeps the longer of the current and the new freeze: with 0.5 left, Freeze(0.3) keeps 0.5
        /// and Freeze(2) makes it 2. The unit must be registered, since the dictionary indexer
        /// throws for a missing key.
        /// </summary>
        public void Freeze(IStageTickable unit, float time)
        {
            if (time <= 0.0f)
                return;

            TickableState ts = tickables[unit];

            if (time > ts.freezeTime) ts.freezeTime = time;
            UpdateTickable(unit, ts);
        }

        public void OnStagePausePolicyChanged()
        {
            UpdateTickables();
        }

        /// <summary>
        /// When a draining freeze reaches zero, it is clamped to 0 and the unit is re-evaluated,
        /// which resumes it if nothing else holds it. Example: with 0.1 left and a deltaTime of
        /// 0.25, the freeze ends this tick.
        /// </summary>
        public void Tick(float deltaTime)
        {
            Dictionary<IStageTickable, TickableState>.Enumerator iter = tickables.GetEnumerator();
            while (iter.MoveNext())
            {
                IStageTickable unit = iter.Current.Key;
                TickableState ts = iter.Current.Value;
                if (ts.freezeTime > 0.0f && WillCountdownFreeze(unit))
                {
                    ts.freezeTime -= deltaTime;
                    if (ts.freezeTime <= 0.0f)
                    {
                        ts.freezeTime = 0.0f;
                        UpdateTickable(unit, ts);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the unit back only when the decision changes, so re-evaluating has no effect when
        /// nothing changed.
        /// </summary>
        private void UpdateTickable(IStageTickable unit, TickableState state)
        {
            bool willTick = WillTick(unit);
            if (state.isTicking != willTick)
            {
                state.isTicking = willTick;

                if (willTick)
                    unit.OnResumeTick();
                else unit.OnPauseTick();
            }
        }

        private void UpdateTickables()
        {
            Dictionary<IStageTickable, TickableState>.Enumerator iter = tickables.GetEnumerator();
            while (iter.MoveNext()) UpdateTickable(iter.Current.Key, iter.Current.Value);
        }

        private void RebuildExceptList()
        {
            lockExcepts.Clear();
            for (int i = 0; i < locks.Count; ++i)
            {
                HashSet<IStageTickable>.Enumerator iter = locks[i].except.GetEnumerator();
                while (iter.MoveNext()) lockExcepts.Add(iter.Current);
            }
        }
    }

    /// <summary>
    /// Handle returned by LockBegin. except holds the units that LockAddExcept has exempted from
    /// this lock.
    /// </summary>
    public class TickableLock
    {
        public HashSet<IStageTickable> except = new HashSet<IStageTickable>();
    }
}
