/*
 * One selectable hero icon. Show sets the hero config id and a click callback, and a click on the
 * collider passes that id back to the callback. The click handler is attached when the object is
 * enabled, and OnHide clears both the handler and the callback.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
using LuaInterface;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveIcon : GUIView
    {
        [AutoLuaApi]
        public UIUnifiedIcon icon;

        [AutoLuaApi]
        public GameObject icon_collider;

        [AutoLuaApi]
        public GameObject icon_select;

        private int heroId=0;
        private Action<int> clickAction;

        private void OnEnable()
        {
            UIEventUtils.OnClick(icon_collider, OnClick);
        }

        private void OnHide()
        {
            UIEventUtils.ResetOnClick(icon_collider);
            clickAction = null;
        }

        private void OnClick()
        {
            // The callback is null before the first Show and after OnHide, so a click then does
            // nothing.
            if (clickAction != null) clickAction(heroId);
        }

        public void Show(int cfgId, Action<int> clickAction)
        {
            heroId = cfgId;
            this.clickAction = clickAction;
            if (icon != null)
            {
                icon.ShowEx(Config.Get<ConfHero>(cfgId));
                // Tooltips are turned off only after ShowEx has run, and only when an icon
                // component is assigned.
                icon.Params.ShowTip = false;
            }
        }        
    }
}
