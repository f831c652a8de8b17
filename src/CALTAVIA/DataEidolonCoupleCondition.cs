/*
 * Tracks one couple level-up condition. A static table maps each condition type to an extractor
 * that reads a current value and a display name from a snapshot. CheckMet stores both and compares
 * the value with the configured target. Assigning Conf clears IsMet, so CheckMet must run again
 * with a snapshot before IsMet reflects the new condition.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataEidolonCoupleCondition
    {
        ConfEidolonCoupleLevelupCondition conf;
        /// <summary>
        /// Filled once in the static constructor. EidolonPocession and EidolonLevel both map to
        /// GetEidolonLevel, so both compare the level of the eidolon that arg1 selects.
        /// </summary>
        static Dictionary<EidolonCoupleConditionType, ValueExtractor> valueExtractors;
        delegate void ValueExtractor(EidolonCoupleConditionSnapshot snapshot, int arg0, out long current, out string name);

        static DataEidolonCoupleCondition()
        {
            valueExtractors = new Dictionary<EidolonCoupleConditionType, ValueExtractor>();
            valueExtractors.Add(EidolonCoupleConditionType.EidolonPocession, GetEidolonLevel);
            valueExtractors.Add(EidolonCoupleConditionType.EidolonLevelSum, GetEidolonLevelSum);
            valueExtractors.Add(EidolonCoupleConditionType.EidolonLevel, GetEidolonLevel);
            valueExtractors.Add(EidolonCoupleConditionType.HeroElementPrestige, GetElementPrestige);
        }

        public ConfEidolonCoupleLevelupCondition Conf
        {
            get { return conf; }

            set
            {
                conf = value;
                IsMet = false;
            }
        }

        public EidolonCoupleConditionType Type
        {
            // With no conf, Type reads as EidolonPocession and Target reads as 0.
            get { return conf == null ? EidolonCoupleConditionType.EidolonPocession : conf.type; }
        }

        public long Target
        {
            get { return conf == null ? 0 : conf.target; }
        }

        public bool IsMet { get; private set; }

        public long Current { get; private set; }

        public string Name { get; private set; }

        public void CheckMet(EidolonCoupleConditionSnapshot snapshot)
        {
            ValueExtractor handler = null;
            long value = 0;
            string name = null;
            // A null conf or snapshot returns early, so Current, Name and IsMet keep their
            // previous values.
            if (conf == null || snapshot == null)
            {
                return;
            }

            // A type with no extractor leaves value at 0 and name at null, so IsMet then holds
            // only when the target is 0 or less.
            handler = GetValueExtractor(Conf.type);
            if (handler != null)
            {
                handler(snapshot, Conf.arg1, out value, out name);
            }

            Current = value;
            Name = name;

            // Example: a target of 5 with a current level of 3 gives false, and a level of 5 or
            // more gives true.
            IsMet = Current >= Conf.target;
        }

        static ValueExtractor GetValueExtractor(EidolonCoupleConditionType type)
        {
            ValueExtractor extractor = null;
            valueExtractors.TryGetValue(type, out extractor);
            return extractor;
        }

        /// <summary>
        /// Ignores arg0 and reports an empty name rather than null.
        /// </summary>
        static void GetEidolonLevelSum(EidolonCoupleConditionSnapshot snapshot, int arg0, out long current, out string name)
        {
            current = snapshot.GetEidolonLevelSum();
            name = string.Empty;
        }

        static void GetEidolonLevel(EidolonCoupleConditionSnapshot snapshot, int arg0, out long current, out string name)
        {
            current = snapshot.GetEidolonLevel(arg0);
            name = snapshot.GetEidolonName(arg0);
        }

        static void GetElementPrestige(EidolonCoupleConditionSnapshot snapshot, int arg0, out long current, out string name)
        {
            current = snapshot.GetElementPrestige(arg0);
            name = snapshot.GetElementName(arg0);
        }
    }
}
