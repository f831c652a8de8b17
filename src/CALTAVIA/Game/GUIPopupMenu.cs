/*
 * Builds a right-click popup menu from a command's list of text-and-action items. On show,
 * RefreshData measures the widest item text and points each item's finishFunc at Finish. It then
 * feeds the items to the grid through a ListProvider, sizes the background from that width and the
 * button height, and places the window near the click position. Hiding sets the RoomItemMenu
 * singleton's MenuCmd to null. A click on the background closes the menu when clickBkAsNo is set.
 */
using System.Collections.Generic;
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIPopupMenu : GUIWindow {
        public class MenuItem {
            public string text;
            public System.Action action;
            /// <summary>
            /// Set to the window's Finish by SetButtonsFinishFunction each time the menu data is
            /// refreshed.
            /// </summary>
            public System.Action<object, bool> finishFunc;

            public MenuItem(string text, System.Action action) {
                this.text = text;
                this.action = action;
            }
        }

        public class Cmd : CmdBase {
            public bool clickBkAsNo; //点击背景算是否取消，菜单比较适合true
            public List<MenuItem> items;
            public Vector2 mousePosition; //鼠标右键点击时菜单弹出的位置

            public Cmd()
                : this(Vector2.zero) {
            }

            public Cmd(Vector2 mousePosition)
                : base(CmdID.CmdPopupMenu) {
                items = new List<MenuItem>();
                clickBkAsNo = true;

                this.mousePosition = mousePosition;
            }

            public void AddItem(string text, System.Action action) {
                items.Add(new MenuItem(text, action));
            }

            public void RemoveItems() {
                items.Clear(); // 单例的Cmd不要创建新对象
            }
        }

        public GridLayout gridLayout; // 由自带缩进的grid自动完成菜单控制
        public UIWidget bkWidget; // 窗口背景的高宽
        public UILabel buttonLabel; // 计算文本最大宽度用的
        public UIWidget buttonWidget; // 每个按钮的高
        public UIPopupMenuButtonItem[] buttonItems;
        private ListProvider provider;

        private float maxPrintWidth = 0f;
        public System.Action<object, bool> finishFunction;

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit() {
            finishFunction = Finish;
        }

        private void CalculateMaxWidthLabel() {
            List<MenuItem> items = Command.items;
            int cnt = items.Count;
            maxPrintWidth = 0f;
            // The label is only a measuring tool: each text is assigned in turn and its
            // printedSize.x is read, keeping the largest.
            buttonLabel.UpdateNGUIText();
            for (int i = 0; i < cnt; i++) {
                string text = items[i].text;
                buttonLabel.text = text;
                Vector2 size = buttonLabel.printedSize;
                if (maxPrintWidth < size.x)
                    maxPrintWidth = size.x;
            }
        }

        /// <summary>
        /// 数据上面的回调来设置
        /// </summary>
        private void SetButtonsFinishFunction() {
            List<MenuItem> items = Command.items;
            int cnt = items.Count;
            for (int i = 0; i < cnt; i++) {
                MenuItem item = items[i];
                item.finishFunc = Finish;
            }
        }

        /// <summary>
        /// Converts screen pixels to UI units with pixelSizeAdjustment. It shifts the menu up by
        /// any part of the background that would fall below the bottom edge, and left by the full
        /// width if it would pass the right edge. It then offsets from the screen centre. Example
        /// with adjustment 1: screen 1280x720, click at (1200, 50), background 180x122 give an
        /// upward shift of 72 and a left shift of 180. The centre bias is (560, -310), so the
        /// window sits at (380, -238).
        /// </summary>
        private void AdjustPositon(Vector2 mousePosition) {
            // 获取菜单完全展开时的宽度
            // window中心点在grid的中心点，所以需要一些运算
            float pixelSizeAdjustment = bkWidget.root.pixelSizeAdjustment;
            Vector2 screenSize = bkWidget.root.screenSize * pixelSizeAdjustment;
            Vector2 convertedMousePosition = mousePosition * pixelSizeAdjustment;
            float availablePositiveHeight = Mathf.Max(0, bkWidget.height - convertedMousePosition.y);
            float availableNegativeWidth = Mathf.Max(0, convertedMousePosition.x + bkWidget.width - screenSize.x);
            availableNegativeWidth = availableNegativeWidth > 0 ? -bkWidget.width : 0;
            Vector2 bias = convertedMousePosition - screenSize * 0.5f;
            availableNegativeWidth += bias.x;
            availablePositiveHeight += bias.y;
            this.gameObject.transform.localPosition = new Vector3(availableNegativeWidth, availablePositiveHeight, 0);
        }

        private void RefreshData() {
            if (Command == null)
                return;

            CalculateMaxWidthLabel();
            SetButtonsFinishFunction();
            provider = new ListProvider(Command.items);
            gridLayout.SetData(provider);
            // Buttons are read back after SetData, since the grid creates them from the provider.
            buttonItems = gridLayout.GetComponentsInChildren<UIPopupMenuButtonItem>();
            int itemHeight = 0;
            if (buttonWidget == null) { // grid会自动缩进，buttonWidget不一定自动设置了，需要自己首次查找获取
                if (buttonItems.Length > 0) {
                    buttonWidget = buttonItems[0].buttonWidget;
                }
            }
            if (buttonWidget != null) {
                itemHeight = buttonWidget.height;
            }
            // Fixed padding around the content: 3 items 30 high with widest text 100 give a 180 by
            // 122 background.
            bkWidget.width = Mathf.RoundToInt(maxPrintWidth + 80);
            bkWidget.height = Command.items.Count * itemHeight + 32;
            AdjustPositon(Command.mousePosition);
        }

        protected override void OnShow() {
            RefreshData();
        }

        protected override void OnHide() {
            Singleton<RoomItemMenu>.Instance.MenuCmd = null;
        }

        public override void OnClickLockBack() {
            // With no command the click always closes the menu; otherwise it closes only when
            // clickBkAsNo is set, and Finish gets false.
            if (Command == null || Command.clickBkAsNo)
                Finish(false);
        }
    }
}
