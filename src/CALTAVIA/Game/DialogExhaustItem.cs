/*
 * Shows a dialog for one main-pack item with a use-once button and a use-all button, each
 * forwarded to a public event. Show subscribes to ItemMan's item-used event. After each use the
 * dialog contents are rebuilt so the item view stays current, and the dialog is hidden once the
 * count reaches zero. Hiding the window clears both events and drops that subscription.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class DialogExhaustItem
	{
		public event EventHandler ClickButtonOnce;
		public event EventHandler ClickButtonExhaust;

		private const string CaptionText = "ui.dialog.exhaust.caption";
		private const string ButtonOnceText = "ui.dialog.exhaust.button.once";
		private const string ButtonExhaustText = "ui.dialog.exhaust.button.exhaust";

		private int itemId;
		private GUIPresembledDialog.CmdExhaustItem cmd;

		public DialogExhaustItem(int itemId)
		{
			this.itemId = itemId;
		}

		public void Show()
		{
			int count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, itemId);
			if (count <= 0)
			{
				// With no item held, only a warning is logged and no window opens, but the
				// item-used subscription below is still added.
				LogMan.Warning("非法调用界面，物品个数不能为0！");
			}
			else
			{
				this.OnShowWindow();
			}
			Bean<ItemMan>.Instance.OnItemUsed += this.OnRefreshWindow;
		}

		private void OnRefreshWindow()
		{
			int count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, itemId);
			if (count <= 0)
			{
				if (cmd != null) Bean<UIMan>.Instance.NavigateHide(this.cmd);
			}
			else
			{
				// Replaces the whole contents with a fresh set built the same way as in
				// OnShowWindow, so the item scriber is recreated for the new count.
				Bean<UIMan>.Instance.UpdateCmd<GUIPresembledDialog.CmdExhaustItem>(cmd => {
					cmd.Contents = new DialogContent[] {
						new DialogLabelContent(Locale.L(CaptionText)),
						new DialogItemScriberContent(itemId),
						new DialogButtonContent(Locale.L(ButtonOnceText), false, OnClickButtonOnce),
						new DialogButtonContent(Locale.L(ButtonExhaustText), true, OnClickButtonExhaust) };
				});
			}
		}

		private void OnShowWindow()
		{
			this.cmd = new GUIPresembledDialog.CmdExhaustItem()
			{
				Contents = new DialogContent[] {
					new DialogLabelContent(Locale.L(CaptionText)),
                    new DialogItemScriberContent(itemId),
					new DialogButtonContent(Locale.L(ButtonOnceText), false, OnClickButtonOnce),
					new DialogButtonContent(Locale.L(ButtonExhaustText), true, OnClickButtonExhaust)
				}
			};
			this.cmd.WindowHide += OnWindowHide;
			Bean<UIMan>.Instance.NavigateShow(this.cmd, null);
		}

		public void Close()
		{
			if (this.cmd != null)
			{
				this.cmd.CloseWindow();
				this.cmd.WindowHide -= OnWindowHide;
				this.cmd = null;
			}
		}

		private void OnWindowHide(object sender, EventArgs e)
		{
			// Because the events are cleared here, a reused instance needs its handlers attached
			// again after each hide.
			this.ClickButtonOnce = null;
			this.ClickButtonExhaust = null;
			Bean<ItemMan>.Instance.OnItemUsed -= this.OnRefreshWindow;
		}

		private void OnClickButtonOnce(object sender, EventArgs e)
		{
			if (this.ClickButtonOnce != null)
			{
				this.ClickButtonOnce(sender, e);
			}
		}

		private void OnClickButtonExhaust(object sender, EventArgs e)
		{
			if (this.ClickButtonExhaust != null)
			{
				this.ClickButtonExhaust(sender, e);
			}
		}
	}
}
