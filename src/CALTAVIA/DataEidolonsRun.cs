/*
 * Holds lists of eidolons and eidolon couples and indexes both by ID. It links each couple to its
 * two eidolons and each eidolon to the one it unlocks, and keeps totals of coins spent and of
 * activated attribute-set counts. SetEidolons only fills the lists. Set adopts another instance's
 * lists and then rebuilds the indexes, links, totals and couple skill chains in a fixed order, so
 * ID lookups and the unlock chain are valid only after Set. OnConfigLoad must run before attribute
 * totals can accumulate, and the Operable counts act as 0 or 1 flags.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataEidolonsRun
    {
        public int TotalCoinsSpent { get; private set; }
        private List<DataEidolon> eidolons;
        private Dictionary<int, DataEidolon> idIndexedEidolons;
        private ConfCommonAttrSetPack[] activatedAttrSets;
        private Dictionary<int, ConfCommonAttrSetPack> activatedAttrSetDict;
        private List<DataEidolonCouple> eidolonCouples;
        private Dictionary<int, DataEidolonCouple> idIndexedEidolonCouples;

        /// <summary>
        /// Returns the first non-null couple in list order, or null when there is none.
        /// </summary>
        public DataEidolonCouple DefaultCouple
        {
            get
            {
                DataEidolonCouple couple = null;
                int count = 0;
                if (eidolonCouples != null)
                {
                    count = eidolonCouples.Count;
                }
                for (int i = 0; i < count; ++i)
                {
                    couple = eidolonCouples[i];
                    if (couple != null)
                    {
                        return couple;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Picks a default eidolon by walking the unlock chain from the first non-null eidolon in
        /// the list. It moves forward while the current one is unlocked and maxed, or back while
        /// the current one is locked and its predecessor is not maxed. Example: A (maxed) unlocks B
        /// (unlocked, level 3), which unlocks C (locked). Starting at A it moves to B, and since B
        /// is unlocked and not maxed, B is returned. It depends on the links that BuildUnlockChain
        /// sets.
        /// </summary>
        static class DefaultEidolonFinder
        {
            public static DataEidolon FindDefaultEidolon(List<DataEidolon> eidolons)
            {
                DataEidolon foundOne = null;
                if (eidolons == null || eidolons.Count <= 0)
                {
                    return null;
                }

                foundOne = FirstNonNull(eidolons);
                if (foundOne == null)
                {
                    return foundOne;
                }

                // A forward step leaves a maxed predecessor behind, which blocks stepping back. A
                // backward step lands on an eidolon that is not maxed, which blocks stepping
                // forward. So the walk cannot bounce between two eidolons.
                while (true)
                {
                    if (ShouldForward(foundOne) && CanForward(foundOne))
                    {
                        foundOne = Forward(foundOne);
                    }
                    else if (ShouldBackward(foundOne) && CanBackward(foundOne))
                    {
                        foundOne = Backward(foundOne);
                    }
                    else
                    {
                        break;
                    }
                }

                return foundOne;
            }

            static DataEidolon FirstNonNull(List<DataEidolon> eidolons)
            {
                DataEidolon eidolon = null;
                int count = 0;
                if (eidolons != null)
                {
                    count = eidolons.Count;
                }

                for (int i = 0; i < count; ++i)
                {
                    eidolon = eidolons[i];
                    if (eidolon != null)
                    {
                        return eidolon;
                    }
                }

                return null;
            }

            static bool ShouldForward(DataEidolon e)
            {
                return e.Unlocked && e.IsLevelMax;
            }

            static bool CanForward(DataEidolon e)
            {
                return e.EidolonUnlockedByMe != null;
            }

            static bool ShouldBackward(DataEidolon e)
            {
                return !e.Unlocked;
            }

            static bool CanBackward(DataEidolon e)
            {
                return e.EidolonWhoUnlocksMe != null && !e.EidolonWhoUnlocksMe.IsLevelMax;
            }

            static DataEidolon Forward(DataEidolon e)
            {
                return e.EidolonUnlockedByMe;
            }

            static DataEidolon Backward(DataEidolon e)
            {
                return e.EidolonWhoUnlocksMe;
            }
        }

        public DataEidolonsRun()
        {
            Int32EqualityComparer comparer = Singleton<Int32EqualityComparer>.Instance;
            eidolons = new List<DataEidolon>();
            eidolonCouples = new List<DataEidolonCouple>();
            idIndexedEidolons = new Dictionary<int, DataEidolon>(comparer);
            idIndexedEidolonCouples = new Dictionary<int, DataEidolonCouple>(comparer);
        }

        public ConfCommonAttrSetPack[] ActivatedAttrSets
        {
            get { return activatedAttrSets; }
        }

        /// <summary>
        /// Counts by the Unlocked flag, whereas IsEidonlonUnlockById treats a Level above 0 as
        /// unlocked.
        /// </summary>
        public int UnlockedEidolonCount
        {
            get
            {
                int count = 0;
                int len = eidolons.Count;
                for (int i = 0; i < len; ++i)
                {
                    if (eidolons[i].Unlocked)
                    {
                        ++count;
                    }
                }
                return count;
            }
        }

        public DataEidolon ActiveEidolon { get; private set; }

        public DataEidolon DefaultEidolon
        {
            get { return DefaultEidolonFinder.FindDefaultEidolon(eidolons); }
        }

        /// <summary>
        /// Each read copies the list into a newly allocated TempList, so changing the result does
        /// not change the internal list.
        /// </summary>
        public TempList<DataEidolon> All
        {
            get { return TemplifyList(eidolons); }
        }

        public TempList<DataEidolonCouple> AllCouples
        {
            get { return TemplifyList(eidolonCouples); }
        }

        public int OperableEidolonsCount
        {
            get { return GetOperableEidolonsCount(); }
        }

        public int OperableCouplesCount
        {
            get { return GetOperableCouplesCount(); }
        }

        /// <summary>
        /// Builds one attribute-set pack per configured attribute-set ID from a zero-filled array
        /// of the same length, then indexes the packs by attrset_id, with later duplicates
        /// overwriting earlier ones. Until this runs, activatedAttrSets is null, and
        /// AccumulateAttrs and ClearAttrs do nothing.
        /// </summary>
        public void OnConfigLoad()
        {
            int[] attrIds = Config.eidolonconst.AttrSetIds;
            int count = attrIds.Length;

            activatedAttrSets = Config.eidolonconst.ConvertToAttrSetPacks(new int[count]);
            activatedAttrSetDict = new Dictionary<int, ConfCommonAttrSetPack>();
            for (int i = 0; i < count; ++i)
            {
                ConfCommonAttrSetPack config = activatedAttrSets[i];
                activatedAttrSetDict[config.attrset_id] = config;
            }
        }

        /// <summary>
        /// Clears everything first, then copies the non-null entries of both lists. When several
        /// eidolons are Active, the last one becomes ActiveEidolon. No indexes, links or totals are
        /// built here.
        /// </summary>
        public void SetEidolons(IList<DataEidolon> dataEidolons, IList<DataEidolonCouple> dataCouples)
        {
            DataEidolon income = null;
            DataEidolonCouple couple = null;
            int count;

            Clear();

            count = dataEidolons == null ? 0 : dataEidolons.Count;
            for (int i = 0; i < count; ++i)
            {
                income = dataEidolons[i];
                if (income == null)
                {
                    continue;
                }

                eidolons.Add(income);
                if (income.Active)
                {
                    ActiveEidolon = income;
                }
            }

            count = dataCouples == null ? 0 : dataCouples.Count;
            for (int i = 0; i < count; ++i)
            {
                couple = dataCouples[i];
                if (couple == null)
                {
                    continue;
                }

                eidolonCouples.Add(couple);
            }
        }

        /// <summary>
        /// Takes income's lists by reference, so both instances share them afterwards and a Clear
        /// on either empties both. Indexes are built first because LinkCouples and BuildUnlockChain
        /// look eidolons up by ID. Couple skills are installed last, after every couple is linked
        /// to its eidolons.
        /// </summary>
        public void Set(DataEidolonsRun income)
        {
            eidolons = income.eidolons;
            eidolonCouples = income.eidolonCouples;
            ActiveEidolon = income.ActiveEidolon;

            IndexEidolonsWithId();
            IndexCouplesWithId();

            LinkCouples();

            SumAttrs();
            SumCoinsSpent();
            BuildUnlockChain();
            InstallCoupleSkills();
        }

        /// <summary>
        /// Zeroes the attribute counts but keeps the attribute-set packs themselves.
        /// </summary>
        public void Clear()
        {
            eidolons.Clear();
            idIndexedEidolons.Clear();
            idIndexedEidolonCouples.Clear();
            eidolonCouples.Clear();
            ActiveEidolon = null;

            ClearAttrs();
        }

        /// <summary>
        /// Clears the Active flag on the previously active eidolon before flagging the new one.
        /// </summary>
        public void Activate(DataEidolon eidolon)
        {
            if (ActiveEidolon != null)
            {
                ActiveEidolon.Active = false;
            }
            eidolon.Active = true;
            ActiveEidolon = eidolon;
        }

        /// <summary>
        /// Linear scan by Uuid that returns null when nothing matches.
        /// </summary>
        public DataEidolon GetEidolonByUuid(long uuid)
        {
            int count = eidolons.Count;

            for (int i = 0; i < count; ++i)
            {
                DataEidolon eid = eidolons[i];
                if (eid.Uuid == uuid)
                    return eid;
            }

            return null;
        }

        /// <summary>
        /// Uses the ID index built in Set, so it returns null before Set has run or after Clear.
        /// </summary>
        public DataEidolon GetEidolonById(int id)
        {
            return GetById(id, idIndexedEidolons);
        }

        public DataEidolonCouple GetEidolonCoupleById(int id)
        {
            return GetById(id, idIndexedEidolonCouples);
        }

        public bool IsEidonlonUnlockById(int id)
        {
            DataEidolon eid = GetEidolonById(id);
            return eid != null && eid.Level > 0;
        }

        /// <summary>
        /// Each ID goes through the index, so this needs Set to have run, and the caller receives a
        /// newly allocated TempList.
        /// </summary>
        public TempList<DataEidolon> GetAllEidolonsUnlocked()
        {
            TempList<DataEidolon> list = TempList<DataEidolon>.Alloc();
            for (int i = 0; i < eidolons.Count; ++i)
            {
                if (IsEidonlonUnlockById(eidolons[i].ID))
                    list.Add(eidolons[i]);
            }
            return list;
        }

        /// <summary>
        /// Includes locked eidolons as well as unlocked ones.
        /// </summary>
        public void SumCoinsSpent()
        {
            TotalCoinsSpent = 0;
            List<DataEidolon>.Enumerator it = eidolons.GetEnumerator();
            while (it.MoveNext())
            {
                TotalCoinsSpent += it.Current.CoinsSpentOnThis;
            }
        }

        /// <summary>
        /// Starts from zero and adds only unlocked eidolons' set packs, so it can be rerun without
        /// double counting.
        /// </summary>
        public void SumAttrs()
        {
            ClearAttrs();
            List<DataEidolon>.Enumerator it = eidolons.GetEnumerator();
            while (it.MoveNext())
            {
                DataEidolon eid = it.Current;
                if (!eid.Unlocked)
                    continue;

                AccumulateAttrs(eid.TotalActivatedSetPacks);
            }
        }

        public void RefreshCoupleLevelupConditions(EidolonCoupleConditionSnapshot snapshot)
        {
            DataEidolonCouple couple = null;
            int count = 0;

            if (eidolons == null)
            {
                return;
            }

            count = eidolonCouples.Count;
            for (int i = 0; i < count; ++i)
            {
                couple = eidolonCouples[i];
                if (couple == null)
                {
                    continue;
                }

                couple.RefreshLevelupConditions(snapshot);
            }
        }

        /// <summary>
        /// Returns default(T), which is null for reference types, when the ID is absent.
        /// </summary>
        T GetById<T>(int id, Dictionary<int, T> dict)
        {
            T found = default(T);
            dict.TryGetValue(id, out found);
            return found;
        }

        TempList<T> TemplifyList<T>(List<T> list) where T : class
        {
            TempList<T> templified = TempList<T>.Alloc();
            if (list != null)
            {
                templified.AddRange(list);
            }
            return templified;
        }

        /// <summary>
        /// Adds counts position by position, so entry i of attrs goes to entry i of
        /// activatedAttrSets. Example: activated counts 1, 0, 2 plus attrs 2, 0, 1 become 3, 0, 3.
        /// An attrs array shorter than activatedAttrSets is skipped entirely, and any extra entries
        /// are ignored.
        /// </summary>
        void AccumulateAttrs(ConfCommonAttrSetPack[] attrs)
        {
            if (activatedAttrSets == null || attrs == null)
            {
                return;
            }

            int setCount = activatedAttrSets.Length;
            if (attrs.Length < setCount)
            {
                return;
            }

            for (int i = 0; i < setCount; ++i)
            {
                ConfCommonAttrSetPack current = activatedAttrSets[i];
                current.attrset_count += attrs[i].attrset_count;
            }
        }

        void ClearAttrs()
        {
            if (activatedAttrSets == null)
            {
                return;
            }

            for (int i = 0; i < activatedAttrSets.Length; ++i)
            {
                activatedAttrSets[i].attrset_count = 0;
            }
        }

        /// <summary>
        /// Returns 1 at once if any locked eidolon can be unlocked. Otherwise it counts unlocked
        /// eidolons below max level and how many of those have resources to upgrade. It returns 1
        /// only when there is at least one such eidolon and every one of them has the resources.
        /// Example: three upgradable eidolons of which two are affordable give count 3 &gt;
        /// resCount 2, so the result is 0.
        /// </summary>
        private int GetOperableEidolonsCount()
        {
            int count = 0;
            int resCount = 0;
            TempList<DataEidolon> allEidolonsList = All;
            int length = allEidolonsList.Count;
            DataEidolon dataInfo = null;

            for (int i = 0; i < length; i++)
            {
                dataInfo = allEidolonsList[i];
                if (dataInfo == null)
                {
                    continue;
                }

                if (!dataInfo.Unlocked)
                {
                    if (dataInfo.CanUnlock)
                    {
                        return 1;
                    }
                    continue;
                }

                if (dataInfo.IsLevelMax)
                {
                    continue;
                }

                ++count;
                if (!dataInfo.HasResourcesToUpgrade)
                {
                    continue;
                }

                ++resCount;
            }

            if (count > resCount)
            {
                return 0;
            }

            if (count <= 0)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Returns 1 on the first couple that can be activated, or that can level up and whose
        /// ActionCosts ItemMan reports as enough. Otherwise it returns 0.
        /// </summary>
        private int GetOperableCouplesCount()
        {
            DataEidolonCouple dataInfo = null;
            int cCount = 0;
            if (eidolonCouples != null)
            {
                cCount = eidolonCouples.Count;
            }
            for (int i = 0; i < cCount; i++)
            {
                dataInfo = eidolonCouples[i];
                if (dataInfo == null)
                {
                    continue;
                }

                if (dataInfo.CanActivate)
                {
                    return 1;
                }
                else if (dataInfo.CanLevelup)
                {
                    if (Bean<ItemMan>.Instance.CheckCostEnough(dataInfo.ActionCosts, 1))
                    {
                        return 1;
                    }
                }
            }

            return 0;
        }

        void IndexEidolonsWithId()
        {
            idIndexedEidolons.Clear();
            int count = eidolons.Count;
            for (int i = 0; i < count; ++i)
            {
                DataEidolon eid = eidolons[i];
                if (eid == null)
                {
                    continue;
                }
                // A repeated ID replaces the earlier eidolon in the index.
                idIndexedEidolons[eid.ID] = eid;
            }
        }

        /// <summary>
        /// Links each eidolon, in both directions, to the eidolon whose ID its config names in
        /// unlocks_eidolon_id, skipping IDs that are not in the index. If two eidolons name the
        /// same target, the later one in the list becomes its EidolonWhoUnlocksMe.
        /// </summary>
        void BuildUnlockChain()
        {
            if (eidolons == null || idIndexedEidolons == null)
            {
                return;
            }

            int count = eidolons.Count;
            for (int i = 0; i < count; ++i)
            {
                DataEidolon eid = eidolons[i];
                if (eid == null || eid.Conf == null)
                {
                    continue;
                }

                int unlocksWho = eid.Conf.unlocks_eidolon_id;
                DataEidolon unlockedWho = null;
                if (!idIndexedEidolons.TryGetValue(unlocksWho, out unlockedWho))
                {
                    continue;
                }

                eid.EidolonUnlockedByMe = unlockedWho;
                unlockedWho.EidolonWhoUnlocksMe = eid;
            }
        }

        void IndexCouplesWithId()
        {
            DataEidolonCouple couple = null;
            int count = 0;

            idIndexedEidolonCouples.Clear();
            count = eidolonCouples.Count;
            for (int i = 0; i < count; ++i)
            {
                couple = eidolonCouples[i];
                if (couple == null)
                {
                    continue;
                }

                // A repeated ID replaces the earlier couple in the index.
                idIndexedEidolonCouples[couple.ID] = couple;
            }
        }

        /// <summary>
        /// Sets each couple's Eidolon1 and Eidolon2 from ID1 and ID2, and points both eidolons back
        /// at the couple. An ID with no matching eidolon is reported through
        /// PanicCannotFindEidolonInCouple before the links are assigned.
        /// </summary>
        void LinkCouples()
        {
            DataEidolon eid1 = null;
            DataEidolon eid2 = null;
            DataEidolonCouple couple = null;

            int count = 0;
            count = eidolonCouples.Count;
            for (int i = 0; i < count; ++i)
            {
                couple = eidolonCouples[i];
                eid1 = GetEidolonById(couple.ID1);
                eid2 = GetEidolonById(couple.ID2);

                if (eid1 == null)
                {
                    PanicCannotFindEidolonInCouple(couple.ID1, couple.ID);
                }
                if (eid2 == null)
                {
                    PanicCannotFindEidolonInCouple(couple.ID2, couple.ID);
                }

                couple.Eidolon1 = eid1;
                couple.Eidolon2 = eid2;
                eid1.Couple = couple;
                eid2.Couple = couple;
            }
        }

        /// <summary>
        /// Runs once per eidolon, after LinkCouples has set each eidolon's Couple.
        /// </summary>
        void InstallCoupleSkills()
        {
            DataEidolon eidolonInfo = null;
            int count = 0;
            count = eidolons.Count;
            for (int i = 0; i < count; ++i)
            {
                eidolonInfo = eidolons[i];
                eidolonInfo.BuildCoupleSkillChain();
            }
        }

        /// <summary>
        /// Borrows a pooled StringBuilder and resets its length because it may still hold old text.
        /// It passes a message such as Failed to find Eidolon[ID=5] for EidolonCouple[ID=2] to
        /// LogMan.Crash, then returns the builder to the pool.
        /// </summary>
        void PanicCannotFindEidolonInCouple(int eidolonId, int coupleId)
        {
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.Append("Failed to find Eidolon[ID=");
            sb.Append(eidolonId);
            sb.Append("] for EidolonCouple[ID=");
            sb.Append(coupleId);
            sb.Append("]");
            LogMan.Crash(sb.ToString());
            ObjectPool<StringBuilder>.Dealloc(sb);
        }
    }
}
