/*
 * Gathers into one reusable object each eidolon's name and level, the total of their levels, and
 * each hero element's name and prestige. The static constructor creates the only instance and
 * caches the element list. TakeSnapshot clears that instance, refills it from EidolonMan and
 * RoleMan, and returns it. Lookups read the dictionaries and give 0 or null for unknown ids. Every
 * call returns the same object, so a later snapshot overwrites what an earlier caller is holding.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using U = UnityEngine;

namespace CALTAVIA
{
    public class EidolonCoupleConditionSnapshot
    {
        static EidolonCoupleConditionSnapshot instance;

        static HeroElement[] heroElements;

        static EidolonCoupleConditionSnapshot()
        {
            instance = new EidolonCoupleConditionSnapshot();
            CollectElements();
        }

        int eidolonLevelSum;
        Dictionary<int, long> eidolonLevels;
        Dictionary<int, long> elementPrestiges;

        Dictionary<int, string> eidolonNames;
        Dictionary<int, string> elementNames;

        EidolonCoupleConditionSnapshot()
        {
            var c = Int32EqualityComparer.Instance;
            eidolonLevels = new Dictionary<int, long>(c);
            elementPrestiges = new Dictionary<int, long>(c);
            eidolonNames = new Dictionary<int, string>(c);
            elementNames = new Dictionary<int, string>(c);
        }

        /// <summary>
        /// Elements come from the cached heroElements array, so they are always every HeroElement
        /// value, while eidolons come from whatever GetAll currently holds.
        /// </summary>
        public static EidolonCoupleConditionSnapshot TakeSnapshot()
        {
            DataEidolon eidolon;
            TempList<DataEidolon> eidolons;
            string eidolonName;

            int id;
            int level;
            int count;

            // Clearing first matters because the instance is shared; without it, ids from an
            // earlier snapshot would survive into this one.
            instance.eidolonLevelSum = 0;
            instance.eidolonLevels.Clear();
            instance.elementPrestiges.Clear();
            instance.eidolonNames.Clear();
            instance.elementNames.Clear();

            eidolons = Bean<EidolonMan>.Instance.GetAll();
            count = eidolons.Count;
            for (int i = 0; i < count; i++)
            {
                eidolon = eidolons[i];                
                // Null entries are skipped. If an id appears twice, the dictionaries keep the last
                // entry but eidolonLevelSum adds both levels.
                if (eidolon == null)
                    continue;

                id = eidolon.ID;
                eidolonName = eidolon.Name;
                level = eidolon.Level;

                instance.eidolonLevelSum += level;
                instance.eidolonNames[id] = eidolonName;
                instance.eidolonLevels[id] = level;
            }
            eidolons.Dispose();

            string elementName;
            long prestige;

            foreach (var element in heroElements)
            {
                id = (int)element;
                elementName = EidolonStrings.GetElementName(id);
                prestige = Bean<RoleMan>.Instance.GetPrestige(element);

                instance.elementNames[id] = elementName;
                instance.elementPrestiges[id] = prestige;
            }
            return instance;
        }

        public int GetEidolonLevelSum()
        {
            return eidolonLevelSum;
        }

        public long GetEidolonLevel(int eidolonId)
        {
            return TryGetValue(eidolonId, eidolonLevels);
        }

        public long GetElementPrestige(int element)
        {
            return TryGetValue(element, elementPrestiges);
        }

        public string GetEidolonName(int eidolonId)
        {
            return TryGetValue(eidolonId, eidolonNames);
        }

        public string GetElementName(int element)
        {
            return TryGetValue(element, elementNames);
        }

        static void CollectElements()
        {
            heroElements = System.Enum.GetValues(typeof(HeroElement)) as HeroElement[];
        }

        /// <summary>
        /// A missing id leaves val at its default, so level and prestige lookups return 0 and name
        /// lookups return null.
        /// </summary>
        static T TryGetValue<T>(int id, Dictionary<int, T> dict)
        {
            T val = default(T);
            dict.TryGetValue(id, out val);                
            return val;
        }

    }
}
