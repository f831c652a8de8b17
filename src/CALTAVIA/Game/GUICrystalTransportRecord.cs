/*
 * Shows crystal transport record entries by wrapping the given list in a data provider for the
 * list view.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICrystalTransportRecord : GUIView
	{
		public UIListView          itemList;
		public GUICrystalTransportRecordItem    listItem;
		
		public void ShowRecord(List<DataCrystalTransportRecord> list)
		{
			this.itemList.SetData(new UILayoutViewDataProvider(list), true, true);
		}
	}
}
