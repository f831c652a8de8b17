/*
 * Keeps one shared set of device debug switches. The constructor is private and GetInstance
 * returns an eagerly created static instance, so every caller sees the same fields. All switches
 * start on except LowMemory.
 */
using UnityEngine;
using System;

namespace CALTAVIA
{
	[Serializable]
	public class ConfDeviceDebug
	{
		private static readonly ConfDeviceDebug instance = new ConfDeviceDebug();

		public static ConfDeviceDebug GetInstance()
		{
			return instance;
		}

		private ConfDeviceDebug()
		{
		}

		public bool backgroundLoad = true;
		public bool dynamicInfoSwitchOn = true;
		public bool skillPostEffectSwitchOn = true;
		public bool animSwitchOn = true;
		public bool sceneGfxSwitchOn = true;
		public bool LowMemory = false;
	}
}
