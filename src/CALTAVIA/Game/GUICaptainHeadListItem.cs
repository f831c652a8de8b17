/*
 * List cell that shows one captain's head icon. It accepts only DataCaptain items, shows the
 * captain's hero when there is one and otherwise its hero config, and darkens captains that are
 * not yet obtained. It marks the cell as selected when the captain id matches CaptainMan's
 * CaptainIdForCaptainInfo.
 */
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainHeadListItem : UIListItem
    {
        #region IUIListItemActor

        [AutoLuaApi]
        public UIUnifiedIcon heroIcon;
        [AutoLuaApi]
        public GameObject selectedFlag;
        private DataCaptain captain;

        public override bool IsRightItemForData(object d)
        {
            return d is DataCaptain;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            // A null d leaves the icon as it was and turns the selected flag off.
            captain = (DataCaptain)d;
            if (heroIcon != null && captain != null)
            {
                var hero = captain.Hero;
                if (hero != null)
                    heroIcon.Show(hero);
                else
                    heroIcon.Show(captain.HeroConf);
                // Darkening is set on every update, so a reused cell clears it for obtained
                // captains.
                heroIcon.SetDarkenEx((captain.CaptainStatus == CaptainStatus.CAPTAIN_UNOBTAINED));
            }
            selectedFlag.SetActiveEx(captain!=null && captain.CaptainId == Bean<CaptainMan>.Instance.CaptainIdForCaptainInfo);
        }

        #endregion
    }
}
