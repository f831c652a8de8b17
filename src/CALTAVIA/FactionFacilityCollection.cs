/*
 * Holds one facility object per facility type that has config, built at construction and reachable
 * by type or by named shortcuts. Facility level-ups are relayed through this collection's
 * FacilityLevelUp event. The collection remembers which facility is upgrading and clears that
 * marker when the facility levels up or stops upgrading. SetLevels, SetUpgrading and Patch load
 * state into the existing facilities rather than replacing them.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionFacilityCollection
    {
        public event Action<object, FacilityLevelUpEventArgs> FacilityLevelUp;

        private Dictionary<FactionFacilityType, DataFactionFacility> enumMap;
        private DataFactionFacility[] facilities;
        private DataFactionFacility currentlyUpgrading;

        public FactionFacilityCollection()
        {
            enumMap = new Dictionary<FactionFacilityType, DataFactionFacility>();

            // The array is indexed by a type's position in the enum's value list, so SetLevels and
            // Patch must use the same order.
            var enumValues = Enum.GetValues(typeof(FactionFacilityType)) as FactionFacilityType[];
            int length = enumValues.Length;
            facilities = new DataFactionFacility[length];
            int i = 0;

            var enu = Config.factionfacilities.Values.GetEnumerator();
            while (enu.MoveNext())
            {
                var conf = enu.Current;
                int index = Array.IndexOf<FactionFacilityType>(enumValues, conf.facility_type);
                if (index < 0)
                    continue;

                // Counts the config entries placed; fewer than the number of enum values is logged
                // as an error, and those slots stay null.
                ++i;
                var dsm = DataFactionFacility.New(conf);
                facilities[index] = dsm;
                enumMap[conf.facility_type] = dsm;
                dsm.FacilityLevelUp += OnFacilityLevelUp;
            }

            if (i < length)
            {
                LogMan.Error("Config.factionfacilities conf miss!");
            }
        }

        private void OnFacilityLevelUp(object sender, FacilityLevelUpEventArgs e)
        {
            DataFactionFacility dsm = sender as DataFactionFacility;
            // A level-up ends the tracked upgrade, so the marker is cleared before the event is
            // passed on with the original sender.
            if (dsm == currentlyUpgrading)
            {
                currentlyUpgrading = null;
            }

            if (FacilityLevelUp != null)
                FacilityLevelUp(sender, e);
        }

        /// <summary>
        /// Sum of UnhandledEvents across facilities, skipping empty slots.
        /// </summary>
        public int Headsup
        {
            get
            {
                int result = 0;
                int size = facilities.Length;
                for (int i = 0; i < size; ++i)
                {
                    DataFactionFacility dsm = facilities[i];
                    if (dsm == null)
                        continue;

                    result += dsm.UnhandledEvents;
                }

                return result;
            }
        }

        public DataFactionFacility CurrentlyUpgrading
        {
            get
            {
                // Reading IsUpgrading may apply a finished upgrade, which raises a level-up that
                // also clears the marker.
                if (currentlyUpgrading != null && !currentlyUpgrading.IsUpgrading)
                {
                    currentlyUpgrading = null;
                }

                return currentlyUpgrading;
            }
        }

        public DataFactionMainHall MainHall
        {
            get
            {
                return this[FactionFacilityType.MainHall] as DataFactionMainHall;
            }
        }

        public DataFactionFacility Research
        {
            get
            {
                return this[FactionFacilityType.Research];
            }
        }

        public DataFactionFacility Restaurant
        {
            get
            {
                return this[FactionFacilityType.Restaurant];
            }
        }

        public DataFactionFacility this[FactionFacilityType type]
        {
            get
            {
                DataFactionFacility ret = null;
                enumMap.TryGetValue(type, out ret);
                return ret;
            }
        }

        public bool IsFacilityAvailable(DataFactionFacility facility)
        {
            if (facility == null)
            {
                return false;
            }

            int level = 0;
            if (MainHall != null)
            {
                // Availability is judged by the main hall's level, 0 when there is no main hall.
                // For example, a main hall at 2 unlocks any facility whose unlock level is 2 or
                // less.
                level = MainHall.Level;
            }

            return level >= facility.AvailableFromFactionLevel;
        }

        public void SetLevels(List<int> levels)
        {
            // Levels are matched to facilities by array position: extra levels are ignored, and
            // facilities beyond a short list keep their levels. Each assignment may raise a
            // level-up.
            int s0 = levels == null ? 0 : levels.Count;
            int s1 = facilities.Length;
            int size = s0 < s1 ? s0 : s1;
            for (int i = 0; i < size; ++i)
            {
                DataFactionFacility facility = facilities[i];
                if (facility == null)
                {
                    continue;
                }

                facility.Level = levels[i];
            }
        }

        public void SetUpgrading(int typeValue, long finishesAt)
        {
            // Logged as an error but not refused; the new facility replaces the marker.
            if (currentlyUpgrading != null && currentlyUpgrading.IsUpgrading)
            {
                LogMan.Error("SetUpgrading: a facility is already upgrading");
            }

            var type = (FactionFacilityType)typeValue;
            currentlyUpgrading = this[type];
            // An unknown type leaves the marker null.
            if (currentlyUpgrading == null)
            {
                return;
            }

            currentlyUpgrading.UpgradeFinishesAt = finishesAt;
        }

        /// <summary>
        /// Pairs facilities by array position with the other collection, so both must come from the
        /// same enum and config; a facility left upgrading becomes the marker.
        /// </summary>
        public void Patch(FactionFacilityCollection other)
        {
            int size = facilities.Length;
            for (int i = 0; i < size; ++i)
            {
                DataFactionFacility dsm = facilities[i];
                if (dsm == null)
                {
                    continue;
                }

                dsm.Patch(other.facilities[i]);
                if (dsm.IsUpgrading)
                {
                    currentlyUpgrading = dsm;
                }
            }
        }

        public TempList<DataFactionFacility> ToTempList()
        {
            TempList<DataFactionFacility> list = TempList<DataFactionFacility>.Alloc();
            // Copies every slot in enum order, empty ones included.
            list.AddRange(facilities);
            return list;
        }
    }
}
