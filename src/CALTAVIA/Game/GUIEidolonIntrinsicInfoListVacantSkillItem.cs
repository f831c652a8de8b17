/*
 * Placeholder row for an empty skill slot: it claims only EidolonIntrinsicInfoListVacantSkillData
 * and sets no content from it.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoListVacantSkillItem : UIListItem
    {
        #region override
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonIntrinsicInfoListVacantSkillData;
        }
        #endregion
    }
}
