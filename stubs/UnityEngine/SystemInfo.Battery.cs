// Stands in for the Unity engine: the battery part of SystemInfo. The player runs on a desktop, so
// the level and state come from the machine's first battery under /sys/class/power_supply when it
// has one; a machine with none reports the engine's "unknown" (-1 and BatteryStatus.Unknown).
using System;
using System.IO;

namespace UnityEngine
{
	public enum BatteryStatus { Unknown = 0, Charging = 1, Discharging = 2, NotCharging = 3, Full = 4 }

	public static partial class SystemInfo
	{
		const string PowerSupplyDir = "/sys/class/power_supply";

		static string ReadBatteryFile(string name)
		{
			try
			{
				if (!Directory.Exists(PowerSupplyDir)) return null;
				foreach (var dir in Directory.GetDirectories(PowerSupplyDir, "BAT*"))
				{
					var path = Path.Combine(dir, name);
					if (File.Exists(path)) return File.ReadAllText(path).Trim();
				}
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
			return null;
		}

		/// <summary>Battery charge from 0 to 1, or -1 when the machine has no battery.</summary>
		public static float batteryLevel
		{
			get
			{
				int percent;
				var text = ReadBatteryFile("capacity");
				if (text != null && int.TryParse(text, out percent)) return Mathf.Clamp01(percent / 100f);
				return -1f;
			}
		}

		public static BatteryStatus batteryStatus
		{
			get
			{
				switch (ReadBatteryFile("status"))
				{
					case "Charging": return BatteryStatus.Charging;
					case "Discharging": return BatteryStatus.Discharging;
					case "Not charging": return BatteryStatus.NotCharging;
					case "Full": return BatteryStatus.Full;
					default: return BatteryStatus.Unknown;
				}
			}
		}
	}
}
