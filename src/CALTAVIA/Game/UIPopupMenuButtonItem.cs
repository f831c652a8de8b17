/*
 * Binds a popup menu entry to a reusable list item, showing its text and running its callbacks
 * when the button is clicked.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIPopupMenuButtonItem : UIListItem
    {
        public UILabel buttonText;
        public UIWidget buttonWidget;
        public Collider buttonCollider;

        public override bool IsRightItemForData(object d)
        {
            return d is GUIPopupMenu.MenuItem;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            GUIPopupMenu.MenuItem menu = d as GUIPopupMenu.MenuItem;
            if (menu != null)
            {
                buttonText.text = menu.text;

                // Clears any click handler left from earlier data before adding the new one. On
                // click, finishFunc(true, false) runs before the item's action.
                UIEventUtils.ResetOnClick(buttonCollider);
                UIEventUtils.OnClick(buttonCollider, () =>
                {
                    menu.finishFunc(true, false);
                    menu.action();
                });
            }
        }
    }
}
