/*
 * Routes pointer presses and releases to registered 3D-scene buttons and relays named events to
 * external listeners. Buttons register and unregister themselves in a set, and a press reaches a
 * button only if it is registered. A release completes the click on the button under the pointer
 * and cancels every other button still marked clicked. BroadcastEvent forwards type and text to
 * every listener added through RegisterListener.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUI3DEventManager : Singleton<GUI3DEventManager>
    {
        //记录放在3D场景中的按钮
        private HashSet<GUI3DButton> buttons = new HashSet<GUI3DButton>();

        //记录对外的事件回调 	
        private System.Action<GUI3DEventType, string> eventListener;
        /// <summary>
        /// 抛出事件
        /// </summary>
        public void BroadcastEvent(GUI3DEventType eventType, string content)
        {
            OnEvent(eventType, content);
        }

        /// <summary>
        /// 注册3D场景中使用的button
        /// </summary>
        public void RegisterButtonEvent(GUI3DButton button)
        {
            // The HashSet ignores a second registration of the same button, so one unregister
            // removes it.
            buttons.Add(button);
        }

        /// <summary>
        /// 移除已注册的按钮
        /// </summary>
        public void UnregisterButtonEvent(GUI3DButton button)
        {
            buttons.Remove(button);
        }

        /// <summary>
        /// 3D按钮的点击事件
        /// </summary>
        /// <param name="go"></param>
        public void OnClickDown(GameObject go)
        {
            GUI3DButton button = go.GetComponent<GUI3DButton>();
            // Presses on objects without a registered GUI3DButton, including objects with no such
            // component, are ignored.
            if (buttons.Contains(button))
            {
                button.ClickDown();
            }
        }

        /// <summary>
        /// 3D按钮的弹起事件
        /// </summary>
        /// <param name="go"></param>
        public void OnClickUp(GameObject go)
        {
            GUI3DButton gui3DBtn = null;
            if (go != null)
            {
                //穿插的物体不会带上GUI3DButton脚本
                gui3DBtn = go.GetComponentInChildren<GUI3DButton>();
            }
            foreach (GUI3DButton btn in buttons)
            {
                // A press released over the same button completes the click. Any clicked button
                // not under the release point is cancelled, and when go is null every clicked
                // button is.
                if (gui3DBtn != null && btn.IsClicked() && btn == gui3DBtn)
                {
                    btn.ClickUp();
                }
                else if (btn.IsClicked())
                {
                    btn.ClickCancel();
                }
            }
        }

        /// <summary>
        /// 注册回调函数，用于响应事件逻辑处理
        /// </summary>
        /// <param name="listener"></param>
        public void RegisterListener(System.Action<GUI3DEventType, string> listener)
        {
            // Listeners are combined into one multicast delegate and called in order of
            // registration; adding the same listener twice calls it twice.
            eventListener += listener;
        }

        /// <summary>
        /// 注销回调函数
        /// </summary>
        /// <param name="listener"></param>
        public void UnregisterListener(System.Action<GUI3DEventType, string> listener)
        {
            eventListener -= listener;
        }

        private void OnEvent(GUI3DEventType eventType, string eventName)
        {
            if (eventListener != null)
            {
                eventListener(eventType, eventName);
            }
        }
    }
}
