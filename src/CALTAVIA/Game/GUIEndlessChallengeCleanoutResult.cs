/*
 * Shows the results of an endless-challenge wipe, driven by the base class's cleanout controller.
 * Each refresh resets the running totals. OnSetResultList wraps every controller entry with this
 * controller for the per-floor list. As the controller reports newly displayed floors,
 * OnControllerUpdate adds their awards to sumConfBonus and redraws the summary icons. Closing
 * either asks the controller for the remaining entries or, once the wipe is finished, hides the
 * window. It then opens the buff window if buffs remain and updates the main window's command.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeCleanoutResult : GUICleanoutResultBase
    {
        public UIListView resultList;
        public UIUnifiedIcon[] sumIcons;
        public UnityEngine.Collider btn;

        private readonly UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
        /// <summary>
        /// Position in DataList of the next entry whose awards are not yet summed.
        /// </summary>
        private int currentDisplayFloor = 0;
        /// <summary>
        /// One entry per distinct bonus type and id across the floors displayed so far.
        /// </summary>
        List<ConfBonus> sumConfBonus = new List<ConfBonus>();
        private EndlessChallengeController controller;

        protected override void OnInit()
        {
            normalStayTime = 0.5f;
            criticalStayTime = 0.5f;

            UIEventUtils.OnClick(btnClose, OnClickClose);
            UIEventUtils.OnClick(btn, OnClickClose);
    	}

        protected override void OnRefresh()
        {
            // Resetting the totals and the cursor lets a repeated showing sum again from the first
            // entry.
            sumConfBonus.Clear();
            currentDisplayFloor = 0;
            controller = this.cleanoutController as EndlessChallengeController;
    	    base.OnRefresh();
        }

    	protected override void OnClickClose()
        {
            if (cleanoutController.IsCleanoutFinished())
            {
                Bean<UIMan>.Instance.NavigateHide(Command.ID);
                // A null or empty BuffMap counts as no buff to pick.
                bool noBuff = Bean<EndlessChallengeMan>.Instance.CachedData.BuffMap == null || Bean<EndlessChallengeMan>.Instance.CachedData.BuffMap.Count == 0;

                if (!noBuff)
                    Bean<UIMan>.Instance.NavigateShow(new GUIEndlessChallengeBuff.CmdEndlessChallengeBuff(true));

                // The action passed here is empty and changes no command field.
                Bean<UIMan>.Instance.UpdateCmd<GUIEndlessChallengeMain.CmdEndlessChallenge>((cmd) =>
                {
                });
            }
            else
            {
                // Asks for the entries not yet received. For example, RealCount 10 with 4 entries
                // in DataList requests 6.
                cleanoutController.RequestToDisplay(cleanoutController.RealCount - cleanoutController.DataList.Count);
            }
        }


    	protected override void OnSetResultList()
    	{
    		var tempList = new List<CleanoutDataInfo>();

    		for (int i = 0; i < cleanoutController.DataList.Count; ++i)
    		{
    		    // Each entry carries the same controller, so a row can look up its critical info
    		    // by floor.
    		    tempList.Add(new CleanoutDataInfo() {cleanData = cleanoutController.DataList[i], controller = controller});
    		}

    		provider.Set(tempList);

    		resultList.SetData(provider);
    	}

        protected override void ScrollToBottom()
        {
            resultList.ScrollToLast();
        }

        private void SumBonus(List<ConfBonus> orgBonuses)
        {
    	    {
    		    for (int i = 0; i < orgBonuses.Count; i++)
    		    {
    				// Merges by bonus_type and bonus_id. The first occurrence is added through
    				// ItemMan.CopyConfBonus, and later ones add their counts to it. For example,
    				// two floors giving 3 of one item each leave a single entry of 6.
    				ConfBonus conf = sumConfBonus.Find(o => o.bonus_type == orgBonuses[i].bonus_type
    					&& o.bonus_id == orgBonuses[i].bonus_id);
    				if (conf == null)
    				{
    					conf = ItemMan.CopyConfBonus(orgBonuses[i]);
    					sumConfBonus.Add(conf);
    				}
    				else
    				{
    					conf.bonus_count += orgBonuses[i].bonus_count;
    				}
    		    }
        	}
        }

        protected override void OnControllerUpdate(int count)
        {
            base.OnControllerUpdate(count);
            // The cursor advances count times, even past the end of DataList or over null entries;
            // only valid entries are summed.
            for (int i = 0; i < count; ++i)
            {
                if ( currentDisplayFloor < cleanoutController.DataList.Count
                    && cleanoutController.DataList[currentDisplayFloor] != null)
                    SumBonus(cleanoutController.DataList[currentDisplayFloor].awardList);
                ++currentDisplayFloor;
            }

            // Icons beyond the number of distinct bonuses are hidden. Bonuses beyond the icon
            // count are not shown.
            for (int i = 0; i < sumIcons.Length; ++i)
            {
                if (i < sumConfBonus.Count)
                {
                    sumIcons[i].ShowEx(sumConfBonus[i]);
                }
                else
                {
                    sumIcons[i].SetActive(false);
                }
            }
        }
    }
}
