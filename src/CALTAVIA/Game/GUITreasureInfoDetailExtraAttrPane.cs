/*
 * Fills a table with a treasure's extra attributes, listing achieved ones before those not yet
 * achieved. Each attribute is wrapped in a record carrying the achieved flag, which
 * GUITreasureInfoDetailExtraAttr uses to pick its color.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {

public class GUITreasureInfoDetailExtraAttrPane : GUIView {

    public TableLayout layout;
    readonly ListProvider provider = new ListProvider();


    public void OnInit() {
    }

    public void Refresh(DataItemTreasure data){
        if (data == null) return;

        // 获取到宝物专用的属性集合
        List<ConfItemTreasure.Attribute> achievedAttrsExtra = Bean<TreasureMan>.Instance.GetTreasureAchievedAttrsExtra(data.uuid);
        List<ConfItemTreasure.Attribute> notAchievedAttrsExtra = Bean<TreasureMan>.Instance.GetTreasureNotAchievedAttrsExtra(data.uuid);

        List<GUITreasureExtraAttrInfo.TreasureExtraAttr> attrlist = new List<GUITreasureExtraAttrInfo.TreasureExtraAttr>();

        // Achieved attributes are added first, so they appear at the top of the table.
        for(int i=0; i<achievedAttrsExtra.Count; i++){
            attrlist.Add(new GUITreasureExtraAttrInfo.TreasureExtraAttr() { attr = achievedAttrsExtra[i] , achieved = true});
        }

        for(int i = 0; i < notAchievedAttrsExtra.Count; i++) {
            attrlist.Add(new GUITreasureExtraAttrInfo.TreasureExtraAttr() { attr = notAchievedAttrsExtra[i], achieved = false });
        }

        // The same provider instance is given new contents on every refresh and then handed back
        // to the layout.
        provider.Set(attrlist);
        layout.SetData(provider);
    }

}

}
