using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// The device's state the top bar shows: battery charge and whether it is charging.
	/// </summary>
	public static class DeviceStatus
	{
		/// <summary>
		/// Battery charge from 0 to 1; a device that reports no battery counts as full.
		/// </summary>
		public static float BatteryPower
		{
			get
			{
				float level = SystemInfo.batteryLevel;
				return level < 0f ? 1f : level;
			}
		}

		public static bool IsBatteryCharging
		{
			get { return SystemInfo.batteryStatus == BatteryStatus.Charging; }
		}
	}
}
