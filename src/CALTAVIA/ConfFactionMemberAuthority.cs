/*
 * Permission flags for one member hierarchy rank. Each bool covers one faction action, from
 * quitting and appointing through renaming and war applications to routine dungeon settings.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionmemberauthority")]
	public class ConfFactionMemberAuthority
	{
		public FactionMemberHierarchy hierarchy;
		public bool can_quit;
		public bool can_appoint;
		public bool can_recruit;
		public bool can_expel;
		public bool can_change_badge;
		public bool can_modify_bulletin;
		public bool can_upgrade_faction;
		public bool can_conduct_research;
		public bool can_abdicate;
		public bool can_rename_faction;
		public bool can_publish_notification;
		public bool can_participate_in_events;
		public bool can_remark_others;
		public bool can_remark_self;
		public bool can_apply_war;
		public bool can_change_routine_dungeon_settings;
	}
}
