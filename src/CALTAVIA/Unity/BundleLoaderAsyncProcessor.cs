/*
 * Two ICallbackProcessor variants that run callbacks once their bundle load operations are done,
 * driven by Update. Registrations go to a staging collection that Update moves into the active one
 * first. A callback registered while another runs is therefore not checked until the next Update.
 * The parallel variant fires each done operation's callbacks independently. The sequential variant
 * fires them in registration order, stops at the first unfinished operation, and asks one stuck
 * over three seconds to SaveMe once. Exceptions from callbacks go to LogMan.Crash without stopping
 * the pass.
 */
namespace CALTAVIA.Unity
{
  using CALTAVIA.Game;
  using System;
  using System.Collections.Generic;

  public class ParallelCallbackProcessor : ICallbackProcessor
  {
    /// <summary>
    /// Active callbacks: operation → combined delegate, checked every Update.
    /// </summary>
    readonly Dictionary<IBundleLoadOperation, Action> loadCallbackUpdateDict = new Dictionary<IBundleLoadOperation, Action>();
    /// <summary>
    /// Staging area filled by RegisterLoadCallback and drained at the start of Update.
    /// </summary>
    readonly Dictionary<IBundleLoadOperation, Action> loadCallbackRegisterDict = new Dictionary<IBundleLoadOperation, Action>();

    public void Update()
    {
      using (var toremove = TempList<IBundleLoadOperation>.Alloc())
      {
        var e = loadCallbackRegisterDict.GetEnumerator();

        while (e.MoveNext())
        {
          Action action = null;
          if (this.loadCallbackUpdateDict.ContainsKey(e.Current.Key))
            action = this.loadCallbackUpdateDict[e.Current.Key];

          // Delegate addition: null + staged gives just the staged callbacks, and an existing
          // entry gets them appended after its own.
          this.loadCallbackUpdateDict[e.Current.Key] = action + e.Current.Value;
        }

        this.loadCallbackRegisterDict.Clear();

        e = this.loadCallbackUpdateDict.GetEnumerator();

        while (e.MoveNext())
        {
          if (e.Current.Key.isDone)
          {
            var action = e.Current.Value;
            if (action != null)
            {
              try
              {
                action();
              }
              catch (Exception ex)
              {
                var error = Global.FormatException(ex, true);
                LogMan.Crash(error);
              }
            }

            // Finished keys are removed after the loop because the dictionary is being enumerated.
            toremove.Add(e.Current.Key);
          }
        }

        for (var i = 0; i < toremove.Count; ++i)
          this.loadCallbackUpdateDict.Remove(toremove[i]);
      }
    }

    public void RegisterLoadCallback(IBundleLoadOperation op, Action callback)
    {
      Action cb = null;
      this.loadCallbackRegisterDict.TryGetValue(op, out cb);
      // Several registrations for one operation chain into one delegate, called in registration
      // order.
      this.loadCallbackRegisterDict[op] = cb + callback;
    }



    public void Clear()
    {
      this.loadCallbackUpdateDict.Clear();
      this.loadCallbackRegisterDict.Clear();
    }
  }

  public class SequentialCallbackProcessor : ICallbackProcessor
  {
    private readonly BetterList<CallbackBean> loadCallbackUpdateList = new BetterList<CallbackBean>();
    private readonly BetterList<CallbackBean> loadCallbackRegisterList = new BetterList<CallbackBean>();

    /// <summary>
    /// Timeout state for the item currently blocking the head of the queue.
    /// </summary>
    DateTime stuckedTimestamp;
    bool salvationTriggered;
    CallbackBean lastCallbackBean;


    private class CallbackBean
    {
      public IBundleLoadOperation loadOp;
      public Action callback;
    }

    public void Update()
    {
      {
        var toremove = 0;
        for (int i = 0, n = this.loadCallbackRegisterList.size; i < n; ++i)
        {
          var item = this.loadCallbackRegisterList[i];
          this.loadCallbackUpdateList.Add(item);
        }

        this.loadCallbackRegisterList.Clear();

        for (int i = 0, n = this.loadCallbackUpdateList.size; i < n; ++i)
        {
          var item = this.loadCallbackUpdateList[i];

          // 如果需要的话，加载下一层级的 bundle
          var nt = item.loadOp as IBundleTriggerNextLoad;
          if (nt != null)
            nt.TriggerNextLoad();

          // Head-of-line blocking: an unfinished item ends the pass, so later items wait even if
          // already done.
          if (!item.loadOp.isDone)
          {
            // Fires at most once per blocking item, and SaveMe runs only if the operation reports
            // needSalvation.
            if (this.CheckCallbackTimeout(item))
            {
              if (item.loadOp.needSalvation)
              {
                LogMan.Log("SequentialCallbackProcessor salvation!");
                item.loadOp.SaveMe();
              }
            }
            break;
          }

          ++toremove;
          if (item.callback != null)
          {
            if (UIUnifiedIcon.PrintDebugInfo)
            {
              var hashCode = (long)item.callback.GetHashCode();
              LogMan.Log("SequentialCallbackProcessor callback triggered:{0}", hashCode);
            }

            try
            {
              item.callback();
            }
            catch (Exception ex)
            {
              var error = Global.FormatException(ex, true);
              LogMan.Crash(error);
            }
            finally
            {
              // Cleared in finally so a callback never runs twice, even after it throws.
              item.callback = null;
            }
          }

          item.loadOp = null;
        }

        if (toremove > 0)
        {
          // Handled items always form a prefix of the list, so removing index 0 toremove times
          // drops exactly those.
          for (int r = 0; r < toremove; ++r) this.loadCallbackUpdateList.RemoveAt(0);
        }
      }
    }

    bool CheckCallbackTimeout(CallbackBean item)
    {
      // A new head item restarts the clock; the same item seen again returns true once after 3
      // seconds, e.g. first seen at t=0, true at t=3.5, false again at t=5.
      if (this.lastCallbackBean != item)
      {
        this.lastCallbackBean = item;
        this.stuckedTimestamp = DateTime.Now;
        this.salvationTriggered = false;
      }
      else
      {
        if (!this.salvationTriggered)
        {
          if ((DateTime.Now - this.stuckedTimestamp).TotalSeconds > 3)
          {
            this.salvationTriggered = true;
            return true;
          }
        }
      }

      return false;
    }

    public void RegisterLoadCallback(IBundleLoadOperation op, Action callback)
    {
      var item = new CallbackBean { loadOp = op, callback = callback };
      this.loadCallbackRegisterList.Add(item);
    }

    public void Clear()
    {
      this.loadCallbackUpdateList.Clear();
      this.loadCallbackRegisterList.Clear();
    }
  }
}
