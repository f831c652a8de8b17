/*
 * Spreads queued callbacks across updates so they stay within a time budget. Add puts an action in
 * a first-in, first-out queue held by the nested TaskManager and can drop an action whose method
 * is already queued. When the queue was empty, Add also hooks ExecuteAction onto the TimeMan
 * update event. On each update, ExecuteAction runs actions until the queue drains or the budget is
 * spent, returns task objects to a pool, and unhooks itself once nothing is left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Unity
{
    public static partial class DelayExecuteTool
    {
        /// <summary>
        /// Groups queued actions so Remove(Tag) can drop one group while the rest keep their order.
        /// </summary>
        public enum Tag
        {
            HeroTroop,
            HeroSwitch,
            HeroLevelUp,
            HeroDeatilInfo,
            HeroDetailInfoRalation,
        }
    }

    public static partial class DelayExecuteTool
    {
        /// <summary>
        /// Each action goes through the single-action Add in array order, so with combining on, a
        /// repeat of an already queued method is dropped; a null array adds nothing.
        /// </summary>
        public static void Add(Tag tag, bool combine_same_action, params Action[] actions)
        {
            int cnt = actions != null ? actions.Length : 0;
            for (int i = 0; i < cnt; ++i)
                Add(tag, actions[i], combine_same_action);
        }

        public static void Add(Tag tag, Action action, bool combine_same_action = true)
        {
            if (action == null) return;
            // Duplicates are matched by method handle, not by delegate, so delegates for the same
            // method on different targets count as one.
            if (combine_same_action && TaskManager_.Contains(action))
            {
                if (PrintDebugInfo)
                {
                    LogMan.DebugLog("<color=#ff7f00>!!discard!! frame: {0}, tag: {1}, action: {2}</color>",
                        Time.frameCount, tag, action.Method.Name);
                }
                return;
            }

            // Subscribe only when the queue goes from empty to non-empty; ExecuteAction
            // unsubscribes once the queue drains, and Remove or RemoveAll can empty it without
            // that, so any prior subscription is removed first to keep exactly one.
            if (TaskManager_.Count <= 0)
            {
                Bean<TimeMan>.Instance.UpdateEvent -= ExecuteAction;
                Bean<TimeMan>.Instance.UpdateEvent += ExecuteAction;
                if (PrintDebugInfo)
                {
                    var start = Time.realtimeSinceStartup;
                    start = Time.realtimeSinceStartup - start;
                    LogMan.DebugLog("<empty> time: {0} ms", start * 1000);
                }
            }

            TaskManager_.Add(tag, action);
        }

        public static void Remove(Tag tag)
        {
            // The update hook stays even if this empties the queue; the next ExecuteAction finds
            // nothing to run and unhooks.
            TaskManager_.Remove(tag);
        }

        public static void RemoveAll()
        {
            TaskManager_.RemoveAll();
        }

        static void ExecuteAction()
        {
            // Adds one update's budget and clamps to plus or minus that amount, so an overrun
            // becomes debt capped at one budget and unused time never piles up. With 0.008 s, a
            // task taking 0.1 s leaves -0.092, which is clamped to -0.008 on the next call; that
            // call and the next (0.0) run nothing, and the third (0.008) resumes.
            RemainTime_ = FFMathf.Clamp(RemainTime_ + UsableTimePerFrame_, -UsableTimePerFrame_, UsableTimePerFrame_);
            // The budget is checked only between tasks, so one task always runs when it is
            // positive, however long it takes.
            while (TaskManager_.Count > 0 && RemainTime_ > 0)
            {
                var task = TaskManager_.Dispatch();
                var action = task.Action;
                var start = Time.realtimeSinceStartup;
                // A throwing action is logged and skipped; finally still charges its time and
                // recycles the task, and the loop goes on.
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    LogMan.Error("DelayExecuteTool: tag: {0}, action: {1}, message: {2}",
                        task.Tag, action.Method.Name, ex.Message);
                }
                finally
                {
                    start = Time.realtimeSinceStartup - start;
                    RemainTime_ -= start;
                    if (PrintDebugInfo)
                    {
                        LogMan.Log("<color=#00ffff>frame: {0}, tag: {1}, action: {2}, time: {3} ms</color>",
                            Time.frameCount, task.Tag, action.Method.Name, start * 1000);
                    }
                    // Recycling drops the handle from the duplicate set, so the method can be
                    // queued again after it ran.
                    TaskManager_.Recycle(task);
                }
            }

            if (TaskManager_.Count <= 0)
                Bean<TimeMan>.Instance.UpdateEvent -= ExecuteAction;
        }

        static Stack<float> TimeStack_ = new Stack<float>();
        /// <summary>
        /// Saves the current budget so nested callers can change it temporarily; the new value also
        /// sets the clamp range in ExecuteAction.
        /// </summary>
        public static void PushUsableTimePerFrame(float second)
        {
            TimeStack_.Push(UsableTimePerFrame_);
            UsableTimePerFrame_ = second;
        }

        public static void PopUsableTimePerFrame()
        {
            if (TimeStack_.Count > 0)
                UsableTimePerFrame_ = TimeStack_.Pop();
        }
    }

    partial class DelayExecuteTool
    {
        class Task
        {
            public Tag Tag;
            public Action Action;
        }

        class TaskManager
        {
            public int Count { get { return Tasks_.Count; } }

            public bool Contains(Action action)
            {
                var handle = action.Method.MethodHandle.Value;
                // HashSet.Add returns false for a handle already present, so this tests and
                // registers the method in one step.
                return !TaskAddedQuery_.Add(handle);
            }

            public void Add(Tag tag, Action action)
            {
                var task = ObjectPool<Task>.Alloc();
                Global.Assert(task != null, FFResult.ArgumentIsNull.ToString());
                task.Tag = tag;
                task.Action = action;
                Tasks_.Enqueue(task);
            }

            public void Remove(Tag tag)
            {
                // Keeps non-matching tasks in order and recycles the rest, then swaps queues and
                // clears the old one so it serves as the spare buffer next call.
                var tempQueue = TempTasks_;
                foreach (var v in Tasks_)
                {
                    if (tag != v.Tag)
                    { tempQueue.Enqueue(v); continue; }
                    Recycle(v);
                }
                TempTasks_ = Tasks_;
                Tasks_ = tempQueue;
                TempTasks_.Clear();
            }

            public void RemoveAll()
            {
                foreach (var v in Tasks_)
                    Recycle(v);
                Tasks_.Clear();
            }

            public void Recycle(Task task)
            {
                Global.Assert(task != null, FFResult.ArgumentIsNull.ToString());

                TaskAddedQuery_.Remove(task.Action.Method.MethodHandle.Value);
                // Clears fields before pooling so a pooled Task holds no delegate and an
                // out-of-range tag.
                task.Tag = (Tag)(-1);
                task.Action = null;
                ObjectPool<Task>.Dealloc(task);
            }

            public Task Dispatch()
            {
                Global.Assert(Tasks_.Count > 0, "there is no task.");
                var task = Tasks_.Dequeue();
                return task;
            }

            Queue<Task> Tasks_ = new Queue<Task>();
            Queue<Task> TempTasks_ = new Queue<Task>();
            HashSet<System.IntPtr> TaskAddedQuery_ = new HashSet<System.IntPtr>();
        }

        static float RemainTime_ = 0;
        static float UsableTimePerFrame_ = 0.008f;

        public static bool PrintDebugInfo = false;

        static TaskManager TaskManager_ = new TaskManager();
    }
}
