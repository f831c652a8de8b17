/*
 * Item cell in icon lists: it binds a display icon and passes that icon's status bits (darken,
 * transparent, highlight) to the flag and frame child components, which also update their own
 * parts from the same icon. Start runs on demand before any update, so the child components are
 * found even when data arrives before Unity calls Start.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIItemNormal : UIListIconItem
	{
		public GameObject back;
		public GameObject frame;
		public GameObject flag;

		private bool started = false;
		private IDisplayIcon displayItem = null;
		private UISprite uiBackSprite;
		private GUIItemFlag uiFlag;
		private GUIItemFrame uiFrame;

		private void Start()
		{
			// early start
			if (started) return;
			// With this flag set, later calls to Start, including Unity's own, return at once.
			started = true;

			uiBackSprite = back.GetComponentEx<UISprite>();
			uiFlag = flag.GetComponentEx<GUIItemFlag>();
			uiFrame = frame.GetComponentEx<GUIItemFrame>();
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			Start();
			base.OnItemDataUpdated(i, d);
			UpdateAsDisplayIcon(d as IDisplayIcon);
		}

		public override long RetrieveToggleData(object d)
		{
			if (d is IDisplayIcon) {
				var item = d as IDisplayIcon;
				if (item.Data is DataItem) {
					// Bag items use their uuid as the toggle key, so selection follows the item;
					// other data uses the base key.
					return (item.Data as DataItem).uuid;
				}
			}

			return base.RetrieveToggleData(d);
		}

		public void SetIcon(IDisplayIcon displayIcon)
		{
			Start();
			UpdateAsDisplayIcon(displayIcon);
		}

		private void UpdateAsDisplayIcon(IDisplayIcon item)
		{
			displayItem = item;
			if (displayItem != null) {
				icon.SetActiveEx(true);
				var status = displayItem.Status;
				SetDarken((status & DisplayIconStatus.Darken) != 0);
				SetTransparent((status & DisplayIconStatus.Transparent) != 0);
				SetHighlighted((status & DisplayIconStatus.Highlighted) != 0);
				// The back sprite is hidden in both branches.
				uiBackSprite.SetActiveEx(false);
			}
			else {
				icon.SetActiveEx(false);
				SetDarken(false);
				SetTransparent(false);
				SetHighlighted(false);
				uiBackSprite.SetActiveEx(false);
			}

			if (uiFlag != null) uiFlag.UpdateAsDisplayIcon(displayItem);
			if (uiFrame != null) uiFrame.UpdateAsDisplayIcon(displayItem);
		}

		private void SetDarken(bool darken)
		{
			if (uiFlag != null) uiFlag.SetDarken(darken);
			if (uiFrame != null) uiFrame.SetDarken(darken);
		}

		private void SetTransparent(bool transparent)
		{
			// Transparent maps to alpha 0.3; otherwise alpha is 1.
			float alpha = transparent ? 0.3f : 1f;
			if (uiFlag != null) uiFlag.SetTransparent(alpha);
			if (uiFrame != null) uiFrame.SetTransparent(alpha);
		}

		private void SetHighlighted(bool highlighted)
		{
			if (uiFlag != null) uiFlag.SetHighlighted(highlighted);
			if (uiFrame != null) uiFrame.SetHighlighted(highlighted);
		}
	}
}
