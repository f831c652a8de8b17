/*
 * Draws one hair-color swatch in the appearance list. The layout view picks this item for rows
 * whose StyleData holds an FFColor, and OnItemDataUpdated tints the sprite with that color.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICreateRoleColorItem : UILayoutViewItem
    {
        public UISprite pic;

        public override bool IsRightItemForData(object d, int level)
        {
            GUICreateRoleAppearance.StyleData data = d as GUICreateRoleAppearance.StyleData;
            return data.obj is FFColor;
        }

        protected override void OnItemDataUpdated(int index, object data)
        {
            if (data == null) return;

            GUICreateRoleAppearance.StyleData sdata = data as GUICreateRoleAppearance.StyleData;
            FFColor color = (FFColor)sdata.obj;

            if (pic != null) pic.color = (Color)color;
        }
    }

}
