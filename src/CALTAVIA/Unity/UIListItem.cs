/*
 * Backs one list row. It lazily caches its UIWidget and an optional IDynamicLayout to report a
 * height, and keeps the index/data pair pushed by OnItemDataUpdated. It pushes data to an optional
 * UIListToggle and hit-tests the mouse against widget corner rectangles. Start is guarded by a
 * flag, so OnEnable and OnItemDataUpdated can call it early and OnStart still runs exactly once
 * before the toggle is needed.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    [RequireComponent (typeof(UIWidget))]
    public class UIListItem : MonoBehaviour
    {
        protected UIWidget widget;
        protected IDynamicLayout dynamicLayout;
        protected IDataSetLayout layout;
        protected UIList.DataItem dataItem;

        public UIWidget Widget
        {
            get
            {
                if (widget == null && gameObject != null)
                    {
                        widget = gameObject.GetComponent<UIWidget> ();
                    }
                return widget;
            }
        }

        public IDynamicLayout DynamicLayout
        {
            get
            {
                if (dynamicLayout == null)
                    {
                        dynamicLayout = gameObject.GetComponent<IDynamicLayout> ();
                    }
                return dynamicLayout;
            }
        }

        public float Height
        {
            get
            {
                IDynamicLayout layout = DynamicLayout;
                if (layout != null)
                    {
                        // A dynamic layout's height takes precedence. Without one, the widget
                        // height is used, or 0 when neither exists.
                        return layout.GetHeight ();
                    }
                UIWidget widget = Widget;
                return widget != null ? widget.height : 0;
            }
        }

        public UIList.DataItem DataItem
        {
            get
            {
                // Never null. Before data arrives, each call returns a new empty item that is not
                // stored.
                return (dataItem == null) ? new UIList.DataItem () : dataItem;
            }
        }

    #region toggle

        private UIListToggle listToggle;
        #endregion

        #region mono

        private bool started;

        private void Start()
        {
            if (started)
                    return;
            started = true;
            OnStart ();
        }

        protected virtual void OnEnable()
        {
            // Runs the one-time setup before the widget's collider is resized. Unity's later Start
            // call is then a no-op.
            Start ();
            Widget.autoResizeBoxCollider = true;
            Widget.ResizeCollider ();
        }

        protected virtual void OnStart()
        {
            listToggle = gameObject.GetComponent<UIListToggle> ();    
        }

        #endregion

        public void Init(IDataSetLayout layout)
        {
            this.layout = layout;
        }

        public virtual void OnItemDataUpdated(int i, object d)
        {
            Start ();

            // A new DataItem replaces the old one on each update. The toggle is refreshed from the
            // new data afterwards.
            dataItem = new UIList.DataItem ();
            dataItem.index = i;
            dataItem.data = d;

            RefreshToggle (dataItem.data);
        }

        #region toggle

        public void SetToggleChecked(bool check)
        {
            if (listToggle != null)
                {
                    listToggle.Checked = check;
                }
        }

        public bool GetToggleValue()
        {
            if (listToggle != null)
                {
                    return listToggle.Checked;
                }
            return false;
        }

        private void RefreshToggle(object d)
        {
            if (listToggle != null)
                {
                    listToggle.AssociatedData = RetrieveToggleData (d);
                    listToggle.Refresh ();
                }
        }

        public virtual long RetrieveToggleData(object d)
        {
            // Returns 0 here; subclasses override it to supply the value the toggle is associated
            // with.
            return 0;
        }

        public virtual bool IsRightItemForData(object d)
        {
            return true;
        }

        #endregion

        #region hit
        /// <summary>
        /// widget is the main item widget.so we check subitem with collider and mouse.
        /// 对于单列多item时，无法通过这个来判断当前item与数据对象是否匹配，应通过IsRightItemForData
        /// </summary>
        /// <returns><c>true</c>, if mouse is on item was checked, <c>false</c> otherwise.</returns>
        public bool CheckMouse()
        {
            return WidgetContainsMouse (Widget);
        }

        /// <summary>
        /// 碰撞检查处理多级别，只检查被鼠标碰撞的有collider元件中，predepth最大的那个-以便事件能够得到正确的传播
        /// </summary>
        /// <returns>The sub collider under mouse in item.</returns>
        public Collider GetSubColliderUnderMouseInItem()
        {
            UIWidget hitwidget = null;
            Collider itemCollider = GetComponent<Collider> ();
            Collider[] colliders = GetComponentsInChildren<Collider> ();
            for (int i = 0; i < colliders.Length; i++)
                {
                    // The item's own collider is excluded. Among child widgets under the mouse,
                    // the one with the highest depth wins, and a tie keeps the first found.
                    if (colliders [i] != itemCollider)
                        {
                            UIWidget widget = colliders [i].GetComponent<UIWidget> ();
                            if (widget != null && WidgetContainsMouse (widget))
                                {
                                    hitwidget = hitwidget == null || hitwidget.depth < widget.depth ? widget : hitwidget;
                                }
                        }
                }
            return hitwidget != null ? hitwidget.GetComponent<Collider> () : null;
        }
        #endregion

        /// <summary>
        /// 通过数学的方式判断碰撞，主要是为了多层的时候，碰到多层collider 
        /// </summary>
        /// <returns><c>true</c> if this instance is ray cast hited the specified widget; otherwise, <c>false</c>.</returns>
        /// <param name="widget">Widget.</param>
        private bool WidgetContainsMouse(UIWidget widget)
        {
            if (widget == null)
                    return false;

            // Needs UICamera.current. The mouse is compared with an axis-aligned rectangle built
            // from corners 0 (bottom-left), 1 (top-left) and 3 (bottom-right), so widget rotation
            // is not taken into account.
            var mousePos = (Vector2)UICamera.current.cachedCamera.ScreenToWorldPoint (Input.mousePosition);
            var worldCorners = widget.worldCorners;
            var bounds = new Rect (worldCorners [0].x, worldCorners [0].y, worldCorners [3].x - worldCorners [0].x, worldCorners [1].y - worldCorners [0].y);
            return bounds.Contains (mousePos);
        }
    }
}
