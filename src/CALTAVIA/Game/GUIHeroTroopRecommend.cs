/*
 * Shows every troop recommendation config entry as a list, built from all values of the
 * ConfTroopRecommend dictionary. The window listens for reward-claim changes only while shown:
 * OnShow subscribes to the HeroMan event and OnHide removes the handler. When a claim changes,
 * rows already laid out are redrawn in place. If no layout view exists yet, the list is given its
 * data again. The close button finishes the window, and for tutorials only the "WholeUI" alias
 * resolves to a GameObject.
 */
using System.Linq;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroTroopRecommend : GUIWindow
    {
        public GameObject btnClose;
        public UIListView troopList;
        
        #region cmd

        public class Cmd : CmdBase
        {
            public Cmd(CmdID cmdId) : base(cmdId)
            {}
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        #endregion

        #region life circle

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnClose, OnClickClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // This subscription must be paired with the removal in OnHide, or the hidden window
            // would still receive reward events.
            Bean<HeroMan>.Instance.OnHeroTroopRecommendGetRewardChanged += OnRewardChanged;
        }

        protected override void OnHide()
        {
            Bean<HeroMan>.Instance.OnHeroTroopRecommendGetRewardChanged -= OnRewardChanged;
        }

        protected override void OnRefresh() 
        {
            // refresh list
            if (troopList != null)
            {
                // The list always gets the full config set in dictionary value order, so a row's
                // position follows that order.
                troopList.SetData(new UILayoutViewDataProvider(Config.ReadFullDict<ConfTroopRecommend>().Values.ToList(), UILayoutViewOption.None), false, true);
            }
        }

        private void OnRewardChanged()
        {
            if(troopList != null)
            {
                UILayoutView layoutView = troopList.LayoutView;

                if(layoutView != null)
                {
                    // Redraws the existing rows instead of rebuilding the data, so the rows pick
                    // up new claim states.
                    layoutView.RefreshAll();
                }
                else
                {
                    troopList.SetData(new UILayoutViewDataProvider(Config.ReadFullDict<ConfTroopRecommend>().Values.ToList(), UILayoutViewOption.None), false, true);
                }
            }
        }

        private void OnClickListItem(ListEvent e)
        {
        }

        #endregion

        private void OnClickClose()
        {
            Finish();
        }

        #region tutorial
        public override GameObject GetButton(string buttonAlias, int param)
        {
            // The tutorial can only target the whole window; any other alias yields null.
            if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
        #endregion
    }
}
