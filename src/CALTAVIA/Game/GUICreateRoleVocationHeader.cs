/*
 * One career header button. SetData sets its icon and localized name, and AttachChosenGfx
 * reparents an effect object under it. SetChosen and SetDark toggle that effect and the icon's
 * darkening.
 */
using UnityEngine;
using CALTAVIA;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICreateRoleVocationHeader : GUIView
	{
		public Collider btnHeader;
		public UISprite icon;
		public UILocaleLabel label;
        /// <summary>
        /// This is null until AttachChosenGfx runs, so SetChosen and SetDark depend on
        /// RefreshHeaders having attached an effect first.
        /// </summary>
        private GameObject chosen;

        public void SetData (string iconPath, string localLabel)
		{
            icon.SetSpriteEx (iconPath);
			label.SetTextEx (Locale.L (localLabel));
		}

		public void SetChosen (bool choose)
		{
            chosen.SetActiveEx (choose);
            this.icon.SetDarkenEx (!choose);
		}
        public void SetDark ( bool dark)
        { 
            this.icon.SetDarkenEx (dark);
            chosen.SetActiveEx(false);
		}
        public void AttachChosenGfx(GameObject gfx)
        {
            chosen = gfx;
            chosen.transform.SetParentEx(transform, true);
        }
    }
}
