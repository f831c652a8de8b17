// ______玩家的商店数据_______
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class DataShopRun
	{
		/// <summary>
		/// No initializer, so it stays null until assigned.
		/// </summary>
		public System.Collections.Generic.List<GShop> shops;
	}
}
