/*
 * Holds the received invitations, one list per category, together with the active invite type.
 * Clear resets the type to None and empties every list, while keeping the list instances. Code
 * that holds a reference to a list therefore sees it emptied, not replaced.
 */
namespace CALTAVIA
{
    using System.Collections.Generic;

    public class DataInviteRun
    {
        public InviteType inviteType = InviteType.None;
        public List<DataInvite> inviteList_Faction = new List<DataInvite>();
        public List<DataInvite> inviteList_Team = new List<DataInvite>();
        public List<DataInvite> inviteList_Activity = new List<DataInvite>();
        public List<DataInvite> inviteList_Random = new List<DataInvite>();
        public List<DataInvite> inviteList_ItemMultiBattle = new List<DataInvite>();
        public List<DataInvite> inviteList_TaskMultiBattle = new List<DataInvite>();

        public void Clear()
        {
            this.inviteType = InviteType.None;
            this.inviteList_Faction.Clear();
            this.inviteList_Team.Clear();
            this.inviteList_Activity.Clear();
            this.inviteList_Random.Clear();
            this.inviteList_ItemMultiBattle.Clear();
            this.inviteList_TaskMultiBattle.Clear();
        }
    }
}
