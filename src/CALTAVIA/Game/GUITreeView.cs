/*
 * Lays out a vertical stack of tree items inside a scroll view. Start makes every collider under
 * it drag the scroll view. Init wires each item with the shared restack callback and its own click
 * callback, takes the first item's y as the top, and stacks the items once. Refresh and Destroy
 * pass straight through to the items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITreeView : MonoBehaviour
    {
        public UIScrollView ScrollView;
        public List<GUITreeItem> ChildItems;

        float _top = 0;

        void Start()
        {
            if (ScrollView == null)
                return;

            Collider[] destColiders = this.gameObject.GetComponentsInChildren<Collider>();
            if (destColiders != null)
            {
                for (int i = 0; i < destColiders.Length; ++i)
                {
                    UIDragScrollView drag = destColiders[i].gameObject.GetComponent<UIDragScrollView>();
                    if (drag == null)
                    {
                        // A collider without a drag component gets one, so dragging on any item
                        // scrolls the list.
                        drag = destColiders[i].gameObject.AddComponent<UIDragScrollView>();
                    }

                    if (drag != null)
                    {
                        drag.scrollView = ScrollView;
                    }
                }
            }
        }

        public void Init(params Action<GUITreeItem>[] callbacks)
        {
            for (int i = 0; i < ChildItems.Count; ++i)
            {
                // Callbacks match items by position, and items beyond the supplied callbacks get
                // null.
                if (callbacks.Length > i)
                    ChildItems[i].Init(_RecalculPosition, callbacks[i]);
                else
                    ChildItems[i].Init(_RecalculPosition, null);
            }
            // Needs at least one item; an empty list throws here.
            _top = ChildItems[0].gameObject.transform.localPosition.y;
            _RecalculPosition();
        }

        public void Destroy()
        {
            for (int i = 0; i < ChildItems.Count; ++i)
            {
                ChildItems[i].Destroy();
            }
        }

        // call this when view same item update its state;
        public void Refresh()
        {
            for (int i = 0; i < ChildItems.Count; ++i)
            {
                ChildItems[i].Refresh();
            }
        }

        public void Refresh(int index)
        {
            if(ChildItems.Count > index)
            {
                ChildItems[index].Refresh();
            }
        }

        void _RecalculPosition()
        {
            float height = 0;
            for (int i = 0; i < ChildItems.Count; ++i)
            {
                Vector3 pos = ChildItems[i].transform.localPosition;
                // Each item sits below the summed heights of the items before it: a top of 0 with
                // heights 40 and 60 gives y values of 0, -40 and -100.
                pos.y = _top - height;
                ChildItems[i].transform.localPosition = pos;

                height += ChildItems[i].Height;
            }
        }
    }
}
