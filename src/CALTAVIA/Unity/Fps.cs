/*
 * Counts frames per wall-clock second. OnFrame increments a counter, and when the whole second
 * changes, the count becomes CurFps and restarts from zero.
 */
using System;

namespace CALTAVIA.Unity
{
	public class Fps
	{
		private int frameCount;
		private int lastFps;
		private long lastUpdateTimeSecond;

		public int CurFps
		{
			get { return lastFps; }
		}
		
		public void OnFrame()
		{
			this.frameCount++;
			var nowSecond = (long)TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds;
			// The first call always differs from the initial zero, so the first published value
			// counts just one frame.
			if (nowSecond != this.lastUpdateTimeSecond)
			{
				this.lastUpdateTimeSecond = nowSecond;
				OnSecondTick();
			}
		}

		private void OnSecondTick()
		{
			lastFps = frameCount;
			frameCount = 0;
		}
	}
}
