/*
 * Base for arena sub-panels. It toggles the panel's visibility, runs InitUI lazily on the first
 * show before OnOpen, and calls OnClose on hide; subclasses override the empty hooks.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class GUIArenaView : GUIView
    {
        protected bool isShowing = false;

        bool hasInited = false;

        /// <summary>
        /// hasInited is set only here, so an override that skips base.InitUI runs again on every
        /// show.
        /// </summary>
        public virtual void InitUI()
        {
            hasInited = true;
        }

        public void SetVisible(bool value)
        {
            NGUITools.SetActive(this.CacheGameObject,value);
            if (value)
            {
                if (!hasInited)
                {
                    InitUI();
                }

                // isShowing is set before OnOpen runs, so OnOpen already sees it as true.
                isShowing = true;

                OnOpen();
            }
            else
            {
                isShowing = false;
                OnClose();
            }
        }

        public virtual void OnOpen()
        {

        }

        public virtual void DoSceondTick()
        {

        }
        public virtual void OnClose()
        {

        }

        protected virtual void UpdateAll()
        {

        }
    }
}
