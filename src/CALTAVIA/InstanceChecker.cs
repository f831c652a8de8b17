/********************************************************************
	created:	2017-08-30
	purpose:	检测类实例化个数
*********************************************************************/
namespace CALTAVIA
{
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Tracks objects by category and runtime type through weak references so that Report can list the
/// ones still alive. Every public method does nothing outside the editor, and GetAliveTypes returns
/// null there.
/// </summary>
public static class InstanceChecker
{
    /// <summary>
    /// old is set once Report has printed the instance; the weak reference lets the object be
    /// collected while it is tracked.
    /// </summary>
    public struct NodeInfo
    {
        public bool old;
        public WeakReference weakRef;
    }

    private static readonly Dictionary<string, Dictionary<Type, LinkedList<NodeInfo>>> instances =
        new Dictionary<string, Dictionary<Type, LinkedList<NodeInfo>>>();

    // 监视某实例
    public static void Moniter(string category, object o)
    {
        // 平台限定：仅适合编辑器
        if(!PlatformInfo.IsEditor || null == o)  return;
        
        Type t = o.GetType();

        if(!instances.TryGetValue(category, out var dictInst))
        {
            dictInst = new Dictionary<Type, LinkedList<NodeInfo>>();
            instances[category] = dictInst;
        }

        if(!dictInst.TryGetValue(t, out LinkedList<NodeInfo> lstInst))
        {
            lstInst = new LinkedList<NodeInfo>();
            dictInst[t] = lstInst;
        }

        // Monitoring the same object twice adds two entries, so it is reported twice.
        lstInst.AddLast(new NodeInfo() {weakRef = new WeakReference(o)});
    }
    
    // 报告一波，默认用指定的log
    public static void Report()
    {
        if(!PlatformInfo.IsEditor)  return;

        StringBuilder outStr = new StringBuilder();
        foreach(var kvp1 in instances)
        {
            outStr.AppendFormat("Category: {0}\n", kvp1.Key);
            foreach(var kvp2 in kvp1.Value)
            {
                var node = kvp2.Value.First;
                while (null != node)
                {
                    var nextNode = node.Next;

                    // Target is read before IsAlive so objInst holds a strong reference, and the
                    // object cannot be collected before GetHashCode below.
                    var objInst = node.Value.weakRef.Target;
                    if(!node.Value.weakRef.IsAlive)
                    {
                        // 实例已经释放, 不处理
                    }
                    else
                    {
                        // 表示输出后还存活, 该对象可能被泄漏, 做标记
                        outStr.AppendFormat("\t{0} {1} {2:X8}\n", node.Value.old ? ' ' : '+', kvp2.Key.Name, objInst.GetHashCode());
                        // '+' marks instances shown alive for the first time. NodeInfo is a
                        // struct, so the node's Value is replaced to set old.
                        if(!node.Value.old)  node.Value = new NodeInfo() {old=true, weakRef=node.Value.weakRef};
                    }
                    node = nextNode;
                }
            }
        }

        LogMan.Info(outStr.ToString());
    }

    // 遍历category中存活的类型
    // 注意: 调用后会浪费GC, 需要自己整理该集合
    public static IEnumerable<KeyValuePair<Type, LinkedList<NodeInfo>>> GetAliveTypes(string category)
    {
        if(!PlatformInfo.IsEditor)  return null;

        // Throws KeyNotFoundException for a category that was never monitored. The filter runs
        // lazily when enumerated and drops types whose lists RemoveUnused has emptied.
        return instances[category].Where(o => o.Value.Count > 0);
    }

    // 清除已经释放的实例记录（外部可能存储该引用，导致无法释放）
    public static void RemoveUnused()
    {
        if(!PlatformInfo.IsEditor)  return;

        // 先强制GC
        GC.Collect();

        foreach(var kvp1 in instances)
        {
            foreach(var kvp2 in kvp1.Value)
            {
                var node = kvp2.Value.First;
                LinkedListNode<NodeInfo> nextNode;
                while (null != node)
                {
                    // Read before Remove, which detaches the node and clears its Next.
                    nextNode = node.Next;

                    if(!node.Value.weakRef.IsAlive)
                        kvp2.Value.Remove(node);

                    node = nextNode;
                }
            }
        }

    }
}
}
