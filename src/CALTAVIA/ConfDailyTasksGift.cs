using System;
using System.Collections.Generic;

namespace CALTAVIA {
	/// <summary>
	/// A gift bag of the daily tasks: its items, price, drawing weight and texts.
	/// </summary>
	[Serializable]
	public class ConfDailyTasksGift {
		[ID]
		public int id;
		public int activitypoint;
		public string title;
		public string desc;
		public string duration;
		public List<ConfBonus> items;
		public int needrolelevel;
		public int price;
		public int probability;
		public int weight;
		public int transformStatusID;
	}
}
