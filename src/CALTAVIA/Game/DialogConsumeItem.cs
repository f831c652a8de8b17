/*
 * Shows a dialog for picking how many of one main-pack item to use, then uses that many. Show
 * needs at least one item, records the count, and subscribes to the spinner limit events, the
 * window hide event and ItemMan's item-used event. OnWindowHide drops the spinner and item-used
 * subscriptions, whether the window closes by itself or through Close. Any use of the item that
 * lowers its count closes the dialog.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class DialogConsumeItem
	{
		private const string CaptionText = "ui.dialog.consume_item.caption";
		private const string ButtonConsumeText = "ui.dialog.common.button.confirm";
		private const string ButtonCancelText = "ui.dialog.common.button.cancel";
		private const string SpinnerUpperLimitMessage = "ui.item.use.message.hit_top";
		private const string SpinnerLowerLimitMessage = "ui.item.use.message.hit_bottom";

		private int itemId;
		private int countBefore;
		private GUIPresembledDialog.CmdConsumeItem cmd;
		private DialogSpinnerContent spinnerContent;

		public DialogConsumeItem(int itemId)
		{
			this.itemId = itemId;
		}

		public void Show()
		{
			int count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, this.itemId);
			if (count <= 0)
			{
				// Throws instead of showing an empty spinner, so callers must check the count
				// first.
				throw new Exception("Assure at least 1 item exists before showing this dialog.");
			}
			// Baseline for OnItemUsed: the dialog closes once the count drops below this.
			this.countBefore = count;

			DialogLabelContent caption = new DialogLabelContent(Locale.L(CaptionText));
			ConsumeItemScriberContent itemScriber = new ConsumeItemScriberContent(this.itemId);
			bool isShowMaxNum = false;
			if (itemScriber.IconData is ConfItemGift)
			{
				isShowMaxNum = ((ConfItemGift)itemScriber.IconData).isShowMaxNum;
			}
			// The range is built from 1 and the count held now, so it does not follow later bag
			// changes. The upper limit is shown only for gift items flagged isShowMaxNum.
			RangedValue<int> countSpinner = new RangedValue<int>(1, count, 1);
			countSpinner.ShowUpperLimit = isShowMaxNum;
			this.spinnerContent = new DialogSpinnerContent(countSpinner);
			this.spinnerContent.RangeHitsTop += OnSpinnerHitsTop;
			this.spinnerContent.RangeHitsBottom += OnSpinnerHitsBottom;

			DialogButtonContent buttonCancel = new DialogButtonContent(Locale.L(ButtonCancelText), false, OnClickButtonCancel);
			DialogButtonContent buttonConfirm = new DialogButtonContent(Locale.L(ButtonConsumeText), false, OnClickButtonConsume);

			this.cmd = new GUIPresembledDialog.CmdConsumeItem()
			{
				Contents = new DialogContent[] { caption, itemScriber, this.spinnerContent, buttonCancel, buttonConfirm }
			};
			this.cmd.WindowHide += OnWindowHide;
			Bean<UIMan>.Instance.NavigateShow(this.cmd, null);

			Bean<ItemMan>.Instance.OnItemUsed += OnItemUsed;
		}

		public void Close()
		{
			if (this.cmd != null)
			{
				// OnWindowHide runs here first and runs again if hiding the window raises
				// WindowHide. A second run is harmless because the spinner is already null and
				// removing an absent handler does nothing.
				OnWindowHide(this, EventArgs.Empty);
				this.cmd.CloseWindow();
				this.cmd.WindowHide -= OnWindowHide;
				this.cmd = null;
			}
		}

		private void OnWindowHide(object sender, EventArgs e)
		{
			if (this.spinnerContent != null)
			{
				this.spinnerContent.RangeHitsTop -= OnSpinnerHitsTop;
				this.spinnerContent.RangeHitsBottom -= OnSpinnerHitsBottom;
				this.spinnerContent = null;
			}
			ItemMan instance = Bean<ItemMan>.Instance;
			if (instance != null)
			{
				instance.OnItemUsed -= OnItemUsed;
			}
		}

		private void OnSpinnerHitsTop(object sender, EventArgs e)
		{
			UIUtils.ShowSystemErrorMessage(Locale.L(SpinnerUpperLimitMessage));
		}

		private void OnSpinnerHitsBottom(object sender, EventArgs e)
		{
			UIUtils.ShowSystemErrorMessage(Locale.L(SpinnerLowerLimitMessage));
		}

		private void OnClickButtonCancel(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnClickButtonConsume(object sender, EventArgs e)
		{
			// The spinner value must be read before Close, because Close clears spinnerContent
			// through OnWindowHide.
			ItemTool.TryUseItemsByIdWithPackageCheck(this.itemId, this.spinnerContent.Value, true);
			this.Close();
		}

		private void OnItemUsed()
		{
			int count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, this.itemId);
			// E.g. shown with 5, using 2 leaves 3, which is below 5, so the dialog closes.
			if (count < this.countBefore)
			{
				this.Close();
			}
		}
	}
}
