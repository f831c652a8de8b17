/*
 * Renders one row of a gem attribute table: either an attribute name and value from a config pack,
 * or the localized description of a passive skill. Rows are built by GUIGemInfoDetailSuitAttrItem,
 * which sets IsGray for suit tiers not yet reached. Each update clears all three labels before it
 * fills and tints them.
 */
using System.Runtime;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
	public class GUIGemInfoDetailAttr : UIListItem
	{
        /// <summary>
        /// Conf is checked first, so it takes precedence when both are set; passiveSkillId is used
        /// only when Conf is null and the id is positive.
        /// </summary>
        public class AttrDisplayData
        {
            public ConfCommonAttrSetPack Conf;
            public int passiveSkillId;
            public bool IsGray;
        }

        public UILabel content1;
		public UILabel content2;
        public UILabel content3;

		public override bool IsRightItemForData(object d)
		{
			return d is AttrDisplayData;
		}
		public override void OnItemDataUpdated(int i, object d)
		{
            // Clearing first means a reused row never keeps text from its previous data, even when
            // neither branch below applies.
            SetEmpty();
            var data = d as AttrDisplayData;
            if (data == null)
                return;
            if (data.Conf != null)
            {
                content1.SetTextEx(string.Empty);
                content2.SetTextEx(data.Conf.AttrSetName);
                content3.SetTextEx(data.Conf.AttrSetValue);
            }
            else if (data.passiveSkillId > 0)
            {
                content1.SetTextEx(string.Empty);
                content3.SetTextEx(string.Empty);
                var skill = Config.Get<ConfSkill>(data.passiveSkillId);
                if (skill != null)
                    content2.SetTextEx(Locale.L(skill.desc));
            }
            // The tint is applied even when both branches were skipped, so an empty row still
            // turns gray or white.
            if (data.IsGray)
            {
                SetLabelColorGray();
            }
            else
            {
                SetLabelColorWhite();
            }
		}

        void SetLabelColorWhite()
        {
            content1.SetColorEx(Color.white);
            content2.SetColorEx(Color.white);
            content3.SetColorEx(Color.white);
        }
        void SetLabelColorGray()
        {
            content1.SetColorEx(Color.gray);
            content2.SetColorEx(Color.gray);
            content3.SetColorEx(Color.gray);
        }

        void SetEmpty()
        {
            content1.SetTextEx(string.Empty);
            content2.SetTextEx(string.Empty);
            content3.SetTextEx(string.Empty);
        }
    }
}
