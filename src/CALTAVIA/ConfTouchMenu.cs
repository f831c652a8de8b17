/*
 * Pairs a module name with a command id.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType ("TouchMenu")]
	public class ConfTouchMenu {
		public ModuleName module;
		public CmdID cmd;
	}
}
