/*
 * Base for widgets in the console header row; bh and bw read the current ConsoleCore instance, so
 * they change whenever its skin is rebuilt.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	/// <summary>
	/// ConsoleCore顶部的Widget 不含页面
	/// </summary>
	public abstract class ConsoleHeaderWidget
	{
		public bool enabled = true;

		public abstract void OnGUI();

		public virtual void OnFrame()
		{

		}

		public abstract string Name();

		protected float bh { get { return Bean<ConsoleCore>.Instance.bh; } }
		protected float bw { get { return Bean<ConsoleCore>.Instance.bw; } }
	}
}
