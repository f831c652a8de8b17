/*
 * Tracks the local player's pending faction join requests in a fixed-size slot store whose
 * capacity comes from config. Add and Cancel raise ApplicationStatusChange only when the store
 * actually changes. CheckApplicationFresh cancels any request it finds past the auto-denial limit.
 * Lookups share one singleton selector whose target faction is set just before each use.
 */
using System;

namespace CALTAVIA
{
    public class DataFactionsInApplication
    {
        public event Action<object, FactionApplicationEventArgs> ApplicationStatusChange;

        private Slots<DataFactionMemberApplication> apps;
        
        public DataFactionsInApplication()
        {
            int size = Config.factionconst.max_simultaneous_filed_applications;
            apps = new Slots<DataFactionMemberApplication>(size);
        }

        public void Add(long factionId)
        {
            Add(factionId, Bean<TimeMan>.Instance.Now);
        }

        public void Add(long factionId, long time)
        {
            // A rejected add raises no event.
            if (!apps.Add(new DataFactionMemberApplication(factionId, time)))
                return;

            OnApplicationStatusChange(new FactionApplicationEventArgs { FactionId = factionId, EventType = FactionApplicationEventArgs.Type.Added });
        }

        public void Cancel(long factionId)
        {
            // The selector is shared, so its target must be set right before the Remove or Find
            // that uses it.
            Singleton<ApplicationSelector>.Instance.TargetFactionId = factionId;
            if (!apps.Remove(Singleton<ApplicationSelector>.Instance))
                return;

            OnApplicationStatusChange(new FactionApplicationEventArgs { FactionId = factionId, EventType = FactionApplicationEventArgs.Type.Cancelled });
        }

        public bool CheckApplicationFresh(long factionId)
        {
            Singleton<ApplicationSelector>.Instance.TargetFactionId = factionId;
            DataFactionMemberApplication record = apps.Find(Singleton<ApplicationSelector>.Instance);
            // A record equal to the default value, faction 0 made at 0, counts as not found.
            if (record.Equals(default(DataFactionMemberApplication)))
            {
                return false;
            }
            else if (!record.IsAutoDenied)
            {
                return true;
            }
            else
            {
                // An expired request is removed here, which raises a Cancelled event, before false
                // is returned.
                Cancel(factionId);
                return false;
            }
        }

        /// <summary>
        /// Raises no event.
        /// </summary>
        public void Clear()
        {
            apps.Clear();
        }

        public void Patch(DataFactionsInApplication other)
        {
            if (other == null)
                return;

            // Takes over the other instance's slot store and raises no events for the change.
            apps = other.apps;
        }

        protected virtual void OnApplicationStatusChange(FactionApplicationEventArgs e)
        {
            if (ApplicationStatusChange != null)
            {
                ApplicationStatusChange(this, e);
            }
        }

        private class ApplicationSelector : Singleton<ApplicationSelector>, ISelector<DataFactionMemberApplication>
        {
            public long TargetFactionId { get; set; }

            public bool Select(DataFactionMemberApplication item)
            {
                return item.FactionId == TargetFactionId;
            }
        }
    }
}
