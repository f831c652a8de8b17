/*
 * Draws one badge sprite entry in the list and shows its selection marker from the content's
 * Selected flag each time the list feeds it data.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFactionBadgeSpriteListItem : UIListItem
	{
		[SerializeField]
		UISprite sprite;
		[SerializeField]
		GameObject goSelection;
		GUIFactionBadgeSpriteListContent currentDisplaying;

		public int ConfId
		{
			get
			{
				int confId = 0;
				if (currentDisplaying != null)
				{
					confId = currentDisplaying.ConfId;
				}
				return confId;
			}
		}

		public void SetSelected(bool selected)
		{
			goSelection.SetActiveEx(selected);
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			// Data that is not a list content clears the sprite, and ConfId then reads 0.
			currentDisplaying = (d as GUIFactionBadgeSpriteListContent);
			if (currentDisplaying == null)
			{
				Clear();
				return;
			}
			sprite.SetSpriteEx(currentDisplaying.ConfSprite);
			goSelection.SetActiveEx(currentDisplaying.Selected);
		}

		void Clear()
		{
			sprite.SetSpriteEx(string.Empty);
		}
	}
}
