/*
 * A list row for a cross-server faction war entrant, showing the faction name and the short name
 * of its server.
 */
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using LANRAREL.Realm;

namespace CALTAVIA.Game
{
    public class GUIFactionWarCrossServerContentantListItem : UILayoutViewItem
    {
        public UILabel factionName;
        public UILabel serverName;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            // The row data must be a GFactionCrossServerFaction. Anything else becomes null, and
            // the serverID read then throws.
            var crossServerFaction = d as GFactionCrossServerFaction;
            string cssName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(crossServerFaction.serverID);
            factionName.SetTextEx(crossServerFaction.factionName);
            serverName.SetTextEx(cssName);
        }
    }   
}
