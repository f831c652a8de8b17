/*
 * Keeps a priority-sorted copy of the configured incident types and relays two UI notifications to
 * whoever subscribes. OnInit hooks the config load and reload event. Each load rebuilds the list
 * from the full config dictionary and sorts it by ascending priority. GetDisplayIncidents walks
 * that order and keeps entries that pass IncidentTypeShowable until the configured display count
 * is used up.
 */
using CALTAVIA;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    public class IncidentMan : Bean<IncidentMan>
    {
        public FFAction OnIncidentChanged = null;

        /// <summary>
        /// The field is readonly but its contents are replaced on every config load, so anyone
        /// holding this list sees the rebuilt contents.
        /// </summary>
        public readonly List<ConfIncidentType> incidentTypes = new List<ConfIncidentType>();

        public FFAction<TrackingType> OnTrackingFinishInfoShow = null;
		
        public override void OnInit()
        {
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        public void BroadCastChangeEvent()
        {
            if (OnIncidentChanged != null) OnIncidentChanged();
        }

        public void ShowTrackingFinishInfo(TrackingType finishType = TrackingType.TRACKING_NONE)
        {
            if (OnTrackingFinishInfoShow != null) OnTrackingFinishInfoShow(finishType);
        }

        /// <summary>
        /// Ascending comparison: priorities 5 and 2 put the 2 first. Ties compare as 0, and
        /// List.Sort is not stable, so equal-priority entries may come out in either order.
        /// </summary>
        public static int SortByPriority(ConfIncidentType a, ConfIncidentType b)
        {
            return a.priority.CompareTo(b.priority);
        }

        void OnConfigLoad()
        {
            // Clearing first makes a reload replace the list instead of appending duplicates.
            incidentTypes.Clear();
            IEnumerable<ConfIncidentType> allValues = CALTAVIA.Config.ReadFullDict<ConfIncidentType>().Values;

            foreach (ConfIncidentType incidentType in allValues)
            {
                incidentTypes.Add(incidentType);
            }

            incidentTypes.Sort(SortByPriority);
        }

        void OnConfigLoadOrReload(bool isFirstLoad)
        {
            OnConfigLoad();
        }

        public TempList<ConfIncidentType> GetDisplayIncidents()
        {
            Global.Assert(incidentTypes != null);
            
            TempList<ConfIncidentType> displayIncidents = TempList<ConfIncidentType>.Alloc();
            // This is a remaining-slot budget. With a value of 2, the first two showable entries
            // in priority order are taken. With 0 or less, the loop breaks on its first pass and
            // the list comes back empty.
            int count = Config.externalsysconst.incident_display_count;

            for (int i = 0; i < incidentTypes.Count; i++)
            {
                if (count < 1)
                {
                    break;
                }

                ConfIncidentType incidentType = incidentTypes[i];

                if (incidentType != null && IncidentTypeShowable(incidentType))
                {
                    displayIncidents.Add(incidentType);
                    count--;
                }
            }

            return displayIncidents;
        }

        /// <summary>
        /// Decides by incident_type whether an entry may appear in GetDisplayIncidents. The assert
        /// relies on the caller's null check.
        /// </summary>
        bool IncidentTypeShowable(ConfIncidentType conf)
        {
            Global.Assert(conf != null);

            switch (conf.incident_type)
            {
                case IncidentType.INCIDENT_TYPE_NEW_FRIEND:
                    {
                        return false;
                    }
                case IncidentType.INCIDENT_TYPE_MILITARY_RANK_LEVEL_UP:
                    {
                        return false;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
