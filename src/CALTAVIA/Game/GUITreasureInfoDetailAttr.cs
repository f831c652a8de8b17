/*
 * List row that shows one refine attribute line of a treasure. Its text comes from TreasureMan
 * using the treasure's uuid and the 1-based index stored in AttrDisplayData.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
public class GUITreasureInfoDetailAttr : UIListItem {

    public UILabel content1;

	public class AttrDisplayData{
		public DataItemTreasure treasure;
        public int index;
	}

	public override bool IsRightItemForData(object d){
		return d is AttrDisplayData;
	}

	public override void OnItemDataUpdated(int i, object d){
		AttrDisplayData data = d as AttrDisplayData;
		if(data == null) return;
		content1.SetTextEx(Bean<TreasureMan>.Instance.GetRefineAttrDesc(data.treasure.uuid, data.index));
	}

}

}
