/*
 * Window listing the resonance tiers for one hero element, taken from ConfCaptainElementResonance
 * by Command.heroElement. Each show scrolls to the top and rebuilds the list against the current
 * active captain count.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainElementResonance : GUIWindow
    {
        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public int heroElement;

            public Cmd() : base(CmdID.CmdCaptainElementResonance)
            {
            }
        }

        public UIList uiList;
        public Collider closeButton;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(closeButton, OnClickCloseButton);
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            uiList.ScrollTo(0);
            UpdateItems();
        }


        private void UpdateItems()
        {
            List<UIConfElementResonanceDetailItemData> items = GetShowItemList();
            uiList.SetData(new ListProvider(items), true);
        }

        private List<UIConfElementResonanceDetailItemData> GetShowItemList()
        {
            List<UIConfElementResonanceDetailItemData> res = new List<UIConfElementResonanceDetailItemData>();
            ConfCaptainElementResonance conf = Config.Get<ConfCaptainElementResonance>(Command.heroElement, true);
            if(conf != null)
            {
                int cCount = Bean<CaptainMan>.Instance.GetActiveCaptainCount(Command.heroElement);
                ConfCaptainElementResonance.ResonanceItem[] items = conf.resonances;
                // Walks tiers from last to first, adding each, and stops after the first one met.
                // Tiers needing 2, 4 and 6 captains with 4 active visit 6 (not met), then 4 (met,
                // stop), giving [4 met, 6 not met] after reversing. If none is met, every tier is
                // added.
                for (int i = items.Length - 1; i >= 0; --i)
                {
                    bool ok = items[i].captain_count <= cCount;
                    res.Add(new UIConfElementResonanceDetailItemData(ok, Command.heroElement, items[i]));
                    if (ok)
                    {
                        break;
                    }
                }
                // Restores configuration order, since the loop added tiers backwards.
                res.Reverse();
            }
            return res;
        }
        
        private void OnClickCloseButton()
        {
            Finish();
        }
    }
}
