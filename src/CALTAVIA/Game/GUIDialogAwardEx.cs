/*
 * Displays groups of award items in a list, optionally switched by tabs. The Cmd constructor wraps
 * each non-null List<object> into ItemData tagged with a display Type and keeps null slots, so
 * group indices match the caller's. With a negative tabIndex, the tab strip is hidden and only
 * group 0 is listed. Otherwise InitData maps tab buttons to the non-null groups, right-aligned;
 * InitView hides unused buttons and titles the rest. Each tab click stores the button index and
 * refreshes. The Cmd is cached from OnShow until OnHide.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDialogAwardEx : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<ItemData>[] data;
            /// <summary>
            /// A negative value means no tabs. Otherwise it holds the selected tab button index,
            /// not a data group index.
            /// </summary>
            public int tabIndex = -1;
            public string[] tabName;
            public Type type;

            public Cmd(List<object>[] data, Type type, string[] tabName = null, int tabIndex = -1, CmdID cmdID = CmdID.CmdDialogAwardEx)
                : base(cmdID)
            {
                this.data = new List<ItemData>[data.Length];
                for (int index = 0; index < data.Length; index++)
                {
                    // Null groups stay null in this.data, so index i still names the caller's
                    // group i.
                    if (data[index] != null)
                    {
                        List<object> goods = data[index];
                        this.data[index] = new List<ItemData>();
                        for (int j = 0; j < goods.Count; j++)
                        {
                            this.data[index].Add(new ItemData
                            {
                                type = type,
                                conf = goods[j],
                            });
                        }
                    }
                }
                this.tabName = tabName;
                this.type = type;
                this.tabIndex = tabIndex;
            }
        }

        /// <summary>
        /// Same content as Cmd, but opened under the CmdEquipmentLotteryAwards id.
        /// </summary>
        public class CmdEquipmentLottery : Cmd
        {
            public CmdEquipmentLottery(List<object>[] data, Type type,
                                       string[] tabName = null, int tabIndex = -1)
                : base(data, type, tabName, tabIndex, CmdID.CmdEquipmentLotteryAwards)
            {
            }
        }

        public class ItemData
        {
            public object conf;
            public Type type;
        }

        //展示物品的类型枚举
        public enum Type
        {
            //宝石合成，详情界面使用
            GemLotteryIllustrate,
            //英雄抽取
            DrawHero,
            //装备抽取
            EquipmentLottery,
            //英灵宠物抽取
            PetLottery
        }

        public GameObject btnClose;

        public UIToggle[] btnTabs;
        public UILabel[] tabTitles;

        public UIList list;
        public GameObject tab;

        /// <summary>
        /// Tab button index to data group index; -1 marks a button with no group.
        /// </summary>
        private int[] tabIndexToQuality;

        private Cmd cmd;
        protected override void OnShow()
        {
            base.OnShow();

            // InitData must run before InitView, because InitView reads tabIndexToQuality.
            InitData();
            InitView();
            RegisterUIEvents();
        }

        protected override void OnHide()
        {
            base.OnHide();

            UnRegisterUIEvents();

            // Forgetting the Cmd makes the next show fetch the new one through GetCmd.
            cmd = null;
        }

        private void InitData()
        {
            // In untabbed mode the map is never built; RefreshList does not read it in that case.
            if (Command.tabIndex < 0)
                return;

            tabIndexToQuality = new int[btnTabs.Length];

            // Groups are walked from last to first and placed on buttons from last to first, which
            // requires at most btnTabs.Length non-null groups. Example: 4 buttons and groups
            // [a,null,b,c] give map [-1,0,2,3].
            int iEnd = Command.data.Length - 1;
            int j = btnTabs.Length - 1;
            for (int i = iEnd; i >= 0; i--)
            {
                if (Command.data[i] != null)
                {
                    tabIndexToQuality[j--] = i;
                }
            }
            // Buttons left over at the front get -1.
            for (; j >= 0; j--)
            {
                tabIndexToQuality[j] = -1;
            }
        }

        private void InitView()
        {
            if (Command.tabIndex < 0)
            {
                tab.SetActiveEx(false);
            }
            else
            {
                tab.SetActiveEx(true);
                for (int i = 0; i < btnTabs.Length; i++)
                    btnTabs[i].SetActiveEx(true);
                // Hides one button from the front for each null group, lining up with the leading
                // -1 entries the map gets when there are as many groups as buttons.
                for (int i = 0, j = 0; i < Command.data.Length; i++)
                {
                    if (Command.data[i] == null)
                        btnTabs[j++].SetActiveEx(false);
                }

                for (int i = 0; i < tabIndexToQuality.Length; i++)
                {
                    // Titles are picked by data group index, so tabName is indexed like data, not
                    // like the buttons.
                    if (tabIndexToQuality[i] > -1)
                        tabTitles[i].SetTextEx(Command.tabName[tabIndexToQuality[i]]);
                }
            }
        }

        private void RegisterUIEvents()
        {
            btnClose.OnClick(OnClickClose);
            if (Command.tabIndex >= 0)
            {
                for (int index = 0, iEnd = btnTabs.Length; index < iEnd; index++)
                {
                    // Copies the loop index so each lambda captures its own value instead of the
                    // final one.
                    int close = index;
                    btnTabs[index].OnClick(() => OnClickTab(close));
                }
            }
        }

        private void UnRegisterUIEvents()
        {
            // Handlers are reset on hide so the next OnShow registers them from a cleared state.
            btnClose.ResetOnClick();
            if (Command.tabIndex >= 0)
            {
                for (int index = 0, iEnd = btnTabs.Length; index < iEnd; index++)
                {
                    btnTabs[index].ResetOnClick();
                }
            }
        }

        void OnClickTab(int index)
        {
            // Stores the button index; RefreshList translates it to a group through the map.
            Command.tabIndex = index;
            OnRefresh();
        }

        void OnClickClose()
        {
            Finish(null);
        }

        void RefreshTab()
        {
            for (int i = 0, iEnd = btnTabs.Length; i < iEnd; i++)
            {
                UIToggle toggle = btnTabs[i];
                if (toggle != null)
                    toggle.value = (i == Command.tabIndex);
            }

            for (int i = 0, iEnd = tabTitles.Length; i < iEnd; i++)
            {
                UILabel label = tabTitles[i];
                // The selected tab's title is white and the others are grey at 0.4.
                if (i == Command.tabIndex)
                    label.SetColorEx(Color.white);
                else
                    label.SetColorEx(new Color(0.4f, 0.4f, 0.4f));
            }
        }

        void RefreshList()
        {
            if (Command.tabIndex >= 0)
            {
                // Example: tabIndex 1 with map [-1,0,2,3] lists data[0].
                list.SetData(new ListProvider(Command.data[tabIndexToQuality[Command.tabIndex]]));
            }
            else
            {
                // Untabbed mode always lists the first group.
                list.SetData(new ListProvider(Command.data[0]));
            }
        }

        Cmd Command
        {
            get
            {
                // Fetched lazily and reused until OnHide clears it.
                if (cmd == null)
                    cmd = GetCmd<Cmd>();
                return cmd;
            }
        }

        protected override void OnRefresh()
        {
            // Toggles and title colors exist only in tabbed mode, so they are updated only then.
            if (Command.tabIndex >= 0)
            {
                RefreshTab();
            }
            RefreshList();
        }
    }
}
