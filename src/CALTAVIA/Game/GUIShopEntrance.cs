/*
 * A window listing the shop entrances. OnInit gathers, once, every ConfShopConst flagged
 * is_show_in_entrace into shopList, which the provider wraps. This keeps list indices aligned with
 * shopList for click handling. OnRefresh re-checks shop availability, rebinds the list, and
 * triggers the entrance tutorial step 0.1 seconds later. While shown, a wedding-divorce event also
 * refreshes the list. GetButton and DoTutorialStep let the tutorial reach a cell by its 1-based
 * position.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIShopEntrance : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdShopEntranceContents)
            {

            }
        }

        public GUIShopCell shopCell;
        public UIListView list;

        /// <summary>
        /// Built once and filled in OnInit. OnRefreshShopCells rebinds this same provider instead
        /// of rebuilding the list.
        /// </summary>
        private UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
        private List<ConfShopConst> shopList = new List<ConfShopConst>();

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();

            var items = Config.ReadFullDict<ConfShopConst>();
            // The order of the list follows the dictionary's value order, so shopList index n is
            // the nth displayed cell.
            foreach(var e in items.Values)
            {
                if (e.is_show_in_entrace)
                    shopList.Add(e);
            }
            provider.Set(shopList);

            var listener = new ListEventListener { onClickItem = OnClickShopCell };
            list.AddEventListener(listener);
        }

        protected override void OnShow()
        {
            WeddingTool.OnWeddingDivorce += OnRefresh;
        }

        protected override void OnHide()
        {
            WeddingTool.OnWeddingDivorce -= OnRefresh;
        }

        private void InitView()
        {

        }

        private void InitEventHandler()
        {
            shopCell.OnInit();
        }

        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            // Nothing refreshes unless the window was opened with its own Cmd type.
            if (cmd == null) return;

            OnRefreshShopCells();
            // The tutorial trigger is deferred by 0.1 seconds rather than fired in the same
            // refresh.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelShopEntranceShow");
            });
        }

        private void OnRefreshShopCells()
        {
            Bean<ShopMan>.Instance.CheckShopOpen();
            list.SetData(provider, false, true);
        }

        private void OnClickShopCell(EventBase evt)
        {
            // The list index is 0-based and is used directly against shopList.
            int index = (evt as ListEvent).index;
            OnClickShopCellByIndex(index);
        }

        private void OnClickShopCellByIndex(int index)
        {
            // An openable shop is opened at its first page (0). Otherwise the player is shown that
            // shop's unlock description.
            if (Bean<ShopMan>.Instance.CanOpenShop(shopList[index]) && shopList[index] != null)
            {
                ShopTool.OpenShop(shopList[index].shop_type, 0);
            }
            else
            {
                if (shopList[index] != null)
                    UIUtils.ShowSystemErrorMessage(Bean<ShopMan>.Instance.GetShopUnlockDesc(shopList[index].shop_type, false));
            }
        }

        public override GameObject GetButton(string buttonAlias, int param)
        {
            // param is a 1-based cell position. It must be positive and no larger than either
            // shopList or the list's current data. Example: param 2 returns the cell at list index
            // 1. "WholeUI" returns the window itself, and any other alias returns null.
            if (buttonAlias == "ClickShop")
            {
                if (param > 0 && list != null)
                if (shopList != null)
                    if (param <= shopList.Count)
                {
                        var dp = list.GetData();
                        if (dp != null)
                        {
                            if (param <= dp.Count)
                            {
                                GUIShopCell ingo = (list.GetItemAtIndex(param - 1)) as GUIShopCell;
                                if (ingo != null)
                                    return ingo.gameObject;
                            }
                        }
                    }
            }
            else if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickShop")
            {
                if (param > 0 && list != null)
                    if (shopList != null)
                        if (param <= shopList.Count)
                        {
                            // This converts the tutorial's 1-based position to the 0-based index
                            // used by the click logic.
                            OnClickShopCellByIndex(param - 1);
                        }
            }
        }
    }
}
