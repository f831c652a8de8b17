/*
 * Holds the local player's faction state: current faction and membership, quit, leave and donation
 * times, claimed donation rewards and pending join requests. The request store is created on first
 * use and wired to this object's ApplicationStatusChange. The cancel, check and clear helpers skip
 * creating the store when none exists. Patch takes donation data and requests from a newer copy.
 * Clear drops the faction, membership and store and zeroes donation and quit data.
 */
using System;

namespace CALTAVIA
{
    public class DataLocalUserFactionRun
    {
        public event Action<object, FactionApplicationEventArgs> ApplicationStatusChange;
        private long lastDonatedAt;
        private DataFactionsInApplication pendingApplications;

        public DataFactionsInApplication PendingApplications
        {
            get
            {
                if (pendingApplications == null)
                {
                    pendingApplications = new DataFactionsInApplication();
                    // Adds the handlers subscribed to this object's event at this moment; handlers
                    // added later are not forwarded, and if none are subscribed nothing is wired.
                    pendingApplications.ApplicationStatusChange += ApplicationStatusChange;
                }

                return pendingApplications;
            }
        }
        
        public long LastQuitFactionAt { get; set; }
        public long LastLeaveFactionAt { get; set; }

        public DataFaction Faction { get; set; }
        public DataFactionMember Membership { get; set; }

        public long LastDonatedAt
        {
            get
            {
                return lastDonatedAt;
            }

            set
            {
                // Each assignment, including those made by Patch and Clear, goes to the debug log.
                LogMan.StackDebugLog("~~FACTION~~: Set LastDonatedAt to " + value);
                lastDonatedAt = value;

            }
        }

        public FactionDonationRewardBitmask DonationRewardAcquisitionBitmask { get; set; }

        public void Patch(DataLocalUserFactionRun newData)
        {
            LastDonatedAt = newData.LastDonatedAt;
            DonationRewardAcquisitionBitmask = newData.DonationRewardAcquisitionBitmask;
            // Requests are patched only when the other copy has a store, and doing so creates this
            // object's store if needed.
            if (newData.pendingApplications != null)
            {
                PendingApplications.Patch(newData.pendingApplications);
            }
        }

        public void Clear()
        {
            // Dropping the store means the next access builds a new one and wires the event again.
            pendingApplications = null;
            Faction = null;
            Membership = null;
            LastQuitFactionAt = 0L;
            LastDonatedAt = 0L;
            DonationRewardAcquisitionBitmask = FactionDonationRewardBitmask.None;
        }

        public void MarkDonationRewardConsumed(FactionDonationRewardBitmask ordinal)
        {
            // Bits only accumulate: ORing in a flag that is already set changes nothing, and only
            // Clear resets the mask to None.
            DonationRewardAcquisitionBitmask |= ordinal;
        }

        public void AddApplicationRecord(long factionId)
        {
            PendingApplications.Add(factionId);
        }

        public void AddApplicationRecord(long factionId, long time)
        {
            PendingApplications.Add(factionId, time);
        }

        public void CancelApplication(long factionId)
        {
            if (pendingApplications == null)
                return;

            PendingApplications.Cancel(factionId);
        }

        public bool CheckApplicationValid(long factionId)
        {
            if (pendingApplications == null)
                return false;

            return PendingApplications.CheckApplicationFresh(factionId);
        }

        public void ClearApplicationRecords()
        {
            if(pendingApplications != null) {
                PendingApplications.Clear();
            }
        }
    }
}
