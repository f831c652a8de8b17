/*
 * List row for gem composing that shows a gem's icon without tips, its base attributes, a chosen
 * marker and the hero wearing it, if any. ItemData carries the selection flag and two callbacks.
 * Tapping the select button flips the flag and reports the row to OnSelect, and OnClick reports
 * the row to OnIconClick.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class UIGemComposeListItem : UIListItem
    {
        public class ItemData
        {
            public bool choosen;
            public DataItemGem gem;
            public Action<UIGemComposeListItem> OnSelect;
            public Action<UIGemComposeListItem> OnIconClick;
        }
        public GUIIconInOne icon;
        public GameObject btnSelect;
        public GameObject choosen;
        public GUIGemBaseAttribute attr;
        public UILabel equipInfo;

        protected override void OnStart()
        {
            base.OnStart();
            btnSelect.OnClick(OnSelected);
        }
        public override bool IsRightItemForData(object d)
        {
            return d is ItemData;
        }
        public override void OnItemDataUpdated(int i,object d)
        {
            base.OnItemDataUpdated(i, d);
            // A direct cast, so data of another type throws InvalidCastException, while null
            // reaches the check below and leaves the row unchanged.
            var data = (ItemData)(d);
            if (data != null&&data.gem!=null)
            {
                icon.Show(data.gem,false);
                attr.SetValues(data.gem);
                choosen.SetActiveEx(data.choosen);
                var hero = data.gem.GetEquipedHero();
                if (hero != null)
                {
                    equipInfo.SetActiveEx(true);
                    equipInfo.SetTextEx(Locale.L("ui.equipment.equipped.on", hero.Name));
                }
                else
                {
                    equipInfo.SetActiveEx(false);
                }
            }
        }
        /// <summary>
        /// Does nothing when the row has no data, no gem or no icon callback.
        /// </summary>
        public void OnClick()
        {
            if (DataItem != null && DataItem.data != null)
            {
                var data = (ItemData)(DataItem.data);
                if (data != null && data.gem != null && data.OnIconClick  != null)
                {
                    data.OnIconClick(this);
                }
            }
        }
        public void OnSelected()
        {
            if (DataItem != null && DataItem.data != null)
            {
                var data = (ItemData)(DataItem.data);
                if (data != null && data.gem != null && data.OnSelect != null)
                {
                    // The flag flips before the callback and the marker is drawn from it
                    // afterwards, so a callback that resets choosen also leaves the marker off.
                    data.choosen = !data.choosen;
                    data.OnSelect(this);
                    choosen.SetActiveEx(data.choosen);
                }
            }
        }
    }
}
