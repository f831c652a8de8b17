/*
 * Item detail window whose command action decides what it shows: a bag item with its use button,
 * or a config entry for display only. RefreshItem sets the use button and red dot, fills the
 * description, picks the gift-content or obtain-way tab and loads the obtain ways. SetItemData
 * also fills the change-card expiry and remaining-use rows. For delayed gifts, a countdown
 * replaces the use button until the gift can open, and the TimeDue handler brings the button back.
 * Using an item checks the gift level and delayed-open rules, then uses the item and closes the
 * window.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIItemInfo : GUIWindow
	{
		public UIUnifiedIcon icon;
		public UILabel itemInfo;
		public Collider btnClose;
		public Collider btnUse;
		public UILabel time;
		public UILabel countLabel;
		public UIToggle btnGiftBag;
		public UIToggle btnObtain;
		public UIList giftList;
		public UIList obtainList;
		public UILabel noApproachInfo;
		public UILabel restCountLabel;
		public UILabel restCount;
		public UILabel expiredTimeLabel;
		public UILabel expiredTime;
		public GameObject ObtainWayRoot;
		//未开启时候显示的label
		public UILabel openCountDownDesc;
		public GUICountdownLabel openCountDownComp;
		public GameObject redDot;

		//指示取消掉使用按钮显示的类型们
		private readonly ConfItem.Type[] butUseHideTypes = {
			ConfItem.Type.ITEM_TYPE_REFINE_STONE,
			ConfItem.Type.ITEM_TYPE_ADD_VALUE,
			ConfItem.Type.ITEM_TYPE_EXP_MEDICINE,
      ConfItem.Type.ITEM_TYPE_NORMAL,  
			ConfItem.Type.ITEM_TYPE_CHANGE_CARD,
			ConfItem.Type.ITEM_TYPE_PET_EXP_MEDICINE,
			ConfItem.Type.ITEM_TYPE_WEDDING_RING_EXP,
			ConfItem.Type.ITEM_TYPE_FRIEND_GIFT,
			ConfItem.Type.ITEM_TYPE_DUNGEON,
			ConfItem.Type.ITEM_TYPE_HOMELAND_SEED,
			ConfItem.Type.ITEM_TYPE_GIFT_GUARANTEED,
			ConfItem.Type.ITEM_TYPE_HOMELAND_CROP
		};

		/// <summary>
		/// Set only through SetItemData. OnRefresh clears it, so for display-only actions
		/// RefreshDelayGift returns early.
		/// </summary>
		private DataItem dataItem;
		/// <summary>
		/// On a Use click the item is fetched again from the main pack by this id, rather than
		/// taken from dataItem.
		/// </summary>
		private long itemUuid;
		/// <summary>
		/// Remembers whether Use may show, so TimeDue can restore the button without repeating the
		/// type check.
		/// </summary>
		private bool useAllowed;

		private Cmd Command
		{
			get { return this.GetCmd<Cmd>(); }
		}

		/// <summary>
		/// RefreshItem ends by hiding the change-card rows, so the change-card refresh must run
		/// after it for those rows to show.
		/// </summary>
		public void SetItemData(DataItem item, bool showUseBtn)
		{
			dataItem = item;
			itemUuid = item.uuid;
			RefreshItem(item.Conf, showUseBtn);
			if (item.Type == ConfItem.Type.ITEM_TYPE_CHANGE_CARD) {
				RefreshChangeCard(item as DataItemChangeCard);
			}
			else {
				RefreshChangeCard(null);
			}
		}

		protected override void OnInit()
		{
			InitEventHandler();
		}

		private void InitEventHandler()
		{
			UIEventUtils.OnClick(btnClose, CloseWindow);
			UIEventUtils.OnClick(btnGiftBag, ShowGiftBagTab);
			UIEventUtils.OnClick(btnObtain, ShowObtainTab);
			UIEventUtils.OnClick(btnUse, UseItem);
			// The window starts on the gift tab; RefreshItem later switches non-gifts to the
			// obtain tab.
			btnGiftBag.value = true;
			ShowGiftBagTab();
			// Subscribed once here in OnInit, so refreshes do not add more handlers.
			openCountDownComp.TimeDue += openCountDownComp_TimeDue;
		}

		/// <summary>
		/// When the unlock countdown runs out, the use button comes back if use is allowed and the
		/// countdown text goes away.
		/// </summary>
		void openCountDownComp_TimeDue(object sender, System.EventArgs e)
		{
			openCountDownComp.End();
			btnUse.SetActiveEx(useAllowed);
			openCountDownDesc.SetActiveEx(false);
		}

		void CloseWindow()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdItemInfo);
			// Stopping the countdown keeps a closed window from still counting down.
			openCountDownComp.End();
		}

		void UseItem()
		{
			// If the item is no longer in the main pack, nothing happens.
			var item = Bean<ItemMan>.Instance.GetItem(BagType.MAIN_PACK, itemUuid);
			if (item != null && item.Conf != null) {
				var gfit = item.Conf as ConfItemGift;
				// Only gifts have a level requirement; other items get 0, which always passes
				// the level check.
				var req_level = gfit != null ? gfit.req_level : 0;
				if (Bean<RoleMan>.Instance.GetLevel() >= req_level) {
					// Gifts also pass the delayed-open check. If it fails, the unmet condition
					// text is shown when it is not empty, and the window stays open.
					if (dataItem != null && dataItem.Conf.type == ConfItem.Type.ITEM_TYPE_GIFT) {
						ItemMan.DelayGiftOpenType intervalType = ItemMan.DelayGiftOpenType.None;
						if (Bean<ItemMan>.Instance.DelayGiftCanUse(dataItem, out intervalType)) {
							ItemTool.UseItemWithCondition(itemUuid);
							this.CloseWindow();
						}
						else {
							var str = Bean<ItemMan>.Instance.GetDelayGiftOpenConditionWithoutprefixion(dataItem.Conf as ConfItemGift, intervalType);
							if (!string.IsNullOrEmpty(str)) {
								UIUtils.ShowSystemNormalMessage(str);
							}
						}
					}
					else {
						ItemTool.UseItemWithCondition(itemUuid);
						this.CloseWindow();
					}

				}
				else {
					// The error message is formatted with the required level.
					UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"), req_level));
				}
			}
		}

		protected override void OnRefresh()
		{
			var cmd = Command;
			if (cmd == null) return;
			// Cleared so a previous bag item does not carry into this refresh; CmdActionOpenInBag
			// sets it again through SetItemData.
			dataItem = null;
			if (cmd.action != null) {
				cmd.action.OnRefresh(this);
			}
		}

		private void RefreshItem(ConfItem confItemProp, bool showUseBtn)
		{
			if (confItemProp == null) return;
			bool showUseButton = true;
			// A type found in the hide list turns Use off: ITEM_TYPE_NORMAL hides the button even
			// when showUseBtn is true.
			for (int i = 0; i < butUseHideTypes.Length; i++) {
				if (confItemProp.type == butUseHideTypes[i]) {
					showUseButton = false;
					break;
				}
			}
			// Use needs both a type outside the hide list and the caller's flag. Actions that pass
			// false get no Use button or red dot, whatever the type.
			useAllowed = showUseButton && showUseBtn;
			btnUse.SetActiveEx(showUseButton && showUseBtn);
			countLabel.SetActiveEx(false);
			redDot.SetActiveEx(showUseButton && showUseBtn);
			openCountDownDesc.SetActiveEx(false);
			icon.Show(confItemProp).SetName(confItemProp.NameWithColor, UIUnifiedIcon.Kth._1);
			//Display the Item Info in Prop Config
			if (confItemProp.type == ConfItem.Type.ITEM_TYPE_GIFT) {
				RefreshGiftInfo(confItemProp);
				RefreshDelayGift(confItemProp as ConfItemGift, showUseButton && showUseBtn);
				redDot.SetActiveEx(false);
			}
			else {
				RefreshItemInfo(confItemProp);
			}

			RefreshObtainWay(confItemProp);
			RefreshChangeCard(null);
		}

		void RefreshDelayGift(ConfItemGift confItemProp, bool value)
		{
			if (confItemProp == null || dataItem == null) return;
			var types = Bean<ItemMan>.Instance.GetDelayGiftOpenType(confItemProp);
			// Only gifts with an interval-time open rule get the countdown; other gifts keep the
			// Use state set by RefreshItem.
			if (types.Contains(ItemMan.DelayGiftOpenType.IntervalTimeOpen)) {
				//延迟开启的有开启时间间隔
				var intervalSpane = 0L;
				if (!Bean<ItemMan>.Instance.DelayGiftCanUseWithoutOpenType(this.dataItem)) {
					btnUse.SetActiveEx(false);
					openCountDownDesc.SetActiveEx(true);
					// The span comes from the gift config and the item's createTime. A span that
					// is not positive stops the countdown, while Use stays hidden until the next
					// refresh.
					Bean<ItemMan>.Instance.GetDelayGiftIntervalTime(confItemProp, this.dataItem.createTime, out intervalSpane);
					if (intervalSpane > 0) {
						var customer = openCountDownComp.Customizer as LabelCountdownDescCustomizer;
						// The customizer is created once, then reused by later countdowns.
						if (customer == null) {
							openCountDownComp.Customizer = new LabelCountdownDescCustomizer();
						}
						openCountDownComp.Begin(intervalSpane);
					}
					else {
						openCountDownComp.End();
					}
				}
				else {
					openCountDownComp.End();
					// If the gift can already open, the countdown stops and Use goes back to the
					// value passed in.
					btnUse.SetActiveEx(value);
					openCountDownDesc.SetActiveEx(false);
				}
			}
		}

		void RefreshObtaibDesc(ConfItem confItemProp)
		{
			itemInfo.SetTextEx(string.Format(Locale.L("ui.item.obtain.way.desc"), confItemProp.NameWithColor));
		}

		void RefreshItemInfo(ConfItem confItemProp)
		{
			btnObtain.value = true;
			btnGiftBag.value = false;
			btnGiftBag.SetActiveEx(false);
			ShowObtainTab();
			// desc3 takes precedence over desc1 whenever it is set.
			if (confItemProp.desc3 == null) {
				itemInfo.SetTextEx(Locale.L(confItemProp.desc1));
			}
			else {
				itemInfo.SetTextEx(Locale.L(confItemProp.desc3));
			}
		}

		void RefreshGiftInfo(ConfItem confItemProp)
		{
			var confItemGift = confItemProp as ConfItemGift;
			// With shieldPreview, the gift tab is hidden and the obtain tab shows instead.
			if (confItemGift != null && confItemGift.shieldPreview) {
				btnGiftBag.SetActiveEx(false);
				giftList.SetActiveEx(false);
				btnGiftBag.value = false;
				btnObtain.value = true;
				ShowObtainTab();
			}
			else {
				btnGiftBag.SetActiveEx(true);
				btnGiftBag.value = true;
				btnObtain.value = false;
				ShowGiftBagTab();
			}
			var delayStr = Bean<ItemMan>.Instance.GetDelayGiftOpenCondition(confItemProp as ConfItemGift);
			//内容
			if (confItemProp.desc3 == null) {
				// The text is the description, then the level label followed by req_level, then
				// the delay condition on its own line.
				itemInfo.SetTextEx(string.Format("{0}\n{1}{2}\n{3}", Locale.L(confItemProp.desc1), Locale.L("MainPackageTips_Item_Req_Level"), (confItemProp as ConfItemGift).req_level, delayStr));
			}
			else {
				itemInfo.SetTextEx(string.Format("{0}\n{1}{2}\n{3}", Locale.L(confItemProp.desc3), Locale.L("MainPackageTips_Item_Req_Level"), (confItemProp as ConfItemGift).req_level, delayStr));
			}
			//是否包含随机道具
			if (Bean<ItemMan>.Instance.IsGiftContainedRandomItem(confItemProp as ConfItemGift)) {
				btnObtain.value = true;
				btnGiftBag.value = false;
				btnGiftBag.SetActiveEx(false);
				ShowObtainTab();
			}
			else {
				var items = Bean<ItemMan>.Instance.GetGiftContainedItems(confItemProp as ConfItemGift);
				giftList.SetData(new ListProvider(items), true);
			}
		}

		void RefreshChangeCard(DataItemChangeCard item)
		{
			// The rows show only for change cards whose config marks them as expiring.
			if (item != null && item.ChangeCardConf.expired) {
				expiredTimeLabel.SetActiveEx(true);
				expiredTime.SetActiveEx(true);
				restCountLabel.SetActiveEx(true);
				restCount.SetActiveEx(true);
				// A negative remaining count shows the endless-use text.
				if (item.RemainUseCount < 0) {
					restCount.SetTextEx(Locale.L("ui.item.change.card.rest.endless"));
				}
				else {
					restCount.SetTextEx(item.RemainUseCount);
				}
				// expiredTime is scaled down by 1000 before ServerTime formats it as a date and
				// time.
				expiredTime.SetTextEx(Bean<TimeMan>.Instance.ServerTime(item.expiredTime / 1000, "yyyy/MM/dd HH:mm:ss"));
			}
			else {
				restCountLabel.SetActiveEx(false);
				restCount.SetActiveEx(false);
				expiredTimeLabel.SetActiveEx(false);
				expiredTime.SetActiveEx(false);
			}
		}

		void RefreshObtainWay(ConfItem confItemProp)
		{
			var cmd = Command;
			if (cmd == null) return;
			var ways = Bean<ItemMan>.Instance.GetObtainWays(confItemProp, CmdID.CmdItemInfo);
			// Null or empty ways show the no-approach label and clear the list.
			if (ways != null && ways.Count > 0) {
				noApproachInfo.SetActiveEx(false);
				obtainList.SetData(new ListProvider(ways), true);
			}
			else {
				noApproachInfo.SetActiveEx(true);
				obtainList.SetData(null, true);
			}
		}

		/// <summary>
		/// The tab methods keep both toggles in step with whichever list is visible.
		/// </summary>
		void ShowGiftBagTab()
		{
			giftList.SetActiveEx(true);
			obtainList.SetActiveEx(false);
			ObtainWayRoot.SetActiveEx(false);
			btnGiftBag.value = true;
			btnObtain.value = false;
		}

		void ShowObtainTab()
		{
			giftList.SetActiveEx(false);
			obtainList.SetActiveEx(true);
			ObtainWayRoot.SetActiveEx(true);
			btnGiftBag.value = false;
			btnObtain.value = true;
		}

		/// <summary>
		/// The command for this window; its action picks which refresh runs on OnRefresh.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdItemInfo)
			{

			}

			public DataItemProp item { set; get; }

			public ICmdAction<GUIItemInfo> action;

			public bool showUseBtn = true;//默认是可以使用的
		}

		/// <summary>
		/// Of the four actions, this is the only one that sets dataItem and allows the Use button.
		/// </summary>
		public class CmdActionOpenInBag : ICmdAction<GUIItemInfo>
		{
			public DataItem item;

			public void OnRefresh(GUIItemInfo win)
			{
				win.SetItemData(item, true);
			}
		}

		public class CmdActionShowInfoOnly : ICmdAction<GUIItemInfo>
		{
			public ConfItem item;

			public void OnRefresh(GUIItemInfo win)
			{
				win.RefreshItem(item, false);
			}
		}

		public class CmdActionShowCost : ICmdAction<GUIItemInfo>
		{
			public ConfCost cost;

			public void OnRefresh(GUIItemInfo win)
			{
				// The cost id is looked up as an item; if none is found, RefreshItem returns at
				// once.
				win.RefreshItem(Config.Get<ConfItem>(cost.cost_id), false);
			}
		}

		public class CmdActionShowWithObtainWay : ICmdAction<GUIItemInfo>
		{
			public ConfItem item;

			public void OnRefresh(GUIItemInfo win)
			{
				win.RefreshItem(item, false);
				// Runs after RefreshItem, so this obtain-way sentence replaces the description
				// RefreshItem wrote.
				win.RefreshObtaibDesc(item);
			}
		}
		
		class LabelCountdownDescCustomizer : GUICountdownLabel.PostCustomizer
		{
			public override string Customize(string remainingTimeText, System.TimeSpan remaining)
			{
				// Wraps the remaining-time text in the localized open-time message.
				return Locale.L("ItemGift_condition_OpenTimeDesc",new object[]{remainingTimeText});
			}
		}
	}
}
