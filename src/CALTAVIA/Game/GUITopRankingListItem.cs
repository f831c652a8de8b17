/*
 * Fills one row of the generic top ranking list. The ranking type's factory object supplies the
 * values for the last three columns, and any null value is shown as the localized none text.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITopRankingListItem : GUICommonTopRankListItem
    {
        public UILabel filed3;
        public UILabel field4;

        /// <summary>
        /// Accepts every data row, whatever its ranking type.
        /// </summary>
        protected override bool HookRightItemForData(DataRank d)
        {
            return true;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            RankingTypeFactory.Create(dataRank.rankingType).SetLastThreeFieldsValue(dataRank, SetLastThreeRankItemData);
        }
        
        /// <summary>
        /// The arguments map in order to field2, filed3 and field4.
        /// </summary>
        private void SetLastThreeRankItemData(object fieldName2, object fieldName3, object fieldName4)
        {
            if (fieldName2 == null) field2.SetTextEx(Locale.L("ui.rankinglist.none"));
            else field2.SetTextEx(fieldName2);
            if (fieldName3 == null) filed3.SetTextEx(Locale.L("ui.rankinglist.none"));
            else filed3.SetTextEx(fieldName3);
            if (fieldName4 == null) field4.SetTextEx(Locale.L("ui.rankinglist.none"));
            else field4.SetTextEx(fieldName4);
        }
    }
}
