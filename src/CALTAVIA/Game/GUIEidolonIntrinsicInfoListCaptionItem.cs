/*
 * Shows the caption row of the eidolon intrinsic info list. It accepts only
 * EidolonIntrinsicInfoListCaptionData and writes its Caption into one label, or blanks the label
 * when the data is missing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoListCaptionItem : UIListItem
    {
        [SerializeField] UILabel labelCaption;

        #region override
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonIntrinsicInfoListCaptionData;
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            EidolonIntrinsicInfoListCaptionData data = d as EidolonIntrinsicInfoListCaptionData;
            base.OnItemDataUpdated(i, d);

            if (data == null)
            {
                Clear();
                return;
            }
            else
            {
                // labelCaption has no null check here or in Clear, so it must be assigned in the
                // inspector.
                labelCaption.SetTextEx(data.Caption);
            }
        }

        #endregion

        void Clear()
        {
            labelCaption.SetTextEx(string.Empty);
        }
    }
}
