/*
 * Describes one recommended-module entry read from XML: its module, icon, the command used to
 * enter it and a priority value.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("accessrecommend")]
	public class ConfAccessRecommend {
		[ID]
		public int id;
		public string recommend_name;
		[Required]
		public ModuleName recommend_module = ModuleName.MODULE_NAME_NONE;
		[Sprite]
		public string icon_path;
		public CmdID enter_recommend_cmd;
		public int recommend_priority;
	}
}
