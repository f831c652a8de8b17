/*
 * Holds the sprites and labels of a pack item entry for other code to fill; it has no behavior of
 * its own.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIPackItemIcon : UIListItem
	{
		public UISprite bg;
		public UISprite newIcon;
		public UISprite iconBg;
		public UISprite icon;
		public UILabel itemName;
		public UILabel itemDesc;
		public UILabel equipLevel;
		public UILabel level;
		public UILabel status;
		public UILabel countDown;
	}
}
