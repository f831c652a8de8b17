using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIModuleUnlockRewardListDatum
	{
		/// <summary>
		/// Static, so one value is shared by every list entry.
		/// </summary>
		public static int ConditionViewableBy { get; set; }

		public bool Selected { get; set; }
		public DataModuleUnlockReward InternalData { get; set; }
	}
}
