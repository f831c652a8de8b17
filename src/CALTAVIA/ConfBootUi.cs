/*
 * Holds two serialized arrays, the ConfCmd boot_cmds and the ConfWindow boot_windows, loaded as
 * AppConfig.bootui.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA{
	[Serializable]
	public class ConfBootUi {
		public ConfCmd[] boot_cmds;
		public ConfWindow[] boot_windows;
	}
}
