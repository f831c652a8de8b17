/*
 * List row for one extra attribute, showing its description in green when achieved and in gray
 * otherwise.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailExtraAttr : UIListItem {

    public UILabel Content;

    public override bool IsRightItemForData(object d){
        return d is GUITreasureExtraAttrInfo.TreasureExtraAttr;
    }

    public override void OnItemDataUpdated(int i, object d){
        GUITreasureExtraAttrInfo.TreasureExtraAttr data = d as GUITreasureExtraAttrInfo.TreasureExtraAttr;
        if(data == null) return;
        Content.SetTextEx(data.attr != null ? data.attr.GetDesc() : null);
        if(data.achieved)
            Content.SetColorEx(Color.green);
        else
            Content.SetColorEx(Color.gray);
        // Setting the row height to the label height lets the table stack rows whose text wraps to
        // different heights.
        widget.height = Content.height;
    }

}

}
