/*
 * Shows a strengthen level and two attribute descriptions, either for an owned treasure looked up
 * by uuid or for a config entry alone.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailStrengthen : GUIView {

    /// <summary>
    /// 强化等级
    /// </summary>
    public UILabel strengthen_lv;
    /// <summary>
    /// 属性1
    /// </summary>
    public UILabel attr_1;
    /// <summary>
    /// 属性2
    /// </summary>
    public UILabel attr_2;

    public void Refresh(DataItemTreasure data) {
        if (data == null) return;

        // 强化当前等级
        int max_level = Bean<TreasureMan>.Instance.GetTreasureManStrengthLevel(data.uuid);
        int cur_level = data.StrengthenLevel;
        strengthen_lv.SetTextEx(string.Format("({0}/{1})", cur_level, max_level));
        
        // 属性说明
        ConfItemTreasure conf = data.TreasureConf;
        // The level label is already set at this point, so a missing config skips only the
        // attribute lines.
        if (conf == null) return;

        attr_1.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(data.uuid, 1));
        attr_2.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(data.uuid, 2));
    }

    public void Refresh(ConfItemTreasure conf) {
        if (conf == null) return;

        // 强化当前等级
        int max_level = Bean<TreasureMan>.Instance.GetTreasureManStrengthLevel(conf);
        // A config without an instance has no strengthen level, so 1 is shown as the current
        // level.
        int cur_level = 1;
        strengthen_lv.SetTextEx(string.Format("({0}/{1})", cur_level, max_level));

        // 属性说明
        attr_1.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(conf, 1));
        attr_2.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(conf, 2));
    }
}

}
