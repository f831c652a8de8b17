/*
 * Lists read from XML of command ids and bundle names, split into direct and potential groups, for
 * each of three modes: pve, pvp and peak_pvp. Only the last potential list is marked optional.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("uipreload")]
	public class ConfUIPreload
	{
		public CmdID[] pve_used_cmdids;
		public string[] pve_directly_used_bundles;
		public string[] pve_protential_used_bundles;		
		public CmdID[] pvp_used_cmdids;
		public string[] pvp_directly_used_bundles;
		public string[] pvp_protential_used_bundles;
		public CmdID[] peak_pvp_used_cmdids;
		public string[] peak_pvp_directly_used_bundles;
		[Optional]
		public string[] peak_pvp_protential_used_bundles;
	}
}
