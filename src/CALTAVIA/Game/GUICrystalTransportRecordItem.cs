/*
 * Fills one record row: after the base update, it casts the row data to a record and shows its
 * text.
 */
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICrystalTransportRecordItem : UILayoutViewItem
	{		
		public UILabel  label;

		protected override void OnItemDataUpdated(int index, object d)
		{	
			base.OnItemDataUpdated(index, d);
			DataCrystalTransportRecord itemData = (DataCrystalTransportRecord)d;
			label.SetTextEx(itemData.text);
		}
	}
}
