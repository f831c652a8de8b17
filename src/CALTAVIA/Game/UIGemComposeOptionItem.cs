/*
 * Option row in a gem compose selector. It shows a text, grayed when the option cannot be chosen,
 * and a check mark for the current choice.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class UIGemComposeOptionItem : UILayoutViewItem
    {

        public class ListItemData
        {
            public int qualification;
            public bool couldChoose;
            public string content;
            public Action<int> onItemClick;
            public bool isChoose;
        }

        public GameObject check;
        public UILabel content;
        /// <summary>
        /// Kept from the last update so OnClick reads the same data the row displays.
        /// </summary>
        private ListItemData itemData;
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var data = d as ListItemData;
            this.itemData = data;
            if (data != null)
            {
                content.SetTextEx(data.content);
                content.SetColorEx(data.couldChoose ? Color.white : Color.gray);
                check.SetActiveEx(data.isChoose);
            }
        }
        void OnClick()
        {
            ListItemData itemData = this.itemData;
            if (itemData != null)
            {
                // Clicks on a disabled or already chosen option are ignored. Otherwise the
                // qualification goes to the callback, and the row does not set isChoose itself.
                if (itemData.couldChoose && !itemData.isChoose)
                {
                    if (itemData.onItemClick != null)
                    {
                        itemData.onItemClick(itemData.qualification);
                    }
                }
            }
        }
    }
}
