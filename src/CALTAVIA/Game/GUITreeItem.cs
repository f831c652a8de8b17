using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Collapsible entry of a GUITreeView: a header (clicking it folds or unfolds the entry) over
    /// rows spawned from its templates. Each refresh drops the rows and lets the entry's callback
    /// spawn them again (a folded entry's callback spawns none); the rows stack down from the
    /// header, and the view restacks its entries by their heights.
    /// </summary>
    public class GUITreeItem : MonoBehaviour
    {
        public float HeaderHeight;
        public Collider btnFold;
        public List<GUITreeSubItem> Templates;

        private Action _onLayoutChanged;
        private Action<GUITreeItem> _onRefresh;
        private readonly List<GUITreeSubItem> _spawned = new List<GUITreeSubItem>();
        private float _rowsHeight;

        public bool IsFold { get; private set; }

        public float Height { get { return HeaderHeight + _rowsHeight; } }

        public void Init(Action onLayoutChanged, Action<GUITreeItem> onRefresh)
        {
            _onLayoutChanged = onLayoutChanged;
            _onRefresh = onRefresh;
            for (int i = 0; i < Templates.Count; ++i)
                Templates[i].gameObject.SetActive(false);
            if (btnFold != null)
                UIEventListener.Get(btnFold.gameObject).onClick = go => { IsFold = !IsFold; Refresh(); };
            Refresh();
        }

        public GUITreeSubItem Spawn(int templateIndex)
        {
            GameObject go = NGUITools.AddChild(gameObject, Templates[templateIndex].gameObject);
            go.SetActive(true);
            GUITreeSubItem sub = go.GetComponent<GUITreeSubItem>();
            sub.Index = _spawned.Count;
            Vector3 pos = Templates[templateIndex].transform.localPosition;
            pos.y = -(HeaderHeight + _rowsHeight);
            go.transform.localPosition = pos;
            _rowsHeight += sub.Height;
            _spawned.Add(sub);
            return sub;
        }

        public void Refresh()
        {
            Clear();
            if (_onRefresh != null)
                _onRefresh(this);
            if (_onLayoutChanged != null)
                _onLayoutChanged();
        }

        public void Destroy()
        {
            Clear();
        }

        private void Clear()
        {
            for (int i = 0; i < _spawned.Count; ++i)
                UnityEngine.Object.Destroy(_spawned[i].gameObject);
            _spawned.Clear();
            _rowsHeight = 0;
        }
    }
}
