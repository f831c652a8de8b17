/*
 * Shows the process's cached PSS memory in megabytes where MemoryInfo is implemented. The sampling
 * interval is set to 20 seconds once, in the constructor, and each draw asks MemoryInfo to refresh
 * its cache before reading it.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleHeaderMemory :ConsoleHeaderWidget
	{
		public ConsoleHeaderMemory()
		{
			MemoryInfo.SetSampleInterval(TimeSpan.FromSeconds(20));
		}

		public override void OnGUI()
		{
			if (MemoryInfo.Implemented)
			{
				MemoryInfo.CachePssOnIntervalUpdate();
				var memoryKB = MemoryInfo.GetCachedPssKb();
				var textContent = string.Format("{0:F2}M", memoryKB / 1024f);
				GUILayout.Label(textContent);
			}
		}
		
		public override string Name()
		{
			return "内存";
		}
	}
}
