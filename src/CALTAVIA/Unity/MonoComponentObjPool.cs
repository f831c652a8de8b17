/*
 * Pool of prefab instances identified by a component of type T, cloned from one loaded bundle. Run
 * clones a source copy; if it carries T, the pool is marked running and gets an inactive root
 * object. Alloc then reuses a returned item or clones a new one, and Dealloc parks items back
 * under the root. Sleep, and any later Run, first destroy all cached items and the root and unmark
 * the bundle's placeholder. While not running, Alloc returns null and Dealloc destroys whatever it
 * gets.
 */
using System.Collections.Generic;
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class MonoComponentObjPool<T> where T : MonoBehaviour
    {
        protected Stack<T> cachedItemStack;
        protected int recoverPoolItemTime;

        protected string resourceBundleName;

        protected Transform cachedRootObjTrans;
        public Transform DEBUG_CachedRootObjTrans
        {
            get { return cachedRootObjTrans; }
        }

        public string ResourceBundle
        {
            get { return resourceBundleName; }
        }

        // BackUp
        GameObject source = null;

        protected bool doAutoRecover = true;
        protected bool isRun = false;
        protected int totalCount = 0;

        public MonoComponentObjPool(string resource, bool autoRecover = true, int recoverTime = 60)
        {
            this.resourceBundleName = resource;
            this.recoverPoolItemTime = recoverTime;
            this.doAutoRecover = autoRecover;
            this.cachedItemStack = new Stack<T>();
        }
        public void Run()
        {
            // Calling Run again while running does nothing; the pool must Sleep before it can
            // reload.
            if (isRun) return;

            // Runs even on the first call, so the bundle placeholder is unmarked then as well.
            ClearPool();

            if (string.IsNullOrEmpty(this.resourceBundleName))
            {
                // 资源为空
                LogMan.Crash("SetRun called but resourceBundleName is null or empty.");
            }
            else
            {
                // If the clone is null or lacks T, OnSourceObjLoaded only logs, and the pool stays
                // stopped.
                GameObject sourceObj = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(resourceBundleName);
                OnSourceObjLoaded(sourceObj, resourceBundleName);
            }
        }

        public void Sleep()
        {
            ClearPool();
            isRun = false;
        }

        public T Alloc()
        {
            if (!isRun) { return null; }

            T com = GetItem();

            return com;
        }

        public void Dealloc(T com)
        {
            if (com == null)
            {
                return;
            }

            if (!isRun)
            {
                Object.Destroy((com.gameObject));
                return;
            }

            // Parenting under the inactive root keeps the item inactive in the hierarchy until it
            // is allocated again.
            CommonTools.SetParent (com.transform, cachedRootObjTrans);
            cachedItemStack.Push(com);
        }

        protected T GetItem()
        {
            // Entries whose objects were destroyed elsewhere compare equal to null under Unity and
            // are discarded.
            while (cachedItemStack.Count > 0)
            {
                T t = cachedItemStack.Pop();
                if (t != null)
                    return t;
            }

            return CreateNewItem();
        }

        protected T CreateNewItem()
        {
            GameObject obj = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(resourceBundleName);
            T com = obj.GetComponent<T>();
            if (com == null)
            {
                Object.Destroy(obj);
                return null;
            }

            obj.transform.parent = cachedRootObjTrans;
            // New items are named by a running count, so the first is "1" and the second "2".
            obj.name = (++totalCount).ToString();

            return com;


        }

        protected void OnSourceObjLoaded(Object obj, string bundleName)
        {
            this.source = obj as GameObject;
            if (source == null)
            {
                LogMan.Info("OnSourceObjLoaded called but obj is null, bundleName is {0} ", bundleName);
                return;
            }

            var targetObj = source.GetComponent<T>();
            if (targetObj == null)
            {
                LogMan.Info("OnSourceObjLoaded called but obj.GetComponent<T>() is null, bundleName is {0} T is {1} ", bundleName, typeof(T));
                return;
            }

            isRun = true;
            InitRootObj();
            
            // The source copy sits under the root as a backup, and ClearPool destroys it along
            // with the root.
            CommonTools.SetParent (source.transform, cachedRootObjTrans);
        }

        protected void InitRootObj()
        {
            GameObject rootObj = new GameObject("MonoComponentObjPool " + resourceBundleName);
            cachedRootObjTrans = rootObj.transform;
            CommonTools.SetParent (cachedRootObjTrans, null);
            // Because the root is inactive, every object parented under it is inactive in the
            // hierarchy.
            rootObj.SetActiveEx(false);
        }

        protected void ClearPool()
        {
            while (cachedItemStack.Count > 0)
            {
                T t = cachedItemStack.Pop();
                if (t != null)
                    Object.Destroy(t.gameObject);
            }

            if (cachedRootObjTrans != null)
            {
                Object.Destroy(cachedRootObjTrans.gameObject);
            }

            Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder(ResourceBundle);
        }

    }
}
