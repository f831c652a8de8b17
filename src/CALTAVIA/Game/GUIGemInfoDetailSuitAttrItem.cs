/*
 * Renders one suit tier: a title with the number of pieces the tier needs, then a table of
 * GUIGemInfoDetailAttr rows for its attributes and optional passive skill. Every row is grayed
 * while the owned count is below the requirement.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemInfoDetailSuitAttrItem : UIListItem
    {
        public class SuitDataDisplay
        {
            public ConfItemGemSuit.ConfGemSuitCondition Conf;
            public int SuitCount;
        }

        private readonly ListProvider provider = new ListProvider();
        public UILabel title;
        public TableLayout attr_table;
        public override bool IsRightItemForData(object d)
        {
            return d is SuitDataDisplay;
        }
        public override void OnItemDataUpdated(int index, object d)
        {
            SuitDataDisplay dataDisplay = d as SuitDataDisplay;
            if (dataDisplay == null)
                return;

            var suitConf = dataDisplay.Conf;
            // A tier with neither attributes nor a skill returns without touching the labels, so
            // the item keeps whatever it showed before.
            if ((suitConf.suit_attrs == null || suitConf.suit_attrs.Length <= 0) && suitConf.suit_skill <= 0)
                return;
            var suitCount = suitConf.need_suit;
            // For example, need_suit 3 with SuitCount 2 is inactive and gray, while a SuitCount of
            // 3 or more activates the tier.
            bool is_actived = dataDisplay.SuitCount >= suitCount;
            title.SetTextEx(Locale.L("ui.equipment.suits.name", suitCount));
            title.SetDarkenEx(!is_actived);
            List<GUIGemInfoDetailAttr.AttrDisplayData> data = new List<GUIGemInfoDetailAttr.AttrDisplayData>();
            int count = suitConf.suit_attrs == null ? 0 : suitConf.suit_attrs.Length;
            for (int k = 0; k < count; k++)
            {
                var conf = suitConf.suit_attrs[k];
                data.Add(new GUIGemInfoDetailAttr.AttrDisplayData { Conf=conf,passiveSkillId=0,IsGray=!is_actived});
            }
            // The skill row is appended after all attribute rows, so it is always last.
            if(suitConf.suit_skill>0)
            {
                data.Add(new GUIGemInfoDetailAttr.AttrDisplayData { Conf=null,passiveSkillId=suitConf.suit_skill,IsGray=!is_actived});
            }
            provider.Set(data);
            attr_table.SetData(provider);
        }
    }
}
