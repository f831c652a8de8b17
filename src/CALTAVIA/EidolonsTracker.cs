/*
 * Finds eidolons unlocked during a stretch of play. It lists unlocked uuids at construction or
 * StartTrack, lists them again in StopTrack, and keeps the uuids found only in the second list.
 * Eidolons that disappear are not reported. The tracker owns the result list, and each StopTrack
 * refills it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    public class EidolonsTracker
    {
        private List<long> oldEidolons = new List<long>();

        private List<long> newEidolons = new List<long>();

        private List<long> changedEidolons = new List<long>();

        public EidolonsTracker()
        {
            this.StartTrack();
        }

        public void StartTrack()
        {
            this.oldEidolons.Clear();
            // The list from GetAllEidolonsUnlocked is disposable, so it is read inside using and
            // only its uuids are kept.
            using (var all = Singleton<DataRun>.Instance.eidolons.GetAllEidolonsUnlocked())
            {
                for (int i = 0; i < all.Count; i++)
                {
                    var eidolon = all[i];
                    this.oldEidolons.Add(eidolon.Uuid);
                }
            }
        }

        public void StopTrack()
        {
            this.newEidolons.Clear();
            this.changedEidolons.Clear();
            using (var all = Singleton<DataRun>.Instance.eidolons.GetAllEidolonsUnlocked())
            {
                for (int i = 0; i < all.Count; i++)
                {
                    var eidolon = all[i];
                    this.newEidolons.Add(eidolon.Uuid);
                }
            }
            RefreshChanged();
        }

        private void RefreshChanged()
        {
            foreach (var item in this.newEidolons)
            {
                if (!this.oldEidolons.Contains(item))
                {
                    this.changedEidolons.Add(item);
                }
            }
        }

        public List<long> ChangedEidolonIds()
        {
            return this.changedEidolons;
        }

        /// <summary>
        /// This empties the old list too, so a StopTrack without a fresh StartTrack then reports
        /// every unlocked eidolon as new.
        /// </summary>
        public void ClearChanges()
        {
            this.oldEidolons.Clear();
            this.newEidolons.Clear();
            this.changedEidolons.Clear();
        }
    }

}
