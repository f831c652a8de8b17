/*
 * Renders one attribute row: only DataView objects are accepted, and their AttrType's display name
 * and the Hero's value for it are written through RealAttrTool; any other data is ignored.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class GUIHeroDetailAttrDisplayListItem : UIListItem
	{
		#region EditorFields
		public UILabel Name;
		public UILabel Value;

		#endregion EditorFields
		
		#region Fields
		DataView DataView_;
		#endregion Fields

		#region Method

		public override bool IsRightItemForData(object d)
		{
			return d is DataView;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			DataView dataView = d as DataView;
			if (dataView == null)
				return;

			DataView_ = dataView;

			DataHero h = DataView_.Hero;
			RealAttributeType attrType = DataView_.AttrType;

			Name.SetTextEx(RealAttrTool.GetDisplayName(attrType));
			Value.SetTextEx(RealAttrTool.GetDisplayValue(h, attrType));
		}
		#endregion

		public class DataView
		{
			public RealAttributeType AttrType;
			public DataHero Hero;
		}

	}
}
