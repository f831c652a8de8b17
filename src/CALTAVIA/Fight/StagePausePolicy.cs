/*
 * Tracks which stage activities are paused and for which reasons. Each Type bit keeps its own set
 * of Reason bits, so several reasons can hold the same pause, and the pause lifts only when every
 * one of them has been resumed. Pause and Resume ask TickableMan to re-evaluate its units only
 * when a type actually changes state. IsTicking is the query that FightCore and TickableMan use.
 */
using Client;
using System;
using System.Collections.Generic;
using Unique;
using Unique.Collections;
using UnityEngine;

namespace CALTAVIA.Fight
{
    // 锁定战斗Stage的信息
    public class StagePausePolicy : Singleton<StagePausePolicy>
    {

        // 这两个值是按位取的
        // 全局暂停Stage时间，默认当前关卡逻辑代码和动画都停止，如果有Anim，表示当前Stage只能允许Anim以下的逻辑继续运行
        [Flags]
        public enum Type
        {
            AI = 1,
            Stage = 2,
            Anim = 4,
        }

        // 暂停的原因
        [Flags]
        public enum Reason
        {
            FightAnimation = 0x1,
            Tutorial = 0x2,
            Console = 0x4,
            Dialogue = 0x8,
            Movie = 0x10,
            PVP = 0x20,
            BattleEnd = 0x40,
            BattleStart = 0x80
        }

        /// <summary>
        /// Keyed by single Type bits, even when Pause or Resume is given a combined type.
        /// </summary>
        public readonly Dictionary<Type, Reason> lockedDetail = new Dictionary<Type, Reason>();
        /// <summary>
        /// Bitmask of the types currently paused.
        /// </summary>
        private Type locked = 0;

        /// <summary>
        /// Example: Pause(Stage, Dialogue) then Pause(Stage, Tutorial) leaves Stage held by both
        /// reasons. Resume(Stage, Dialogue) keeps it paused, and only Resume(Stage, Tutorial)
        /// unpauses it. The second Pause notifies nobody, because Stage was already paused.
        /// </summary>
        public void Pause(Type type, Reason reason)
        {
            Global.Assert(reason != 0);

            BitFlag b = new BitFlag((uint)type);
            Type changedType = 0;
            while (!b.IsEmpty())
            {
                Type t = (Type)b.RemoveGetLowestValue();
                if (!lockedDetail.ContainsKey(t) || lockedDetail[t] == 0)
                {
                    lockedDetail[t] = reason;
                    locked |= type;
                    changedType |= type;
                }
                else
                {
                    lockedDetail[t] |= reason;
                }
            }

            if (changedType != 0)
            {
                TickableMan.Instance.OnStagePausePolicyChanged();
            }

            LogMan.Log("StagePause type: {0} reason: {1}", type, reason);
        }

        /// <summary>
        /// Reasons that are not held and types without an entry are left as they are.
        /// </summary>
        public void Resume(Type type, Reason reason)
        {
            Global.Assert(reason != 0);

            BitFlag b = new BitFlag((uint)type);
            Type changedType = 0;
            while (!b.IsEmpty())
            {
                Type t = (Type)b.RemoveGetLowestValue();
                if (lockedDetail.ContainsKey(t))
                {
                    lockedDetail[t] &= ~reason;
                    if (lockedDetail[t] == 0)
                    {
                        lockedDetail.Remove(t);
                        locked &= ~t;
                        changedType |= type;
                    }
                }
            }

            if (changedType != 0)
            {
                TickableMan.Instance.OnStagePausePolicyChanged();
            }

            LogMan.Log("StageResume type: {0} reason: {1}", type, reason);
        }

        // console 专用,直接设置
        public void Debug_Set(Type type, Reason reason)
        {
            // Overwrites the reasons instead of merging them; a reason of 0 unpauses the given
            // types. Listeners are notified when any stored reason differs from the new one.
            bool changed = false;
            BitFlag b = new BitFlag((uint)type);
            while (!b.IsEmpty())
            {
                Type t = (Type)b.RemoveGetLowestValue();
                if (!lockedDetail.ContainsKey(t) || lockedDetail[t] != reason)
                {
                    changed = true;
                }

                lockedDetail[t] = reason;
                if (reason != 0)
                    locked |= type;
                else locked &= ~type;
            }

            if (changed)
            {
                TickableMan.Instance.OnStagePausePolicyChanged();
            }
        }

        /// <summary>
        /// Notifies listeners even when nothing was paused.
        /// </summary>
        public void Clear()
        {
            lockedDetail.Clear();
            locked = 0;
            TickableMan.Instance.OnStagePausePolicyChanged();
        }

        public bool IsTicking(Type tickType)
        {
            // True when any requested bit is not paused. Example: with Stage and Anim paused (6),
            // IsTicking(Stage) gives ~6 & 2 = 0, so false, while IsTicking(AI) is true.
            return (~(int)locked & (int) tickType) != 0;
        }
    }
}
