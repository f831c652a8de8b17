/*
 * Row views for the server-selection window's three lists: area names, recently used servers, and
 * the servers of one area. Each row type turns its bound data object into text through a shared
 * GUIServerListItemData. That object writes the same index and name into a selected-style label
 * pair and a normal-style pair, and hides or shows the normal pair when the selection changes.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// List entries for areas: each one shows only a name, and the ID label shows the placeholder.
    /// </summary>
    public class GUIAreaServerListItem : UILayoutViewItem
    {
        public GUIServerListItemData itemData;

        protected override void OnItemDataUpdated(int index, object d)
        {
            // int.MaxValue is the value SetIndexAndName treats as having no server number. The
            // bound data is expected to be the area name string.
            itemData.SetIndexAndName(int.MaxValue, d as string);
        }

        protected override void OnItemSelect(bool select, bool init)
        {
            base.OnItemSelect(select, init);
            itemData.RefreshNormalWidgets(select);
        }
    }
    public class GUILastServerListItem : UILayoutViewItem
    {
        public GUIServerListItemData itemData;
        public UISprite vocationIcon;
        public UILabel lvl;
        public GameObject lastLoginIcon;

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            // Rows bound to anything other than LastLoginServerData keep whatever they showed
            // before.
            if (!(d is LastLoginServerData)) return;
            var server = d as LastLoginServerData;
            itemData.SetIndexAndName(server.loginedServer.index, server.loginedServer.Name);
            // Every entry gets the same configured sprite for this icon.
            vocationIcon.SetSpriteEx(Config.serverconst.defaultLastLoginServerIcon);
            lvl.SetTextEx(server.level);
            // Only the first row shows the last-login marker.
            lastLoginIcon.SetActiveEx(index == 0);
        }

        protected override void OnItemSelect(bool select, bool init)
        {
            base.OnItemSelect(select, init);
            itemData.RefreshNormalWidgets(select);
        }
    }
    public class GUIServerListItem : UILayoutViewItem
    {
        public GUIServerListItemData itemData;
        public UISprite hot;
        public UISprite open;
        public UISprite close;
        public UISprite fresh;

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            ConfServerMultipleLanguage server = d as ConfServerMultipleLanguage;
            if (server == null)
                return;
            this.itemData.SetIndexAndName(server.index, server.Name);
            // Each status sprite is shown only when the server's status equals its EnterMan
            // constant.
            this.hot.SetActiveEx(EnterMan.ServerHotState == server.status);
            this.open.SetActiveEx(EnterMan.ServerOpenState == server.status);
            this.close.SetActiveEx(EnterMan.ServerCloseState == server.status);
            this.fresh.SetActiveEx(EnterMan.ServerFreshState == server.status);
        }

        protected override void OnItemSelect(bool select, bool init)
        {
            base.OnItemSelect(select, init);
            itemData.RefreshNormalWidgets(select);
        }
    }

    [Serializable]
    public class GUIServerListItemData
    {
        public UILabel selectedID;
        public UILabel selectedName;
        public UILabel normaID;
        public UILabel normalName;

        /// <summary>
        /// Only the normal labels are toggled, and they are hidden while the row is selected. Each
        /// toggle is skipped when its selected-style counterpart is unassigned.
        /// </summary>
        public void RefreshNormalWidgets(bool selected)
        {
            if (selectedID != null)
            {
                normaID.SetActiveEx(!selected);
            }
            if (selectedName)
            {
                normalName.SetActiveEx(!selected);
            }
        }

        /// <summary>
        /// The same text goes to both the selected-style and the normal labels, so a selection
        /// change only switches visibility and never needs new text. Name labels are set to clamp
        /// their content to the label size.
        /// </summary>
        public void SetIndexAndName(int index, string name)
        {
            if (selectedName != null)
            {
                selectedName.overflowMethod = UILabel.Overflow.ClampContent;
            }
            if (normalName != null)
            {
                normalName.overflowMethod = UILabel.Overflow.ClampContent;
            }
            string indexstring;
            if (index == int.MaxValue)
            {
                indexstring = "---";
            }
            else
            {
                // Any other index goes through the localized format; index 12, for example, is
                // passed as the argument of ui.serverlist.server.
                indexstring = Locale.L("ui.serverlist.server", index);
            }
            selectedID.SetTextEx(indexstring);
            selectedName.SetTextEx(name);
            normaID.SetTextEx(indexstring);
            normalName.SetTextEx(name);
        }
    }

    /// <summary>
    /// Holds item data and two extra sprites on a UIListItem, with no behavior of its own.
    /// </summary>
    public class IGUIServerListItem : UIListItem
    {
        public GUIServerListItemData itemData;

        public UISprite extraImg1;

        public UISprite extraImg2;
    }
}
