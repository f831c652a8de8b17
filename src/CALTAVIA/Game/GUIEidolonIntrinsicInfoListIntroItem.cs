/*
 * Shows the introduction text row of the eidolon intrinsic info list. It accepts only
 * EidolonIntrinsicInfoListIntroData and writes its Intro into one label, or blanks the label when
 * the data is missing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoListIntroItem : UIListItem
    {
        [SerializeField] UILabel labelIntro;

        #region override
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonIntrinsicInfoListIntroData;
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            EidolonIntrinsicInfoListIntroData data = d as EidolonIntrinsicInfoListIntroData;
            base.OnItemDataUpdated(i, d);

            if (data == null)
            {
                // Blanking the label keeps no earlier text when d is null or of another type.
                Clear();
                return;
            }
            else
            {
                labelIntro.SetTextEx(data.Intro);
            }
        }

        #endregion

        void Clear()
        {
            labelIntro.SetTextEx(string.Empty);
        }
    }
}
