/*
 * List row for one refine-unlocked extra attribute pack, written as one line of text. The line
 * holds the bracketed description, the attribute name and value pairs, then the unlock refine
 * level condition. The text is green when the pack is unlocked and gray when it is still locked,
 * as set by IsGray from the detail panel.
 */
using System.Linq;
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// 额外属性详情
    public class GUIEquipmentInfoExtraAttr : UIListItem
    {
        public UILabel Content;
        public override bool IsRightItemForData(object d)
        {
            return d is AttrDisplayData;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            // The text is cleared first, so data of the wrong type leaves an empty row instead of
            // stale text.
            SetEmpty();
            var data = d as AttrDisplayData;
            if (data == null)
                return;
            var strBld = new StringBuilder();
            strBld.AppendFormat("【{0}】", Locale.L(data.Conf.desc));
            for (int j = 0; j < data.Conf.attr_adds.Length; ++j) {
                // A comma goes before every pair except the first, and each name is followed
                // directly by its value with no space.
                if (j != 0) strBld.Append(", ");
                strBld.Append(data.Conf.attr_adds[j].AttrSetName);
                strBld.Append(data.Conf.attr_adds[j].AttrSetValue);
            }
            strBld.AppendFormat("（{0}）", Locale.L("ui.equip.attr.refine.condition", data.Conf.unlock_refine_level));
            Content.SetTextEx(strBld.ToString());
            if (data.IsGray) {
                SetLabelColorGray();
            } else {
                SetLabelColorGreen();
            }
            // The row height follows the label, so text that wraps to more lines makes the row
            // taller in the table.
            widget.height = Content.height;
        }

        void SetLabelColorGreen()
        {
            Content.SetColorEx(Color.green);
        }

        void SetLabelColorGray()
        {
            Content.SetColorEx(Color.gray);
        }

        void SetEmpty()
        {
            Content.SetTextEx(string.Empty);
        }

        /// 显示属性数据
        public class AttrDisplayData
        {
            public ConfItemEquipment.RefineExtraAttrPack Conf;
            public bool IsGray;
        }
    }
}
