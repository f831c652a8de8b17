/*
 * Keeps a faction's roster keyed by player id, together with the master, the applicant list and an
 * abdication countdown. Every insert path (AddRange, Set, InsertOrUpdate, Patch) goes through Add.
 * Add patches an existing member in place instead of replacing it, and makes any added member of
 * Master hierarchy the Master. Clear resets Master, while Remove leaves it as is. The abdication
 * fields change through SetAbdicationStatus and the two Patch methods.
 */
namespace CALTAVIA
{
    using System.Collections.Generic;
    using LANRAREL.Realm;

    public class FactionMemberCollection
    {
        private class Abdication
        {
            /// <summary>
            /// The countdown ends at (server equivalent value).
            /// </summary>
            public long EndsAt { get; set; }

            /// <summary>
            /// The player to be granted the master role when the countdown finishes.
            /// </summary>
            public long BenefitterId { get; set; }

            /// <summary>
            /// No clock is consulted. EndsAt 0 gives false and any positive value gives true, even
            /// after that moment has passed, until EndsAt is set back to zero or below.
            /// </summary>
            public bool IsInProgress { get { return 0 < EndsAt; } }
        }

        Dictionary<long, DataFactionMember> members;

        List<DataFactionApplicant> membersToBe;

        Abdication abdication;

        public FactionMemberCollection ()
        {
            this.members = new Dictionary<long, DataFactionMember> (Int64EqualityComparer.Instance);

            this.membersToBe = new List<DataFactionApplicant> ();

            this.abdication = new Abdication ();
        }

        public int Count { get { return this.members.Count; } }

        public bool Empty { get { return 0 >= this.Count; } }

        public DataFactionMember Master { get; private set; }

        public bool IsAbdicationHappening { get { return this.abdication.IsInProgress; } }

        /// <summary>
        /// Returns BenefitterId whether or not a countdown is running.
        /// </summary>
        public long MasterToBe { get { return this.abdication.BenefitterId; } }

        /// <summary>
        /// Should be used in a <c>using</c> statement to ensure the resource being disposed
        /// .
        /// </summary>
        public TempList<DataFactionMember> All
        {
            // Each read takes a list from TempList.Alloc and fills it with the members present at
            // that moment; later roster changes do not reach that list.
            get
            {
                TempList<DataFactionMember> list = TempList<DataFactionMember>.Alloc ();
                if (this.members != null) {
                    list.AddRange (this.members.Values);
                }
                return list;
            }
        }

        /// <summary>
        /// 可以直接操作，不通过平持跟踪源数据，比如直接移除数据等
        /// </summary>
        public List<DataFactionApplicant> MembersToBe
        {
            get
            {
                return this.membersToBe;
            }
        }

        /// <summary>
        /// Enumerates the dictionary values directly, so adding or removing members during
        /// enumeration makes Dictionary throw InvalidOperationException.
        /// </summary>
        public IEnumerator<DataFactionMember> GetEnumerator ()
        {
            return this.members.Values.GetEnumerator ();
        }

        /// <summary>
        /// Null is ignored. A known id keeps its stored object and merges item into it through
        /// Patch, so references held elsewhere see the update.
        /// </summary>
        public void Add (DataFactionMember item)
        {
            if (item == null) {
                return;
            }

            if (this.members.ContainsKey (item.PlayerId)) {
                var origin = this.members[item.PlayerId];
                origin.Patch (item);
            } else {
                this.members[item.PlayerId] = item;
            }

            // Master is taken from the dictionary rather than from item, so it is the stored
            // object. A member later patched to another hierarchy does not clear Master.
            if (FactionMemberHierarchy.Master == item.MemberAuthorities.Hierarchy) {
                this.Master = this.members[item.PlayerId];
            }
        }

        public void AddRange (IDictionary<long, DataFactionMember> items)
        {
            if (items == null) return;
            var enumerator = items.GetEnumerator ();
            while (enumerator.MoveNext ()) {
                this.Add (enumerator.Current.Value);
            }
        }

        public void Clear ()
        {
            this.Master = null;
            this.members.Clear ();
        }

        /// <summary>
        /// Replaces the roster only; applicants and abdication state are untouched.
        /// </summary>
        public void Set (IDictionary<long, DataFactionMember> items)
        {
            this.Clear ();
            this.AddRange (items);
        }

        public void InsertOrUpdate (IList<DataFactionMember> items)
        {
            if (items == null) return;
            var count = items.Count;
            for (var _ = 0; _ < count; ++_) {
                this.Add (items[_]);
            }
        }

        /// <summary>
        /// Ids not in the roster are skipped. Master is kept even when its id is removed.
        /// </summary>
        public void Remove (IList<long> itemIds)
        {
            if (itemIds == null) return;
            var count = itemIds.Count;
            for (var _ = 0; _ < count; ++_) {
                var id = itemIds[_];
                if (!(this.members.ContainsKey (id))) {
                    continue;
                }
                this.members.Remove (id);
            }
        }

        public void SetAbdicationStatus (long abdicationEndsAt, long benefitterId)
        {
            this.abdication.EndsAt = abdicationEndsAt;
            this.abdication.BenefitterId = benefitterId;
        }

        /// <summary>
        /// The other collection's member objects are inserted as they are, so both collections then
        /// share them. Applicants are not copied.
        /// </summary>
        public void Patch (FactionMemberCollection other)
        {
            if (other == null) return;
            this.Set (other.members);
            this.PatchAbdication (other);
        }

        /// <summary>
        /// other must not be null; unlike Patch, this method has no null check.
        /// </summary>
        public void PatchAbdication (FactionMemberCollection other)
        {
            this.abdication.EndsAt = other.abdication.EndsAt;
            this.abdication.BenefitterId = other.abdication.BenefitterId;
        }

        public DataFactionMember Find (long playerId)
        {
            DataFactionMember member = null;
            this.members.TryGetValue (playerId, out member);
            return member;
        }

        /// <summary>
        /// Resets every member's DonationToday to None, skipping null entries.
        /// </summary>
        public void ClearYesterdaysDonationRecord ()
        {
            var enumerator = this.members.GetEnumerator ();
            while (enumerator.MoveNext ()) {
                if (enumerator.Current.Value == null) {
                    continue;
                }
                enumerator.Current.Value.DonationToday = FactionDonationLevel.None;
            }
        }
    }
}
