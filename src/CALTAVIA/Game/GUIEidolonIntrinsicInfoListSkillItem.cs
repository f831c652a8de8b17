/*
 * Shows a skill row with a name and a description. Both labels are tinted with the inspector's on
 * or off colours according to the data's On flag. Missing data blanks both texts.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoListSkillItem : UIListItem
    {
        [SerializeField] Color cNameOn;
        [SerializeField] Color cNameOff;
        [SerializeField] Color cDescOn;
        [SerializeField] Color cDescOff;
        [SerializeField] UILabel labelName;
        [SerializeField] UILabel labelDesc;

        #region override
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonIntrinsicInfoListSkillData;
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            EidolonIntrinsicInfoListSkillData data = d as EidolonIntrinsicInfoListSkillData;
            base.OnItemDataUpdated(i, d);

            if (data == null)
            {
                Clear();
                return;
            }
            else
            {
                labelName.SetTextEx(data.Name);
                labelDesc.SetTextEx(data.Desc);
                // For example, On true uses cNameOn and cDescOn, and On false uses cNameOff and
                // cDescOff.
                labelName.SetColorEx(data.On?cNameOn:cNameOff);
                labelDesc.SetColorEx(data.On?cDescOn:cDescOff);
            }
        }

        #endregion

        /// <summary>
        /// Only the texts are cleared; the label colours keep whatever the last update set.
        /// </summary>
        void Clear()
        {
            labelName.SetTextEx(string.Empty);
            labelDesc.SetTextEx(string.Empty);
        }

    }
}
