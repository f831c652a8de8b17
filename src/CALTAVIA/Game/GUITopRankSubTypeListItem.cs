/*
 * List row for a ranking sub-type entry, which is any level above 0. On data update it writes the
 * localized description into both labels; on refresh it shows or hides the highlight and selected
 * label from isSelect.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITopRankSubTypeListItem : UILayoutViewItem
    {
        public UILabel typeDesc;

        public UISprite selectedEffect;

        public UILabel selectedDesc;

        public override bool IsRightItemForData(object d, int level)
        {
            return level > 0;
        }
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            TopRankingListTypeData rankingTypeData = d as TopRankingListTypeData;
            typeDesc.SetTextEx(Locale.L(rankingTypeData.desc));
            selectedDesc.SetTextEx(Locale.L(rankingTypeData.desc));
        }
        protected override void OnItemRefresh(int i, object d)
        {
            base.OnItemRefresh(i, d);
            TopRankingListTypeData rankingTypeData = d as TopRankingListTypeData;
            // The selection visuals follow isSelect on every refresh, not only when data changes.
            selectedEffect.SetActiveEx(rankingTypeData.isSelect);
            selectedDesc.SetActiveEx(rankingTypeData.isSelect);
        }
    }
}
