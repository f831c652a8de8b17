using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Keeps a list of recorded states of the object it sits on and switches it to one of them by
    /// index or by key.
    /// </summary>
    public abstract class UIStatus<T> : MonoBehaviour, IUIStatus where T : UIStatusData
    {
        [SerializeField]
        private List<T> statuses = new List<T>();
        [SerializeField]
        private int currentIndex = -1;

        /// <summary>
        /// The state as the object stands now, used for new entries.
        /// </summary>
        protected abstract T CreateDefaultStatus();

        public T this[int index]
        {
            get { return index >= 0 && index < statuses.Count ? statuses[index] : null; }
        }

        /// <summary>
        /// Growing the list records the object's current state in the new entries.
        /// </summary>
        public int StatusCount
        {
            get { return statuses.Count; }
            set
            {
                while (statuses.Count > value && statuses.Count > 0)
                    statuses.RemoveAt(statuses.Count - 1);
                while (statuses.Count < value)
                    statuses.Add(CreateDefaultStatus());
            }
        }

        public int CurrentIndex
        {
            get { return currentIndex; }
            set { SetStatus(value, false); }
        }

        public T CurrentStatus
        {
            get { return this[currentIndex]; }
        }

        public void SetStatus(int value, bool recursive = false)
        {
            SetStatus(value, recursive, false);
        }

        /// <summary>
        /// Applies the state at the index; the same index is applied again only when forced. Recursive
        /// also switches the status components below this object to the same index.
        /// </summary>
        public void SetStatus(int value, bool recursive, bool forceApply)
        {
            T status = this[value];
            if (status != null && (value != currentIndex || forceApply))
            {
                currentIndex = value;
                status.ApplyStatus(gameObject);
            }
            if (recursive)
            {
                foreach (var child in GetComponentsInChildren<IUIStatus>(true))
                {
                    if (!ReferenceEquals(child, this))
                        child.SetStatus(value, false, forceApply);
                }
            }
        }

        public void SetStatus(string key, bool recursive = false)
        {
            SetStatus(key, recursive, false);
        }

        /// <summary>
        /// Applies the first state with the key; an unknown key changes nothing here.
        /// </summary>
        public void SetStatus(string key, bool recursive, bool forceApply)
        {
            int index = statuses.FindIndex(s => s != null && s.key == key);
            if (index >= 0 && (index != currentIndex || forceApply))
            {
                currentIndex = index;
                statuses[index].ApplyStatus(gameObject);
            }
            if (recursive)
            {
                foreach (var child in GetComponentsInChildren<IUIStatus>(true))
                {
                    if (!ReferenceEquals(child, this))
                        child.SetStatus(key, false, forceApply);
                }
            }
        }

        public static void SetStatus(GameObject go, string key, bool recursive)
        {
            var status = go != null ? go.GetComponent<UIStatus<T>>() : null;
            if (status != null) status.SetStatus(key, recursive);
        }

        public static void SetStatus(GameObject go, int index, bool recursive)
        {
            var status = go != null ? go.GetComponent<UIStatus<T>>() : null;
            if (status != null) status.SetStatus(index, recursive);
        }
    }
}
