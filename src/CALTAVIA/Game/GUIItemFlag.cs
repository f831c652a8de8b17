/*
 * Shows or hides an item cell's three badge sprites from the bit flags of a display icon, and
 * passes darken and alpha changes to all three at once; a null icon hides every badge.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIItemFlag : MonoBehaviour
	{
		public UISprite newFlag;
		public UISprite choosenFlag;
		public UISprite fragmentFlag;

		public void UpdateAsDisplayIcon(IDisplayIcon item)
		{
			if (item != null) {
				var flag = item.Flag;

				// Each badge tests its own bit, so badges can show together: a flag with both New
				// and Select turns on two sprites.
				newFlag.SetActiveEx((flag & DisplayIconFlag.New) != 0);
				choosenFlag.SetActiveEx((flag & DisplayIconFlag.Select) != 0);
				fragmentFlag.SetActiveEx((flag & DisplayIconFlag.StoneFragment) != 0);
			} else {
				newFlag.SetActiveEx(false);
				choosenFlag.SetActiveEx(false);
				fragmentFlag.SetActiveEx(false);
			}
		}

		public void SetDarken(bool darken)
		{
			newFlag.SetDarkenEx(darken);
			choosenFlag.SetDarkenEx(darken);
			fragmentFlag.SetDarkenEx(darken);
		}

		public void SetTransparent(float alpha)
		{
			newFlag.SetAlphaEx(alpha);
			choosenFlag.SetAlphaEx(alpha);
			fragmentFlag.SetAlphaEx(alpha);
		}

		public void SetHighlighted(bool isHighlight)
		{
		}
	}
}
