/*
 * Recycles GameObjects cloned from one prototype. Alloc pops a free object or clones a new one,
 * activates it and tracks it in the busy list, and Dealloc pushes it back onto the free stack. The
 * abstract base keeps the bookkeeping (free stack, busy list, used counter and peak usage) and
 * leaves creation and destruction to Clone and Destroy, which the concrete pool implements with
 * Instantiate and GameObjectUtil.Destroy. The concrete pool adds optional hooks: OnClone after
 * instantiation, OnAlloc after each allocation and OnDelloc before each return.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// GameObject对象池，回收时会直接隐藏，Alloc时激活。
    /// </summary>
    public class GameObjectPool : GameObjectPoolBase
    {

        [HideInInspector] public Action<GameObject> OnClone;
        [HideInInspector] public Action<GameObject> OnAlloc;
        [HideInInspector] public Action<GameObject> OnDelloc;
        public GameObject prototype;
        public string name;

        // helper, can be passed to OnAlloc
        public static void SetActive(GameObject obj) { obj.SetActive(true); }

        public static void SetInactive(GameObject obj) { obj.SetActive(false); }

        /// <summary>
        ///     构造函数，使用prototype作为构造对象模版。
        /// </summary>
        public GameObjectPool(GameObject prototype) : base(0)
        {
            if (prototype == null) throw new ArgumentNullException("prototype");
            this.prototype = prototype;
            this.name = prototype.name;
            this.OnClone = null;
            // By default the pool shows objects when it hands them out and hides them when they
            // come back; OnClone stays unset.
            this.OnAlloc = SetActive;
            this.OnDelloc = SetInactive;
        }

        /// <summary>
        ///     构造函数，可以传入个给定数量的保留对象
        /// </summary>
        public GameObjectPool(GameObject prototype, int reserve, Action<GameObject> onClone, Action<GameObject> onAlloc,
            Action<GameObject> onDelloc) : base(0)
        {
            this.prototype = prototype;
            this.name = prototype.name;
            OnClone = onClone;
            OnAlloc = onAlloc;
            OnDelloc = onDelloc;
            // Preserve runs last so the hooks assigned above already apply to the reserved
            // objects: each one is cloned (OnClone), allocated (OnAlloc) and returned (OnDelloc).
            Preserve(reserve);
        }

        /// <summary>
        /// 检查是否存在原型
        /// </summary>
        public bool CheckPrototype()
        {
            return prototype != null;
        }

        //重写父类同名方法
        public override GameObject Alloc()
        {
            // A null result means Clone failed, so OnAlloc is only invoked on a real object.
            GameObject a = base.Alloc();
            if (a != null && OnAlloc != null) OnAlloc.Invoke(a);
            return a;
        }

        //重写父类同名方法
        public override void Dealloc(GameObject obj)
        {
            // OnDelloc runs before the object re-enters the free stack; for example, the default
            // hides it.
            if (obj != null && OnDelloc != null) OnDelloc.Invoke(obj);
            base.Dealloc(obj);
        }

        //重写父类同名方法
        protected override GameObject Clone()
        {
            if (prototype == null)
            {
                Debug.LogError("Clone failed :" + name);
                return null;
            }
            GameObject go = GameObject.Instantiate(prototype);
            if (go != null && OnClone != null) OnClone.Invoke(go);
            return go;
        }

        //重写父类同名方法
        protected override void Destroy(GameObject obj)
        {
            GameObjectUtil.Destroy(obj);
        }
    }


    /// <summary>
    /// 对象池基类
    /// </summary>
    public abstract class GameObjectPoolBase
    {
        /// <summary>
        /// used counts objects handed out and not yet returned; maxUseCount records the highest
        /// value used has reached.
        /// </summary>
        protected int used;
        protected int maxUseCount = 0;
        protected readonly List<GameObject> busy = new List<GameObject>();
        public List<GameObject> Busy
        {
            get
            {
                return busy;
            }
        }
        protected readonly Stack<GameObject> free = new Stack<GameObject>();

        protected GameObjectPoolBase(int preserveCount = 0)
        {
            if (preserveCount > 0)
            {
                Preserve(preserveCount);
            }
        }

        /// <summary>
        /// Total objects owned by the pool: the free ones plus those in use.
        /// </summary>
        public int Count { get { return free.Count + used; } }
        public int MaxUseCount { get { return maxUseCount; } }

        /// <summary>
        /// 分配空闲对象，没有的话进行复制。
        /// </summary>
        public virtual GameObject Alloc()
        {
            GameObject go = null;
            // Destroyed objects compare equal to null under Unity's overloaded equality, so they
            // are discarded here and the next free entry is tried.
            while (free.Count > 0)
            {
                go = free.Pop();
                if (go != null)
                {
                    break;
                }
                else
                {
                    Debug.LogWarning("Found destroyed object in pool");
                }
            }

            // If the free stack is empty or held only destroyed entries, a fresh clone is made. A
            // null clone leaves the counters untouched, and null is returned.
            if (go == null) go = Clone();

            if (go != null)
            {
                go.SetActive(true);
                this.used++;
                if(used > maxUseCount) maxUseCount = used;
                busy.Add(go);
            }
            return go;
        }

        /// <summary>
        /// 回收不使用的对象。
        /// </summary>
        public virtual void Dealloc(GameObject obj)
        {
            // Null is ignored, so the used counter is not decremented for it.
            if (obj == null) return;
            free.Push(obj);
            busy.Remove(obj);
            this.used--;
        }

        public virtual void DeallocAll()
        {
            while (busy.Count > 0)
            {
                // Dealloc removes the entry, so index 0 is always the next busy object. Destroyed
                // entries are dropped from busy and no longer counted as used.
                GameObject go = busy[0];
                if (go == null)
                {
                    busy.RemoveAt(0);
                    this.used--;
                    continue;
                }
                this.Dealloc(go);
            }
        }

        /// <summary>
        /// 释放所有，包括正在被使用的对象。
        /// </summary>
        public virtual void Release()
        {
            // Only objects in the free stack are destroyed here; busy entries are just dropped
            // from tracking, and used falls to zero.
            var it = free.GetEnumerator();
            while (it.MoveNext())
            {
                Destroy(it.Current);
            }
            used = 0;
            free.Clear();
            busy.Clear();
        }

        /// <summary>
        /// 保留Count个空闲对象。
        /// </summary>
        protected void Preserve(int count)
        {
            List<GameObject> allocated = new List<GameObject>();
            // Alloc pops free objects before cloning, and popping leaves Count unchanged, so the
            // loop only grows Count through clones. For example, Preserve(3) on an empty pool
            // clones three objects, and the loop below returns them, leaving free.Count at 3 and
            // used at 0.
            while (Count < count)
            {
                GameObject go = Alloc();
                // Stops early when Clone fails, so the pool may hold fewer than count objects.
                if (go == null) break;
                allocated.Add(go);
            }
            for (int i = 0; i < allocated.Count; i++)
            {
                Dealloc(allocated[i]);
            }
        }


        protected abstract GameObject Clone();

        protected abstract void Destroy(GameObject obj);
    }
}
