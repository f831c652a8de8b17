/*
 * Drives a collapsible menu of function buttons. OnInit records each button's start position and
 * visibility and wires its click to an action slot. It then starts collapsed, so OnInit must run
 * before SetBtnFunc or SetBtnVisible have any effect. Expanding with btnNormal collapses whichever
 * other instance the static weak reference points to, so only one menu stays open. A function
 * click runs its action only when its ModuleName is unlocked and otherwise shows the locked
 * prompt. Hiding buttons repacks the visible ones into the first recorded positions.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class UIFunctionButton : CALTAVIA.Unity.GUIView
    {
        public GameObject[] btns;
        public GameObject btnNormal;
        public GameObject btnChoosen;
        public GameObject btnsObj;
        public GameObject expandHiden;

        /// <summary>
        /// Action, position, module and visibility arrays are indexed in parallel with btns.
        /// </summary>
        private Action[] funcArray;
        private Vector3[] posArray;
        private ModuleName[] moduleNameArray;

        private bool[] visibleArray;

        public void OnInit()
        {
            int btnCount = btns.Length;
            funcArray = new Action[btnCount];
            posArray = new Vector3[btnCount];
            moduleNameArray = new ModuleName[btnCount];
            visibleArray = new bool[btnCount];
            for (int i = 0, max = btnCount; i < max; i++)
            {
                GameObject btn = btns[i];
                // The loop variable is copied, because a lambda capturing i directly would see the
                // value it has after the loop, not this button's index.
                int index = i;
                btn.OnClick(() => OnClickFuncBtn(index));
                // These start positions become the layout slots that SetBtnVisible refills.
                posArray[i] = btn.transform.localPosition;
                visibleArray[i] = btn.activeSelf;
            }
            btnNormal.OnClick(OnClickBtnNormal);
            btnChoosen.OnClick(OnClickBtnChoosen);
            // The menu starts collapsed.
            OnClickBtnChoosen();
        }

        public GameObject GetFunctionBtn(int index)
        {
            if (index >= btns.Length || index < 0)
                return null;
            return btns[index];
        }

        private void OnClickBtnNormal()
        {
            btnNormal.SetActiveEx(false);
            btnChoosen.SetActiveEx(true);
            btnsObj.SetActiveEx(true);
            // 关闭上一个打开的实例
            SetLastOpenedInstanceClose(this);
            expandHiden.SetActiveEx(false);
        }

        private void OnClickBtnChoosen()
        {
            btnNormal.SetActiveEx(true);
            btnChoosen.SetActiveEx(false);
            btnsObj.SetActiveEx(false);
            expandHiden.SetActiveEx(true);
        }

        private void OnClickFuncBtn(int index)
        {
            // Clicks that arrive before OnInit, or on an index without a slot, are ignored.
            if (funcArray != null && index < funcArray.Length)
            {
                var func = funcArray[index];
                var moduleName = moduleNameArray[index];
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(moduleName))
                {
                    if (func != null) func();
                }
                else
                {
                    Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(moduleName);
                }
            }
        }

        // 用于保存上一次弹出的实例，保证任一时刻只有一个实例弹出
        private static WeakReference lastOpenedInstance;

        private void SetLastOpenedInstanceClose(UIFunctionButton ctrl)
        {
            var last = lastOpenedInstance;
            // A weak reference lets a destroyed instance be collected while it is still recorded
            // here. Only a live instance other than the caller gets collapsed.
            if (last != null && last.Target != null && last.IsAlive)
            {
                var uIFunction = last.Target as UIFunctionButton;
                if (uIFunction != null && uIFunction != ctrl)
                {
                    uIFunction.SetClosing();
                }
            }
            // The caller is recorded as the currently open instance.
            lastOpenedInstance = new WeakReference(ctrl);
        }

        /// <summary>
        /// Puts the menu into the same collapsed state as a click on btnChoosen.
        /// </summary>
        public void SetClosing()
        {
            btnNormal.SetActiveEx(true);
            btnChoosen.SetActiveEx(false);
            btnsObj.SetActiveEx(false);
            expandHiden.SetActiveEx(true);
        }

        /// <summary>
        /// When no module is given, MODULE_NAME_NONE is passed to the unlock check.
        /// </summary>
        public void SetBtnFunc(int index, Action func, ModuleName moduleName = ModuleName.MODULE_NAME_NONE)
        {
            if (funcArray != null && index < funcArray.Length)
            {
                funcArray[index] = func;
                moduleNameArray[index] = moduleName;
            }
        }

        public void SetBtnText(int index, string str)
        {
            if (index < btns.Length)
            {
                GameObject btn = btns[index];
                if (btn != null)
                {
                    // The search includes inactive children, and only the first UILabel found gets
                    // the text.
                    var labels = btn.GetComponentsInChildren<UILabel>(true);
                    if (labels != null && labels.Length > 0)
                    {
                        var label = labels[0];
                        label.SetTextEx(str);
                    }
                }
            }
        }

        /// <summary>
        /// All active states are reapplied, and the visible buttons fill the recorded positions in
        /// order, so a hidden one leaves no gap. With four buttons and button 1 hidden, buttons 0,
        /// 2 and 3 move to slots 0, 1 and 2.
        /// </summary>
        public void SetBtnVisible(int index, bool visible)
        {
            if (visibleArray != null && posArray != null && index < visibleArray.Length)
            {
                visibleArray[index] = visible;
                using (var visibleArrayList = TempList<GameObject>.Alloc())
                {
                    for (int i = 0, max = visibleArray.Length; i < max; i++)
                    {
                        btns[i].SetActiveEx(visibleArray[i]);
                        if (visibleArray[i])
                            visibleArrayList.Add(btns[i]);
                    }

                    for (int i = 0, max = visibleArrayList.Count; i < max; i++)
                    {
                        var btn = visibleArrayList[i];
                        btn.transform.localPosition = posArray[i];
                    }
                }
            }
        }

        /// <summary>
        /// Drops the static record of the open instance, so the next expand collapses nothing.
        /// </summary>
        public static void Clear()
        {
            lastOpenedInstance = null;
        }
    }
}
