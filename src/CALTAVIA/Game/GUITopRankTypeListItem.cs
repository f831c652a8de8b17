/*
 * List row for a top-level ranking type, which is level 0. It shows the localized description and
 * a highlight when its type equals the manager's CurRankingType.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITopRankTypeListItem : UILayoutViewItem
    {
        public UILabel typeDesc;

        public GameObject selectedEffect;

        public override bool IsRightItemForData(object d, int level)
        {
            return level == 0;
        }
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            TopRankingListTypeData rankingTypeData = d as TopRankingListTypeData;
            typeDesc.SetTextEx(Locale.L(rankingTypeData.desc));

            // The highlight is decided only when data is updated, so a later change of
            // CurRankingType shows only after the next data update.
            if (rankingTypeData.type == Bean<TopRankingListMan>.Instance.CurRankingType)
            {
                selectedEffect.SetActive(true);
            }
            else
            {
                selectedEffect.SetActive(false);
            }

        }
    }
}
