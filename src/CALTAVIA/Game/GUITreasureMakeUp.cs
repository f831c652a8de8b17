/*
 * Two treasure icon views. UIIconTreasure only holds widget references.
 * UIIconTreasureStrengthenCost shows either a chosen treasure or an empty placeholder, and its
 * remove button passes the stored treasure to the callback given to SetData. OnInit wires the
 * button; the handler reads the stored callback and treasure at click time.
 */
using System;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;



namespace CALTAVIA.Game
{
    public class UIIconTreasure : UIIcon
    {
        public UISprite icon_bg;
        public UILabel level_label;
        public UISprite icon_slot;

    }

    public class UIIconTreasureStrengthenCost : GUIView
    {
        public UIUnifiedIcon icon;
        public Collider remove_btn;

        public UISprite icon_over;
        public UISprite icon_bg_over;


        private Action<DataItemTreasure> OnRemove = null;
        private DataItemTreasure dataTreasure;


        /// <summary>
        /// ResetOnClick clears earlier handlers first, so calling OnInit again does not stack
        /// duplicate remove callbacks.
        /// </summary>
        public void OnInit()
        {
            remove_btn.ResetOnClick();
            remove_btn.OnClick(()=>OnRemove(dataTreasure));
        }

        /// <summary>
        /// A null treasure shows only the placeholder sprites. A null treasure or null callback
        /// returns before storing anything, so the earlier treasure and callback stay in place.
        /// </summary>
        public void SetData(DataItemTreasure treasure, Action<DataItemTreasure> act)
        {
            icon_over.SetActiveEx(treasure == null);
            icon_bg_over.SetActiveEx(treasure == null);
            icon.SetActiveEx(treasure != null);
            remove_btn.SetActiveEx(treasure != null);

            if (treasure == null || act == null)
                return;

            // The stored treasure is looked up again by uuid; the icon is shown only if that
            // lookup finds it.
            dataTreasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid);
            OnRemove = act;

            if (dataTreasure != null)
            {
                icon.Show(treasure.TreasureConf);
            }
        }

    }
}
