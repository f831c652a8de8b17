/*
 * List item for one cleanout result that shows its rewards, currencies and critical marker, plus,
 * for treasure plunder cleanouts, the fragment won. A multi-run cleanout labels each entry with
 * its order. A single run hides every reward and reveals them one per 0.15 seconds through
 * DisplayItems. Once the reveal passes the last reward, ShowPanelBtns puts the result window into
 * its finished state. displayedItemCount is the shared progress counter, and DisplayAll jumps it
 * straight to done.
 */
using System.Collections.Generic;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICleanoutResultItem : UIListItem
    {
    	public UILabel orderLabel;
        public GridLayout awardsLayout;
        public UIUnifiedIcon[] monies;
        public HorizontalLayout titleLayout;
        public GameObject critical;
    	private readonly ListProvider provider = new ListProvider();
        public UILabel resultLabel;

        public UILabel emptyLabel;

        protected override void OnStart()
        {
            base.OnStart();

            if (monies != null)
            {
                foreach (var item in monies)
                {
                    // Money icons use the xCount count display and the OnlyMain setting.
                    item.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                    item.Params.OnlyMain = true;
                }
            }
        }

        public override bool IsRightItemForData(object d)
    	{
    		return d is CleanoutData;
    	}

        /// <summary>
        /// 已经显示过
        /// </summary>
        public bool displayed
        {
            // True when there is no award list or the counter has passed the award count; with 3
            // awards it becomes true only once the counter reaches 4.
            get
            {
                if (awardList != null)
                {
                    return displayedItemCount > awardList.Count;
                }
                return true;
            }
        }

        /// <summary>
        /// Counts reveal steps and is reset to 0 before each single-run reveal.
        /// </summary>
        private int displayedItemCount;

        private List<ConfBonus> awardList;

    	public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index,d);

    		CleanoutData cleanoutData = d as CleanoutData;
            if (cleanoutData != null)
            {
                awardList = cleanoutData.awardList;
                provider.Set(awardList);
                awardsLayout.SetData(provider);
                critical.SetActiveEx(cleanoutData.isCritical);
                emptyLabel.SetActiveEx(awardList == null || awardList.Count == 0);

                if (CleanoutController.Current is TreasurePlunderCleanoutController)
                {
                    resultLabel.SetActiveEx(true);
                    if (cleanoutData.mainDropId > 0)
                    {
                        // A mainDropId above 0 names the fragment from ConfItemTreasureFragment;
                        // otherwise the nothing-won text is shown.
                        resultLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.success", Config.Get<ConfItemTreasureFragment>(cleanoutData.mainDropId).Name));
                    }
                    else
                    {
                        resultLabel.SetTextEx(Locale.L("ui.treasure.grab.cleanout.nothing"));
                    }
                }
                else
                {
                    resultLabel.SetActiveEx(false);
                }
               
                

                // With no current controller, the entry is treated as a single run.
                if (CleanoutController.Current != null && CleanoutController.Current.RealCount != 1)
                {
                    orderLabel.SetTextEx(CleanoutController.Current.CleanoutOrderLocale(index));
                    orderLabel.SetActiveEx(true);
                }
                else
                {
                    orderLabel.SetActiveEx(false);
                    //非扫荡逐个显示
                    for (int i = 0; awardList != null && i < awardList.Count; i++)
                    {
                        var uIListItem = awardsLayout.ItemAt(i);
                        if (uIListItem != null)
                        {
                            UIWidget widget = uIListItem.GetComponent<UIWidget>();
                            if (widget != null)
                                widget.SetAlphaEx(0);
                        }
                    }
                    displayedItemCount = 0;
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.15f, DisplayItems);
                }

                Setcurrency(cleanoutData.moneyList);

                titleLayout.Relayout();
            }
            else
            {
                LogMan.Warning("cleanoutData is null");
            }
        }

        void Setcurrency(List<ConfBonus> moneyList)
        {
            if (monies != null && monies.Length > 0)
            {
                for (int i = 0; i < monies.Length; i++)
                {
                    // Slots beyond the money list are hidden: 3 slots with 2 entries shows slots 0
                    // and 1 and hides slot 2.
                    if (i >= moneyList.Count)
                    {
                        monies[i].SetActiveEx(false);
                        continue;
                    }

                    monies[i].SetActiveEx(true);
                    monies[i].ShowEx(moneyList[i]);
                }
            }
        }

        public void DisplayAll()
        {
            // Count plus one makes displayed true, so any pending DisplayItems chain stops at its
            // next call.
            displayedItemCount = awardList.Count + 1;
            for (int i = 0; i < awardList.Count; i++)
            {
                UIListItem uIListItem = awardsLayout.ItemAt(i);
                if (uIListItem != null)
                {
                    UIWidget widget = uIListItem.GetComponent<UIWidget>();
                    widget.SetAlphaEx(1);
                }
            }
        }

        private void DisplayItems()
        {
            if(displayed)
                return;
            // Shows the item at the counter, then advances. With 2 awards, calls run at 0, 1 and
            // 2, and only after the third does displayed become true and ShowPanelBtns get
            // scheduled.
            UIListItem uiListItem = awardsLayout.ItemAt(displayedItemCount);
            if (uiListItem != null)
            {
                UIWidget widget = uiListItem.GetComponent<UIWidget>();
                widget.SetAlphaEx(1);
            }
            displayedItemCount++;
            if (displayed)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.15f, ShowPanelBtns);
            }
            else
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.15f, DisplayItems);
            }
        }

        void ShowPanelBtns()
        {
            // Looks up the open result window; if found, its grid and buttons switch to the
            // finished state.
            GUICleanoutResultCommon cmn = Bean<UIMan>.Instance.GetWindow<GUICleanoutResultCommon>(WindowID.WinCleanoutResult);
            if (cmn != null)
                cmn.RefreshGrid(true);
        }
    }
}
