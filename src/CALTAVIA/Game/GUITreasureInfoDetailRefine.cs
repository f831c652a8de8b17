/*
 * Shows a treasure's refine level as (current/max). It then lists one row per refine attribute
 * pack in the config, and each row gets the treasure and a 1-based index that
 * GUITreasureInfoDetailAttr uses to look up its text.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailRefine : GUIView {

    public UILabel refine_lv;
    public TableLayout layout;

    readonly ListProvider provider = new ListProvider();


    public void OnInit() {
    }

    public void Refresh(DataItemTreasure data){
        if (data == null) return;

        int maxLevel = data.TreasureConf.refine_max_level;
        int curLevel = data.RefineLevel;
        refine_lv.SetTextEx(string.Format("({0}/{1})", curLevel, maxLevel));


        ConfItemTreasure.RefineAttrPack[] refine_attrs = data.TreasureConf.refine_attrs;
        
        List<GUITreasureInfoDetailAttr.AttrDisplayData> attrlist = new List<GUITreasureInfoDetailAttr.AttrDisplayData>();
        for(int i = 0; i < refine_attrs.Length; ++i){
            // Adding 1 makes the indices 1-based, so three packs give rows with indices 1, 2 and
            // 3.
            attrlist.Add(new GUITreasureInfoDetailAttr.AttrDisplayData() { treasure = data, index = i + 1 });
        }

        provider.Set(attrlist);
        layout.SetData(provider);
    }
}

}
