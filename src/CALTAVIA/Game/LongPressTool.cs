/*
 * Turns one held press into repeated action calls, using a single global slot. Register replaces
 * whatever was registered, resets the counters and hooks the TimeMan update only once. On each
 * update DoAction works out how many presses the time since registering should have produced from
 * the configured steps, caps that at the maximum, and calls the action for the difference. After
 * any update that fires presses, IsExecuting stays set and later updates do nothing until
 * EnableExecute is called with true; the slot is released when the object is gone or inactive.
 */
namespace CALTAVIA.Game
{
    using System;
    using UnityEngine;

    public class LongPressTool
    {
        public static bool HasRegistered
        {
            get
            {
                return PressedObject_.Object != null;
            }
        }

        /// <summary>
        /// Resets the press count and start time, so re-registering starts the timing over. The
        /// IsDoingAction_ flag keeps DoAction from being subscribed twice.
        /// </summary>
        public static void Register(GameObject obj, Action action, int max_press_time = Int32.MaxValue)
        {
            Global.Assert(action != null, "action is null. = =?");

            PressedObject_.Object = obj;
            PressedObject_.Action = action;
            PressedObject_.IsExecuting = false;
            PressedObject_.MaxPressTime = max_press_time;
            PressedObject_.PressedTimes = 0;
            PressedObject_.RegisteredTime = Time.realtimeSinceStartup;

            if (!IsDoingAction_)
            {
                IsDoingAction_ = true;
                var time_man = Bean<TimeMan>.Instance;
                time_man.UpdateEvent += DoAction;
            }
        }

        /// <summary>
        /// Unhooks the update and empties the slot, whichever object was registered.
        /// </summary>
        public static void Unregister(GameObject obj)
        {
            if (IsDoingAction_)
            {
                IsDoingAction_ = false;
                var time_man = Bean<TimeMan>.Instance;
                time_man.UpdateEvent -= DoAction;
            }

            PressedObject_.Object = null;
            PressedObject_.Action = null;
        }

        /// <summary>
        /// The flag is inverted: passing false sets IsExecuting, which makes DoAction return early.
        /// </summary>
        public static void EnableExecute(GameObject obj, bool enable)
        {
            PressedObject_.IsExecuting = !enable;
        }

        private static readonly PressedObject PressedObject_ = new PressedObject();
        private static bool IsDoingAction_ = false;

        private class PressedObject
        {
            public GameObject Object;
            public Action Action;
            public bool IsExecuting;
            public int MaxPressTime;
            public int PressedTimes;
            public float RegisteredTime;
        }

        /// <summary>
        /// Sums press_times over every step whose timespan has passed, then adds a linear share of
        /// the next step. For example, with steps (0.5s, 1) and (1.5s, 4) at 1.0s, the sum is 1
        /// plus (0.5/1.0)*4 = 2, giving 3.
        /// </summary>
        private static int CalculateRequiredPressTimes(float elasped_time)
        {
            ConfLongPress[] conf_params = Config.commonconst.long_press_params;

            int len = conf_params.Length;
            int i = 0;
            int pressTimes = 0;
            while (i < len)
            {
                var param = conf_params[i];
                if (elasped_time <= param.timespan)
                {
                    break;
                }
                ++i;
                pressTimes += param.press_times;
            }
            // If elapsed time is beyond the last timespan, i equals len and only the full steps
            // are counted.
            if (i > 0 && i < len)
            {
                var param_lower = conf_params[i - 1];
                var param_upper = conf_params[i];
                float delta_in_this_range =
                    ((float)(elasped_time - param_lower.timespan)/(param_upper.timespan - param_lower.timespan)) *
                    param_upper.press_times;
                pressTimes += (int)delta_in_this_range;
            }
            // At least 1, so the first update after registering fires one press, even at 0.3s in
            // the example above.
            pressTimes = Math.Max(1, pressTimes);

            return pressTimes;
        }

        private static int intervalFrameCount = 0;
        private static void DoAction()
        {
            PressedObject pressed_object = PressedObject_;
            GameObject obj = pressed_object.Object;

            // A destroyed or inactive object releases the slot and unhooks the update.
            if (obj == null || !obj.activeInHierarchy)
            {
                Unregister(obj);
            }
            else if (pressed_object.IsExecuting)
            {
                return;
            }
            else
            {
                // 从注册开始计时
                float elapsed_time = Time.realtimeSinceStartup - pressed_object.RegisteredTime;

                int require_press_times = CalculateRequiredPressTimes(elapsed_time);

                // The default maximum of Int32.MaxValue means no cap.
                int allow_press_times = Math.Min(pressed_object.MaxPressTime, require_press_times);

                int delta_press_times = allow_press_times - pressed_object.PressedTimes;
                var action = pressed_object.Action;

                // Set whenever this update fires presses, so later updates skip until
                // EnableExecute(obj, true) clears it.
                pressed_object.IsExecuting = delta_press_times > 0;
                pressed_object.PressedTimes = allow_press_times;
                intervalFrameCount++;
                for (int i = 0; i < delta_press_times; ++i)
                {
                    if (action != null)
                    {
                        action();
                        intervalFrameCount = 0;
                    }
                }
            }
        }
    }
}
