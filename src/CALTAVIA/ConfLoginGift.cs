using System;
using System.Collections.Generic;

namespace CALTAVIA {
	/// <summary>
	/// A gift bag sold in a login activity: its items, price and texts.
	/// </summary>
	[Serializable]
	public class ConfLoginGift {
		[ID]
		public int id;
		public int activity_id;
		public int buyIndex;
		public string title;
		public string desc;
		public List<ConfBonus> items;
		public int price;
		public int transformStatusID;
	}
}
