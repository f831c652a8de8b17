/*
 * Shows a fixed array of menu slots filled from the command's item sequence and forwards slot
 * clicks to listeners registered on that command. On init each icon gets a click handler bound to
 * its slot index. OnShow restores the chosen slot from Command.SelectedIndexOnShow, and OnRefresh
 * fills each slot and shows or hides it by module unlock state. A click that changes the selection
 * moves the chosen marker, replays that slot's effect and calls each listener held by Cmd; hiding
 * the window clears those listeners. The tutorial hooks map aliases to slots using 1-based
 * parameters.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainContentsMenu : GUIWindow
    {
        /// <summary>
        /// Widgets of one slot, matched to Command.Items by position, so slot i shows content i.
        /// </summary>
        [Serializable]
        public class UIMenuItem
        {
            public UILabel Title;
            public UISprite Icon;

            public UISprite Chosen;
            public UISprite Indicator;
            public GameObject Effect;
            public GameObject tutorialArea;
        }

        public UISprite verticleBg;
        public UIMenuItem[] items;

        /// <summary>
        /// A value of -1 means no slot is chosen, so the first selection always passes the equality
        /// checks in OnClickMenu and RefreshChosenState.
        /// </summary>
        private int lastSelectedIndex = -1;
        private bool started;
        private ModuleMan moduleMan;
        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        private void InitView()
        {
            moduleMan = Bean<ModuleMan>.Instance;
        }

        private void InitEventHandler()
        {
            int count = items.Length;
            for (int i = 0; i < count; ++i)
            {
                //注意不能直接用i，需要新建变量k
                int k = i;
                // Each handler therefore calls OnClickMenu with its own slot index; for example,
                // the third icon calls OnClickMenu(2).
                UIEventUtils.OnClick(items[i].Icon, () => OnClickMenu(k));
            }
        }

        protected override void OnShow()
        {
            // This is reset before selecting, otherwise RefreshChosenState would skip the saved
            // index as already chosen.
            lastSelectedIndex = -1;

            // Display the first item selected
            SetMenuItemSelected(Command.SelectedIndexOnShow);
            HideEffects();
        }

        protected override void OnHide()
        {
            // The listeners are dropped on every hide, so a caller that wants clicks after the
            // next show must add them again.
            if (Command != null) Command.RemoveAllClickMenuListener();
            HideEffects();
        }

        protected override void OnRefresh()
        {
            if (Command == null || Command.Items == null) return;
            var contents = Command.Items.ToArray();
            int count = items.Length;
            verticleBg.SetActiveEx(false);
            if (contents.Length == 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    items[i].Icon.SetActiveEx(false);
                }

                return;
            }


            // display the UI according the contents

            //设置主菜单栏的显示
            for (int i = 0; i < count; ++i)
            {
                UIMenuItem item = items[i];
                // A slot's icon shows only for a non-null item whose module is unlocked; for
                // example, with 5 slots and 3 items, slots 3 and 4 stay hidden.
                bool isConditionEnough = i < contents.Length && contents[i] != null && moduleMan.IsModuleUnlocked(contents[i].module);

                //refresh view
                item.Effect.SetActiveEx(false);
                item.Icon.SetActiveEx(isConditionEnough);


                // This check leaves out the unlock test, so locked slots still get their sprite,
                // title and indicator updated while their icon is hidden.
                if (item.Icon != null && i < contents.Length && contents[i] != null)
                {
                    //refresh icon
                    item.Icon.SetSpriteEx(contents[i].icon);

                    //refresh title
                    item.Title.SetTextEx(contents[i].title);

                    //refresh indicator
                    item.Indicator.SetActiveEx(contents[i].activeIndicator);
                }
            }

            // The tutorial event is raised 0.1 seconds after the refresh, not at once.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageMainContentShow");
            }, false);
        }

        public void SetMenuItemSelected(int index)
        {
            RefreshChosenState(index);
        }

        private void OnClickMenu(int index)
        {
            if (Command.Items == null) return;
            var contents = Command.Items.ToArray();

            // A click on a slot past the end of the current contents is ignored.
            if (index >= contents.Length)
                return;

            // Clicking the slot that is already chosen does nothing, so listeners fire only when
            // the selection changes.
            if (index != lastSelectedIndex)
            {
                RefreshChosenState(index);
                ShowSelectedEffect(index);
                Command.OnClickMenu(contents[index]);
            }
        }

        GUIMainContentsMenu.Cmd Command { get { return GetCmd<GUIMainContentsMenu.Cmd>(); } }

        // display the current chosen icon
        private void RefreshChosenState(int selectedIndex)
        {
            if (selectedIndex == lastSelectedIndex)
                return;

            // reset the chosen state
            int count = items.Length;
            for (int i = 0; i < count; ++i)
            {
                items[i].Chosen.SetActiveEx(false);
            }


            // The index is stored even when out of range, but the marker and lastSelectedIndex
            // change only for a valid index, which keeps the previous index on failure.
            Command.SelectedIndexOnShow = selectedIndex;
            
            var contents = Command.Items.ToArray();

            if (contents != null && 0 <= selectedIndex && selectedIndex < contents.Length)
            {
                items[selectedIndex].Chosen.SetActiveEx(true);
                lastSelectedIndex = selectedIndex;
            }
        }

        private void HideEffects()
        {
            var count = items.Length;
            for (int i = 0; i < count; ++i)
            {
                items[i].Effect.SetActiveEx(false);
            }
        }

        private void ShowSelectedEffect(int index)
        {
            if (index < items.Length)
            {
                // Turning the effect off and then on makes its object go through activation again,
                // even if it was already active.
                items[index].Effect.SetActiveEx(false);
                items[index].Effect.SetActiveEx(true);
            }
        }

        #region implement the tutorial interface

        /// <summary>
        /// "ClickMenuItem" takes a 1-based slot number. "ClickMenuItemForHeroInfo" finds the item
        /// whose index field equals param and converts its position to 1-based; for example, a
        /// match at position 2 returns slot items[2].
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickMenuItem")
            {
                return GetItemGameObject(param);
            }
            else if (buttonAlias == "ClickMenuItemForHeroInfo")
            {
                var contents = Command.Items.ToArray();

                for (int i = 0; i < contents.Length; ++i)
                {
                    if (contents[i].index == param)
                    {
                        return GetItemGameObject(i + 1);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The tutorial area is preferred over the icon; a param of 0 or less returns null.
        /// </summary>
        private GameObject GetItemGameObject(int param)
        {
            if (param > 0 && items != null && items.Length != 0)
            {
                if (items[param - 1].tutorialArea != null)
                    return items[param - 1].tutorialArea;
                if (items[param - 1].Icon != null)
                    return items[param - 1].Icon.gameObject;
            }

            return null;
        }

        /// <summary>
        /// If the OnClick message also reaches the registered click handler, that second
        /// OnClickMenu call sees the slot already chosen and does nothing.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickMenuItem")
            {
                OnClickMenu(param - 1);
                items[param - 1].Icon.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            else if (buttonAlias == "ClickMenuItemForHeroInfo")
            {
                var contents = Command.Items.ToArray();

                for (int i = 0; i < contents.Length; ++i)
                {
                    if (contents[i].index == param)
                    {
                        // Here the matched position i is already 0-based, unlike the param of
                        // "ClickMenuItem".
                        OnClickMenu(i);
                        items[i].Icon.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Subclasses supply the content through these virtual members. The base Items yields
        /// nothing, so a plain Cmd makes OnRefresh hide every icon.
        /// </summary>
        public class Cmd : CmdBase
        {
            protected List<System.Action<ContentMenuItem>> onClicks;
            public Cmd(CmdID id) : base(id)
            {
                onClicks = new List<System.Action<ContentMenuItem>>();
            }

            public virtual CmdID ContentCmdID { get { return CmdID.CmdNone; } }

            /// <summary>
            /// Written on each selection change, and read by OnShow to reselect the last chosen
            /// slot.
            /// </summary>
            public virtual int SelectedIndexOnShow { get; set; }

            public virtual IEnumerable<ContentMenuItem> Items { get { yield break;  } }

            public void AddClickMenuListener(Action<ContentMenuItem> onClickMenu)
            {
                onClicks.Add(onClickMenu);
            }

            public void RemoveAllClickMenuListener()
            {
                onClicks.Clear();
            }

            public void OnClickMenu(ContentMenuItem item)
            {
                // Listeners run in the order they were added, and null entries are skipped.
                foreach (var onClick in onClicks)
                {
                    if (onClick != null) onClick(item);
                }
            }
        }
    }
}
